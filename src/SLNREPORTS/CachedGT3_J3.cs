/*
 * Wraps the GT3_J3 report for Crystal's report-caching interface. The component reports itself
 * cacheable, does not share database logon info, and takes its timeout from the shared default. It
 * creates a new GT3_J3 on each CreateReport call and supplies no custom cache key.
 */
namespace POS.SLNREPORTS
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using CrystalDecisions.Shared;
    using System.Drawing;
    using CrystalDecisions.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    
    
    /// <summary>
    /// The toolbox icon is the report.bmp resource, found through the ExportOptions type's
    /// assembly.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedGT3_J3 : Component, ICachedReport
    {
        
        public CachedGT3_J3()
        {
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            // The setter discards its value, so IsCacheable reads true whatever a designer or
            // caller assigns.
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            // Assignments are ignored, so logon info is never shared for this report.
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                // The value comes from CachedReportConstants, not from per-instance state, and
                // setting it has no effect.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }
        
        public virtual ReportDocument CreateReport()
        {
            GT3_J3 rpt = new GT3_J3();
            // Copying Site gives the new report the same container services as this component.
            rpt.Site = this.Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null is returned for every request, so no customized key is supplied.
            string key = null;
            return key;
        }
    }
}
