/*
 * UI tests of the works form, opened from a real MainForm over a fresh ArtDB with two pupils: what
 * it shows on opening, refusing to open over a bad or empty roster, dropping pupils onto works,
 * editing through cells and text boxes, the right-click menu, tooltips, the Excel export and what
 * closing saves. Work reads a row back from 作品一覧 to check what was written.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 生徒美術展データ入力アプリVersion2;

namespace Tests
{
    public class InputObjectFormTests
    {
        /// <summary>A fresh ArtDB with two pupils and the works given as (ID, makers, 種別, サイズ).</summary>
        static void NewDb(params string[][] works)
        {
            Ui.NewDb();
            Ui.Pupil("01", "山田太郎", 2);
            Ui.Pupil("02", "佐藤花子", 3);
            // The works rows already exist, so each array updates one of them by its ID, passed as
            // @p0.
            foreach (var w in works) Ui.Exec("UPDATE 作品一覧 SET 制作者ID = @p1, 種別 = @p2, サイズ = @p3 WHERE 作品ID = @p0", w);
        }

        /// <summary>
        /// 非選考 comes back as True or False, and empty columns as nothing between the bars.
        /// </summary>
        static string Work(string id) =>
            string.Join("|", Ui.Exec("SELECT 非選考, 制作者ID, 種別, サイズ, 素材, 備考 FROM 作品一覧 WHERE 作品ID = @p0", id).Rows[0].ItemArray);

        /// <summary>Opens the works form as the main window's button does and runs body on it.</summary>
        static void Works(Action<InputObjectForm, DataGridView> body)
        {
            var m = new MainForm();
            m.Show();
            Ui.Open<InputObjectForm>(() => Ui.Click(m, "btn作品一覧の入力_Click"), f => body(f, Ui.Get<DataGridView>(f, "dgv作品一覧")));
            m.Close();
        }

        static string Status(Form f) => string.Join(" ", Ui.Get<StatusStrip>(f, "statusStrip1").Items.Cast<ToolStripItem>().Select(i => i.Text));

        static void Drop(InputObjectForm f, int pupil, int work, int column)
        {
            var roster = Ui.Get<DataGridView>(f, "dgv生徒名簿");
            var dgv = Ui.Get<DataGridView>(f, "dgv作品一覧");
            // The drop point is the centre of the target cell, turned into screen coordinates as
            // DragEventArgs carries them; the data is the roster row itself.
            var rect = dgv.GetCellDisplayRectangle(column, work, false);
            var p = dgv.PointToScreen(new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
            var data = new DataObject(roster.Rows[pupil]);
            Ui.Call(f, "dgv作品一覧_DragDrop", dgv, new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void 開くと学年のある生徒と作品一覧と個数を表示する()
        {
            NewDb(new[] { "001", "01", "立体：彫刻", "30cm" }, new[] { "002", "02", "平面：版画", "A4" });
            // 03 has a grade but no name, so it stays out of the roster list.
            Ui.Pupil("03", "", 2);
            Works((f, dgv) =>
            {
                var roster = Ui.Get<DataGridView>(f, "dgv生徒名簿");
                Assert.Equal(new[] { "01", "02" }, roster.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["生徒ID"].Value));
                // The grid holds 30 work rows, filled or not.
                Assert.Equal(30, dgv.Rows.Count);
                var types = Assert.IsType<DataGridViewComboBoxColumn>(dgv.Columns["種別"]);
                // The 種別 choices are a blank entry followed by ArtClass's 正種別.
                Assert.Equal(new[] { "" }.Concat(new ArtClass().正種別), types.Items.Cast<string>());
                // Two works, one of them 立体：彫刻.
                Assert.Equal("現在の入力済み作品数：2個 内、立体の個数：1個", Status(f));
                // The text boxes show the current row, the first work.
                Assert.Equal("30cm", Ui.Get<TextBox>(f, "txtサイズ").Text);
                f.Close();
            });
            // Both works are complete, so neither opening nor closing shows a dialog.
            Assert.Empty(Ui.Dialogs);
        }

        [Fact]
        public void 学年のない名前や空の名簿ではメッセージを出して自ら閉じる()
        {
            NewDb();
            Ui.Pupil("03", "学年なし", 0);
            // A name with grade 0 stops the form with one message; an empty roster, after a fresh
            // NewDb, with another.
            ClosesItself();
            Assert.Equal("確認:生徒名簿にエラーがあります。\n訂正してからでないと作品一覧の入力はできません。", Ui.Dialogs[0]);

            Ui.NewDb();
            ClosesItself();
            Assert.Equal("確認:生徒名簿が空っぽです。\n１人でも入力してからでないと作品一覧の入力はできません。", Ui.Dialogs[0]);
        }

        /// <summary>Opens the works form from the main window, which must stay and still open the roster.</summary>
        static void ClosesItself()
        {
            var m = new MainForm();
            m.Show();
            try
            {
                // The body must never run; the main window stays and can still open the roster
                // form.
                Ui.Open<InputObjectForm>(Ui.Get<Button>(m, "btn作品一覧の入力").PerformClick, f => Assert.Fail("opened"));
                Assert.True(m.Visible);
                Ui.Open<InputNameForm>(Ui.Get<Button>(m, "btn生徒氏名と学年の入力").PerformClick, f => { });
            }
            finally
            {
                m.Close();
            }
        }

        [Fact]
        public void 生徒を作品に落とすと制作者IDに一度だけ加わる()
        {
            NewDb(new[] { "002", "", "", "A4" });
            Works((f, dgv) =>
            {
                // Drops of 01, 02 and 01 again onto columns 3, 1 and 0 of row 1: any column takes
                // the drop and the repeat is ignored, giving 01,02.
                Drop(f, 0, 1, 3);
                Drop(f, 1, 1, 1);
                Drop(f, 0, 1, 0);
                Assert.Equal("01,02", dgv.Rows[1].Cells["制作者ID"].Value);
                Assert.Equal("A4", Ui.Get<TextBox>(f, "txtサイズ").Text);
                // はい saves; OK answers the warning, as work 002 still has no 種別.
                Ui.Answer("Yes", "OK");
                f.Close();
            });
            Assert.Equal("False|01,02||A4||", Work("002"));
        }

        [Fact]
        public void 種別と非選考とテキストボックスの内容が選んだ作品に入る()
        {
            NewDb(new[] { "001", "01", "", "" });
            Ui.Answer("OK");
            Works((f, dgv) =>
            {
                dgv.Rows[0].Cells["種別"].Value = "立体：工芸";
                dgv.Rows[0].Cells["非選考"].Value = true;
                // Each text box is copied into the current work when txt_Validated runs for it.
                foreach (var (name, text) in new[] { ("txtサイズ", "30cm"), ("txt素材", "木"), ("txt備考", "壊れやすい") })
                {
                    var t = Ui.Get<TextBox>(f, name);
                    t.Text = text;
                    Ui.Call(f, "txt_Validated", t, EventArgs.Empty);
                }
                // 立体：工芸 counts as 立体.
                Assert.Equal("現在の入力済み作品数：1個 内、立体の個数：1個", Status(f));
                Ui.Answer("Yes");
                f.Close();
            });
            Assert.Equal("True|01|立体：工芸|30cm|木|壊れやすい", Work("001"));
        }
    
        [Fact]
        public void 右クリックで制作者を一人ずつ消しまたは行を全消去する()
        {
            NewDb(new[] { "001", "01,02", "立体：彫刻", "30cm" });
            Works((f, dgv) =>
            {
                var menu = Ui.RightClick(f, "dgv作品一覧", 3, 0);
                // One item clears the row, then one item per maker.
                Assert.Equal(new[] { "この行の登録内容を全消去", "01の消去", "02の消去" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Ui.Answer("Yes");
                // Removing 01 leaves 02 as the only maker.
                menu.Items[1].PerformClick();
                Assert.Equal("02", dgv.Rows[0].Cells["制作者ID"].Value);

                Assert.Single(Ui.RightClick(f, "dgv作品一覧", 3, 0).Items);
                Ui.Answer("Yes", "Yes");
                // The first menu's first item then clears the whole row after two はい answers.
                menu.Items[0].PerformClick();
                Assert.Equal("現在の入力済み作品数：0個 内、立体の個数：0個", Status(f));
                f.Close();
            });
            Assert.Equal("False|||||", Work("001"));
        }

        [Fact]
        public void 制作者IDのツールチップは名前と学年を並べる()
        {
            NewDb(new[] { "001", "01,02", "立体：彫刻", "30cm" });
            Works((f, dgv) =>
            {
                // Entering the maker cell at column 2, row 0 sets the grid's tooltip to each
                // maker's name and grade.
                Ui.Call(f, "dgv作品一覧_CellMouseEnter", dgv, new DataGridViewCellEventArgs(2, 0));
                Assert.Equal("山田太郎(2年)、佐藤花子(3年)", Ui.Get<ToolTip>(f, "toolTip1").GetToolTip(dgv));
                f.Close();
            });
        }

        [Fact]
        public void Excel出力は制作者のある作品を名前と学年付きで出しErrを付ける()
        {
            NewDb(new[] { "001", "01,02", "立体：彫刻", "30cm" }, new[] { "003", "02", "", "" }, new[] { "004", "", "平面：版画", "A4" });
            // Work 001 is non-selected and has a note; 003 has a maker but no 種別 or サイズ; 004 has
            // no maker.
            Ui.Exec("UPDATE 作品一覧 SET 非選考 = 1, 備考 = '重い' WHERE 作品ID = '001'");
            Ui.Answer("OK", "OK");
            string sheet = null;
            Works((f, dgv) =>
            {
                // Typed but not yet left: the export takes it all the same.
                var t = Ui.Get<TextBox>(f, "txt素材");
                t.Focus();
                t.Text = "木";
                sheet = Ui.Output(() => Ui.Click(f, "作品一覧のExcel出力ToolStripMenuItem_Click"));
                f.Close();
            });
            // Only works with makers are exported, so 004 is left out; 非選考 shows as ○, each ID
            // gets a leading apostrophe, a missing 種別 or サイズ shows Err, 木 comes from the
            // unvalidated text box, and 003's empty 素材 and 備考 leave no trailing cells.
            Assert.Equal("○○高等学校\n非選考\t作品ID\t種別\t制作者\tサイズ\t素材\t備考\n" +
                         "○\t'001\t立体：彫刻\t山田太郎(2年)、佐藤花子(3年)\t30cm\t木\t重い\n" +
                         "\t'003\tErr\t佐藤花子(3年)\tErr\n", sheet);
        }

        [Fact]
        public void 種別でEndと右は留まりTabは次の行へ進みExcel出力と保存ができる()
        {
            NewDb(new[] { "001", "", "", "A4" }, new[] { "002", "02", "立体：彫刻", "30cm" });
            string sheet = null;
            Works((f, dgv) =>
            {
                // Drops 01 onto work 001 before its 種別 is chosen.
                Drop(f, 0, 0, 3);
                dgv.Rows[0].Cells["種別"].Value = "平面：版画";
                dgv.Focus();
                dgv.CurrentCell = dgv.Rows[0].Cells["種別"];
                foreach (var key in new[] { Keys.End, Keys.Right, Keys.Tab })
                {
                    // 0x100 is the Win32 WM_KEYDOWN message; PreProcessMessage runs the grid's key
                    // handling as a real key press would.
                    var m = Message.Create(dgv.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
                    dgv.PreProcessMessage(ref m);
                    // In 種別, column 3, End and Right leave the current cell where it is, while Tab
                    // moves to the first column of the next row.
                    Assert.Equal(key == Keys.Tab ? new Point(0, 1) : new Point(3, 0), dgv.CurrentCellAddress);
                }
                sheet = Ui.Output(() => Ui.Click(f, "作品一覧のExcel出力ToolStripMenuItem_Click"));
                Ui.Answer("Yes");
                f.Close();
            });
            Assert.Equal("○○高等学校\n非選考\t作品ID\t種別\t制作者\tサイズ\t素材\t備考\n" +
                         "\t'001\t平面：版画\t山田太郎(2年)\tA4\n\t'002\t立体：彫刻\t佐藤花子(3年)\t30cm\n", sheet);
            // Work 001 is saved with its dropped maker, the chosen 種別 and its original size A4.
            Assert.Equal("False|01|平面：版画|A4||", Work("001"));
        }

        [Fact]
        public void 空の行を選んでExcel出力し閉じても作品のサイズは残る()
        {
            NewDb(new[] { "001", "01", "平面：版画", "A3" }, new[] { "002", "02", "立体：彫刻", "B4" });
            Works((f, dgv) =>
            {
                dgv.Rows[0].Cells["非選考"].Value = true;
                // The current cell moves to empty row 3 before the export; after closing, the
                // filled works keep their sizes and 001 its 非選考.
                dgv.CurrentCell = dgv.Rows[3].Cells["制作者ID"];
                Ui.Output(() => Ui.Click(f, "作品一覧のExcel出力ToolStripMenuItem_Click"));
                Ui.Answer("Yes");
                f.Close();
            });
            Assert.Equal("True|01|平面：版画|A3||", Work("001"));
            Assert.Equal("False|02|立体：彫刻|B4||", Work("002"));
        }

        [Fact]
        public void 全データ消去はすべての作品を消す()
        {
            NewDb(new[] { "001", "01", "立体：彫刻", "30cm" }, new[] { "030", "02", "平面：版画", "A4" });
            Works((f, dgv) =>
            {
                Ui.Answer("OK", "Yes");
                Ui.Click(f, "全データ消去ToolStripMenuItem_Click");
                // The clear also empties the text boxes.
                Assert.Equal("", Ui.Get<TextBox>(f, "txtサイズ").Text);
                f.Close();
            });
            // || joins the text columns, so a row counts if any of them holds text or 非選考 is set;
            // work 030 shows that the last row is cleared too.
            Assert.Equal("0", Ui.Exec("SELECT COUNT(*) FROM 作品一覧 WHERE 非選考 OR 制作者ID || 種別 || サイズ || 素材 || 備考 <> ''").Rows[0][0].ToString());
        }

        [Fact]
        public void 閉じるとき不完全な作品はOKで保存し警告しキャンセルで閉じずいいえでは保存しない()
        {
            NewDb(new[] { "001", "01", "立体：彫刻", "30cm" });
            Works((f, dgv) =>
            {
                var t = Ui.Get<TextBox>(f, "txtサイズ");
                t.Focus();
                // Clearing サイズ in the focused text box leaves work 001 incomplete.
                t.Text = "";
                // はい, then Cancel on the incomplete-work warning, keeps the form open.
                Ui.Answer("Yes", "Cancel");
                f.Close();
                Assert.True(f.Visible);
                // はい and two OKs: the changes are saved, then the notice that they were saved
                // shows last.
                Ui.Answer("Yes", "OK", "OK");
                f.Close();
            });
            Assert.Equal("False|01|立体：彫刻|||", Work("001"));
            Assert.StartsWith("エラー:変更が保存されました", Ui.Dialogs.Last());

            // Unchanged, closing still warns; いいえ keeps the ArtDB as it was.
            Ui.Answer("OK", "OK");
            Works((f, dgv) => f.Close());
            Assert.StartsWith("警告:制作者IDが入力されているのに", Ui.Dialogs.Last());
            Ui.Answer("OK");
            Works((f, dgv) =>
            {
                dgv.Rows[0].Cells["種別"].Value = "";
                // いいえ discards the cleared 種別, so 001 keeps 立体：彫刻.
                Ui.Answer("No");
                f.Close();
            });
            Assert.Equal("False|01|立体：彫刻|||", Work("001"));
        }
    }
}
