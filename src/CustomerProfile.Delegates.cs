/*
 * Declares void delegate types nested in the CustomerProfile form, taking strings and sometimes
 * ComboBox controls.
 */
using System.Data.OleDb;
using System.Windows.Forms;

namespace POS
{
  public partial class CustomerProfile : Form
  {
    /// <summary>
    /// A handler receives the three ComboBox controls themselves, so it can read or change them
    /// directly.
    /// </summary>
    public delegate void delCustBP(
        string ulevel,
        string uid,
        ComboBox pcode,
        ComboBox gcode,
        ComboBox memstatus,
        string cc,
        string dloc,
        string ssn,
        string fm
    );

    public delegate void delPassData(string str1, ComboBox code);

    /// <summary>
    /// This has the same signature as delPassData but is a separate type, so an instance of one
    /// cannot be assigned to the other.
    /// </summary>
    public delegate void delPassData1(string str1, ComboBox code);

    public delegate void delPASSPBSP(string help, string fm, string ssn);

    public delegate void delPASSCAMPCAPTURE(string passfrmtext);
  }
}
