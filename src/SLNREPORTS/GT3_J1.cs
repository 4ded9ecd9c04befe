/*
 * Strongly typed wrapper over the embedded layout GT3-J1.rpt, which CachedGT3_J1.CreateReport
 * creates anew for each request. The base ReportClass finds the layout from FullResourceName.
 * Every other property is a read-only getter that fetches one section or parameter field from the
 * loaded definition by a fixed position. Sections span positions 0 to 32 and parameters 0 to 10,
 * so the getters rely on the .rpt keeping that count and order.
 */
using System.ComponentModel;

namespace POS.SLNREPORTS
{    
    /// <summary>
    /// Holds no fields or state of its own; everything is read from the base class's
    /// ReportDefinition and DataDefinition.
    /// </summary>
    public class GT3_J1 : CrystalDecisions.CrystalReports.Engine.ReportClass
    {

        /// <summary>
        /// Adds nothing to the base constructor; CachedGT3_J1 assigns Site after creating the
        /// instance.
        /// </summary>
        public GT3_J1() 
        {
        }
        
        /// <summary>
        /// File name of the embedded layout; the empty setter drops assignments, so this always
        /// returns GT3-J1.rpt.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "GT3-J1.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Always true; the setter ignores values, as the other overridden settings here do.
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
        /// Full manifest name: the namespace POS.SLNREPORTS, a dot, then ResourceName. If the
        /// namespace or file name changes, both strings must change together to keep matching the
        /// embedded resource.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "POS.SLNREPORTS.GT3-J1.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Index 0. Section positions here are set by the layout, not by the names:
        /// ReportHeaderSection6 comes first, ahead of ReportHeaderSection3 at 2 and
        /// ReportHeaderSection2 at 4, with Section1 placed between them at 1.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        /// <summary>
        /// Positions 2 to 5 hold ReportHeaderSection3, 4, 2 and 5 in that order, so a loop over
        /// indices visits them out of name order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        /// <summary>
        /// Section2 at 6 separates the ReportHeaderSection group from the PageHeaderSection group
        /// that fills positions 7 to 11.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        /// <summary>
        /// PageHeaderSection2 is first of its group at 7, followed by 5, 6, 3 and 4. In GT3_A1_AV1
        /// the same names map to different positions, for example PageHeaderSection2 at 6.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection5
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection6
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        /// <summary>
        /// Section3 at 12 and Section4 at 14 bracket DetailSection2 at 13.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }
        /// <summary>
        /// DetailSection2 is the only section in this class named as a detail section; its position
        /// depends on the two sections before it staying in place.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
        {
            get
            {
                return this.ReportDefinition.Sections[13];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }
        /// <summary>
        /// ReportFooterSection properties fill positions 15 to 31, seventeen in all, numbered 11,
        /// 9, 8, 12, 10, 5, 6, 18, 19, 13, 14, 7, 16, 15, 17, 3, 4. Adding, removing or reordering
        /// a footer section in the .rpt shifts every later index, including Section5 at 32.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection11
        {
            get
            {
                return this.ReportDefinition.Sections[15];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection9
        {
            get
            {
                return this.ReportDefinition.Sections[16];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection8
        {
            get
            {
                return this.ReportDefinition.Sections[17];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection12
        {
            get
            {
                return this.ReportDefinition.Sections[18];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection10
        {
            get
            {
                return this.ReportDefinition.Sections[19];
            }
        }
        /// <summary>
        /// ReportFooterSection5 and 6 sit side by side at 20 and 21. Like 18 and 19, 13 and 14, and
        /// 3 and 4, they are one of the few pairs whose positions follow their numbers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection5
        {
            get
            {
                return this.ReportDefinition.Sections[20];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection6
        {
            get
            {
                return this.ReportDefinition.Sections[21];
            }
        }
        /// <summary>
        /// ReportFooterSection18 and 19 sit at 22 and 23, in the middle of the group rather than at
        /// its end.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection18
        {
            get
            {
                return this.ReportDefinition.Sections[22];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection19
        {
            get
            {
                return this.ReportDefinition.Sections[23];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection13
        {
            get
            {
                return this.ReportDefinition.Sections[24];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection14
        {
            get
            {
                return this.ReportDefinition.Sections[25];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection7
        {
            get
            {
                return this.ReportDefinition.Sections[26];
            }
        }
        /// <summary>
        /// ReportFooterSection16, 15 and 17 at 27 to 29 run out of order even within the group's
        /// tail.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection16
        {
            get
            {
                return this.ReportDefinition.Sections[27];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection15
        {
            get
            {
                return this.ReportDefinition.Sections[28];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection17
        {
            get
            {
                return this.ReportDefinition.Sections[29];
            }
        }
        /// <summary>
        /// ReportFooterSection3 and 4 come last in the group, at 30 and 31, even though their
        /// numbers are the lowest.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection3
        {
            get
            {
                return this.ReportDefinition.Sections[30];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection4
        {
            get
            {
                return this.ReportDefinition.Sections[31];
            }
        }
        /// <summary>
        /// Section5 is the final section getter, at 32, so the layout must contain at least 33
        /// sections for every getter to resolve.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[32];
            }
        }
        /// <summary>
        /// Parameters are read by position in DataDefinition.ParameterFields, with BILLTEXT first
        /// at 0. The order is the one stored in the .rpt, not alphabetical.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BILLTEXT
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        /// <summary>
        /// HEADER at 1 and FOOTER at 2 sit between BILLTEXT and BILLSUBTEXT, so the two bill-text
        /// parameters are not adjacent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_HEADER
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_FOOTER
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BILLSUBTEXT
        {
            get
            {
                return this.DataDefinition.ParameterFields[3];
            }
        }
        /// <summary>
        /// CST, at position 4, is the last parameter before CASHIER; GT3_A1_AV1 declares no
        /// accessor for it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CST
        {
            get
            {
                return this.DataDefinition.ParameterFields[4];
            }
        }
        /// <summary>
        /// CASHIER is at position 5 here but 0 in GT3_A1_AV1; parameter code written against one
        /// report's indices will address the wrong field in the other.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CASHIER
        {
            get
            {
                return this.DataDefinition.ParameterFields[5];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_BTITLE
        {
            get
            {
                return this.DataDefinition.ParameterFields[6];
            }
        }
        /// <summary>
        /// PQRPATH is position 7 and REGIONCURR position 8; like the other getters, they return the
        /// IParameterField itself rather than a value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_PQRPATH
        {
            get
            {
                return this.DataDefinition.ParameterFields[7];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_REGIONCURR
        {
            get
            {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        /// <summary>
        /// CSName at 9 and SNO at 10 close the list; both also exist in GT3_A1_AV1, at 1 and 2.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CSName
        {
            get
            {
                return this.DataDefinition.ParameterFields[9];
            }
        }
        /// <summary>
        /// SNO is the last of eleven parameter fields, so the layout must declare at least 11
        /// parameters for this getter to work.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SNO
        {
            get
            {
                return this.DataDefinition.ParameterFields[10];
            }
        }
    }
}
