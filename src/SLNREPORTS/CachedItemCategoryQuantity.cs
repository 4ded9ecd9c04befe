/*
 * Acts as the cached-report source for ItemCategoryQuantity, which a Crystal Reports viewer or
 * cache can build on demand. The caching flags and timeout are fixed in the getters, and the
 * setters accept values without storing them. Each request for a report returns a new document
 * tied to this component's Site.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace POS.SLNREPORTS
{
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedItemCategoryQuantity : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedItemCategoryQuantity()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Fixed at true; the empty setter means configuration cannot disable caching here.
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
                // The timeout comes from the library's default constant and ignores any value
                // assigned.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A new ItemCategoryQuantity is made for every call rather than reused, and it shares
            // this component's Site.
            return new ItemCategoryQuantity() { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // The key is null for every request, since the request is never inspected.
            string key = null;

            return key;
        }
    }
}
