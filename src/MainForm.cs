/*
 * Main window: on load it reads the school's ID and formal name from the 学校 table of ArtDB.accdb
 * in the program's folder and shows them, and its two buttons open the roster and works editors as
 * modal dialogs, each given this form.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace 生徒美術展データ入力アプリVersion2
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();

            // ArtDB.accdb is kept in the program's folder.
            oCon = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ArtDB.accdb"));
        }

        /// <summary>
        /// The child forms receive this form, so they can reach this instance, the connection and
        /// the school fields through it.
        /// </summary>
        internal ArtClass ArtC { get; } = new ArtClass();

        internal OleDbConnection oCon { get; }

        internal string 学校ID { get; private set; }

        internal string 正式名 { get; private set; }

        private void MainForm_Load(object sender, EventArgs e)
        {
            var dTbl = new DataTable();
            new OleDbDataAdapter("SELECT 学校ID, 正式名 FROM 学校", oCon).Fill(dTbl);

            // Only the first row is read; an empty 学校 table makes Rows[0] throw.
            学校ID = dTbl.Rows[0]["学校ID"].ToString().Trim();
            正式名 = dTbl.Rows[0]["正式名"].ToString().Trim();

            lbl学校ID.Text = 学校ID;
            lbl正式名.Text = 正式名;
        }

        private void btn生徒氏名と学年の入力_Click(object sender, EventArgs e)
        {
            new InputNameForm(this).ShowDialog();
        }

        private void btn作品一覧の入力_Click(object sender, EventArgs e)
        {
            new InputObjectForm(this).ShowDialog();
        }
    }
}
