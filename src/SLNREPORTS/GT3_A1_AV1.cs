/*
 * Strongly typed wrapper over the embedded Crystal Reports layout GT3-A1-AV1.rpt. ReportClass
 * loads the layout through FullResourceName, and each read-only property returns one section or
 * parameter field from the loaded definition by a fixed position. The names map to positions, not
 * the reverse, so the accessors stay correct only while the .rpt keeps the same section and
 * parameter order. The parameters CASHIER, CSName and SNO are at positions 0 to 2.
 */
using System.ComponentModel;

namespace POS.SLNREPORTS
{    
    /// <summary>
    /// CachedGT3_A1_AV1.CreateReport makes a new instance of this class on each call; the
    /// constructor adds nothing to the base class.
    /// </summary>
    public class GT3_A1_AV1 : CrystalDecisions.CrystalReports.Engine.ReportClass
    {

        public GT3_A1_AV1() 
        {
        }
        
        /// <summary>
        /// Short file name of the embedded layout; the setter ignores assignments, so this always
        /// reads GT3-A1-AV1.rpt.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                return "GT3-A1-AV1.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Fixed to true; assignments are dropped, like the other overridden settings here.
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
        /// Manifest resource name: the namespace POS.SLNREPORTS, a dot, then ResourceName. Renaming
        /// the namespace or the .rpt file means changing both strings so they still match the
        /// embedded resource.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "POS.SLNREPORTS.GT3-A1-AV1.rpt";
            }
            set
            {
            }
        }
        /// <summary>
        /// Sections are read by position in ReportDefinition.Sections, from 0 here through 15 for
        /// Section5, so this layout is expected to hold at least 16 sections in this order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                return this.ReportDefinition.Sections[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                return this.ReportDefinition.Sections[1];
            }
        }
        /// <summary>
        /// PageHeaderSection numbers do not follow their positions: PageHeaderSection3 is index 2,
        /// PageHeaderSection5 index 3 and PageHeaderSection2 index 6. Use the property or the
        /// index, not the number in the name, to pick a section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
        {
            get
            {
                return this.ReportDefinition.Sections[2];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection5
        {
            get
            {
                return this.ReportDefinition.Sections[3];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection6
        {
            get
            {
                return this.ReportDefinition.Sections[4];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4
        {
            get
            {
                return this.ReportDefinition.Sections[5];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2
        {
            get
            {
                return this.ReportDefinition.Sections[6];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection7
        {
            get
            {
                return this.ReportDefinition.Sections[7];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection11
        {
            get
            {
                return this.ReportDefinition.Sections[8];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection8
        {
            get
            {
                return this.ReportDefinition.Sections[9];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection12
        {
            get
            {
                return this.ReportDefinition.Sections[10];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection9
        {
            get
            {
                return this.ReportDefinition.Sections[11];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection10
        {
            get
            {
                return this.ReportDefinition.Sections[12];
            }
        }
        /// <summary>
        /// Section3 to Section5 take the last three positions, 13 to 15, after the eleven
        /// PageHeaderSection entries.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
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
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                return this.ReportDefinition.Sections[15];
            }
        }
        /// <summary>
        /// Parameter fields are also taken by position in DataDefinition.ParameterFields; CASHIER
        /// is the first of the three, at 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CASHIER
        {
            get
            {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CSName
        {
            get
            {
                return this.DataDefinition.ParameterFields[1];
            }
        }
        /// <summary>
        /// SNO is position 2, the last parameter accessor here. In GT3_J1 the same name sits at
        /// position 10, so positional parameter code cannot be shared between the two reports.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SNO
        {
            get
            {
                return this.DataDefinition.ParameterFields[2];
            }
        }
    }
}
