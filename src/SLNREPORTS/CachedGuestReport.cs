/*
 * Wraps GuestReport as a cacheable Crystal Reports source. A viewer or report cache asks this
 * component for a report through CreateReport and reads its caching settings. Every setting is
 * hard-coded and its setter discards whatever is assigned, so assigning properties cannot change
 * how the report is cached.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace POS.SLNREPORTS
{
    /// <summary>
    /// The toolbox icon is the bitmap resource named report.bmp, looked up in the assembly that
    /// holds ExportOptions.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedGuestReport : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedGuestReport()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Always cacheable; assigning false through the setter below has no effect.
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
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // Each call builds a fresh GuestReport and gives it this component's Site, so the
            // report joins the same container as its wrapper.
            return new GuestReport() { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // The request argument is never read, and every request gets null back.
            string key = null;

            return key;
        }
    }
}
