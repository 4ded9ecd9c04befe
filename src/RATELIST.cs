using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The rates (Rate_F, Rate_S, Rate_T) stored for an item's MRP at a location; the one chosen
    /// (Enter or double-click) goes into the booking's rate box. Esc closes with nothing handed back.
    /// </summary>
    public class RATELIST : Form
    {
        OrderBooking owner;
        ListBox lstRate = new ListBox { Dock = DockStyle.Fill };
        DataLAccess dlac = new DataLAccess();

        public RATELIST(OrderBooking owner)
        {
            this.owner = owner;
            Text = "Rate List";
            ClientSize = new System.Drawing.Size(200, 100);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lstRate);
            lstRate.DoubleClick += (s, e) => Pick();
            lstRate.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Pick(); if (e.KeyCode == Keys.Escape) Close(); };
        }

        public void DATA(TextBox code, TextBox mrp, string pcode, string loc, string fm, string ssn, string rtext)
        {
            dlac.CreateConnection();
            SqlDataAdapter da = new SqlDataAdapter("select Rate_F,Rate_S,Rate_T from APOS_TempRate where MRP=@MRP and Location=@Location and Firm=@Firm and Item_Code=@Item_Code", new SqlConnection(dlac.SqlCon.ConnectionString));
            da.SelectCommand.Parameters.AddWithValue("@MRP", mrp.Text.Trim());
            da.SelectCommand.Parameters.AddWithValue("@Location", loc ?? "");
            da.SelectCommand.Parameters.AddWithValue("@Firm", fm ?? "");
            da.SelectCommand.Parameters.AddWithValue("@Item_Code", code.Text.Trim());
            DataTable dt = new DataTable();
            da.Fill(dt);
            if (dt.Rows.Count > 0)
                foreach (object rate in dt.Rows[0].ItemArray) lstRate.Items.Add(rate.ToString());
            if (lstRate.Items.Count > 0) lstRate.SelectedIndex = 0;
        }

        void Pick()
        {
            if (lstRate.SelectedItem == null) return;
            owner.txtRate.Text = lstRate.SelectedItem.ToString();
            Close();
        }
    }
}
