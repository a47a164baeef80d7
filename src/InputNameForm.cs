/*
 * Loads the student roster (生徒ID, 生徒氏名, 学年) through the OleDb connection held by the owning
 * MainForm into one DataTable, binds it to the grid and writes it back through the same adapter.
 * Each committed cell edit marks the table unsaved, trims names, sets grade 0 where a name has no
 * grade or a grade has no name, and refreshes the status count and the menu states. Bulk edits
 * detach CellValueChanged while they write, so they set Saved to false and refresh the count
 * themselves. Printing and Excel export can sort the table's DefaultView by grade and reset the
 * sort when they finish. Closing asks whether to save only when there are unsaved edits.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace 生徒美術展データ入力アプリVersion2
{
    public partial class InputNameForm : Form
    {
        /// <summary>
        /// The single table shared by the grid binding, the save, the printout and the Excel
        /// export, so every operation sees the same rows.
        /// </summary>
        DataTable dTbl = new DataTable();
        /// <summary>
        /// Created in Load; 保存処理 builds its update commands from this adapter's SELECT, so it must
        /// not be called before Load has run.
        /// </summary>
        OleDbDataAdapter oAdp;
        /// <summary>
        /// True while dTbl matches what was last written. Edits set it to false, and FormClosing
        /// asks about saving only when it is false.
        /// </summary>
        bool Saved = true;

        /// <summary>
        /// The main form must be passed in, because Load takes the connection from it and the
        /// print, export and check code all go through it.
        /// </summary>
        public InputNameForm(MainForm Mfm)
        {
            InitializeComponent();
            this.Mfm = Mfm;
        }

        private MainForm Mfm { get; }

        private void InputNameForm_Load(object sender, EventArgs e)
        {
            // Rows come back in 生徒ID order. The grid keeps this order because sorting is disabled
            // below and every view sort is reset after use.
            oAdp = new OleDbDataAdapter("SELECT 生徒ID, 生徒氏名, 学年 FROM 生徒名簿 ORDER BY 生徒ID ASC", Mfm.oCon);
            oAdp.Fill(dTbl);

            // Runs before binding, so loaded values are already trimmed and have a grade before
            // the grid shows them.
            名前と学年の校正();

            // Writes the corrections back straight away and leaves Saved true, so opening and
            // closing the form without edits does not ask about saving.
            保存処理();

            // これを入れなくてもCellEnterイベントをここで誘発してしまう
            dgvName.CellEnter -= dgvName_CellEnter;


            // Binding happens while CellEnter is detached; the handler is reattached only after
            // the columns are configured.
            dgvName.DataSource = dTbl;

            // The ID identifies the row for the adapter's update, so only the name and the grade
            // are editable.
            dgvName.Columns["生徒ID"].ReadOnly = true;

            dgvName.RowHeadersVisible = false;
            // The number of rows stays as loaded. "Deleting" a student only blanks the name and
            // sets the grade to 0.
            dgvName.AllowUserToAddRows = false;
            dgvName.AllowUserToDeleteRows = false;
            dgvName.AllowUserToResizeRows = false;


            dgvName.Columns["生徒ID"].Width = 50;
            dgvName.Columns["生徒氏名"].Width = 140;
            dgvName.Columns["学年"].Width = 40;


            dgvName.Columns["生徒ID"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvName.Columns["生徒氏名"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvName.Columns["学年"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            (dgvName.Columns["学年"] as DataGridViewTextBoxColumn).MaxInputLength = 1;

            // Assumes the table has at least one row.
            dgvName.CurrentCell = dgvName.Rows[0].Cells["生徒氏名"];

            // Turning off column sorting keeps the grid in ID order, which the print and export
            // handlers depend on when they do not sort by grade.
            foreach (DataGridViewColumn DGVC in dgvName.Columns) DGVC.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Called while CellEnter is still detached, so the status label and menu states are
            // set before the user can interact.
            現在入力済みの人数表示();

            dgvName.CellEnter += dgvName_CellEnter;


            int Cnt = 0;
            // The check fills Cnt and returns false when a row fails it. On load this only warns;
            // the form stays open and editable.
            if (!Mfm.ArtC.生徒数のチェック(dTbl, ref Cnt))
            {
                new MessageForm("警告", "名前が入力されているのに学年が入力されていない生徒がいます。\n\n訂正をしないと「作品一覧の入力」などができません。\n必ず訂正してください。").ShowDialog();
            }

        }

        private void InputNameForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Validate();
            // Mono's Validate does nothing, so the grid's cell and current row edits are committed here.
            dgvName.EndEdit();
            // Commits any edit still pending on the current row into dTbl. A committed change can
            // raise CellValueChanged and clear Saved, so this must happen before Saved is tested.
            BindingContext[dTbl].EndCurrentEdit();

            int Cnt = 0;
            // With nothing unsaved the form only warns about a failed check and closes anyway.
            if (Saved)
            {
                if (!Mfm.ArtC.生徒数のチェック(dTbl, ref Cnt))
                {
                    new MessageForm("警告", "名前が入力されているのに学年が入力されていない生徒がいます。\n\n訂正をしないと「作品一覧の入力」などができません。\n必ず訂正してください。").ShowDialog();
                }
            }
            else
            {
                if (MessageBox.Show("変更を保存しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Returning without setting e.Cancel closes the form and discards the unsaved
                    // edits; nothing is written.
                    return;
                }

                名前と学年の校正();

                // The correction runs first, so a name with a missing grade now has grade 0 and is
                // judged by the check.
                if (!Mfm.ArtC.生徒数のチェック(dTbl, ref Cnt))
                {
                    if (MessageBox.Show("名前が入力されているのに学年が入力されていない生徒がいます\n\n作品一覧の入力はできませんが、\nこのまま変更を保存して閉じてよろしいですか？", "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        // Cancel keeps the form open so the user can fix the grades before saving.
                        e.Cancel = true;
                        return;
                    }
                }

                保存処理();
            }

        }

        /// <summary>
        /// Normalizes every row. Example: a name of " 山田 " becomes "山田"; a blank name with grade 2
        /// gets grade 0, so the whole row counts as empty; "山田" with a null grade gets 0, which the
        /// printout and the export mark as "Err". The handler is detached because
        /// dgvName_CellValueChanged calls this method.
        /// </summary>
        private void 名前と学年の校正()
        {
            dgvName.CellValueChanged -= dgvName_CellValueChanged;
            for (int i = 0; i < dTbl.Rows.Count; i++)
            {
                // 頭と後尾の空白文字を削除（dataGridViewテキストボックスはTrim()できないため）
                // 頭と後尾以外の空白文字を削除したいときは、dTbl.Rows[i]["生徒氏名"].Replace(" ","");を使う

                dTbl.Rows[i]["生徒氏名"] = dTbl.Rows[i]["生徒氏名"].ToString().Trim();

                // これを省くと上でTrim()したことにより生徒氏名が””であってもこの作品データを空データと見なしてくれない
                if (string.IsNullOrEmpty(dTbl.Rows[i]["生徒氏名"].ToString()))
                {
                    // A blank name always forces grade 0, so a grade typed on a row without a name
                    // is cleared on the next correction.
                    dTbl.Rows[i]["学年"] = 0;
                }

                if (!string.IsNullOrEmpty(dTbl.Rows[i]["生徒氏名"].ToString()) && string.IsNullOrEmpty(dTbl.Rows[i]["学年"].ToString()))
                {
                    dTbl.Rows[i]["学年"] = 0;
                }



            }
            dgvName.CellValueChanged += dgvName_CellValueChanged;
        }

        /// <summary>
        /// Update sends only rows whose state changed since the last fill or update. If it throws,
        /// Saved keeps its previous value.
        /// </summary>
        private void 保存処理()
        {
            // コマンドビルダが存在するときは,Updateメソッド実行時に使用される更新用SQLが自動生成される（必ずUpdateメソッド実行前にnewすること）
            new OleDbCommandBuilder(oAdp);

            oAdp.Update(dTbl);

            Saved = true;
        }

        /// <summary>
        /// Menu states by case. If the check passes with Cnt &gt; 0, every item is enabled. If it
        /// passes with Cnt 0, print, export and the whole edit menu are disabled. If it fails,
        /// everything is enabled except the grade promotion, so grades must be fixed before
        /// promoting.
        /// </summary>
        private void 現在入力済みの人数表示()
        {
            int Cnt = 0;
            bool IsOK = Mfm.ArtC.生徒数のチェック(dTbl, ref Cnt);

            toolStripStatusLabel1.Text = $"現在の入力済み人数：{Cnt}人";

            if (IsOK)
            {
                if (Cnt > 0)
                {
                    印刷ToolStripMenuItem.Enabled = true;
                    生徒氏名一覧のExcel出力ToolStripMenuItem.Enabled = true;
                    編集ToolStripMenuItem.Enabled = true;
                    全データ消去ToolStripMenuItem.Enabled = true;
                    学年を増やし卒業生を消去ToolStripMenuItem.Enabled = true;
                }
                else
                {
                    印刷ToolStripMenuItem.Enabled = false;
                    生徒氏名一覧のExcel出力ToolStripMenuItem.Enabled = false;
                    編集ToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                印刷ToolStripMenuItem.Enabled = true;
                生徒氏名一覧のExcel出力ToolStripMenuItem.Enabled = true;
                編集ToolStripMenuItem.Enabled = true;
                全データ消去ToolStripMenuItem.Enabled = true;
                学年を増やし卒業生を消去ToolStripMenuItem.Enabled = false;
            }


        }

        // この「イベントハンドラ」は学年カラムテキストボックスへの半角数字以外の入力時を防止する
        private void dgvName_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // テキストボックスのカラムが編集される場合
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                // The editing text box is reused across columns, so the filter is removed first
                // and added back only for 学年. This prevents duplicate subscriptions and keeps the
                // filter out of the name column.
                DataGridView dgv = (DataGridView)sender;

                DataGridViewTextBoxEditingControl dtcontl = (DataGridViewTextBoxEditingControl)e.Control;

                dtcontl.KeyPress -= dataGridViewTextBox_KeyPress;

                // 編集中の列名が３カラム目ならば
                if (dgv.CurrentCell.OwningColumn.Name == "学年")
                {
                    dtcontl.KeyPress += dataGridViewTextBox_KeyPress;
                }
            }

        }

        // 学年カラム列決定時に入力文字を半角数字に制限する
        // 上記イベントハンドラ付随のイベントハンドラ
        private void dataGridViewTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only '0' to '4' and backspace. Together with MaxInputLength 1, a typed grade
            // is a single digit from 0 to 4.
            if ((e.KeyChar < '0' || '4' < e.KeyChar) && e.KeyChar != '\b')
                e.Handled = true;
        }

        private void dgvName_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any committed cell change counts as unsaved, even if the correction then restores
            // the same value.
            Saved = false;

            名前と学年の校正();
            現在入力済みの人数表示();
        }

        private void dgvName_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Turns Japanese input on for the name column and off for the numeric columns.
            dgvName.ImeMode = dgvName.Columns[e.ColumnIndex].Name == "生徒氏名" ? ImeMode.Hiragana : ImeMode.Disable;
        }

        private void dgvName_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // 右クリックされた先にDataGridのセルがないときは
            if (e.RowIndex < 0)
            {
                // A negative row index means the right-click was on a header.
                return;
            }

            // 右クリックされた先がCurrentCellになるように設定
            dgvName.CurrentCell = dgvName.Rows[e.RowIndex].Cells[e.ColumnIndex];

            // CurrentRow（CurrentCellに関係なく選択行）
            DataGridViewRow DGVR = dgvName.CurrentRow;

            // 生徒が入力されていなければ
            if (string.IsNullOrEmpty(DGVR.Cells["生徒氏名"].Value.ToString().Trim()) && Convert.ToInt32(DGVR.Cells["学年"].Value) == 0)
            {
                // Empty rows (blank name and grade 0) get no menu, because there is nothing to
                // delete.
                return;
            }

            e.ContextMenuStrip = contextMenuStrip1;

        }

        private void dgvName_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Passes this form's context-menu handler along with the mouse event arguments.
            Mfm.ArtC.セルのメニュー表示(sender, e, dgvName_CellContextMenuStripNeeded);
        }

        private void このデータを削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Inx = dgvName.CurrentRow.Index;
            DataGridViewRow DGVR = dgvName.Rows[Inx];

            if (MessageBox.Show("現在の行\n\n" +
                "　　生徒ID：" + DGVR.Cells["生徒ID"].Value.ToString() + "\n" +
                "　　生徒氏名：" + DGVR.Cells["生徒氏名"].Value.ToString().Trim() + "\n" +
                "　　学年：" + DGVR.Cells["学年"].Value.ToString() +
                "\n\nを削除しますか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }

            // With the handler detached, this method has to clear Saved and refresh the count
            // itself.
            dgvName.CellValueChanged -= dgvName_CellValueChanged;
            DGVR.Cells["生徒氏名"].Value = "";
            DGVR.Cells["学年"].Value = 0;
            Saved = false;
            dgvName.CellValueChanged += dgvName_CellValueChanged;
            現在入力済みの人数表示();

        }

        private void 印刷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Validate commits the current cell edit before the rows are read.
            this.Validate();

            名前と学年の校正();

            if (MessageBox.Show("A4用紙（縦置き）に現在入力されている「生徒ID」「生徒氏名」「学年」\nの一覧を印刷します\n\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
            {
                return;
            }


            Mfm.ArtC.学年順 = MessageBox.Show("生徒IDの順番でなく、学年順に印刷しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;


            // These rectangles must be reset before every print, because PrintPage moves them down
            // one row height at a time. Columns: ID at StartX with width 60, name at x 120 with
            // width 160, grade at x 280 with width 40.
            Mfm.ArtC.生徒名簿Recs[0] = new RectangleF(ArtClass.生徒名簿StartX, ArtClass.生徒名簿StartY, 60, ArtClass.生徒名簿Height);
            Mfm.ArtC.生徒名簿Recs[1] = new RectangleF(120, ArtClass.生徒名簿StartY, 160, ArtClass.生徒名簿Height);
            Mfm.ArtC.生徒名簿Recs[2] = new RectangleF(280, ArtClass.生徒名簿StartY, 40, ArtClass.生徒名簿Height);

            printDialog1.Document = printDocument1;

            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                // Chooses the A4 size from the printer's list. If the printer lists no A4, its
                // default paper size is kept.
                foreach (PaperSize PS in printDocument1.PrinterSettings.PaperSizes)
                {
                    if (PS.Kind == PaperKind.A4)
                    {
                        printDocument1.DefaultPageSettings.PaperSize = PS;
                    }
                }

                printDocument1.DefaultPageSettings.Landscape = false;

                printDocument1.Print();
            }
        }

        /// <summary>
        /// Draws the title, a heading row and then one line per named row. The 51st printed line
        /// moves to a second column set at x 420/480/640 with its own headings. A named row with
        /// grade 0 prints "Err" instead of the grade and sets Err.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            bool Err = false;

            // Mono's print surface takes these coordinates as points, not as the printer's 1/100 inch.
            if (ArtClass.IsMono) e.Graphics.ScaleTransform(0.72f, 0.72f);

            e.Graphics.DrawString(Mfm.学校ID + "  " + Mfm.正式名 + "  生徒名簿", Mfm.ArtC.生徒名簿Font, Brushes.Black, ArtClass.生徒名簿StartX, 40);

            e.Graphics.DrawString("生徒ID", Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[0], Mfm.ArtC.生徒名簿sfC);
            e.Graphics.DrawString("生徒氏名", Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[1], Mfm.ArtC.生徒名簿sfL);
            e.Graphics.DrawString("学年", Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[2], Mfm.ArtC.生徒名簿sfC);

            Mfm.ArtC.生徒名簿Recs[0].Offset(0, ArtClass.生徒名簿Height);
            Mfm.ArtC.生徒名簿Recs[1].Offset(0, ArtClass.生徒名簿Height);
            Mfm.ArtC.生徒名簿Recs[2].Offset(0, ArtClass.生徒名簿Height);

            int I = 0;

            DataView DTV = dTbl.DefaultView;

            if (Mfm.ArtC.学年順)
            {
                DTV.Sort = "学年 ASC";
            }

            foreach (DataRowView DR in DTV)
            {
                if (I == 50)
                {
                    Mfm.ArtC.生徒名簿Recs[0] = new RectangleF(420, ArtClass.生徒名簿StartY, 60, ArtClass.生徒名簿Height);
                    Mfm.ArtC.生徒名簿Recs[1] = new RectangleF(480, ArtClass.生徒名簿StartY, 160, ArtClass.生徒名簿Height);
                    Mfm.ArtC.生徒名簿Recs[2] = new RectangleF(640, ArtClass.生徒名簿StartY, 40, ArtClass.生徒名簿Height);

                    e.Graphics.DrawString("生徒ID", Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[0], Mfm.ArtC.生徒名簿sfC);
                    e.Graphics.DrawString("生徒氏名", Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[1], Mfm.ArtC.生徒名簿sfL);
                    e.Graphics.DrawString("学年", Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[2], Mfm.ArtC.生徒名簿sfC);

                    Mfm.ArtC.生徒名簿Recs[0].Offset(0, ArtClass.生徒名簿Height);
                    Mfm.ArtC.生徒名簿Recs[1].Offset(0, ArtClass.生徒名簿Height);
                    Mfm.ArtC.生徒名簿Recs[2].Offset(0, ArtClass.生徒名簿Height);
                }

                string Str = DR["生徒氏名"].ToString().Trim();
                int Grad = Convert.ToInt32(DR["学年"]);

                // Rows with a blank name are skipped whatever their grade, which after the
                // correction is 0.
                if (!string.IsNullOrEmpty(Str) && Grad != 0)
                {
                    e.Graphics.DrawString(DR["生徒ID"].ToString(), Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[0], Mfm.ArtC.生徒名簿sfC);
                    e.Graphics.DrawString(Str, Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[1], Mfm.ArtC.生徒名簿sfL);
                    e.Graphics.DrawString(Grad.ToString(), Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[2], Mfm.ArtC.生徒名簿sfC);

                    Mfm.ArtC.生徒名簿Recs[0].Offset(0, ArtClass.生徒名簿Height);
                    Mfm.ArtC.生徒名簿Recs[1].Offset(0, ArtClass.生徒名簿Height);
                    Mfm.ArtC.生徒名簿Recs[2].Offset(0, ArtClass.生徒名簿Height);

                    I++;
                }
                else if (!string.IsNullOrEmpty(Str) && Grad == 0)
                {
                    e.Graphics.DrawString(DR["生徒ID"].ToString(), Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[0], Mfm.ArtC.生徒名簿sfC);
                    e.Graphics.DrawString(Str, Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[1], Mfm.ArtC.生徒名簿sfL);
                    e.Graphics.DrawString("Err", Mfm.ArtC.生徒名簿Font, Brushes.Black, Mfm.ArtC.生徒名簿Recs[2], Mfm.ArtC.生徒名簿sfC);

                    Err = true;

                    Mfm.ArtC.生徒名簿Recs[0].Offset(0, ArtClass.生徒名簿Height);
                    Mfm.ArtC.生徒名簿Recs[1].Offset(0, ArtClass.生徒名簿Height);
                    Mfm.ArtC.生徒名簿Recs[2].Offset(0, ArtClass.生徒名簿Height);

                    I++;
                }
            }

            if (Err)
            {
                var SF = new StringFormat
                {
                    FormatFlags = StringFormatFlags.DirectionVertical
                };
                // libgdiplus draws no vertical text: under Mono the lines are turned a quarter turn
                // instead, the first line on the right at x=420 and the rest to its left.
                if (ArtClass.IsMono)
                {
                    SF.FormatFlags = 0;
                    e.Graphics.TranslateTransform(420, 100);
                    e.Graphics.RotateTransform(90);
                    e.Graphics.TranslateTransform(-350, -100);
                }
                // Printed once, at the end, when at least one row was marked "Err".
                e.Graphics.DrawString("必ず訂正してください。\n学年が入力されていない者がいます。\n生徒氏名が入力されているのに\n入力エラーがありました。", Mfm.ArtC.生徒名簿Font, Brushes.Black, 350, 100, SF);
            }

            // The grid is bound to this same DefaultView, so resetting the sort puts both the grid
            // and later operations back in ID order.
            DTV.Sort = "";

        }

        private void 生徒氏名一覧のExcel出力ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Validate();

            名前と学年の校正();

            Mfm.ArtC.学年順 = MessageBox.Show("生徒IDの順番でなく、学年順に出力しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;



            var DText = toolStripStatusLabel1.Text;
            // The original status text is saved first and restored when the export is done.
            toolStripStatusLabel1.Text = "作業中！　しばらくお待ちください";


            // Starts Excel hidden so the sheet is filled before the user sees it.
            Excel.Application xlApp = new Excel.Application();
            xlApp.Visible = false;

            Excel.Workbook xlWBook = xlApp.Workbooks.Add(Type.Missing);
            Excel.Worksheet xlCSht = (Excel.Worksheet)xlWBook.Worksheets[1];


            xlCSht.Name = Mfm.正式名;


            // Row 1 holds the headings, and data starts at row 2.
            xlCSht.Cells[1, 1].Value = "生徒ID";
            xlCSht.Cells[1, 2].Value = "生徒氏名";
            xlCSht.Cells[1, 3].Value = "学年";

            DataView DTV = dTbl.DefaultView;

            if (Mfm.ArtC.学年順)
            {
                DTV.Sort = "学年 ASC";
            }

            int I = 2;
            foreach (DataRowView DR in DTV)
            {
                if (!string.IsNullOrEmpty(DR["生徒氏名"].ToString().Trim()))
                {
                    xlCSht.Cells[I, 1].Value = DR["生徒ID"].ToString().Trim();
                    xlCSht.Cells[I, 2].Value = DR["生徒氏名"].ToString().Trim();

                    int Yn = Convert.ToInt32(DR["学年"]);

                    // Grade 0 on a named row is written as "Err" with its own font and fill
                    // colours.
                    if (Yn == 0)
                    {
                        xlCSht.Cells[I, 3].Value = "Err";
                        xlCSht.Cells[I, 3].Font.Color = -16776961;
                        xlCSht.Cells[I, 3].Interior.Color = 65535;

                    }
                    else
                    {
                        xlCSht.Cells[I, 3].Value = Yn.ToString();
                    }


                    I++;
                }
            }

            DTV.Sort = "";

            xlCSht.Cells.EntireColumn.AutoFit();

            // Excel is shown with the new workbook open and unsaved; saving it is left to the
            // user.
            xlApp.Visible = true;

            xlApp = null;

            toolStripStatusLabel1.Text = DText;
        }

        private void 閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close goes through InputNameForm_FormClosing, so unsaved edits still lead to the
            // save prompt.
            Close();
        }

        private void 全データ消去ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("全データを消去しますが、よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }

            dgvName.CellValueChanged -= dgvName_CellValueChanged;

            // Blanks every row instead of removing it; the rows stay and are saved with empty
            // names.
            foreach (DataRow DR in dTbl.Rows)
            {
                DR["生徒氏名"] = "";
                DR["学年"] = 0;
            }

            dgvName.CellValueChanged += dgvName_CellValueChanged;

            Saved = false;

            現在入力済みの人数表示();

        }


        /// <summary>
        /// Raises every nonzero grade by one and clears graduates. Yes (full-time) clears grades of
        /// 3 and above; No (part-time) clears grades of 4 and above. Example: grade 3 becomes a
        /// blank name with grade 0 after Yes, but grade 4 after No. Rows with grade 0 are left
        /// unchanged.
        /// </summary>
        private void 学年を増やし卒業生を消去ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Validate();

            名前と学年の校正();

            if (MessageBox.Show("現在入力されている生徒の学年を１つふやします\n\n" +
                                "その上で卒業生（現在の学年が全日制なら３、定時制なら４の生徒）のデータを消去します\n\n" +
                                "よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                return;
            }


            DialogResult DRsl = MessageBox.Show("あなたの学校が全日制（３年が卒業学年）なら「はい」を、" +
                                                "定時制（４年が卒業学年）なら「いいえ」を、" +
                                                "この作業を中止するなら「キャンセル」を押してください", "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

            if (DRsl == DialogResult.Cancel)
            {
                return;
            }


            dgvName.CellValueChanged -= dgvName_CellValueChanged;


            // Goes through the grid rows, which are bound to dTbl, so each write reaches the
            // table; the handler is detached, so there is no correction run per cell.
            foreach (DataGridViewRow DGR in dgvName.Rows)
            {
                int Grad = Convert.ToInt32(DGR.Cells["学年"].Value);
                if (Grad == 0)
                {
                    continue;
                }

                if (DRsl == DialogResult.Yes)
                {
                    if (Grad < 3)
                    {
                        Grad++;
                    }
                    else
                    {
                        Grad = 0;
                        DGR.Cells["生徒氏名"].Value = "";
                    }
                }
                else
                {
                    if (Grad < 4)
                    {
                        Grad++;
                    }
                    else
                    {
                        Grad = 0;
                        DGR.Cells["生徒氏名"].Value = "";
                    }
                }

                DGR.Cells["学年"].Value = Grad;

            }


            dgvName.CellValueChanged += dgvName_CellValueChanged;


            // The changes stay in memory until the close prompt saves them.
            Saved = false;

            現在入力済みの人数表示();


        }

    }
}
