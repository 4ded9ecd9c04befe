/*
 * Gives the embedded Crystal Reports layout GT2-A1-PR.rpt a typed ReportClass wrapper. Each
 * section and each parameter field of that layout is exposed as a named property. Every property
 * is a positional lookup: sections by index 0 through 34 in ReportDefinition.Sections, and
 * parameters by index 0 through 11 in DataDefinition.ParameterFields. Nothing is cached or
 * checked, so every get reads the report's collections again, and each index must match the order
 * stored in the .rpt file. CachedGT2_A1_PR builds instances of this class through its CreateReport
 * method.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;


namespace POS.SLNREPORTS
{
    /// <summary>
    ///		Summary description for GT2_A1_PR.
    /// </summary>
    public class GT2_A1_PR : ReportClass
    {
        /// <summary>
        /// Takes no arguments; which layout this class stands for is fixed by the ResourceName and
        /// FullResourceName strings below, not by constructor input.
        /// </summary>
        public GT2_A1_PR()
        {
        }
    
        /// <summary>
        ///		Gets the canonical name of the ReportClass. This is a read-only property.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                // The bare file name of the layout; it must agree with the file-name part of
                // FullResourceName.
                return "GT2-A1-PR.rpt";
            }
            // The setter ignores its value, so ResourceName always reads GT2-A1-PR.rpt.
            set
            {
            }
        }

        /// <summary>
        ///		Gets a value indicating whether the ReportClass should create a new instance of the data definition class.
        /// </summary>
        public override bool NewGenerator
        {
            get
            {
                // Fixed at true; assigning false has no effect because the setter is empty.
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
                // Built as namespace plus file name, POS.SLNREPORTS + "." + GT2-A1-PR.rpt, so
                // renaming the .rpt file or moving the namespace means changing both this string
                // and ResourceName.
                return "POS.SLNREPORTS.GT2-A1-PR.rpt";
            }
            // Assignments are discarded, keeping the resource name constant.
            set
            {
            }
        }

        /// <summary>
        /// Browsable(false) keeps this out of the property grid, and
        /// DesignerSerializationVisibility.Hidden keeps the designer from writing it into generated
        /// code; every section and parameter property below has the same pair. This one is position
        /// 0, the first section in the layout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection7
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// The numbers in the section names do not follow position: ReportHeaderSection7 is index
        /// 0, ReportHeaderSection3 is index 1, and ReportHeaderSection2 is index 4. Only the index
        /// decides which section comes back.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Position 2 of the six ReportHeader-named entries, which fill indices 0 to 5.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Index 3; inserting a section ahead of this one in the designer would move every later
        /// property onto its neighbour's section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection5
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Despite its lower number, ReportHeaderSection2 is fetched from index 4, after sections
        /// numbered 7, 3, 4 and 5.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// Index 5, the last of the ReportHeader-named group.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection6
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// Index 6 sits between the report header entries (0 to 5) and the page header entries (7
        /// to 14).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        /// Starts the PageHeader-named group at index 7; the eight entries run to index 14 in the
        /// name order 5, 8, 9, 3, 4, 12, 13, 2.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection5
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Index 8, the second PageHeader-named entry.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection8
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Index 9; no name-to-index rule exists, so each property has to be checked against the
        /// layout on its own.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection9
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// PageHeaderSection3 is index 10, later than PageHeaderSection8 and PageHeaderSection9
        /// even though its number is smaller.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// Index 11 in ReportDefinition.Sections.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// Index 12, followed directly by PageHeaderSection13 at 13.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection12
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        /// Index 13, the next to last PageHeader-named entry.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection13
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }
        
        /// <summary>
        /// PageHeaderSection2 closes the page header group at index 14.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }
        
        /// <summary>
        /// Index 15; Section3 and Section4 sit between the page header group and the report footer
        /// group.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }
        
        /// <summary>
        /// Index 16, the last position before the ReportFooter-named entries begin.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[16];
            }
        }
        
        /// <summary>
        /// Opens the ReportFooter-named group, seventeen entries at indices 17 to 33, in the name
        /// order 18, 19, 11, 12, 5, 6, 7, 8, 9, 13, 15, 16, 17, 10, 2, 3, 4.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection18
        {
            get
            {
                return ReportDefinition.Sections[17];
            }
        }
        
        /// <summary>
        /// Index 18 in the section collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection19
        {
            get
            {
                return ReportDefinition.Sections[18];
            }
        }
        
        /// <summary>
        /// Index 19, although its name number is lower than the two entries before it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection11
        {
            get
            {
                return ReportDefinition.Sections[19];
            }
        }
        
        /// <summary>
        /// Index 20.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection12
        {
            get
            {
                return ReportDefinition.Sections[20];
            }
        }
        
        /// <summary>
        /// Index 21; from here the footer names 5 through 9 run in order at indices 21 to 25.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection5
        {
            get
            {
                return ReportDefinition.Sections[21];
            }
        }
        
        /// <summary>
        /// Index 22.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection6
        {
            get
            {
                return ReportDefinition.Sections[22];
            }
        }
        
        /// <summary>
        /// Index 23.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection7
        {
            get
            {
                return ReportDefinition.Sections[23];
            }
        }
        
        /// <summary>
        /// Index 24.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection8
        {
            get
            {
                return ReportDefinition.Sections[24];
            }
        }
        
        /// <summary>
        /// Index 25, the end of the in-order run that began at ReportFooterSection5.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection9
        {
            get
            {
                return ReportDefinition.Sections[25];
            }
        }
        
        /// <summary>
        /// Index 26; footer name 14 does not appear, so numbers 13 and 15 sit next to each other at
        /// 26 and 27.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection13
        {
            get
            {
                return ReportDefinition.Sections[26];
            }
        }
        
        /// <summary>
        /// Index 27.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection15
        {
            get
            {
                return ReportDefinition.Sections[27];
            }
        }
        
        /// <summary>
        /// Index 28.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection16
        {
            get
            {
                return ReportDefinition.Sections[28];
            }
        }
        
        /// <summary>
        /// Index 29.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection17
        {
            get
            {
                return ReportDefinition.Sections[29];
            }
        }
        
        /// <summary>
        /// Index 30, placed after ReportFooterSection17 despite the smaller number.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection10
        {
            get
            {
                return ReportDefinition.Sections[30];
            }
        }
        
        /// <summary>
        /// Index 31; footer names 2, 3 and 4 close the group at indices 31 to 33.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2
        {
            get
            {
                return ReportDefinition.Sections[31];
            }
        }
        
        /// <summary>
        /// Index 32.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3
        {
            get
            {
                return ReportDefinition.Sections[32];
            }
        }
        
        /// <summary>
        /// Index 33, the last ReportFooter-named entry.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection4
        {
            get
            {
                return ReportDefinition.Sections[33];
            }
        }
        
        /// <summary>
        /// Index 34 is the highest section position read by this class; a layout with fewer than 35
        /// sections would have no section at this position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[34];
            }
        }

        /// <summary>
        /// Parameter properties read DataDefinition.ParameterFields by position, indices 0 through
        /// 11, and return the IParameterField at that position. This one is position 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BILLTEXT
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// Position 1; like the section properties, a parameter's position and not its name decides
        /// which field is returned.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_HEADER
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Position 2 in ParameterFields.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_FOOTER
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }

        /// <summary>
        /// Position 3, directly after Parameter_FOOTER.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BILLSUBTEXT
        {
            get
            {
                return DataDefinition.ParameterFields[3];
            }
        }

        /// <summary>
        /// Position 4.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CST
        {
            get
            {
                return DataDefinition.ParameterFields[4];
            }
        }

        /// <summary>
        /// CASHIER is position 5 here but position 0 in GT2_A1_TK, so code that fills both reports
        /// has to use each class's own property, not a shared index.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CASHIER
        {
            get
            {
                return DataDefinition.ParameterFields[5];
            }
        }

        /// <summary>
        /// Position 6.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BTITLE
        {
            get
            {
                return DataDefinition.ParameterFields[6];
            }
        }

        /// <summary>
        /// Position 7; Parameter_PAMT, Parameter_BAMT and Parameter_SAMT take the consecutive
        /// positions 7, 8 and 9.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PAMT
        {
            get
            {
                return DataDefinition.ParameterFields[7];
            }
        }

        /// <summary>
        /// Position 8.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BAMT
        {
            get
            {
                return DataDefinition.ParameterFields[8];
            }
        }

        /// <summary>
        /// Position 9.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SAMT
        {
            get
            {
                return DataDefinition.ParameterFields[9];
            }
        }

        /// <summary>
        /// Position 10 here, against position 1 for the property of the same name in GT2_A1_TK.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CSName
        {
            get
            {
                return DataDefinition.ParameterFields[10];
            }
        }

        /// <summary>
        /// Position 11 is the highest parameter position read; in GT2_A1_TK the same name is
        /// position 2.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SNO
        {
            get
            {
                return DataDefinition.ParameterFields[11];
            }
        }
    }
}
