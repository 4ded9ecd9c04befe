using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace POS.Report
{
    /// <summary>
    /// The report forms' Dispose calls Release, so that the report document a viewer shows is closed
    /// and disposed with its form and the report engine gets its print job and temporary files back.
    /// </summary>
    static class ShownReport
    {
        public static void Release(CrystalReportViewer viewer)
        {
            ReportDocument shown = viewer == null ? null : viewer.ReportSource as ReportDocument;
            if (shown == null)
                return;
            viewer.ReportSource = null;
            shown.Close();
            shown.Dispose();
        }
    }
}
