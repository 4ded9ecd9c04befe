using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The MRPs an item has at a location (APOS_TempRate); the one chosen goes into the booking's MRP box.
    /// </summary>
    public class MRPLIST : PickList
    {
        public MRPLIST(OrderBooking owner) : base("MRP List", 160, owner.txtMRP, true) { }

        public void DATA(TextBox code, string pcode, string loc, string fm, string ssn, string text)
        {
            dlac.CreateConnection();
            SqlCommand cmd = new SqlCommand("select MRP from APOS_TempRate where Item_Code=@Item_Code and Location=@Location and Firm=@Firm", new SqlConnection(dlac.SqlCon.ConnectionString));
            cmd.Parameters.AddWithValue("@Item_Code", code.Text.Trim());
            cmd.Parameters.AddWithValue("@Location", loc ?? "");
            cmd.Parameters.AddWithValue("@Firm", fm ?? "");
            Fill(cmd, dt => dt.Rows.Cast<DataRow>().Select(r => r["MRP"]));
        }
    }
}
