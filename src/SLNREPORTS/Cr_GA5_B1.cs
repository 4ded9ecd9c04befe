/*
 * Wraps a Crystal Reports definition embedded in this assembly as GA5-B1.rpt in a strongly typed
 * report class, and pairs it with a caching report source. GA5_B1 tells the engine which embedded
 * resource to use. It also exposes each section of the layout and each parameter field through a
 * named property that only indexes into ReportDefinition.Sections or
 * DataDefinition.ParameterFields. Their meaning therefore depends entirely on the order of
 * sections and parameters inside the .rpt. CachedGA5_B1 is the object a report cache talks to: it
 * reports fixed cache settings and builds a new GA5_B1 whenever CreateReport is called.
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
	/// <summary>
	/// None of the properties here keep state of their own; each reads from the definition objects
	/// held by the base class, so a property returns whatever currently sits at its fixed position.
	/// </summary>
	public class GA5_B1 : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		/// <summary>
		/// The constructor does nothing itself; the report file is located through ResourceName and
		/// FullResourceName, not loaded here.
		/// </summary>
		public GA5_B1()
		{
		}
		
		/// <summary>
		/// Short file name of the embedded report layout.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "GA5-B1.rpt";
			}
			// Assignments are discarded, so the name cannot be redirected at run time; reading it
			// back always gives the fixed string.
			set
			{
			}
		}
		
		/// <summary>
		/// Always reports true; the empty setter means callers cannot switch it off.
		/// </summary>
		public override bool NewGenerator
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		
		/// <summary>
		/// Manifest resource name, namespace prefix plus file name, which must match how the .rpt
		/// is embedded; renaming the file or changing the namespace it is embedded under means this
		/// string has to change too, or the layout cannot be found under this name.
		/// </summary>
		public override string FullResourceName
		{
			get
			{
				return "POS.SLNREPORTS.GA5-B1.rpt";
			}
			// Like the other overridden setters here, writes are ignored.
			set
			{
			}
		}
		
		/// <summary>
		/// The section properties map positions 0 to 50 of ReportDefinition.Sections to names, and
		/// the numbers in the names do not follow the positions: ReportFooterSection14 is at index
		/// 25, right after ReportFooterSection29 at 24. Look a section up here by its index, not by
		/// the number in its name.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	Section1
		{
			get
			{
				// Indexing is purely positional: if a section is added, removed or moved in the
				// .rpt, every property after that point returns a different section, and a layout
				// with fewer than 51 sections leaves the higher indexes outside the collection.
				return this.ReportDefinition.Sections[0];
			}
		}
		
		/// <summary>
		/// Report header sections fill indexes 1 to 4, in the name order 5, 3, 4, 2.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportHeaderSection5
		{
			get
			{
				return this.ReportDefinition.Sections[1];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportHeaderSection3
		{
			get
			{
				return this.ReportDefinition.Sections[2];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportHeaderSection4
		{
			get
			{
				return this.ReportDefinition.Sections[3];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportHeaderSection2
		{
			get
			{
				return this.ReportDefinition.Sections[4];
			}
		}
		
		/// <summary>
		/// Section2 at index 5 sits between the report headers before it and the page headers after
		/// it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	Section2
		{
			get
			{
				return this.ReportDefinition.Sections[5];
			}
		}
		
		/// <summary>
		/// Page header sections fill indexes 6 to 11, first PageHeaderSection12 and then 7 through
		/// 11 in order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	PageHeaderSection12
		{
			get
			{
				return this.ReportDefinition.Sections[6];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	PageHeaderSection7
		{
			get
			{
				return this.ReportDefinition.Sections[7];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	PageHeaderSection8
		{
			get
			{
				return this.ReportDefinition.Sections[8];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	PageHeaderSection9
		{
			get
			{
				return this.ReportDefinition.Sections[9];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	PageHeaderSection10
		{
			get
			{
				return this.ReportDefinition.Sections[10];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	PageHeaderSection11
		{
			get
			{
				return this.ReportDefinition.Sections[11];
			}
		}
		
		/// <summary>
		/// Section3 at index 12 is followed by a long run of report footer sections across indexes
		/// 13 to 49, broken only by Section4 at 27.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	Section3
		{
			get
			{
				return this.ReportDefinition.Sections[12];
			}
		}
		
		/// <summary>
		/// ReportFooterSection18 to 29 take consecutive indexes 13 to 24, so within this run the
		/// index is the name number minus 5, for example 18 gives 13 and 29 gives 24.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection18
		{
			get
			{
				return this.ReportDefinition.Sections[13];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection19
		{
			get
			{
				return this.ReportDefinition.Sections[14];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection20
		{
			get
			{
				return this.ReportDefinition.Sections[15];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection21
		{
			get
			{
				return this.ReportDefinition.Sections[16];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection22
		{
			get
			{
				return this.ReportDefinition.Sections[17];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection23
		{
			get
			{
				return this.ReportDefinition.Sections[18];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection24
		{
			get
			{
				return this.ReportDefinition.Sections[19];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection25
		{
			get
			{
				return this.ReportDefinition.Sections[20];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection26
		{
			get
			{
				return this.ReportDefinition.Sections[21];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection27
		{
			get
			{
				return this.ReportDefinition.Sections[22];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection28
		{
			get
			{
				return this.ReportDefinition.Sections[23];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection29
		{
			get
			{
				return this.ReportDefinition.Sections[24];
			}
		}
		
		/// <summary>
		/// Footer 14 and 15 come at indexes 25 and 26, breaking the numeric order of the names
		/// around them.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection14
		{
			get
			{
				return this.ReportDefinition.Sections[25];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection15
		{
			get
			{
				return this.ReportDefinition.Sections[26];
			}
		}
		
		/// <summary>
		/// Section4 at index 27 splits the footer run; every index from 28 to 49 is again a report
		/// footer.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	Section4
		{
			get
			{
				return this.ReportDefinition.Sections[27];
			}
		}
		
		/// <summary>
		/// Indexes 28 to 31 hold footers 4, 6, 5 and 2, in that order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection4
		{
			get
			{
				return this.ReportDefinition.Sections[28];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection6
		{
			get
			{
				return this.ReportDefinition.Sections[29];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection5
		{
			get
			{
				return this.ReportDefinition.Sections[30];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection2
		{
			get
			{
				return this.ReportDefinition.Sections[31];
			}
		}
		
		/// <summary>
		/// ReportFooterSection37 to 46 take indexes 32 to 41, again the name number minus 5: 37
		/// gives 32 and 46 gives 41.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection37
		{
			get
			{
				return this.ReportDefinition.Sections[32];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection38
		{
			get
			{
				return this.ReportDefinition.Sections[33];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection39
		{
			get
			{
				return this.ReportDefinition.Sections[34];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection40
		{
			get
			{
				return this.ReportDefinition.Sections[35];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection41
		{
			get
			{
				return this.ReportDefinition.Sections[36];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection42
		{
			get
			{
				return this.ReportDefinition.Sections[37];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection43
		{
			get
			{
				return this.ReportDefinition.Sections[38];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection44
		{
			get
			{
				return this.ReportDefinition.Sections[39];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection45
		{
			get
			{
				return this.ReportDefinition.Sections[40];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection46
		{
			get
			{
				return this.ReportDefinition.Sections[41];
			}
		}
		
		/// <summary>
		/// The remaining footers run 9, 10, 11 at 42 to 44, then 7 and 8 at 45 and 46, 13 at 47, 12
		/// at 48 and 3 at 49.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection9
		{
			get
			{
				return this.ReportDefinition.Sections[42];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection10
		{
			get
			{
				return this.ReportDefinition.Sections[43];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection11
		{
			get
			{
				return this.ReportDefinition.Sections[44];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection7
		{
			get
			{
				return this.ReportDefinition.Sections[45];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection8
		{
			get
			{
				return this.ReportDefinition.Sections[46];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection13
		{
			get
			{
				return this.ReportDefinition.Sections[47];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection12
		{
			get
			{
				return this.ReportDefinition.Sections[48];
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	ReportFooterSection3
		{
			get
			{
				return this.ReportDefinition.Sections[49];
			}
		}
		
		/// <summary>
		/// Index 50 is the highest section position used; the layout needs at least 51 sections for
		/// every section property to resolve.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public	CrystalDecisions.CrystalReports.Engine.Section	Section5
		{
			get
			{
				return this.ReportDefinition.Sections[50];
			}
		}
		
		/// <summary>
		/// The parameter properties map positions 0 to 7 of DataDefinition.ParameterFields. Like
		/// the sections, they follow the order of parameters stored in the report, so reordering
		/// parameters there would make Parameter_REGIONCURR at index 5, for example, return a
		/// different field.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_Header
		{
			get
			{
				// The collection element is cast to IParameterField so callers work with the
				// shared interface type declared by this property.
				return	(CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[0]);
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_CST
		{
			get
			{
				return	(CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[1]);
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_BILLTEXT
		{
			get
			{
				return	(CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[2]);
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_BILLSUBTEXT
		{
			get
			{
				return	(CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[3]);
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_BTITLE
		{
			get
			{
				return	(CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[4]);
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_REGIONCURR
		{
			get
			{
				return	(CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[5]);
			}
		}
		
		/// <summary>
		/// Parameter_SNO at index 6 and Parameter_CSName at 7 close the list, so the report needs
		/// at least eight parameter fields for every property to resolve.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_SNO
		{
			get
			{
				return	(CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[6]);
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.Shared.IParameterField Parameter_CSName
		{
			get
			{
				return	(CrystalDecisions.Shared.IParameterField)(this.DataDefinition.ParameterFields[7]);
			}
		}
	}
	 
	/// <summary>
	/// The caching counterpart of GA5_B1: a report cache uses these ICachedReport members instead
	/// of constructing the report class directly.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedGA5_B1 : Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedGA5_B1()
		{
		}
		
		/// <summary>
		/// Always reports the report as cacheable; the empty setter ignores assignments.
		/// </summary>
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
		
		/// <summary>
		/// Always false, whatever is assigned, so database logon information is not shared.
		/// </summary>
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
		
		/// <summary>
		/// Returns the library's default cache timeout constant; writes are discarded like the
		/// other settings.
		/// </summary>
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
		/// Each call builds a new GA5_B1 and hands it this component's Site, so the new document
		/// sits in the same container as this component.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			GA5_B1 rpt = new GA5_B1();
			rpt.Site = Site;
			return rpt;
		}
		
		/// <summary>
		/// Returns null for every request, so this method contributes nothing request-specific to
		/// the cache key and requests are not told apart by anything added here.
		/// </summary>
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			
			return key;
		}
	}
}
