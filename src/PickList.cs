using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// A pick list that Order Booking opens: the value chosen (Enter or double-click) goes into the
    /// booking's box (the MRP box also takes the focus). Esc closes with nothing handed back.
    /// </summary>
    public class PickList : Form
    {
        protected ListBox list = new ListBox { Dock = DockStyle.Fill };
        protected DataLAccess dlac = new DataLAccess();
        readonly TextBox target;
        readonly bool focus;

        protected PickList(string title, int height, TextBox target, bool focus)
        {
            this.target = target;
            this.focus = focus;
            Text = title;
            ClientSize = new System.Drawing.Size(200, height);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(list);
            list.DoubleClick += (s, e) => Pick();
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Pick(); if (e.KeyCode == Keys.Escape) Close(); };
        }

        /// <summary>Runs the query and lists the values that select picks out of its rows.</summary>
        protected void Fill(SqlCommand cmd, System.Func<DataTable, IEnumerable<object>> select)
        {
            DataTable dt = new DataTable();
            new SqlDataAdapter(cmd).Fill(dt);
            foreach (object v in select(dt)) list.Items.Add(v.ToString());
            if (list.Items.Count > 0) list.SelectedIndex = 0;
        }

        void Pick()
        {
            if (list.SelectedItem == null) return;
            target.Text = list.SelectedItem.ToString();
            if (focus) target.Focus();
            Close();
        }
    }
}
