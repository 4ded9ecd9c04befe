/*
 * Wraps the GT3_J5 report so the Crystal Reports caching interface can build it and hold cached
 * copies. CreateReport makes a new GT3_J5 that shares this component's Site. The fixed property
 * values mark the report as cacheable, keep database logon info unshared and use the library's
 * default cache timeout.
 */
namespace POS.SLNREPORTS {
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedGT3_J5 : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {
        public CachedGT3_J5() {
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            // Assignments are dropped here as well, so logon info can never be switched to shared
            // through this property.
            set {
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            return new GT3_J5(){Site = Site};
        }
        /// <summary>
        /// Returning null supplies no request-specific key, whatever the request context holds.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            return null;
        }
    }
}
