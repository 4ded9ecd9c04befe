/*
 * Binds the EmployeeCustomerServiceHistory.rpt layout to a strongly typed ReportClass. Property
 * accessors hand out its fifteen sections and three parameter fields by position in
 * ReportDefinition.Sections and DataDefinition.ParameterFields. They read the live collections on
 * each access rather than storing them. CachedEmployeeCustomerServiceHistory creates instances of
 * this class for the report cache.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace POS.SLNREPORTS
{
	public class EmployeeCustomerServiceHistory : ReportClass
	{
		public EmployeeCustomerServiceHistory()
		{
		}

		public override string ResourceName
		{
			get
			{
				// Must keep matching the .rpt file name; the namespace-qualified form is in
				// FullResourceName.
				return "EmployeeCustomerServiceHistory.rpt";
			}
			set
			{
			}
		}

		public override bool NewGenerator
		{
			get
			{
				// Fixed at true; the empty setter ignores any attempt to change it.
				return true;
			}
			set
			{
			}
		}

		public override string FullResourceName
		{
			get
			{
				// The POS.SLNREPORTS. prefix joined to ResourceName. If the .rpt is moved or the
				// namespace is renamed, this string must change with it, or the lookup by this
				// name no longer matches the embedded layout.
				return "POS.SLNREPORTS.EmployeeCustomerServiceHistory.rpt";
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section1
		{
			get
			{
				// Sections are reached by index, so these accessors depend on the section order
				// saved in the .rpt, from index 0 here up to 14 for Section5. Reordering or
				// removing sections shifts what each property returns.
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection3
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section2
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection1
		{
			get
			{
				// This is index 5 even though the name ends in 1. The number in each name does not
				// give its position; only the index does, as with Section2 at 3, after
				// ReportHeaderSection3.
				return ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection3
		{
			get
			{
				return ReportDefinition.Sections[6];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupHeaderSection4
		{
			get
			{
				return ReportDefinition.Sections[7];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section3
		{
			get
			{
				return ReportDefinition.Sections[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection4
		{
			get
			{
				return ReportDefinition.Sections[9];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section GroupFooterSection3
		{
			get
			{
				return ReportDefinition.Sections[10];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section GroupFooterSection1
		{
			get
			{
				return ReportDefinition.Sections[11];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section GroupFooterSection2
		{
			get
			{
				return ReportDefinition.Sections[12];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section4
		{
			get
			{
				return ReportDefinition.Sections[13];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section5
		{
			get
			{
				return ReportDefinition.Sections[14];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_FIRM
		{
			get
			{
				// Parameters are positional too: FIRM is 0, HEADER 1 and SNO 2. A parameter added
				// or reordered in the .rpt moves these indexes.
				return DataDefinition.ParameterFields[0];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_HEADER
		{
			get
			{
				return DataDefinition.ParameterFields[1];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_SNO
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}
	}
}
