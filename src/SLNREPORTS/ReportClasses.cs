// Report classes that the Cached* wrappers of this folder create but whose generated files are not in the
// source: each is the plainest class of that generated kind (as GT2_J2_TK), naming its embedded layout only.
namespace POS.SLNREPORTS {
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Each class fixes the name of one layout embedded in the assembly. The setters are empty, so
    /// any assignment to these properties is ignored.
    /// </summary>
    public class EMPLOYEECRRREPORT : ReportClass {
        /// <summary>
        /// ResourceName is the bare file name; FullResourceName adds the POS.SLNREPORTS prefix.
        /// </summary>
        public override string ResourceName { get { return "EMPLOYEECRRREPORT.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        /// <summary>
        /// Must equal the manifest name of the embedded .rpt, namespace plus file name. If either
        /// is renamed, this string must follow or the layout cannot be found.
        /// </summary>
        public override string FullResourceName { get { return "POS.SLNREPORTS.EMPLOYEECRRREPORT.rpt"; } set { } }
    }

    /// <summary>
    /// C# identifiers cannot hold a hyphen, so the class uses an underscore while both resource
    /// names keep the file's hyphen.
    /// </summary>
    public class GA4_B1 : ReportClass {
        public override string ResourceName { get { return "GA4-B1.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.GA4-B1.rpt"; } set { } }
    }

    /// <summary>
    /// As with GA4_B1, the underscore is in the class name only; the resource names keep the
    /// hyphen.
    /// </summary>
    public class GT3_B1 : ReportClass {
        public override string ResourceName { get { return "GT3-B1.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.GT3-B1.rpt"; } set { } }
    }

    public class GuestReport : ReportClass {
        public override string ResourceName { get { return "GuestReport.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.GuestReport.rpt"; } set { } }
    }

    public class ITEMPURCHASEREPORT : ReportClass {
        public override string ResourceName { get { return "ITEMPURCHASEREPORT.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.ITEMPURCHASEREPORT.rpt"; } set { } }
    }

    public class ItemCateReport : ReportClass {
        public override string ResourceName { get { return "ItemCateReport.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.ItemCateReport.rpt"; } set { } }
    }

    public class ItemCategoryQuantity : ReportClass {
        public override string ResourceName { get { return "ItemCategoryQuantity.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.ItemCategoryQuantity.rpt"; } set { } }
    }

    public class ItemCategoryWiseSaleReport : ReportClass {
        public override string ResourceName { get { return "ItemCategoryWiseSaleReport.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.ItemCategoryWiseSaleReport.rpt"; } set { } }
    }

    public class ItemCategoryWiseSaleReportPD : ReportClass {
        public override string ResourceName { get { return "ItemCategoryWiseSaleReportPD.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.ItemCategoryWiseSaleReportPD.rpt"; } set { } }
    }

    public class JOBCOLLECTION : ReportClass {
        public override string ResourceName { get { return "JOBCOLLECTION.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.JOBCOLLECTION.rpt"; } set { } }
    }

    public class JOBSALE : ReportClass {
        public override string ResourceName { get { return "JOBSALE.rpt"; } set { } }
        public override bool NewGenerator { get { return true; } set { } }
        public override string FullResourceName { get { return "POS.SLNREPORTS.JOBSALE.rpt"; } set { } }
    }
}
