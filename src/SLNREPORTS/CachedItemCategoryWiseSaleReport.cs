/*
 * Exposes ItemCategoryWiseSaleReport to Crystal Reports caching by implementing ICachedReport.
 * Consumers read the three fixed settings and call CreateReport for a document. The setters keep
 * nothing, so reading a property after assigning it still returns the hard-coded value, and
 * GetCustomizedCacheKey gives the same null for any request.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace POS.SLNREPORTS
{
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedItemCategoryWiseSaleReport : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedItemCategoryWiseSaleReport()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Reports are always cacheable, whatever is assigned through the setter.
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
                // Database logon info is never shared; an assigned true is discarded.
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
            // Every call returns a distinct ItemCategoryWiseSaleReport that carries this
            // component's Site.
            return new ItemCategoryWiseSaleReport() { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // The request parameter is unused, so the result is null regardless of its content.
            string key = null;

            return key;
        }
    }
}
