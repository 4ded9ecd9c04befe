/*
 * Binds the GA5-A2-PR.rpt layout to a strongly typed ReportClass so callers can reach its
 * thirty-one sections and twelve parameter fields by name. Every accessor reads
 * ReportDefinition.Sections or DataDefinition.ParameterFields by a fixed index on each call, so
 * the property set mirrors the order saved in the .rpt. CachedGA5_A2_PR constructs instances of
 * this class for the report cache.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace POS.SLNREPORTS
{
	public class GA5_A2_PR : ReportClass
	{
		/// <summary>
		/// Adds nothing beyond base construction; the layout is located through the resource names
		/// below.
		/// </summary>
		public GA5_A2_PR()
		{
		}

		public override string ResourceName
		{
			get
			{
				// This name uses hyphens while the class name uses underscores; the string must
				// follow the .rpt file name, not the class name.
				return "GA5-A2-PR.rpt";
			}
			set
			{
			}
		}

		public override bool NewGenerator
		{
			get
			{
				// Fixed at true; assignments are dropped by the empty setter.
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
				// The POS.SLNREPORTS. namespace prefix joined to the hyphenated file name. Both
				// parts must match how the .rpt is embedded, so renaming the file or the namespace
				// means editing this literal.
				return "POS.SLNREPORTS.GA5-A2-PR.rpt";
			}
			set
			{
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection7
		{
			get
			{
				// ReportHeaderSection7 is index 0 because the numbers in these names follow no
				// order. Keep each getter tied to its index, not to what its name suggests.
				return ReportDefinition.Sections[0];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection3
		{
			get
			{
				// Indexes 1 to 5 continue the ReportHeaderSection set in the name order 3, 4, 5,
				// 2, 6.
				return ReportDefinition.Sections[1];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section ReportHeaderSection4
		{
			get
			{
				return ReportDefinition.Sections[2];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection5
		{
			get
			{
				return ReportDefinition.Sections[3];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section ReportHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportHeaderSection6
		{
			get
			{
				return ReportDefinition.Sections[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section2
		{
			get
			{
				// Section2 at index 6 sits between the ReportHeaderSection group and the
				// PageHeaderSection group, which spans indexes 7 to 11.
				return ReportDefinition.Sections[6];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section PageHeaderSection5
		{
			get
			{
				// PageHeaderSection names run 5, 8, 9, 12, 2 across indexes 7 to 11; gaps in the
				// numbering do not mean missing indexes.
				return ReportDefinition.Sections[7];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section PageHeaderSection8
		{
			get
			{
				return ReportDefinition.Sections[8];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section PageHeaderSection9
		{
			get
			{
				return ReportDefinition.Sections[9];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section PageHeaderSection12
		{
			get
			{
				return ReportDefinition.Sections[10];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section PageHeaderSection2
		{
			get
			{
				return ReportDefinition.Sections[11];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section Section3
		{
			get
			{
				// Section3 and Section4 take indexes 12 and 13, directly before the sixteen
				// ReportFooterSection accessors at 14 to 29.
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

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section ReportFooterSection14
		{
			get
			{
				// Inserting or deleting a section in the .rpt shifts every later index. Each of
				// the sixteen footer getters from here to index 29 would then return a different
				// section or run past the end.
				return ReportDefinition.Sections[14];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection18
		{
			get
			{
				return ReportDefinition.Sections[15];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection11
		{
			get
			{
				return ReportDefinition.Sections[16];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection12
		{
			get
			{
				return ReportDefinition.Sections[17];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection5
		{
			get
			{
				return ReportDefinition.Sections[18];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection6
		{
			get
			{
				return ReportDefinition.Sections[19];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section ReportFooterSection7
		{
			get
			{
				return ReportDefinition.Sections[20];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection8
		{
			get
			{
				return ReportDefinition.Sections[21];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection9
		{
			get
			{
				return ReportDefinition.Sections[22];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section ReportFooterSection13
		{
			get
			{
				// ReportFooterSection13 sits at index 23, between 9 and 15, so locate a footer by
				// its property name, not by its number.
				return ReportDefinition.Sections[23];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection15
		{
			get
			{
				return ReportDefinition.Sections[24];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section ReportFooterSection16
		{
			get
			{
				return ReportDefinition.Sections[25];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section ReportFooterSection17
		{
			get
			{
				return ReportDefinition.Sections[26];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection10
		{
			get
			{
				return ReportDefinition.Sections[27];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection2
		{
			get
			{
				// ReportFooterSection2 and ReportFooterSection3 come last in the footer run, at 28
				// and 29, despite their low numbers.
				return ReportDefinition.Sections[28];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Section ReportFooterSection3
		{
			get
			{
				return ReportDefinition.Sections[29];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Section Section5
		{
			get
			{
				// Index 30 is the highest section index used here, so the report needs at least
				// thirty-one sections for every accessor to resolve.
				return ReportDefinition.Sections[30];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_BILLTEXT
		{
			get
			{
				// Parameter indexes follow the .rpt's parameter order: BILLTEXT 0, HEADER 1,
				// FOOTER 2, BILLSUBTEXT 3, CST 4, CASHIER 5.
				return DataDefinition.ParameterFields[0];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_HEADER
		{
			get
			{
				// HEADER is index 1 here as in EmployeeCustomerServiceHistory, but each report
				// keeps its own order, as SNO shows: 11 here against 2 there.
				return DataDefinition.ParameterFields[1];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_FOOTER
		{
			get
			{
				return DataDefinition.ParameterFields[2];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_BILLSUBTEXT
		{
			get
			{
				return DataDefinition.ParameterFields[3];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CST
		{
			get
			{
				return DataDefinition.ParameterFields[4];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_CASHIER
		{
			get
			{
				return DataDefinition.ParameterFields[5];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_BTITLE
		{
			get
			{
				return DataDefinition.ParameterFields[6];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_PAMT
		{
			get
			{
				// PAMT, BAMT and SAMT take 7, 8 and 9; these three getters return the parameter
				// field definitions, not amounts.
				return DataDefinition.ParameterFields[7];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_BAMT
		{
			get
			{
				return DataDefinition.ParameterFields[8];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_SAMT
		{
			get
			{
				return DataDefinition.ParameterFields[9];
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IParameterField Parameter_CSName
		{
			get
			{
				// CSName at 10 and SNO at 11 close the list, giving twelve parameter fields in
				// total.
				return DataDefinition.ParameterFields[10];
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterField Parameter_SNO
		{
			get
			{
				// Adding a parameter in the .rpt ahead of SNO moves its index, so this getter
				// would then hand back a different field.
				return DataDefinition.ParameterFields[11];
			}
		}
	}
}
