using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// The MRPs an item has at a location (APOS_TempRate); the one chosen (Enter or double-click)
    /// goes into the booking's MRP box. Esc closes with nothing handed back.
    /// </summary>
    public class MRPLIST : Form
    {
        OrderBooking owner;
        ListBox lstMRP = new ListBox { Dock = DockStyle.Fill };
        DataLAccess dlac = new DataLAccess();

        public MRPLIST(OrderBooking owner)
        {
            this.owner = owner;
            Text = "MRP List";
            ClientSize = new System.Drawing.Size(200, 160);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lstMRP);
            lstMRP.DoubleClick += (s, e) => Pick();
            lstMRP.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Pick(); if (e.KeyCode == Keys.Escape) Close(); };
        }

        public void DATA(TextBox code, string pcode, string loc, string fm, string ssn, string text)
        {
            dlac.CreateConnection();
            SqlDataAdapter da = new SqlDataAdapter("select MRP from APOS_TempRate where Item_Code=@Item_Code and Location=@Location and Firm=@Firm", new SqlConnection(dlac.SqlCon.ConnectionString));
            da.SelectCommand.Parameters.AddWithValue("@Item_Code", code.Text.Trim());
            da.SelectCommand.Parameters.AddWithValue("@Location", loc ?? "");
            da.SelectCommand.Parameters.AddWithValue("@Firm", fm ?? "");
            DataTable dt = new DataTable();
            da.Fill(dt);
            foreach (DataRow r in dt.Rows) lstMRP.Items.Add(r["MRP"].ToString());
            if (lstMRP.Items.Count > 0) lstMRP.SelectedIndex = 0;
        }

        void Pick()
        {
            if (lstMRP.SelectedItem == null) return;
            owner.txtMRP.Text = lstMRP.SelectedItem.ToString();
            owner.txtMRP.Focus();
            Close();
        }
    }
}
