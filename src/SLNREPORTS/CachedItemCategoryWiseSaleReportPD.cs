/*
 * Provides ItemCategoryWiseSaleReportPD documents through the ICachedReport contract so Crystal
 * Reports can cache them. The getters return constants (cacheable, no shared logon, default
 * timeout) and the setters ignore input. CreateReport is the only path to the report, and it makes
 * a new document on each call, attached to this component's Site.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace POS.SLNREPORTS
{
    /// <summary>
    /// The toolbox shows the report.bmp bitmap resource found in the assembly of ExportOptions.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedItemCategoryWiseSaleReportPD : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedItemCategoryWiseSaleReportPD()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Caching stays on because the setter below stores nothing.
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
                // The timeout is the library's default constant; assigning a different TimeSpan
                // has no effect.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            // A fresh ItemCategoryWiseSaleReportPD is built per call, with this component's Site
            // copied onto it.
            return new ItemCategoryWiseSaleReportPD() { Site = this.Site };
        }

        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
        {
            // Null is returned for every request, because the request is not examined.
            string key = null;

            return key;
        }
    }
}
