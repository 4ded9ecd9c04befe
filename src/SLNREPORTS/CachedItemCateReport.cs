/*
 * Supplies ItemCateReport instances to Crystal Reports caching through the ICachedReport contract.
 * Its settings are constants: caching on, database logon not shared, and the library's default
 * timeout. The empty setters drop assigned values, so CreateReport is the only member whose result
 * depends on instance state, through Site.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace POS.SLNREPORTS
{
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedItemCateReport : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedItemCateReport()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Logon info is not shared between report instances, and the setter cannot turn
                // sharing on.
                return false;
            }
            set
            {
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's default timeout constant rather than a value chosen for this
                // report.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Creates a new ItemCateReport on every call and copies this component's Site onto it.
            return new ItemCateReport() { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // No custom key is built: the request is ignored and null is returned.
            string key = null;

            return key;
        }
    }
}
