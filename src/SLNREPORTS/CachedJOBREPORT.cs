/*
 * Provides JOBREPORT instances to Crystal Reports caching as an ICachedReport component.
 * CreateReport constructs a new JOBREPORT each time and passes on this component's Site, while
 * cacheability, logon sharing and timeout stay at fixed values whatever is assigned.
 */
namespace POS.SLNREPORTS
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedJOBREPORT : Component, ICachedReport
    {
        public CachedJOBREPORT()
        {
        }

        public virtual ReportDocument CreateReport()
        {
            // Each call returns a separate JOBREPORT; callers never receive an instance shared
            // with an earlier call.
            return new JOBREPORT
            {
                Site = base.Site
            };
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Supplies no request-specific key for any request.
            return null;
        }

        /// <summary>
        /// Reported as cacheable in every case; writes through the setter have no effect.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get => 
                true;
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get => 
                false;
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get => 
                CachedReportConstants.DEFAULT_TIMEOUT;
            set
            {
            }
        }
    }
}
