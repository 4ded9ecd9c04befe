/*
 * Gives the embedded layout GT2-A1-TK.rpt a typed ReportClass wrapper, shaped like GT2_A1_PR but
 * with fewer sections and fewer parameters. Sections are looked up by index 0 through 15 in
 * ReportDefinition.Sections, and parameters by index 0 through 2 in
 * DataDefinition.ParameterFields. Each get reads the collections again without caching or bounds
 * checks, so the positions must follow the order saved in the .rpt file. CachedGT2_A1_TK creates
 * the instances.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;


namespace POS.SLNREPORTS
{
    /// <summary>
    ///		Summary description for GT2_A1_TK.
    /// </summary>
    public class GT2_A1_TK : ReportClass
    {
        /// <summary>
        /// No arguments are taken; the layout is fixed by the resource name strings below.
        /// </summary>
        public GT2_A1_TK()
        {
        }
    
        /// <summary>
        ///		Gets the canonical name of the ReportClass. This is a read-only property.
        /// </summary>
        public override string ResourceName
        {
            get
            {
                // The file-name part of FullResourceName; the two must stay in step.
                return "GT2-A1-TK.rpt";
            }
            // The value assigned is ignored, so GT2-A1-TK.rpt is always returned.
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
                // Always true, because the setter is empty.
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
                // The namespace POS.SLNREPORTS joined with a dot to GT2-A1-TK.rpt; renaming either
                // part means editing this string.
                return "POS.SLNREPORTS.GT2-A1-TK.rpt";
            }
            set
            {
            }
        }

        /// <summary>
        /// Hidden from the property grid and from designer-generated code, like every property
        /// below. This one is index 0, the first section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                return ReportDefinition.Sections[0];
            }
        }
        
        /// <summary>
        /// Index 1; Section1 and Section2 come before the page header group.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Starts the PageHeader-named group at index 2; its eleven entries run to index 12 in the
        /// name order 3, 5, 6, 4, 11, 2, 12, 13, 14, 15, 16.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        /// <summary>
        /// Index 3.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection5
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        /// <summary>
        /// Index 4.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection6
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        /// <summary>
        /// PageHeaderSection4 is index 5, after sections numbered 5 and 6.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection4
        {
            get
            {
                return ReportDefinition.Sections[5];
            }
        }
        
        /// <summary>
        /// Index 6.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection11
        {
            get
            {
                return ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        /// PageHeaderSection2 is index 7, not near the start of the group, so its number says
        /// nothing about its position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection2
        {
            get
            {
                return ReportDefinition.Sections[7];
            }
        }
        
        /// <summary>
        /// Index 8; names 12 to 16 follow in order at indices 8 to 12.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection12
        {
            get
            {
                return ReportDefinition.Sections[8];
            }
        }
        
        /// <summary>
        /// Index 9.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection13
        {
            get
            {
                return ReportDefinition.Sections[9];
            }
        }
        
        /// <summary>
        /// Index 10.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection14
        {
            get
            {
                return ReportDefinition.Sections[10];
            }
        }
        
        /// <summary>
        /// Index 11.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection15
        {
            get
            {
                return ReportDefinition.Sections[11];
            }
        }
        
        /// <summary>
        /// Index 12, the last PageHeader-named entry.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section PageHeaderSection16
        {
            get
            {
                return ReportDefinition.Sections[12];
            }
        }
        
        /// <summary>
        /// Index 13; Section3, Section4 and Section5 follow the page header group in order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[13];
            }
        }
        
        /// <summary>
        /// Index 14.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[14];
            }
        }
        
        /// <summary>
        /// Index 15 is the highest section position read; a section added before it in the designer
        /// would shift this and every earlier-listed property that comes after the insertion point.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[15];
            }
        }

        /// <summary>
        /// Parameter position 0; the same name is position 5 in GT2_A1_PR.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CASHIER
        {
            get
            {
                return DataDefinition.ParameterFields[0];
            }
        }

        /// <summary>
        /// Position 1, against position 10 for the same name in GT2_A1_PR.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_CSName
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }

        /// <summary>
        /// Position 2, the last parameter read here; GT2_A1_PR keeps the same name at position 11.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_SNO
        {
            get
            {
                return DataDefinition.ParameterFields[2];
            }
        }
    }
}
