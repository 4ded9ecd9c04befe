/*
 * Ties the embedded Crystal Reports layout GT2-J2-TK.rpt to the class GT2_J2_TK. It also supplies
 * CachedGT2_J2_TK, an ICachedReport factory that builds new instances of that class and passes
 * along its component Site. GT2_J2_TK defines no section or parameter accessors, so callers reach
 * the layout's contents through the ReportClass base.
 */
namespace POS.SLNREPORTS {
    
    
    /// <summary>
    ///Summary description for GT2_J2_TK.
    ///</summary>
    public class GT2_J2_TK : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        public GT2_J2_TK() {
        }

        public override string ResourceName {
            get {
                return "GT2-J2-TK.rpt";
            }
            set {
                // Do nothing
            }
        }
        
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Must equal the manifest name of the embedded .rpt, namespace prefix included. The empty
        /// setter keeps it fixed.
        /// </summary>
        public override string FullResourceName {
            get {
                return "POS.SLNREPORTS.GT2-J2-TK.rpt";
            }
            set {
                // Do nothing
            }
        }
    }
    
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedGT2_J2_TK : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        public CachedGT2_J2_TK() {
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Returns a new GT2_J2_TK on each call, carrying this component's Site, or null when the
        /// component is not sited.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            GT2_J2_TK report = new GT2_J2_TK();
            report.Site = this.Site;
            return report;
        }
        
        /// <summary>
        /// Returns null for every request, so no custom cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            string key = null;
            return key;
        }
    }
}
