/*
 * Ties the Crystal Reports layout embedded as GT2-J2-PR.rpt to a typed report class and pairs it
 * with a cache-aware factory. GT2_J2_PR names the resource that its ReportClass base loads. It
 * then exposes the layout's 37 sections and 13 parameter fields as properties, each reading a
 * fixed position in ReportDefinition.Sections or DataDefinition.ParameterFields. CachedGT2_J2_PR
 * implements ICachedReport, so a report host can get new GT2_J2_PR instances from CreateReport,
 * each carrying the component's Site. Every index assumes the .rpt keeps its current order of
 * sections and parameters, so the layout and this class must be edited together.
 */
namespace POS.SLNREPORTS {
    
    
    /// <summary>
    ///Summary description for GT2_J2_PR.
    ///</summary>
    public class GT2_J2_PR : global::CrystalDecisions.CrystalReports.Engine.ReportClass {
        
        /// <summary>
        /// Does no work of its own. The ReportClass base finds the layout through ResourceName and
        /// FullResourceName, not through anything set up here.
        /// </summary>
        public GT2_J2_PR() {
        }
        
        /// <summary>
        /// Short file name of the embedded layout. Because the setter is empty, assigning another
        /// name has no effect and the getter keeps returning this literal.
        /// </summary>
        public override string ResourceName {
            get {
                // Must match the .rpt file name exactly, including its hyphens, which differ from
                // the underscores in the class name.
                return "GT2-J2-PR.rpt";
            }
            // Writes are discarded on purpose, so the resource a report instance loads cannot be
            // redirected after construction.
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Reports true and ignores writes, the same fixed-value pattern used by the two resource
        /// name properties.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Full manifest resource name: the POS.SLNREPORTS namespace prefix followed by the file
        /// name from ResourceName. If the project's default namespace or the file's folder changes,
        /// the embedded resource name changes with it. This string must then be updated to match,
        /// or the layout will not be found.
        /// </summary>
        public override string FullResourceName {
            get {
                return "POS.SLNREPORTS.GT2-J2-PR.rpt";
            }
            // Ignored like the other setters, so the fully qualified name stays tied to this one
            // embedded file.
            set {
                // Do nothing
            }
        }
        
        /// <summary>
        /// Browsable(false) hides the accessor from the designer's property grid, and the Hidden
        /// setting stops the designer from writing its value into code. Every section and parameter
        /// accessor below carries the same pair.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection7 {
            get {
                // Reads position 0 of the section collection on every call, with no caching. The
                // number in the property name does not follow the position, so only the index
                // decides which band comes back. Nothing here checks that the index exists in the
                // loaded layout.
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection3 {
            get {
                // Position 1 holds the band named with suffix 3. Read the index, not the suffix,
                // when matching an accessor to a band in the .rpt.
                return this.ReportDefinition.Sections[1];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection5 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection2 {
            get {
                // ReportHeaderSection2 sits at index 4, after the bands with suffixes 7, 3, 4 and
                // 5. The numbers in the names cannot be used to work out positions.
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportHeaderSection6 {
            get {
                // Index 5 closes the six report header bands, which span indexes 0 through 5.
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                // Index 6 has no header or footer prefix in its name, so its role can only be seen
                // in the .rpt itself. It separates the report header bands from the page header
                // bands that start at index 7.
                return this.ReportDefinition.Sections[6];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection5 {
            get {
                // Page header bands run from index 7 through 17, eleven in all, with suffixes in
                // the order 5, 8, 9, 3, 4, 12, 13, 2, 6, 10, 7.
                return this.ReportDefinition.Sections[7];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection8 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection9 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection3 {
            get {
                // PageHeaderSection3 is at index 10 while PageHeaderSection8 and 9 sit earlier, at
                // 8 and 9. Sorting these accessors by name would change which band each one
                // returns.
                return this.ReportDefinition.Sections[10];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection12 {
            get {
                // The suffix happens to equal the index here and for PageHeaderSection13. This is
                // not a rule the other accessors follow.
                return this.ReportDefinition.Sections[12];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection13 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection6 {
            get {
                // Index 15. Removing any page header band in the layout shifts this band and every
                // later accessor down by one position.
                return this.ReportDefinition.Sections[15];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection10 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection7 {
            get {
                return this.ReportDefinition.Sections[17];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                // Index 18 separates the page header bands from the two detail bands that follow.
                return this.ReportDefinition.Sections[18];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection2 {
            get {
                // Detail bands occupy indexes 19 and 20. If a band were inserted before them in
                // the layout, both would move to 20 and 21, and these accessors would return the
                // wrong bands.
                return this.ReportDefinition.Sections[19];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section DetailSection3 {
            get {
                return this.ReportDefinition.Sections[20];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                // Index 21 sits between the detail bands and the report footer group that begins
                // at 22.
                return this.ReportDefinition.Sections[21];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection15 {
            get {
                // Report footer bands run from index 22 through 35, fourteen in all. Their
                // suffixes run 15, 16, 11, 12, then 5 through 10, then 2, 13, 3 and 4.
                return this.ReportDefinition.Sections[22];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection16 {
            get {
                // Index 23 keeps suffix 16 right after suffix 15. The footer group is only partly
                // in numeric order.
                return this.ReportDefinition.Sections[23];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection11 {
            get {
                return this.ReportDefinition.Sections[24];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection12 {
            get {
                return this.ReportDefinition.Sections[25];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection5 {
            get {
                // From index 26 to 31 the suffixes 5 through 10 do rise with the index, one per
                // step. The group then jumps back to suffix 2 at index 32.
                return this.ReportDefinition.Sections[26];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection6 {
            get {
                return this.ReportDefinition.Sections[27];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection7 {
            get {
                return this.ReportDefinition.Sections[28];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection8 {
            get {
                return this.ReportDefinition.Sections[29];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection9 {
            get {
                return this.ReportDefinition.Sections[30];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection10 {
            get {
                return this.ReportDefinition.Sections[31];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection2 {
            get {
                // ReportFooterSection2 is at index 32, ten places after the first footer band,
                // though its suffix is the lowest in the group.
                return this.ReportDefinition.Sections[32];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection13 {
            get {
                return this.ReportDefinition.Sections[33];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection3 {
            get {
                return this.ReportDefinition.Sections[34];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section ReportFooterSection4 {
            get {
                // Index 35 is the last of the report footer bands.
                return this.ReportDefinition.Sections[35];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Index 36 is the last section accessor, so the layout must hold at least 37
                // sections for all of them to resolve. The unprefixed Section2 through Section5
                // fall at indexes 6, 18, 21 and 36, between the prefixed groups.
                return this.ReportDefinition.Sections[36];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_BILLTEXT {
            get {
                // Parameter accessors read DataDefinition.ParameterFields by position, 0 through
                // 12, in the same way the section accessors read Sections. Nothing compares the
                // field's own name with the property name, so the order must match the parameter
                // order stored in the .rpt.
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_HEADER {
            get {
                // Position 1. Code that fills parameters through these accessors and code that
                // fills them by name must agree with the .rpt on which field sits here.
                return this.DataDefinition.ParameterFields[1];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_FOOTER {
            get {
                // Position 2. Reordering parameters in the layout changes the field returned here
                // without any error from this class.
                return this.DataDefinition.ParameterFields[2];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_BILLSUBTEXT {
            get {
                // Position 3. This parameter comes after the header and footer fields even though
                // its name resembles the one at position 0.
                return this.DataDefinition.ParameterFields[3];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_CST {
            get {
                // Position 4. Like every parameter accessor, it returns the field object and does
                // not read or set its value.
                return this.DataDefinition.ParameterFields[4];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_CASHIER {
            get {
                // Position 5. Each call reads the collection again, so the accessor always
                // reflects the report's current data definition.
                return this.DataDefinition.ParameterFields[5];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_BTITLE {
            get {
                // Position 6 in the parameter collection.
                return this.DataDefinition.ParameterFields[6];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_PAMT {
            get {
                // Positions 7, 8 and 9 hold three parameters whose names end in AMT. Their
                // relative order must stay as in the .rpt.
                return this.DataDefinition.ParameterFields[7];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_SAMT {
            get {
                return this.DataDefinition.ParameterFields[8];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_BAMT {
            get {
                // Position 9, the last of the three AMT-suffixed fields.
                return this.DataDefinition.ParameterFields[9];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_REGIONCURR {
            get {
                // Position 10 in the parameter collection.
                return this.DataDefinition.ParameterFields[10];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_CSName {
            get {
                // Position 11. The name mixes case, unlike the other parameter accessors, and must
                // be used exactly as it stands.
                return this.DataDefinition.ParameterFields[11];
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public global::CrystalDecisions.Shared.IParameterField Parameter_SNO {
            get {
                // Position 12 is the last parameter accessor, so the layout must define at least
                // 13 parameters in this order for all of them to resolve.
                return this.DataDefinition.ParameterFields[12];
            }
        }
    }
    
    /// <summary>
    /// ToolboxBitmap takes the component's toolbox icon from the report.bmp resource stored next to
    /// the ExportOptions type in the Crystal shared assembly.
    /// </summary>
    [global::System.Drawing.ToolboxBitmap(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedGT2_J2_PR : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport {
        
        /// <summary>
        /// Holds no state. Every cache setting below is a constant, and each report instance comes
        /// from CreateReport.
        /// </summary>
        public CachedGT2_J2_PR() {
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            // Always true, so a host that consults this flag may keep and reuse reports built by
            // CreateReport.
            get {
                return true;
            }
            // Empty setter: the flag cannot be switched off through this class.
            set {
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Always false, and writes are ignored, so this flag cannot be turned on through
                // this class.
                return false;
            }
            set {
            }
        }
        
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual global::System.TimeSpan CacheTimeOut {
            get {
                // Uses the library's default timeout constant. The setter below is empty, so a
                // host cannot change the timeout per instance.
                return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Factory used through ICachedReport: each call builds a new GT2_J2_PR and hands it this
        /// component's Site. A report made from a component in a container shares that container's
        /// site, while one made from an unsited component gets a null Site.
        /// </summary>
        public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            GT2_J2_PR report = new GT2_J2_PR();
            report.Site = this.Site;
            // Returns the new instance without caching it here. Keeping or reusing it is left to
            // the caller.
            return report;
        }
        
        public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request) {
            // Ignores the request and returns null, so no custom cache key is supplied. Any keying
            // is left to the code that calls this interface.
            string key = null;
            return key;
        }
    }
}
