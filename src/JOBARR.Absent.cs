using System.Windows.Forms;

namespace POS
{
    // The JOB billing screens that open JOBARR are not in the source: only their names, which
    // JOBARR's constructors take, are declared here.
    public class JOBWORK : Form { }
    public class JOBWORKTOUCH : Form { }
}

namespace POS.Report
{
    // The screens JOBARR's two buttons open are not in the source: only the members the buttons
    // call are declared, so each opens an empty window.
    public class CUSTJOBFORM : Form
    {
        public void DATA(string ccode, string fdate, string tdate, ComboBox jbstatus, string ssn, string fm) { }
    }

    public class JOBSTATUS : Form
    {
        public void PASSJSDATA(string ccode, string fdt, string tdt, ComboBox tp, string pcode, string jobrtype, string ssn, string fm) { }
    }
}
