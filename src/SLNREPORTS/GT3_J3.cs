/*
 * Binds the embedded Crystal Reports layout GT3-J3.rpt to a typed class, so code can reach its
 * sections and parameter fields by name instead of by index. The resource-name properties identify
 * the embedded layout, and their setters discard assignments, so the values are fixed. Each
 * section and parameter accessor indexes the loaded definition's collections by position. Each
 * property is therefore right only while the order in the .rpt file matches the indexes written
 * here. Moving, adding or removing a section or parameter in the layout shifts every later
 * accessor. CachedGT3_J3 creates instances of this class for caching.
 */
namespace POS.SLNREPORTS
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using CrystalDecisions.Shared;
    using CrystalDecisions.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;
    
    
    /// <summary>
    /// Loading and rendering come from ReportClass; this subclass adds only fixed resource names
    /// and typed accessors.
    /// </summary>
    public class GT3_J3 : ReportClass
    {
        
        /// <summary>
        /// The empty constructor leaves all setup to the ReportClass base.
        /// </summary>
        public GT3_J3()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                // This is the short name of the layout file. Its hyphen differs from the
                // underscore in the class name, so neither name can be derived from the other.
                return "GT3-J3.rpt";
            }
            // Assignments are dropped, so the resource name cannot be redirected at runtime.
            set
            {
            }
        }
        public override bool NewGenerator
        {
            get
            {
                // Fixed at true; the setter below ignores any value given to it.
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
                // Namespace prefix plus ResourceName: POS.SLNREPORTS + "." + GT3-J3.rpt. Renaming
                // the namespace or the file means editing this literal too, because it is not
                // computed from either.
                return "POS.SLNREPORTS.GT3-J3.rpt";
            }
            // As with the other name properties, the assigned value is discarded.
            set
            {
            }
        }

        /// <summary>
        /// Index 0, the first section in the layout; the 6 in the name is not its position. The two
        /// attributes hide this property from the property grid and keep the designer from writing
        /// it into generated code, because the value comes from the loaded layout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6
        {
            get
            {
                // ReportDefinition.Sections is read on every call, and this class keeps no field
                // for the result.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1
        {
            get
            {
                // Index 1, between the first section and the remaining header-named ones.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3
        {
            get
            {
                // Index 2; ReportHeaderSection3 comes before ReportHeaderSection2, so the numbers
                // in the names do not give layout order.
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4
        {
            get
            {
                // Index 3, directly after ReportHeaderSection3.
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2
        {
            get
            {
                // Index 4, placed after the sections numbered 3 and 4 in their names.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5
        {
            get
            {
                // Index 5, the last of the six accessors from index 0 through 5 before Section2.
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2
        {
            get
            {
                // Index 6 separates the header-named group from the page-header-named run that
                // starts at 7.
                return this.ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        /// Index 7 opens six page-header-named accessors, indexes 7 through 12, whose name numbers
        /// run 2, 5, 6, 7, 3, 4.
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
                // Index 8, second in the page-header-named run.
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection6
        {
            get
            {
                // Index 9, third in the page-header-named run.
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection7
        {
            get
            {
                // Index 10, fourth in the run; it carries the highest name number, 7, among the
                // page-header accessors.
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3
        {
            get
            {
                // Index 11, fifth in the run.
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4
        {
            get
            {
                // Index 12 closes the page-header-named run.
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3
        {
            get
            {
                // Index 13, between the page-header-named run and the detail section.
                return this.ReportDefinition.Sections[13];
            }
        }
        
        /// <summary>
        /// Index 14, the only accessor whose name begins with Detail.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2
        {
            get
            {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4
        {
            get
            {
                // Index 15, the last section before the footer-named run.
                return this.ReportDefinition.Sections[15];
            }
        }
        
        /// <summary>
        /// Index 16 starts 28 footer-named accessors, indexes 16 through 43, each of the name
        /// numbers 3 to 30 used once in no particular order. A section inserted anywhere before
        /// index 43 in the layout shifts all of them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection11
        {
            get
            {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection9
        {
            get
            {
                // Index 17, second footer-named accessor.
                return this.ReportDefinition.Sections[17];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection25
        {
            get
            {
                // Index 18; the name number 25 shows how far names and positions diverge.
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection8
        {
            get
            {
                // Index 19.
                return this.ReportDefinition.Sections[19];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection12
        {
            get
            {
                // Index 20.
                return this.ReportDefinition.Sections[20];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection10
        {
            get
            {
                // Index 21.
                return this.ReportDefinition.Sections[21];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection5
        {
            get
            {
                // Index 22; its name number, 5, is one of the lowest in the footer run, though its
                // index is near the start.
                return this.ReportDefinition.Sections[22];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection17
        {
            get
            {
                // Index 23.
                return this.ReportDefinition.Sections[23];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection23
        {
            get
            {
                // Index 24.
                return this.ReportDefinition.Sections[24];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection21
        {
            get
            {
                // Index 25.
                return this.ReportDefinition.Sections[25];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection24
        {
            get
            {
                // Index 26.
                return this.ReportDefinition.Sections[26];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection26
        {
            get
            {
                // Index 27, first of three accessors whose name numbers, 26, 27 and 28, happen to
                // be consecutive.
                return this.ReportDefinition.Sections[27];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection27
        {
            get
            {
                // Index 28.
                return this.ReportDefinition.Sections[28];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection28
        {
            get
            {
                // Index 29, last of the consecutive 26 to 28 names.
                return this.ReportDefinition.Sections[29];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection19
        {
            get
            {
                // Index 30.
                return this.ReportDefinition.Sections[30];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection20
        {
            get
            {
                // Index 31.
                return this.ReportDefinition.Sections[31];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection18
        {
            get
            {
                // Index 32.
                return this.ReportDefinition.Sections[32];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection6
        {
            get
            {
                // Index 33.
                return this.ReportDefinition.Sections[33];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection29
        {
            get
            {
                // Index 34; it and the next accessor carry the two highest name numbers, 29 and
                // 30.
                return this.ReportDefinition.Sections[34];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection30
        {
            get
            {
                // Index 35.
                return this.ReportDefinition.Sections[35];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection13
        {
            get
            {
                // Index 36.
                return this.ReportDefinition.Sections[36];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection14
        {
            get
            {
                // Index 37.
                return this.ReportDefinition.Sections[37];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection7
        {
            get
            {
                // Index 38.
                return this.ReportDefinition.Sections[38];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection22
        {
            get
            {
                // Index 39.
                return this.ReportDefinition.Sections[39];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection15
        {
            get
            {
                // Index 40.
                return this.ReportDefinition.Sections[40];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection16
        {
            get
            {
                // Index 41.
                return this.ReportDefinition.Sections[41];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection3
        {
            get
            {
                // Index 42; name number 3 is the lowest in the footer run yet sits near its end.
                return this.ReportDefinition.Sections[42];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection4
        {
            get
            {
                // Index 43, the final footer-named accessor.
                return this.ReportDefinition.Sections[43];
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5
        {
            get
            {
                // Index 44 is the highest section index used, so the layout needs at least 45
                // sections for every section accessor to resolve.
                return this.ReportDefinition.Sections[44];
            }
        }
        
        /// <summary>
        /// The parameter accessors index DataDefinition.ParameterFields by position from 0 to 10
        /// and cast each entry to IParameterField. They depend on parameter order in the layout
        /// just as the sections do.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BILLTEXT
        {
            get
            {
                // Index 0, the first parameter field.
                return ((IParameterField)(this.DataDefinition.ParameterFields[0]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_HEADER
        {
            get
            {
                // Index 1.
                return ((IParameterField)(this.DataDefinition.ParameterFields[1]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_FOOTER
        {
            get
            {
                // Index 2.
                return ((IParameterField)(this.DataDefinition.ParameterFields[2]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BILLSUBTEXT
        {
            get
            {
                // Index 3; the layout order places it after Parameter_FOOTER even though its name
                // resembles Parameter_BILLTEXT at index 0.
                return ((IParameterField)(this.DataDefinition.ParameterFields[3]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CST
        {
            get
            {
                // Index 4.
                return ((IParameterField)(this.DataDefinition.ParameterFields[4]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CASHIER
        {
            get
            {
                // Index 5.
                return ((IParameterField)(this.DataDefinition.ParameterFields[5]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_BTITLE
        {
            get
            {
                // Index 6.
                return ((IParameterField)(this.DataDefinition.ParameterFields[6]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_PQRPATH
        {
            get
            {
                // Index 7.
                return ((IParameterField)(this.DataDefinition.ParameterFields[7]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_REGIONCURR
        {
            get
            {
                // Index 8.
                return ((IParameterField)(this.DataDefinition.ParameterFields[8]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_CSName
        {
            get
            {
                // Index 9.
                return ((IParameterField)(this.DataDefinition.ParameterFields[9]));
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IParameterField Parameter_SNO
        {
            get
            {
                // Index 10 is the last parameter used, so the layout needs at least 11 parameter
                // fields for every parameter accessor to resolve.
                return ((IParameterField)(this.DataDefinition.ParameterFields[10]));
            }
        }
    }
}
