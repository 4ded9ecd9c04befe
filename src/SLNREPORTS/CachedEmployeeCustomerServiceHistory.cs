/*
 * Wraps EmployeeCustomerServiceHistory for the Crystal Reports cache through ICachedReport:
 * CreateReport builds the document, and fixed properties report it as cacheable, not sharing
 * database logon details, with the shared default timeout. The setters on these properties are
 * empty, so assigned values are discarded and the getters keep their fixed results.
 */
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace POS.SLNREPORTS
{
	[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
	public class CachedEmployeeCustomerServiceHistory : Component, ICachedReport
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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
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
			EmployeeCustomerServiceHistory rpt = new EmployeeCustomerServiceHistory();
			rpt.Site = Site;
			return rpt;
		}

		public virtual string GetCustomizedCacheKey(RequestContext request)
		{
			// Null adds no request-specific key.
			return null;
		}
	}
}
