using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;
using 生徒美術展データ入力アプリVersion2;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives the program as a user would: each test gets its own ArtDB made from ArtDB.sql in the
    /// program's folder, opens the forms as the program opens them, and answers the modal dialogs
    /// by pressing the buttons given to Answer, in order.
    /// </summary>
    static class Ui
    {
        static readonly Queue<string> answers = new Queue<string>();
        // Mono's timers tick on the thread that made them, and tests may run on several.
        [ThreadStatic] static Timer answerer;
        static bool aborting;

        /// <summary>Title and message of each dialog answered, in order.</summary>
        internal static List<string> Dialogs { get; } = new List<string>();

        static string Db => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ArtDB.accdb");

        internal static void NewDb()
        {
            File.Delete(Db);
            Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ArtDB.sql")));
            answers.Clear();
            Dialogs.Clear();
        }

        internal static DataTable Exec(string sql, params object[] values)
        {
            using (var con = new SqliteConnection("Data Source=" + Db))
            using (var cmd = new SqliteCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                con.Open();
                var dTbl = new DataTable();
                dTbl.Load(cmd.ExecuteReader());
                return dTbl;
            }
        }

        internal static void Pupil(string id, string name, object grade) =>
            Exec("UPDATE 生徒名簿 SET 生徒氏名 = @p0, 学年 = @p1 WHERE 生徒ID = @p2", name, grade, id);

        internal static string Pupil(string id) =>
            string.Join("|", Exec("SELECT 生徒氏名, 学年 FROM 生徒名簿 WHERE 生徒ID = @p0", id).Rows[0].ItemArray);

        internal static void Answer(params string[] buttons)
        {
            foreach (var b in buttons) answers.Enqueue(b);
        }

        /// <summary>
        /// Runs open, which shows a form of type T modally, and body on that form once it shows.
        /// A form that body leaves open is closed without saving.
        /// </summary>
        internal static void Open<T>(Action open, Action<T> body) where T : Form
        {
            StartAnswerer();
            Exception error = null;
            // An exception in the forms' events ends the thread's loops, so a fault fails the test instead of hanging it.
            System.Threading.ThreadExceptionEventHandler thrown = (s, e) =>
            {
                error = error ?? e.Exception;
                Application.ExitThread();
            };
            Application.ThreadException += thrown;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                timer.Stop();
                try { body(f); }
                catch (Exception ex) { error = ex; }
                if (f.Visible)
                {
                    aborting = true;
                    f.Close();
                }
            };
            timer.Start();
            try { open(); }
            finally
            {
                Application.ThreadException -= thrown;
                timer.Dispose();
                aborting = false;
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            Assert.Empty(answers);
        }

        /// <summary>Standard output written while action runs: the Excel stand-in's sheets.</summary>
        internal static string Output(Action action)
        {
            var old = Console.Out;
            var sw = new StringWriter();
            Console.SetOut(sw);
            try { action(); }
            finally { Console.SetOut(old); }
            return sw.ToString().Replace("\r", "");
        }

        internal static object Call(object o, string method, params object[] args) =>
            (o as Type ?? o.GetType()).GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(o is Type ? null : o, args);

        /// <summary>Runs an event handler of the form, with an empty EventArgs.</summary>
        internal static void Click(Form f, string handler) => Call(f, handler, null, EventArgs.Empty);

        /// <summary>Right-clicks a cell of the grid and returns the menu that shows.</summary>
        internal static ContextMenuStrip RightClick(Form f, string grid, int column, int row)
        {
            Call(f, grid + "_CellMouseDown", Get<DataGridView>(f, grid), new DataGridViewCellMouseEventArgs(column, row, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            var menu = Get<ContextMenuStrip>(f, "contextMenuStrip1");
            Assert.True(menu.Visible);
            return menu;
        }

        internal static T Get<T>(object o, string field) =>
            (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static void StartAnswerer()
        {
            if (answerer != null) return;
            answerer = new Timer { Interval = 100 };
            answerer.Tick += (s, e) =>
            {
                var d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !(f is MainForm || f is InputNameForm || f is InputObjectForm));
                if (d == null) return;
                var message = d.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(d)
                              ?? string.Join("", d.Controls.OfType<Label>().Select(l => l.Text));
                Dialogs.Add(d.Text + ":" + message);
                var buttons = All(d).OfType<Button>().ToList();
                var text = aborting || answers.Count == 0 ? (buttons.Any(b => b.Text == "No") ? "No" : "OK") : answers.Dequeue();
                // A dialog without the wanted button is noted, so the test's check of Dialogs fails.
                if (!buttons.Any(b => b.Text == text)) Dialogs.Add("no button " + text);
                (buttons.FirstOrDefault(b => b.Text == text) ?? buttons.Last()).PerformClick();
            };
            answerer.Start();
        }

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }
}
