/*
 * Gives typed access to a Crystal Reports definition loaded from the embedded resource
 * JOBREPORT.rpt. Named properties hand out six parameter fields and nineteen sections by fixed
 * position in the underlying collections, looking them up again on every read instead of keeping
 * references. Because each lookup is a hard-coded index, a property returns the intended item only
 * while the order of sections and parameters in the .rpt file matches the numbers here. The
 * resource names and the generator flag are constants whose setters ignore assignment.
 */
namespace POS.SLNREPORTS
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.ComponentModel;

    public class JOBREPORT : ReportClass
    {
        public JOBREPORT()
        {
        }

        /// <summary>
        /// Positions do not follow the numbers in the names: index 10 lies between Section3 at 9
        /// and Section4 at 11.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section DetailSection2 =>
            base.ReportDefinition.Sections[10];

        /// <summary>
        /// Always true; the empty setter drops any assigned value.
        /// </summary>
        public override bool NewGenerator
        {
            get => 
                true;
            set
            {
            }
        }

        /// <summary>
        /// Parameter indexes run 0 to 5 in the order BILLTEXT, HEADER, FOOTER, BILLSUBTEXT, CST,
        /// CASHIER, which differs from the order of these properties, so moving a parameter in the
        /// report file changes which field each property returns.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BILLSUBTEXT =>
            base.DataDefinition.ParameterFields[3];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BILLTEXT =>
            base.DataDefinition.ParameterFields[0];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CASHIER =>
            base.DataDefinition.ParameterFields[5];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CST =>
            base.DataDefinition.ParameterFields[4];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FOOTER =>
            base.DataDefinition.ParameterFields[2];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_HEADER =>
            base.DataDefinition.ParameterFields[1];

        /// <summary>
        /// The three page-header sections take consecutive indexes 6, 7 and 8, right after Section2
        /// at 5.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2 =>
            base.ReportDefinition.Sections[6];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection3 =>
            base.ReportDefinition.Sections[7];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection4 =>
            base.ReportDefinition.Sections[8];

        /// <summary>
        /// Short name of the embedded report file; FullResourceName below adds the namespace prefix
        /// to it.
        /// </summary>
        public override string ResourceName
        {
            get => 
                "JOBREPORT.rpt";
            set
            {
            }
        }

        /// <summary>
        /// Footer sections are spread over indexes 12 to 17: ReportFooterSection5 and 6 at 12 and
        /// 13, 2 at 14, 7 at 15, then 3 and 4 at 0x10 (16) and 0x11 (17).
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection2 =>
            base.ReportDefinition.Sections[14];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection3 =>
            base.ReportDefinition.Sections[0x10];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection4 =>
            base.ReportDefinition.Sections[0x11];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection5 =>
            base.ReportDefinition.Sections[12];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection6 =>
            base.ReportDefinition.Sections[13];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportFooterSection7 =>
            base.ReportDefinition.Sections[15];

        /// <summary>
        /// Report-header sections fill indexes 1 to 4 in the name order 3, 4, 2, 5, with Section1
        /// alone at 0.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection2 =>
            base.ReportDefinition.Sections[3];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection3 =>
            base.ReportDefinition.Sections[1];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection4 =>
            base.ReportDefinition.Sections[2];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section ReportHeaderSection5 =>
            base.ReportDefinition.Sections[4];

        /// <summary>
        /// Namespace-qualified form of ResourceName, fixed in the same way; both names have to
        /// agree with the embedded resource for the report to load.
        /// </summary>
        public override string FullResourceName
        {
            get => 
                "POS.SLNREPORTS.JOBREPORT.rpt";
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1 =>
            base.ReportDefinition.Sections[0];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2 =>
            base.ReportDefinition.Sections[5];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3 =>
            base.ReportDefinition.Sections[9];

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4 =>
            base.ReportDefinition.Sections[11];

        /// <summary>
        /// 0x12 is 18, the highest index used here, so the definition needs at least nineteen
        /// sections for every section property to resolve.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5 =>
            base.ReportDefinition.Sections[0x12];
    }
}
