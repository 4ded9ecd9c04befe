/*
 * Implements ICachedReport for the GT3_J1 report, telling the Crystal Reports report-source layer
 * how to build and cache it. The values are fixed: cacheable, no shared database logon info, the
 * shared default timeout, and the default cache key. CreateReport returns a fresh GT3_J1 each
 * time, and every setter ignores what is assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Runtime.Serialization;
using CrystalDecisions.ReportSource;

namespace POS.SLNREPORTS
{
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedGT3_J1 : Component, ICachedReport
    {
        public CachedGT3_J1()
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
            // Assignments are discarded, so IsCacheable cannot be switched off from outside.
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
            set
            {
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get 
			{ 
				return CachedReportConstants.DEFAULT_TIMEOUT; 
			}
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
		    GT3_J1 rpt = new GT3_J1();
			// Copies this component's Site onto the new report; it stays null when the component
			// is not sited.
			rpt.Site = Site;
		    return rpt;
			 
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The default key will be used
            return null;
        }
    }
}
