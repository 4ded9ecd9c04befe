using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The rates (Rate_F, Rate_S, Rate_T) stored for an item's MRP at a location; the one chosen goes into
    /// the booking's rate box.
    /// </summary>
    public class RATELIST : PickList
    {
        public RATELIST(OrderBooking owner) : base("Rate List", 100, owner.txtRate, false) { }

        public void DATA(TextBox code, TextBox mrp, string pcode, string loc, string fm, string ssn, string rtext)
        {
            dlac.CreateConnection();
            SqlCommand cmd = new SqlCommand("select Rate_F,Rate_S,Rate_T from APOS_TempRate where MRP=@MRP and Location=@Location and Firm=@Firm and Item_Code=@Item_Code", new SqlConnection(dlac.SqlCon.ConnectionString));
            cmd.Parameters.AddWithValue("@MRP", mrp.Text.Trim());
            cmd.Parameters.AddWithValue("@Location", loc ?? "");
            cmd.Parameters.AddWithValue("@Firm", fm ?? "");
            cmd.Parameters.AddWithValue("@Item_Code", code.Text.Trim());
            Fill(cmd, dt => dt.Rows.Count > 0 ? dt.Rows[0].ItemArray : new object[0]);
        }
    }
}
