/*
 * Supplies the Crystal Reports caching layer, through ICachedReport, with a fresh
 * EMPLOYEECRRREPORT document per request, reporting caching as on and logon sharing as off. The
 * timeout comes from CachedReportConstants.DEFAULT_TIMEOUT.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace POS.SLNREPORTS
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedEMPLOYEECRRREPORT : Component, ICachedReport
	{
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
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
		public virtual System.TimeSpan CacheTimeOut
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
			// Each call returns a new instance and copies this component's Site onto it, so the
			// report shares the wrapper's site.
			EMPLOYEECRRREPORT rpt = new EMPLOYEECRRREPORT();
			rpt.Site = Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			return null;
		}
	}
}
