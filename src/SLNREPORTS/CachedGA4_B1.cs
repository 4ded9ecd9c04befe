/*
 * Gives a report cache what it needs to serve the GA4_B1 report through the ICachedReport
 * interface. The cache settings are fixed: caching is on, database logon is not shared, the
 * library's default timeout applies, and every setter ignores what is written to it. CreateReport
 * builds a fresh report object each time it is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Resources;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

#pragma warning disable 1591

namespace POS.SLNREPORTS
{
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedGA4_B1 : Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedGA4_B1()
		{
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				return	true;
			}
			set
			{}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				return	false;
			}
			set
			{}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return	CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{}
		}
		
		/// <summary>
		/// Each call returns a new GA4_B1 that takes this component's Site, so no report instance
		/// is reused between calls from here.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			GA4_B1 rpt = new GA4_B1();
			rpt.Site = Site;
			return rpt;
		}
		
		/// <summary>
		/// Returns null for every request, so this method adds no request-specific part to the
		/// cache key.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			
			return key;
		}
	}
}
