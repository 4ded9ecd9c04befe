/*
 * Runs every test body as an action queued to one STA background thread that is created on first
 * use and kept for the whole run. The caller blocks until the action finishes, and any exception
 * is rethrown on the caller's side. While a body runs, a Windows Forms timer on that thread finds
 * visible message-box forms, records their text in Messages and clicks the button chosen from
 * Answer through reflection. Open, Get and Call drive the Login menu and the forms' non-public
 * members. Query and Exec run parameterized SQL using the program's connection string. Parallel
 * test runs are turned off because the thread, Messages and Answer are shared statics.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using POS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace POS.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread, answers the program's message boxes and reads the database.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Run adds one action per test; the single thread takes them in order.
        /// </summary>
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static Thread thread;
        /// <summary>Texts of the message boxes shown since the last Reset.</summary>
        public static List<string> Messages = new List<string>();
        /// <summary>The button pressed on the next message boxes: Yes, No, OK or Cancel.</summary>
        public static DialogResult Answer = DialogResult.OK;

        public static void Run(Action body)
        {
            if (thread == null)
            {
                // The runner starts in the test assembly's folder; the settings folder C:/SLNREPORTS is in src.
                if (!System.IO.Directory.Exists("C:/SLNREPORTS"))
                    Environment.CurrentDirectory = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src");
                // GetConsumingEnumerable waits for new work and never ends, since nothing
                // completes the collection. Being a background thread, it does not keep the
                // process alive.
                thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
                // Windows Forms controls expect a single-threaded apartment.
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    // The timer is created on the UI thread, so it ticks only while that thread
                    // pumps messages, such as inside a modal box's own loop or in Pump.
                    var timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += (s, e) => AnswerBoxes();
                    timer.Start();
                    // Each test starts with no recorded messages and with OK as the answer.
                    Messages.Clear();
                    Answer = DialogResult.OK;
                    try { body(); }
                    catch (Exception ex) { error = ex; }
                    finally
                    {
                        timer.Dispose();
                        // Forms are copied to an array first because disposing them changes
                        // OpenForms. Closing every form leaves the next test starting with none
                        // open.
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                        done.Set();
                    }
                });
                done.Wait();
            }
            // The original exception is kept as the inner exception when it is rethrown on the
            // calling thread.
            if (error != null) throw new Exception(error.Message, error);
        }

        static void AnswerBoxes()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                Type t = f.GetType();
                string text = (string)t.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                Messages.Add(text);
                var buttons = (MessageBoxButtons)t.GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                // An OK-only box always gets OkClick. A Yes or No answer on OKCancel maps to Ok or
                // Cancel. On YesNo, any answer but Yes, No or Cancel (including the default OK)
                // presses Yes, and Cancel presses No. For example, Cancel on YesNoCancel gives
                // CancelClick.
                string click = buttons == MessageBoxButtons.OK ? "OkClick"
                    : Answer == DialogResult.Yes || Answer == DialogResult.No ? (buttons == MessageBoxButtons.OKCancel ? (Answer == DialogResult.Yes ? "OkClick" : "CancelClick") : Answer + "Click")
                    : buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? (Answer == DialogResult.Cancel ? (buttons == MessageBoxButtons.YesNo ? "NoClick" : "CancelClick") : "YesClick")
                    : (Answer == DialogResult.OK ? "Ok" : Answer.ToString()) + "Click";
                t.GetMethod(click, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, EventArgs.Empty });
            }
        }

        /// <summary>Lets the form's pending events and timers run for a while.</summary>
        public static void Pump(int ms = 200)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>The program's start: the Login window, shown.</summary>
        public static Login Start()
        {
            var login = new Login();
            login.Show();
            return login;
        }

        /// <summary>Clicks the Login menu item with this text and returns the screen it opened.</summary>
        public static T Open<T>(Login login, string item) where T : Form
        {
            // Only the drop-down items of each top-level menu item are searched, and the first
            // with exactly this text is clicked; First throws when none matches.
            ToolStripMenuItem found = login.menu.Items.Cast<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(m => m.Text == item);
            found.PerformClick();
            Pump();
            // After the pump gives the screen time to open, the newest open form of type T is
            // returned.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>A control of the form by name (private fields included).</summary>
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>Calls a private method of the form, e.g. a click handler.</summary>
        public static object Call(object form, string method, params object[] args)
        {
            // Reflection wraps anything the method throws in a TargetInvocationException.
            return form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        public static DataTable Query(string sql, params object[] args)
        {
            // DataLAccess is used here only for its connection string; each query opens its own
            // connection.
            var dlac = new DataLAccess();
            dlac.CreateConnection();
            using (var con = new SqlConnection(dlac.SqlCon.ConnectionString))
            using (var cmd = new SqlCommand(sql, con))
            {
                // Null arguments are sent as DBNull, under the same @p names that Ins generates.
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                var table = new DataTable();
                // Fill opens and closes the connection itself and also runs statements that return
                // no rows.
                new SqlDataAdapter(cmd).Fill(table);
                return table;
            }
        }

        public static void Exec(string sql, params object[] args)
        {
            // The result table is discarded, so inserts and deletes go through the same path as
            // queries.
            Query(sql, args);
        }
    }
}
