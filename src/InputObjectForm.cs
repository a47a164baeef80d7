/*
 * Lets the user assign students to artwork rows and fill in each work's size, material and notes,
 * then saves the works table back through OleDb or exports it to Excel. On Load the roster is read
 * and checked first, and the works table is read and bound to the left grid only if the roster is
 * usable; otherwise Shown closes the still invisible form. Dragging a roster row onto a works row
 * appends that student's ID to the row's 制作者ID list. Three text boxes mirror the hidden サイズ, 素材
 * and 備考 columns of the current row, and the Saved flag, cleared by any edit, decides whether
 * closing asks to save.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace 生徒美術展データ入力アプリVersion2
{
    public class InputObjectForm : Form
    {
        /// <summary>
        /// Works rows read from 作品一覧; all edits land here and oAdp作品 writes them back on close.
        /// </summary>
        private DataTable dTbl作品;
        /// <summary>
        /// Roster rows, used to filter the roster grid and to turn ID lists into names for tooltips
        /// and the Excel sheet.
        /// </summary>
        private DataTable dTbl氏名;
        /// <summary>
        /// DefaultView of dTbl作品; it is filtered only while the Excel export runs, and the filter
        /// is cleared again afterwards.
        /// </summary>
        private DataView dView作品;
        private OleDbDataAdapter oAdp作品;
        private IContainer components;
        /// <summary>
        /// Starts true and is cleared by any cell or text box edit; FormClosing skips the save
        /// prompt while it is still true.
        /// </summary>
        private bool Saved = true;
        /// <summary>
        /// Set false by Load when the roster is unusable; Shown then closes the form, and
        /// txt_Validated ignores the Validated events raised while it closes.
        /// </summary>
        private bool 生徒名簿完成済み = true;
        private Label label8;
        private Label label7;
        private Label label5;
        private TextBox txt備考;
        private TextBox txt素材;
        private DataGridView dgv生徒名簿;
        private Label label4;
        private TextBox txtサイズ;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private Label label6;
        private PictureBox pictureBox1;
        private Label label1;
        private Label label3;
        private Label label2;
        private ToolStripMenuItem ファイルToolStripMenuItem;
        private ToolStripMenuItem 作品一覧のExcel出力ToolStripMenuItem;
        private ToolStripMenuItem 閉じるToolStripMenuItem;
        private DataGridView dgv作品一覧;
        private ToolStripMenuItem 編集ToolStripMenuItem;
        private ToolStripMenuItem 全データ消去ToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ContextMenuStrip contextMenuStrip1;
        private SaveFileDialog saveFileDialog1;
        private ToolTip toolTip1;

        /// <summary>
        /// The form starts fully transparent so that it never flashes on screen when Shown closes
        /// it straight away because the roster is unusable.
        /// </summary>
        public InputObjectForm(MainForm Mfm)
        {
            InitializeComponent();

            Opacity = 0;
            this.Mfm = Mfm;
        }

        /// <summary>
        /// Supplies the shared connection oCon, the ArtC helper and the name 正式名 used for the Excel
        /// sheet.
        /// </summary>
        private MainForm Mfm { get; }

        /// <summary>
        /// The roster goes first. If it fails, the works table is never read, so dTbl作品 stays null
        /// and nothing below may touch it.
        /// </summary>
        private void InputObjectForm_Load(object sender, EventArgs e)
        {
            if (!生徒名簿の表示())
            {
                生徒名簿完成済み = false;
                return;
            }

            作品一覧の表示();

            // TextChanged is detached while the boxes are filled, so loading the first row does
            // not clear Saved. CurrentRow is read here, which needs 作品一覧 to have at least one row.
            TextBox[] ts = { txtサイズ, txt素材, txt備考 };

            foreach (var t in ts)
            {
                t.TextChanged -= txt_TextChanged;
            }

            txtサイズ.Text = dgv作品一覧.CurrentRow.Cells["サイズ"].Value.ToString().Trim();
            txt素材.Text = dgv作品一覧.CurrentRow.Cells["素材"].Value.ToString().Trim();
            txt備考.Text = dgv作品一覧.CurrentRow.Cells["備考"].Value.ToString().Trim();

            foreach (var t in ts)
            {
                t.TextChanged += txt_TextChanged;
            }

            作品個数表示();
        }

        /// <summary>
        /// Opacity becomes 1 only on the success path; on failure the form is closed before it is
        /// ever visible.
        /// </summary>
        private void InputObjectForm_Shown(object sender, EventArgs e)
        {
            if (生徒名簿完成済み)
            {
                Opacity = 1;
                return;
            }

            // Without this detach, closing would run the commit, check and save prompt against a
            // grid that was never bound.
            FormClosing -= InputObjectForm_FormClosing;

            // Posted to the message loop: Mono disposes a dialog closed in Shown before its loop starts.
            BeginInvoke((Action)(() =>
            {
                Close();

                // Reattached after Close, so the handler is back in place if the form instance is
                // shown again.
                FormClosing += InputObjectForm_FormClosing;
            }));
        }

        /// <summary>
        /// Closing is where the work is saved. Nothing is written earlier, and answering No
        /// discards every change made since the form opened.
        /// </summary>
        private void InputObjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits the focused text box and any pending grid edit into dTbl作品 before it is
            // checked and saved.
            作品一覧編集確定処理();

            int count = 0;

            // With nothing changed, no save is offered, but a failing check still produces a
            // warning.
            if (Saved)
            {
                if (!Mfm.ArtC.作品一覧のチェック(dTbl作品, ref count))
                {
                    new MessageForm("警告", "制作者IDが入力されているのに、種別、サイズがそろっていない作品が存在します\n\n\n訂正なしにこのArtDBを支部に送付しないでください").ShowDialog();
                }

                return;
            }

            // No returns without setting e.Cancel, so the form closes and the edits are dropped.
            if (MessageBox.Show("変更を保存しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            var IsOK = Mfm.ArtC.作品一覧のチェック(dTbl作品, ref count);
            if (!IsOK)
            {
                if (MessageBox.Show("制作者IDが入力されているのに、種別、サイズがそろっていない作品が存在します\nこのまま変更を保存して閉じてよろしいですか？", "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
                    == DialogResult.Cancel)
                {
                    // Cancel on the warning keeps the form open so the rows can be corrected.
                    // Nothing has been written yet.
                    e.Cancel = true;
                    return;
                }
            }

            // The builder attaches itself to the adapter and generates its UPDATE command from the
            // SELECT, so the object itself needs no variable.
            new OleDbCommandBuilder(oAdp作品);

            oAdp作品.Update(dTbl作品);

            if (!IsOK)
            {
                new MessageForm("エラー", "変更が保存されました\n\n作品一覧に入力エラーがあります\n訂正なしにこのArtDBを支部に送付しないでください").ShowDialog();
            }
        }

        /// <summary>
        /// Returns false when the roster check fails or counts zero students, and Load then aborts.
        /// On success the roster grid is bound to a filtered, read-only view.
        /// </summary>
        private bool 生徒名簿の表示()
        {
            // TRIM in the query means that names padded with spaces in the database compare as
            // blank or equal later, for example in the RowFilter and the DragDrop check.
            var oAdp名簿 = new OleDbDataAdapter(
                "SELECT 生徒ID, TRIM(生徒氏名) AS 生徒氏名, 学年 FROM 生徒名簿", 
                Mfm.oCon);

            dTbl氏名 = new DataTable();
            oAdp名簿.Fill(dTbl氏名);

            int memberCount = 0;

            if (!Mfm.ArtC.生徒数のチェック(dTbl氏名, ref memberCount))
            {
                new MessageForm("確認", "生徒名簿にエラーがあります。\n訂正してからでないと作品一覧の入力はできません。").ShowDialog();
                return false;
            }

            if (memberCount == 0)
            {
                new MessageForm("確認", "生徒名簿が空っぽです。\n１人でも入力してからでないと作品一覧の入力はできません。").ShowDialog();
                return false;
            }

            var dView名簿 = dTbl氏名.DefaultView;

            // Rows with a blank name or a grade of 0 or less are hidden from the grid but remain
            // in dTbl氏名 for name lookups.
            dView名簿.RowFilter = "生徒氏名 <> '' AND 学年 > 0";

            dgv生徒名簿.DataSource = dView名簿;

            dgv生徒名簿.RowHeadersVisible = false;
            dgv生徒名簿.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv生徒名簿.Columns["生徒ID"].Width = 30;
            dgv生徒名簿.Columns["学年"].Width = 30;

            dgv生徒名簿.AllowUserToAddRows = false;
            dgv生徒名簿.AllowUserToDeleteRows = false;
            dgv生徒名簿.AllowUserToResizeRows = false;
            dgv生徒名簿.ReadOnly = true;
            

            // Sorting is turned off so the rows keep the order in which they were loaded.
            foreach (DataGridViewColumn c in dgv生徒名簿.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            dgv生徒名簿.Columns["生徒ID"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv生徒名簿.Columns["学年"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            return true;
        }

        /// <summary>
        /// Loads the works table and binds it. A failed check only warns, so the user can go on to
        /// correct the rows here.
        /// </summary>
        private void 作品一覧の表示()
        {
            oAdp作品 = new OleDbDataAdapter(
                "SELECT 非選考, 作品ID, 制作者ID, 種別, サイズ, 素材, 備考 FROM 作品一覧", 
                Mfm.oCon);

            dTbl作品 = new DataTable();
            oAdp作品.Fill(dTbl作品);

            int count = 0;

            if (!Mfm.ArtC.作品一覧のチェック(dTbl作品, ref count))
            {
                new MessageForm("警告", "制作者IDが入力されているのに、種別、サイズがそろっていない作品が存在します\n\n必ず訂正してください").ShowDialog();
            }

            dView作品 = dTbl作品.DefaultView;

            // Binding raises SelectionChanged. Detaching the handler keeps it from filling the
            // text boxes with TextChanged attached, which would clear Saved; Load fills them
            // itself afterwards.
            dgv作品一覧.SelectionChanged -= dgv作品一覧_SelectionChanged;
            dgv作品一覧.DataSource = dTbl作品;
            dgv作品一覧.SelectionChanged += dgv作品一覧_SelectionChanged;

            dgv作品一覧.Columns["作品ID"].ReadOnly = true;
            dgv作品一覧.Columns["制作者ID"].ReadOnly = true;

            // These three columns are edited through the text boxes below the grid, not in the
            // grid itself.
            dgv作品一覧.Columns["サイズ"].Visible = false;
            dgv作品一覧.Columns["素材"].Visible = false;
            dgv作品一覧.Columns["備考"].Visible = false;

            // The 種別 text column is swapped for a dropdown bound to the same field. The empty
            // first item lets rows cleared to "" still display.
            var drpC = new DataGridViewComboBoxColumn();
            drpC.Items.Add("");
            for (int i = 0; i < Mfm.ArtC.正種別.Length; i++)
            {
                drpC.Items.Add(Mfm.ArtC.正種別[i]);
            }
            drpC.DataPropertyName = "種別";
            var t = dgv作品一覧.Columns["種別"].Index;
            // Inserting at index t shifts the old column to t+1. Remove("種別") then finds the old
            // column, because the new one is only given the name 種別 afterwards, so this order must
            // be kept.
            dgv作品一覧.Columns.Insert(t, drpC);
            dgv作品一覧.Columns.Remove("種別");
            drpC.Name = "種別";

            dgv作品一覧.RowHeadersVisible = false;

            dgv作品一覧.AllowUserToAddRows = false;
            dgv作品一覧.AllowUserToDeleteRows = false;
            dgv作品一覧.AllowUserToResizeRows = false;

            dgv作品一覧.Columns["作品ID"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv作品一覧.Columns["制作者ID"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            foreach (DataGridViewColumn c in dgv作品一覧.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            drpC.DisplayStyleForCurrentCellOnly = true;

            dgv作品一覧.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Any grid edit, including a value set from code while the handler is attached, marks the
        /// form unsaved and refreshes the counts.
        /// </summary>
        private void dgv作品一覧_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Saved = false;

            作品個数表示();
        }

        /// <summary>
        /// Builds the right-click menu for a works row. Fully blank rows get no menu.
        /// </summary>
        private void dgv作品一覧_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var gdr = dgv作品一覧.Rows[e.RowIndex];

            // The five values are concatenated, so the row counts as blank only if every one of
            // them converts to an empty string.
            if (string.IsNullOrEmpty(gdr.Cells["制作者ID"].Value.ToString() +
                                     gdr.Cells["種別"].Value.ToString() +
                                     gdr.Cells["サイズ"].Value.ToString() +
                                     gdr.Cells["素材"].Value.ToString() +
                                     gdr.Cells["備考"].Value.ToString())) return;

            // Stores the row index in shared state, because the click handlers are only given the
            // menu item.
            Mfm.ArtC.rowN = e.RowIndex;

            e.ContextMenuStrip = contextMenuStrip1;

            // The menu is rebuilt on every request, so handlers from earlier rows do not pile up
            // on old items.
            contextMenuStrip1.Items.Clear();

            contextMenuStrip1.Items.Add("この行の登録内容を全消去");

            contextMenuStrip1.Items[0].Click += contextMenuStripItems全消去_Click;

            if (!string.IsNullOrEmpty(gdr.Cells["制作者ID"].Value.ToString()))
            {
                var sa = gdr.Cells["制作者ID"].Value.ToString().Split(',');

                // Per-ID items appear only when there are two or more makers. Item 0 is the
                // clear-all entry, so the entry for ID i sits at index i+1. For example, "12,25"
                // adds "12の消去" and "25の消去".
                if (sa.Length > 1)
                {
                    for (int i = 0; i < sa.Length; i++)
                    {
                        contextMenuStrip1.Items.Add(sa[i] + "の消去");

                        contextMenuStrip1.Items[i + 1].Click += contextMenuStripItems一項目消去_Click;
                    }
                }
            }
        }

        private void dgv作品一覧_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            Mfm.ArtC.セルのメニュー表示(sender, e, dgv作品一覧_CellContextMenuStripNeeded);
        }

        /// <summary>
        /// Blanks every editable field of the row stored in rowN, after confirmation.
        /// </summary>
        private void contextMenuStripItems全消去_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("この行の登録内容を全消去します\n\nよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                == DialogResult.No) return;

            // Detached so the six writes below do not each trigger a recount; Saved and the counts
            // are updated once at the end.
            dgv作品一覧.CellValueChanged -= dgv作品一覧_CellValueChanged;

            dgv作品一覧.Rows[Mfm.ArtC.rowN].Cells["非選考"].Value = false;
            dgv作品一覧.Rows[Mfm.ArtC.rowN].Cells["制作者ID"].Value = "";
            // "" matches the empty item in the 種別 dropdown.
            dgv作品一覧.Rows[Mfm.ArtC.rowN].Cells["種別"].Value = "";
            dgv作品一覧.Rows[Mfm.ArtC.rowN].Cells["サイズ"].Value = "";
            dgv作品一覧.Rows[Mfm.ArtC.rowN].Cells["素材"].Value = "";
            dgv作品一覧.Rows[Mfm.ArtC.rowN].Cells["備考"].Value = "";

            dgv作品一覧.CellValueChanged += dgv作品一覧_CellValueChanged;

            txtサイズ.Clear();
            txt素材.Clear();
            txt備考.Clear();

            Saved = false;

            作品個数表示();
        }

        /// <summary>
        /// Removes a single maker ID from the 制作者ID list of the row stored in rowN.
        /// </summary>
        private void contextMenuStripItems一項目消去_Click(object sender, EventArgs e)
        {
            // The menu item's text is "<ID>の消去", and the ID is taken as its first two characters,
            // so "12の消去" gives "12".
            var sItem = sender.ToString().Substring(0, 2);

            var dgvC = dgv作品一覧.Rows[Mfm.ArtC.rowN].Cells["制作者ID"];

            if (MessageBox.Show(sItem + "を消去します", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // An ID at the start is removed by itself, any other ID together with its leading
                // comma. For example, deleting 25 from "12,25" gives "12".
                dgvC.Value = dgvC.Value.ToString().IndexOf(sItem) == 0 ?
                    dgvC.Value.ToString().Replace(sItem, "") :
                    dgvC.Value.ToString().Replace("," + sItem, "");

                // Deleting the first of several IDs leaves a leading comma, which is stripped
                // here: "12,25" without 12 becomes ",25", then "25".
                if (dgvC.Value.ToString().StartsWith(","))
                {
                    dgvC.Value = dgvC.Value.ToString().Substring(1);
                }
            }
        }

        /// <summary>
        /// A press on a roster cell starts a drag that carries the whole grid row; headers and
        /// empty space start nothing.
        /// </summary>
        private void dgv生徒名簿_MouseDown(object sender, MouseEventArgs e)
        {
            var hrtI = dgv生徒名簿.HitTest(e.X, e.Y);

            if (hrtI.Type == DataGridViewHitTestType.Cell)
            {
                dgv生徒名簿.DoDragDrop(dgv生徒名簿.Rows[hrtI.RowIndex], DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Only drags that carry a DataGridViewRow, such as the roster drag above, are accepted as
        /// copies.
        /// </summary>
        private void dgv作品一覧_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(DataGridViewRow)) 
                ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void dgv作品一覧_DragDrop(object sender, DragEventArgs e)
        {
            // Drops of a roster row whose name is blank are ignored.
            var drgR = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));

            if (string.IsNullOrEmpty(drgR.Cells["生徒氏名"].Value.ToString().Trim())) return;

            // Drag coordinates are in screen space, so they are converted before the hit test.
            var clntP = dgv作品一覧.PointToClient(new Point(e.X, e.Y));

            var hitResult = dgv作品一覧.HitTest(clntP.X, clntP.Y);

            // Drops on headers or outside the rows give an index of -1 and are ignored.
            if (hitResult.ColumnIndex != -1 && hitResult.RowIndex != -1)
            {
                // The ID goes into the row's 制作者ID, whatever cell the drop landed on.
                var dgvC = dgv作品一覧.Rows[hitResult.RowIndex].Cells["制作者ID"];

                // The drop row is made current and the text boxes are refreshed to it here, with
                // both events detached so the refresh does not clear Saved.
                dgv作品一覧.SelectionChanged -= dgv作品一覧_SelectionChanged;

                dgv作品一覧.CurrentCell = dgvC;

                var dRow = dgv作品一覧.CurrentRow;

                TextBox[] ts = { txtサイズ, txt素材, txt備考 };

                foreach (var t in ts)
                {
                    t.TextChanged -= txt_TextChanged;
                }

                txtサイズ.Text = dRow.Cells["サイズ"].Value.ToString().Trim();
                txt素材.Text = dRow.Cells["素材"].Value.ToString().Trim();
                txt備考.Text = dRow.Cells["備考"].Value.ToString().Trim();

                foreach (var t in ts)
                {
                    t.TextChanged += txt_TextChanged;
                }
                dgv作品一覧.SelectionChanged += dgv作品一覧_SelectionChanged;

                var stnID = drgR.Cells["生徒ID"].Value.ToString();

                // An empty cell simply takes the ID; otherwise the ID is appended after a comma
                // unless its text already occurs in the cell. For example, "12" plus 25 gives
                // "12,25".
                if (string.IsNullOrEmpty(dgvC.Value.ToString()))
                {
                    dgvC.Value = stnID;

                    作品個数表示();

                    return;
                }

                if (dgvC.Value.ToString().IndexOf(stnID) < 0)
                {
                    dgvC.Value = dgvC.Value + "," + stnID;
                }
            }
        }

        /// <summary>
        /// Keeps the text boxes showing the current row's hidden columns. TextChanged is detached,
        /// so moving between rows never clears Saved.
        /// </summary>
        private void dgv作品一覧_SelectionChanged(object sender, EventArgs e)
        {
            var dr = dgv作品一覧.CurrentRow;

            TextBox[] ts = { txtサイズ, txt素材, txt備考 };

            foreach (var t in ts)
            {
                t.TextChanged -= txt_TextChanged;
            }

            txtサイズ.Text = dr.Cells["サイズ"].Value.ToString().Trim();
            txt素材.Text = dr.Cells["素材"].Value.ToString().Trim();
            txt備考.Text = dr.Cells["備考"].Value.ToString().Trim();

            foreach (var t in ts)
            {
                t.TextChanged += txt_TextChanged;
            }
        }

        /// <summary>
        /// Gives the 制作者ID cell a tooltip built by ArtC.MakersWithGrade from the ID list and the
        /// roster. Blank cells and other columns get no tooltip.
        /// </summary>
        private void dgv作品一覧_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.RowIndex < 0) return;

            if (e.ColumnIndex != dgv作品一覧.Columns["制作者ID"].Index) return;

            if (string.IsNullOrEmpty(dgv作品一覧.Rows[e.RowIndex].Cells["制作者ID"].Value.ToString())) return;

            var id = dgv作品一覧.Rows[e.RowIndex].Cells["制作者ID"].Value.ToString();

            e.ToolTipText = Mfm.ArtC.MakersWithGrade(id, dTbl氏名);
        }

        private void dgv作品一覧_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Mono's grid neither raises CellToolTipTextNeeded nor shows a cell's tooltip, so there the
            // handler is run from here and its text shown by toolTip1.
            if (!ArtClass.IsMono) return;

            // The event args constructor is not public, so it is invoked through reflection with
            // an empty starting text and the cell's row and column.
            var args = (DataGridViewCellToolTipTextNeededEventArgs)Activator.CreateInstance(typeof(DataGridViewCellToolTipTextNeededEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "", e.RowIndex, e.ColumnIndex }, null);
            dgv作品一覧_CellToolTipTextNeeded(sender, args);
            toolTip1.SetToolTip(dgv作品一覧, args.ToolTipText);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Mono's grid moves Tab, → and End from 種別, its last visible column, onto the hidden
            // サイズ and is then left with no current cell. Here they do what they do on Windows:
            // → and End stay, and Tab goes to the next row's first cell, or on from the last row.
            if (ArtClass.IsMono && dgv作品一覧.ContainsFocus && dgv作品一覧.CurrentCell?.OwningColumn.Name == "種別")
            {
                // Returning true consumes the key, so the grid never sees it.
                if (keyData == Keys.Right || keyData == Keys.End) return true;
                if (keyData == Keys.Tab)
                {
                    // Cells[0] is the first column of the next row. On the last row, focus leaves
                    // the grid for the next control in tab order.
                    if (dgv作品一覧.CurrentRow.Index < dgv作品一覧.Rows.Count - 1)
                        dgv作品一覧.CurrentCell = dgv作品一覧.Rows[dgv作品一覧.CurrentRow.Index + 1].Cells[0];
                    else
                        SelectNextControl(dgv作品一覧, true, true, true, true);
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Writes a text box's trimmed text back into the same-named column of the current row when
        /// the box loses focus.
        /// </summary>
        private void txt_Validated(object sender, EventArgs e)
        {
            // Mono's Form.WmClose raises Validated on every text box, also when the form closes
            // itself on an unusable roster and the grid has no rows.
            if (!生徒名簿完成済み) return;

            var t = (TextBox)sender;

            // CellValueChanged is detached because Saved was already cleared by TextChanged if the
            // text changed at all; only the counts are refreshed.
            dgv作品一覧.CellValueChanged -= dgv作品一覧_CellValueChanged;

            // The column name is the control name without its "txt" prefix: "txtサイズ" gives "サイズ".
            // Renaming a box breaks this link.
            dgv作品一覧.CurrentRow.Cells[t.Name.Substring(3)].Value = t.Text.Trim();

            dgv作品一覧.CellValueChanged += dgv作品一覧_CellValueChanged;

            作品個数表示();
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            Saved = false;
        }

        /// <summary>
        /// Shows the entered count from ArtC.作品一覧のチェック and the number of 立体 works, and enables or
        /// disables the export and edit menus.
        /// </summary>
        private void 作品個数表示()
        {
            int cnt = 0;

            bool IsOK = Mfm.ArtC.作品一覧のチェック(dTbl作品, ref cnt);

            toolStripStatusLabel1.Text = $"現在の入力済み作品数：{cnt}個";

            if (IsOK)
            {
                // The menus are disabled only when the check passes with zero works; a failing
                // check leaves them enabled even at zero.
                if (cnt > 0)
                {
                    作品一覧のExcel出力ToolStripMenuItem.Enabled = true;
                    編集ToolStripMenuItem.Enabled = true;

                    // A 立体 work must have a maker, a 種別 and a non-blank サイズ, and its 種別 must begin
                    // with "立体：".
                    var 立体数 = dTbl作品.Rows
                                        .Cast<DataRow>()
                                        .Count(x => 
                                        !string.IsNullOrEmpty(x["制作者ID"].ToString()) &&
                                        !string.IsNullOrEmpty(x["種別"].ToString()) &&
                                        !string.IsNullOrEmpty(x["サイズ"].ToString().Trim()) &&
                                        x["種別"].ToString().StartsWith("立体："));

                    toolStripStatusLabel2.Text = $"内、立体の個数：{立体数}個";
                }
                else
                {
                    作品一覧のExcel出力ToolStripMenuItem.Enabled = false;
                    編集ToolStripMenuItem.Enabled = false;

                    toolStripStatusLabel2.Text = "内、立体の個数：0個";
                }
            }
            else
            {
                作品一覧のExcel出力ToolStripMenuItem.Enabled = true;
                編集ToolStripMenuItem.Enabled = true;

                if (cnt > 0)
                {
                    var 立体数 = dTbl作品.Rows
                                        .Cast<DataRow>()
                                        .Count(x =>
                                        !string.IsNullOrEmpty(x["制作者ID"].ToString()) &&
                                        !string.IsNullOrEmpty(x["種別"].ToString()) &&
                                        !string.IsNullOrEmpty(x["サイズ"].ToString().Trim()) &&
                                        x["種別"].ToString().StartsWith("立体："));

                    toolStripStatusLabel2.Text = $"内、立体の個数：{立体数}個";
                }
                else
                {
                    toolStripStatusLabel2.Text = "内、立体の個数：0個";
                }
            }
        }

        /// <summary>
        /// Pushes every pending edit into dTbl作品 so that a check, a save or an export sees it.
        /// </summary>
        private void 作品一覧編集確定処理()
        {
            Validate();
            // Mono's Validate does nothing, so the focused text box's Validated is raised here.
            if (ActiveControl is TextBox) txt_Validated(ActiveControl, EventArgs.Empty);

            dgv作品一覧.SelectionChanged -= dgv作品一覧_SelectionChanged;

            // Moving the current cell to a neighbouring row and back ends the edit of the current
            // row, so bound grid edits reach the DataTable. SelectionChanged is detached because
            // the form ends on the same row.
            if (dgv作品一覧.CurrentRow.Index != 0)
            {
                dgv作品一覧.CurrentCell = dgv作品一覧.Rows[dgv作品一覧.CurrentRow.Index - 1].Cells[dgv作品一覧.CurrentCell.ColumnIndex];
                dgv作品一覧.CurrentCell = dgv作品一覧.Rows[dgv作品一覧.CurrentRow.Index + 1].Cells[dgv作品一覧.CurrentCell.ColumnIndex];
            }
            else
            {
                // On row 0 the detour goes through row 1, which needs the table to hold at least
                // two rows.
                dgv作品一覧.CurrentCell = dgv作品一覧.Rows[1].Cells[dgv作品一覧.CurrentCell.ColumnIndex];
                dgv作品一覧.CurrentCell = dgv作品一覧.Rows[0].Cells[dgv作品一覧.CurrentCell.ColumnIndex];
            }

            dgv作品一覧.SelectionChanged += dgv作品一覧_SelectionChanged;
        }

        /// <summary>
        /// Writes the rows that have a maker to a new Excel workbook, one row per work under a
        /// header row, and leaves Excel open with the unsaved workbook for the user.
        /// </summary>
        private void 作品一覧のExcel出力ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            作品一覧編集確定処理();

            // The status texts are saved here and restored at the end, after the busy message.
            var tS1 = toolStripStatusLabel1.Text;
            var tS2 = toolStripStatusLabel2.Text;

            toolStripStatusLabel1.Text = "作業中！　しばらくお待ちください";
            toolStripStatusLabel2.Text = "";

            var xlApp = new Microsoft.Office.Interop.Excel.Application();

            // Excel stays hidden while the cells are filled and is shown only when the sheet is
            // complete.
            xlApp.Visible = false;

            var xlBook = xlApp.Workbooks.Add();
            var xlSht = (Microsoft.Office.Interop.Excel.Worksheet)xlBook.Worksheets[1];
            xlSht.Name = Mfm.正式名;

            xlSht.Cells[1, 1].Value = "非選考";
            xlSht.Cells[1, 2].Value = "作品ID";
            xlSht.Cells[1, 3].Value = "種別";
            xlSht.Cells[1, 4].Value = "制作者";
            xlSht.Cells[1, 5].Value = "サイズ";
            xlSht.Cells[1, 6].Value = "素材";
            xlSht.Cells[1, 7].Value = "備考";

            var 現在のセル = dgv作品一覧.CurrentCellAddress;
            dgv作品一覧.SelectionChanged -= dgv作品一覧_SelectionChanged;
            // Only rows with a maker are exported. Filtering moves the grid's current row, so
            // SelectionChanged is detached here and when the filter is lifted, and the current
            // cell is then put back, the row that the text boxes still show.
            dView作品.RowFilter = "TRIM(制作者ID) <> ''";
            dgv作品一覧.SelectionChanged += dgv作品一覧_SelectionChanged;

            // Data starts on row 2, below the header row.
            var xlR = 2;

            for (var i = 0; i < dView作品.Count; i++)
            {
                var dRow = dView作品[i];

                // The cast needs 非選考 to hold a bool, so a DBNull value here would throw.
                if ((bool)dRow["非選考"])
                {
                    xlSht.Cells[xlR, 1].Value = "○";
                }

                if (!string.IsNullOrEmpty(dRow["作品ID"].ToString()))
                {
                    // The leading apostrophe makes Excel store the ID as text, so it is not turned
                    // into a number.
                    xlSht.Cells[xlR, 2].Value = "'" + dRow["作品ID"];
                }

                if (!string.IsNullOrEmpty(dRow["種別"].ToString()))
                {
                    xlSht.Cells[xlR, 3].Value = dRow["種別"].ToString();
                }
                else
                {
                    // The required fields 種別, 制作者 and サイズ are written as "Err" with a font and
                    // fill colour when they are empty. The optional 素材 and 備考 are simply left
                    // blank.
                    xlSht.Cells[xlR, 3].Value = "Err";
                    xlSht.Cells[xlR, 3].Font.Color = -16776961;
                    xlSht.Cells[xlR, 3].Interior.Color = 65535;
                }

                var memList = dRow["制作者ID"].ToString().Trim();

                if (!string.IsNullOrEmpty(memList))
                {
                    // The maker column gets the text built by MakersWithGrade, the same as the
                    // grid tooltip, not the raw IDs.
                    xlSht.Cells[xlR, 4].Value = Mfm.ArtC.MakersWithGrade(memList, dTbl氏名);
                }
                else
                {
                    xlSht.Cells[xlR, 4].Value = "Err";
                    xlSht.Cells[xlR, 4].Font.Color = -16776961;
                    xlSht.Cells[xlR, 4].Interior.Color = 65535;
                }

                if (!string.IsNullOrEmpty(dRow["サイズ"].ToString().Trim()))
                {
                    xlSht.Cells[xlR, 5].Value = dRow["サイズ"].ToString().Trim();
                }
                else
                {
                    xlSht.Cells[xlR, 5].Value = "Err";
                    xlSht.Cells[xlR, 5].Font.Color = -16776961;
                    xlSht.Cells[xlR, 5].Interior.Color = 65535;
                }

                if (!string.IsNullOrEmpty(dRow["素材"].ToString().Trim()))
                {
                    xlSht.Cells[xlR, 6].Value = dRow["素材"].ToString().Trim();
                }

                if (!string.IsNullOrEmpty(dRow["備考"].ToString().Trim()))
                {
                    xlSht.Cells[xlR, 7].Value = dRow["備考"].ToString().Trim();
                }

                xlR++;
            }

            dgv作品一覧.SelectionChanged -= dgv作品一覧_SelectionChanged;
            dView作品.RowFilter = "";
            // The address was taken before filtering and refers to the same row once the filter is
            // cleared.
            dgv作品一覧.CurrentCell = dgv作品一覧[現在のセル.X, 現在のセル.Y];
            dgv作品一覧.SelectionChanged += dgv作品一覧_SelectionChanged;

            xlSht.Columns["A:D"].EntireColumn.AutoFit();

            xlApp.Visible = true;

            // Only the reference is dropped; Excel keeps running with the workbook open for the
            // user.
            xlApp = null;

            toolStripStatusLabel1.Text = tS1;
            toolStripStatusLabel2.Text = tS2;
        }

        /// <summary>
        /// Goes through FormClosing, so the save prompt and checks apply to this route as well.
        /// </summary>
        private void 閉じるToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Blanks every row's fields but keeps the rows, so the 作品ID values remain. Nothing is
        /// written to the database until the form closes and the save is confirmed.
        /// </summary>
        private void 全データ消去ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("全データを消去しますが、よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                foreach (DataRow dRow in dTbl作品.Rows)
                {
                    dRow["非選考"] = false;
                    dRow["制作者ID"] = "";
                    dRow["種別"] = "";
                    dRow["サイズ"] = "";
                    dRow["素材"] = "";
                    dRow["備考"] = "";
                }

                TextBox[] ts = { txtサイズ, txt素材, txt備考 };

                foreach (var t in ts)
                {
                    t.TextChanged -= txt_TextChanged;
                }

                txtサイズ.Clear();
                txt素材.Clear();
                txt備考.Clear();

                foreach (var t in ts)
                {
                    t.TextChanged += txt_TextChanged;
                }

                // Saved is cleared explicitly because the rows were changed through the DataTable,
                // not through grid cells.
                Saved = false;

                作品個数表示();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires every handler. The three text boxes share
        /// txt_TextChanged and txt_Validated, and their Names must stay "txt" plus the column name
        /// for txt_Validated to work.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(InputObjectForm));
            label8 = new Label();
            label7 = new Label();
            label5 = new Label();
            txt備考 = new TextBox();
            txt素材 = new TextBox();
            dgv生徒名簿 = new DataGridView();
            label4 = new Label();
            txtサイズ = new TextBox();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            toolStripStatusLabel2 = new ToolStripStatusLabel();
            label6 = new Label();
            label1 = new Label();
            label3 = new Label();
            label2 = new Label();
            ファイルToolStripMenuItem = new ToolStripMenuItem();
            作品一覧のExcel出力ToolStripMenuItem = new ToolStripMenuItem();
            閉じるToolStripMenuItem = new ToolStripMenuItem();
            dgv作品一覧 = new DataGridView();
            編集ToolStripMenuItem = new ToolStripMenuItem();
            全データ消去ToolStripMenuItem = new ToolStripMenuItem();
            menuStrip1 = new MenuStrip();
            contextMenuStrip1 = new ContextMenuStrip(components);
            saveFileDialog1 = new SaveFileDialog();
            toolTip1 = new ToolTip(components);
            pictureBox1 = new PictureBox();
            ((ISupportInitialize)dgv生徒名簿).BeginInit();
            statusStrip1.SuspendLayout();
            ((ISupportInitialize)dgv作品一覧).BeginInit();
            menuStrip1.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // label8
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
            label8.ForeColor = Color.Red;
            label8.Location = new Point(633, 378);
            label8.Name = "label8";
            label8.Size = new Size(80, 120);
            label8.TabIndex = 51;
            label8.Text = "必須入力\r\n・制作者ID\r\n・種別\r\n・サイズ\r\n\r\n非選考の\r\nチェックも\r\n忘れずに";
            // label7
            label7.AutoSize = true;
            label7.Location = new Point(316, 368);
            label7.Name = "label7";
            label7.Size = new Size(122, 12);
            label7.TabIndex = 50;
            label7.Text = "作品の素材を作品ごとに";
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(12, 441);
            label5.Name = "label5";
            label5.Size = new Size(247, 12);
            label5.TabIndex = 49;
            label5.Text = "備考（その他、支部に伝えたいことなどを作品ごとに）";
            // txt備考
            txt備考.ImeMode = ImeMode.Hiragana;
            txt備考.Location = new Point(12, 456);
            txt備考.Multiline = true;
            txt備考.Name = "txt備考";
            txt備考.Size = new Size(589, 46);
            txt備考.TabIndex = 40;
            txt備考.TextChanged += txt_TextChanged;
            txt備考.Validated += txt_Validated;
            // txt素材
            txt素材.ImeMode = ImeMode.Hiragana;
            txt素材.Location = new Point(318, 383);
            txt素材.Multiline = true;
            txt素材.Name = "txt素材";
            txt素材.Size = new Size(283, 46);
            txt素材.TabIndex = 39;
            txt素材.TextChanged += txt_TextChanged;
            txt素材.Validated += txt_Validated;
            // dgv生徒名簿
            dgv生徒名簿.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv生徒名簿.Cursor = Cursors.Hand;
            dgv生徒名簿.Location = new Point(525, 63);
            dgv生徒名簿.MultiSelect = false;
            dgv生徒名簿.Name = "dgv生徒名簿";
            dgv生徒名簿.RowTemplate.Height = 21;
            dgv生徒名簿.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv生徒名簿.Size = new Size(191, 295);
            dgv生徒名簿.TabIndex = 37;
            dgv生徒名簿.MouseDown += dgv生徒名簿_MouseDown;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(12, 368);
            label4.Name = "label4";
            label4.Size = new Size(127, 12);
            label4.TabIndex = 48;
            label4.Text = "作品のサイズを作品ごとに";
            // txtサイズ
            txtサイズ.ImeMode = ImeMode.Hiragana;
            txtサイズ.Location = new Point(12, 383);
            txtサイズ.Multiline = true;
            txtサイズ.Name = "txtサイズ";
            txtサイズ.Size = new Size(283, 46);
            txtサイズ.TabIndex = 38;
            txtサイズ.TextChanged += txt_TextChanged;
            txtサイズ.Validated += txt_Validated;
            // statusStrip1
            statusStrip1.BackColor = Color.White;
            statusStrip1.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, toolStripStatusLabel2 });
            statusStrip1.Location = new Point(0, 516);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(728, 29);
            statusStrip1.TabIndex = 47;
            statusStrip1.Text = "statusStrip1";
            // toolStripStatusLabel1
            toolStripStatusLabel1.Font = new System.Drawing.Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            toolStripStatusLabel1.ForeColor = Color.Red;
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(177, 24);
            toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // toolStripStatusLabel2
            toolStripStatusLabel2.Font = new System.Drawing.Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            toolStripStatusLabel2.ForeColor = Color.Red;
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            toolStripStatusLabel2.Size = new Size(536, 24);
            toolStripStatusLabel2.Spring = true;
            toolStripStatusLabel2.Text = "toolStripStatusLabel2";
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(410, 204);
            label6.Name = "label6";
            label6.Size = new Size(109, 108);
            label6.TabIndex = 46;
            label6.Text = "操作を誤った場合\r\n左の該当行の\r\nどこかを右クリックして\r\n編集します\r\n\r\n作品の種別は絶対に\r\n空欄にせず、右の▼を\r\nクリックして必ず候補\r\nから選んでください。";
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(414, 85);
            label1.Name = "label1";
            label1.Size = new Size(97, 48);
            label1.TabIndex = 44;
            label1.Text = "Drag and Dropで\r\n右から生徒を左の\r\n作品一覧の適当な\r\n位置に持ってきます";
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(587, 39);
            label3.Name = "label3";
            label3.Size = new Size(53, 12);
            label3.TabIndex = 43;
            label3.Text = "生徒名簿";
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(168, 39);
            label2.Name = "label2";
            label2.Size = new Size(53, 12);
            label2.TabIndex = 42;
            label2.Text = "作品一覧";
            // ファイルToolStripMenuItem
            ファイルToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { 作品一覧のExcel出力ToolStripMenuItem, 閉じるToolStripMenuItem });
            ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            ファイルToolStripMenuItem.Size = new Size(53, 20);
            ファイルToolStripMenuItem.Text = "ファイル";
            // 作品一覧のExcel出力ToolStripMenuItem
            作品一覧のExcel出力ToolStripMenuItem.Name = "作品一覧のExcel出力ToolStripMenuItem";
            作品一覧のExcel出力ToolStripMenuItem.Size = new Size(183, 22);
            作品一覧のExcel出力ToolStripMenuItem.Text = "作品一覧のExcel出力";
            作品一覧のExcel出力ToolStripMenuItem.Click += 作品一覧のExcel出力ToolStripMenuItem_Click;
            // 閉じるToolStripMenuItem
            閉じるToolStripMenuItem.Name = "閉じるToolStripMenuItem";
            閉じるToolStripMenuItem.Size = new Size(183, 22);
            閉じるToolStripMenuItem.Text = "閉じる";
            閉じるToolStripMenuItem.Click += 閉じるToolStripMenuItem_Click;
            // dgv作品一覧
            dgv作品一覧.AllowDrop = true;
            dgv作品一覧.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv作品一覧.Cursor = Cursors.Default;
            dgv作品一覧.Location = new Point(12, 63);
            dgv作品一覧.MultiSelect = false;
            dgv作品一覧.Name = "dgv作品一覧";
            dgv作品一覧.RowTemplate.Height = 21;
            dgv作品一覧.Size = new Size(390, 295);
            dgv作品一覧.TabIndex = 36;
            dgv作品一覧.CellContextMenuStripNeeded += dgv作品一覧_CellContextMenuStripNeeded;
            dgv作品一覧.CellToolTipTextNeeded += dgv作品一覧_CellToolTipTextNeeded;
            dgv作品一覧.CellMouseEnter += dgv作品一覧_CellMouseEnter;
            dgv作品一覧.CellMouseDown += dgv作品一覧_CellMouseDown;
            dgv作品一覧.CellValueChanged += dgv作品一覧_CellValueChanged;
            dgv作品一覧.SelectionChanged += dgv作品一覧_SelectionChanged;
            dgv作品一覧.DragDrop += dgv作品一覧_DragDrop;
            dgv作品一覧.DragEnter += dgv作品一覧_DragEnter;
            // 編集ToolStripMenuItem
            編集ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { 全データ消去ToolStripMenuItem });
            編集ToolStripMenuItem.Name = "編集ToolStripMenuItem";
            編集ToolStripMenuItem.Size = new Size(43, 20);
            編集ToolStripMenuItem.Text = "編集";
            // 全データ消去ToolStripMenuItem
            全データ消去ToolStripMenuItem.Name = "全データ消去ToolStripMenuItem";
            全データ消去ToolStripMenuItem.Size = new Size(194, 22);
            全データ消去ToolStripMenuItem.Text = "作品一覧の全データ消去";
            全データ消去ToolStripMenuItem.Click += 全データ消去ToolStripMenuItem_Click;
            // menuStrip1
            menuStrip1.Items.AddRange(new ToolStripItem[] { ファイルToolStripMenuItem, 編集ToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(728, 24);
            menuStrip1.TabIndex = 41;
            menuStrip1.Text = "menuStrip1";
            // contextMenuStrip1
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(61, 4);
            // toolTip1
            toolTip1.ShowAlways = true;
            // pictureBox1
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(415, 142);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(95, 50);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 45;
            pictureBox1.TabStop = false;
            // InputObjectForm
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(192, 255, 192);
            ClientSize = new Size(728, 545);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label5);
            Controls.Add(txt備考);
            Controls.Add(txt素材);
            Controls.Add(dgv生徒名簿);
            Controls.Add(label4);
            Controls.Add(txtサイズ);
            Controls.Add(statusStrip1);
            Controls.Add(label6);
            Controls.Add(pictureBox1);
            Controls.Add(label1);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(dgv作品一覧);
            Controls.Add(menuStrip1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = menuStrip1;
            MinimizeBox = false;
            Name = "InputObjectForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "作品一覧の入力";
            FormClosing += InputObjectForm_FormClosing;
            Load += InputObjectForm_Load;
            Shown += InputObjectForm_Shown;
            ((ISupportInitialize)dgv生徒名簿).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((ISupportInitialize)dgv作品一覧).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
