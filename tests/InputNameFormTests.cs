/*
 * UI tests of the roster form, opened from a real MainForm over a fresh ArtDB: tidying on open,
 * the pupil count and menu states, saving on close, the grade key filter, deleting, promotion,
 * printing and export. Answers queued with Ui.Answer serve the dialogs that the following steps
 * raise, in order. Ui.Dialogs records each dialog as its title and message joined by a colon.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;
using 生徒美術展データ入力アプリVersion2;

namespace Tests
{
    public class InputNameFormTests
    {
        /// <summary>Opens the roster form as the main window's button does and runs body on it.</summary>
        static void Roster(Action<InputNameForm, DataGridView> body)
        {
            var m = new MainForm();
            m.Show();
            // The form is opened through the button's click handler, as from the main window, and
            // the main window closes only after body returns.
            Ui.Open<InputNameForm>(() => Ui.Click(m, "btn生徒氏名と学年の入力_Click"), f => body(f, Ui.Get<DataGridView>(f, "dgvName")));
            m.Close();
        }

        static string Status(Form f) => Ui.Get<StatusStrip>(f, "statusStrip1").Items[0].Text;

        static bool Enabled(Form f, string item) => Ui.Get<ToolStripMenuItem>(f, item).Enabled;

        [Fact]
        public void 開くと名前を整え学年のない者を0にして書き戻し警告する()
        {
            Ui.NewDb();
            Ui.Pupil("01", "  山田太郎 ", 2);
            Ui.Pupil("02", "佐藤花子", DBNull.Value);
            Ui.Pupil("03", "", 3);
            // Two OKs: the warning about a name without a grade shows on opening and again on
            // closing.
            Ui.Answer("OK", "OK");

            Roster((f, dgv) =>
            {
                // Opening has already written back: 01's name is trimmed, 02's missing grade
                // became 0, and 03, with no name, lost its grade 3.
                Assert.Equal("山田太郎|2", Ui.Pupil("01"));
                Assert.Equal("佐藤花子|0", Ui.Pupil("02"));
                Assert.Equal("|0", Ui.Pupil("03"));
                // Only 01 has both a name and a grade.
                Assert.Equal("現在の入力済み人数：1人", Status(f));
                Assert.True(Enabled(f, "印刷ToolStripMenuItem"));
                // With 02's name still at grade 0, printing stays on but promotion is off.
                Assert.False(Enabled(f, "学年を増やし卒業生を消去ToolStripMenuItem"));
                f.Close();
            });
            // Once on opening and again on closing.
            Assert.Equal(2, Ui.Dialogs.Count(d => d.StartsWith("警告:名前が入力されているのに学年が入力されていない生徒がいます。")));
        }

        [Fact]
        public void 入力した名前と学年は閉じるときはいで保存される()
        {
            Ui.NewDb();
            Roster((f, dgv) =>
            {
                Assert.False(Enabled(f, "印刷ToolStripMenuItem"));
                // A name alone, even with padding, does not raise the count.
                dgv.Rows[1].Cells["生徒氏名"].Value = " 佐藤花子";
                Assert.Equal("現在の入力済み人数：0人", Status(f));
                dgv.Rows[2].Cells["生徒氏名"].Value = "山田太郎";
                dgv.Rows[2].Cells["学年"].Value = 2;
                Assert.Equal("現在の入力済み人数：1人", Status(f));
                Assert.True(Enabled(f, "印刷ToolStripMenuItem"));

                // The grade is still in the cell's editor when the form is closed.
                dgv.CurrentCell = dgv.Rows[1].Cells["学年"];
                // Closing with はい commits the open edit, so 02 is saved with grade 3 and its name
                // trimmed.
                dgv.BeginEdit(true);
                dgv.EditingControl.Text = "3";
                Ui.Answer("Yes");
                Ui.Click(f, "閉じるToolStripMenuItem_Click");
            });
            Assert.Equal("佐藤花子|3", Ui.Pupil("02"));
            Assert.Equal("山田太郎|2", Ui.Pupil("03"));
            // Every name has a grade, so the save question is the only dialog.
            Assert.Equal(new[] { "確認:変更を保存しますか？" }, Ui.Dialogs);
        }
    
        [Fact]
        public void 閉じるときいいえは保存せず学年のない名前ではキャンセルで閉じない()
        {
            Ui.NewDb();
            Roster((f, dgv) =>
            {
                dgv.Rows[0].Cells["生徒氏名"].Value = "山田太郎";
                // いいえ closes without saving, so 01 stays empty.
                Ui.Answer("No");
                f.Close();
            });
            Assert.Equal("|0", Ui.Pupil("01"));

            Roster((f, dgv) =>
            {
                dgv.Rows[0].Cells["生徒氏名"].Value = "山田太郎";
                // はい, then Cancel on the missing-grade warning: the form stays open and nothing is
                // written.
                Ui.Answer("Yes", "Cancel");
                f.Close();
                Assert.True(f.Visible);
            });
            Assert.Equal("|0", Ui.Pupil("01"));
        }

        [Fact]
        public void 学年の列は0から4とBackspaceだけを受け付ける()
        {
            Ui.NewDb();
            Roster((f, dgv) =>
            {
                foreach (var c in "01234\b")
                {
                    var k = new KeyPressEventArgs(c);
                    Ui.Call(f, "dataGridViewTextBox_KeyPress", null, k);
                    Assert.False(k.Handled);
                }
                // 5, a full-width 9, a letter and a minus sign are all suppressed.
                foreach (var c in "5９a-")
                {
                    var k = new KeyPressEventArgs(c);
                    Ui.Call(f, "dataGridViewTextBox_KeyPress", null, k);
                    Assert.True(k.Handled);
                }
                f.Close();
            });
        }

        [Fact]
        public void このデータを削除はその生徒の名前と学年を消す()
        {
            Ui.NewDb();
            Ui.Pupil("01", "山田太郎", 2);
            Ui.Pupil("02", "佐藤花子", 3);
            Roster((f, dgv) =>
            {
                // Right-click on row 1, 佐藤花子; the menu's first item deletes her after OK and はい.
                var menu = Ui.RightClick(f, "dgvName", 1, 1);
                Ui.Answer("OK", "Yes");
                menu.Items[0].PerformClick();
                Assert.Equal("現在の入力済み人数：1人", Status(f));
                f.Close();
            });
            Assert.Equal("山田太郎|2", Ui.Pupil("01"));
            Assert.Equal("|0", Ui.Pupil("02"));
        }

        [Fact]
        public void 全データ消去はすべての生徒を消す()
        {
            Ui.NewDb();
            Ui.Pupil("01", "山田太郎", 2);
            Ui.Pupil("60", "佐藤花子", 3);
            Roster((f, dgv) =>
            {
                Ui.Answer("OK", "Yes");
                Ui.Click(f, "全データ消去ToolStripMenuItem_Click");
                f.Close();
            });
            // Counts pupils that still have a name or a non-zero grade.
            Assert.Equal("0", Ui.Exec("SELECT COUNT(*) FROM 生徒名簿 WHERE 生徒氏名 <> '' OR 学年 <> 0").Rows[0][0].ToString());
        }

        static void 進級(params string[] answers)
        {
            Ui.NewDb();
            // Pupils 01 to 04 at grades 1 to 4 make each promotion rule visible.
            for (int g = 1; g <= 4; g++) Ui.Pupil("0" + g, "生徒" + g, g);
            Roster((f, dgv) =>
            {
                Ui.Answer(answers);
                Ui.Click(f, "学年を増やし卒業生を消去ToolStripMenuItem_Click");
                f.Close();
            });
        }

        static string[] Grades() => Enumerable.Range(1, 4).Select(g => Ui.Pupil("0" + g)).ToArray();

        [Fact]
        public void 全日制では学年を増やし3年を卒業させる()
        {
            // OK, then はい for 全日制 and はい to confirm: grades 1 and 2 move up, and the pupils at 3
            // and 4 are cleared.
            進級("OK", "Yes", "Yes");
            Assert.Equal(new[] { "生徒1|2", "生徒2|3", "|0", "|0" }, Grades());
        }

        [Fact]
        public void 定時制では4年を卒業させキャンセルでは何も変えない()
        {
            // いいえ chooses 定時制, where only grade 4 leaves; Cancel at that question changes nothing.
            進級("OK", "No", "Yes");
            Assert.Equal(new[] { "生徒1|2", "生徒2|3", "生徒3|4", "|0" }, Grades());

            進級("OK", "Cancel");
            Assert.Equal(new[] { "生徒1|1", "生徒2|2", "生徒3|3", "生徒4|4" }, Grades());
        }

        [Fact]
        public void 印刷は学年順にA4の名簿を出し50人を超えると右の欄を使う()
        {
            Ui.NewDb();
            // Grade is i % 3 + 1, so 12 gives 1 and 53 gives 3; 07 is then reset to no grade.
            for (int i = 1; i <= 55; i++) Ui.Pupil(i.ToString("00"), "生徒" + i, i % 3 + 1);
            Ui.Pupil("07", "学年なし", 0);
            Ui.Exec("UPDATE 学校 SET 正式名 = @p0", "美術高等学校");
            var pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // The latest write time among existing files, or DateTime.MinValue through
            // DefaultIfEmpty, so only a PDF written by this print is picked up.
            var before = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir).Select(File.GetLastWriteTimeUtc).DefaultIfEmpty().Max() : DateTime.MinValue;

            Ui.Answer("OK");
            Roster((f, dgv) =>
            {
                Ui.Answer("OK", "Yes", "OK", "OK");
                Ui.Click(f, "印刷ToolStripMenuItem_Click");
                f.Close();
            });
            Assert.Contains("Print:", Ui.Dialogs);

            string pdf = null;
            // Polls up to 100 times, 300 ms apart, for a PDF newer than before.
            for (int i = 0; i < 100 && pdf == null; i++, Thread.Sleep(300))
            {
                pdf = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir, "*.pdf").FirstOrDefault(x => File.GetLastWriteTimeUtc(x) > before) : null;
            }
            Assert.NotNull(pdf);
            Thread.Sleep(1000);
            // pdftotext -layout writes the text to standard output; lines are split at newlines
            // and page breaks, runs of spaces collapsed and blank lines dropped.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            var lines = p.StandardOutput.ReadToEnd().Split('\n', '\f').Select(l => string.Join(" ", l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))).Where(l => l != "").ToList();

            // Grade order: the pupil without a grade (Err) first, then 1年, 2年, 3年; the 51st on
            // the right of the first.
            Assert.Equal("000 美術高等学校 生徒名簿", lines[0]);
            // Sorted by grade and then ID, the 55 pupils overflow the left column's 50 places, so
            // place k sits beside place k+50: 07 (place 1, grade 0) pairs with 41, and 12 (place
            // 5) with 53, the last of grade 3.
            Assert.Contains("07 学年なし Err 41 生徒41 3", lines);
            Assert.Contains("12 生徒12 1 53 生徒53 3", lines);
            // 54, the last at grade 1, comes before 01, the first at grade 2.
            Assert.True(lines.IndexOf("54 生徒54 1") < lines.IndexOf("01 生徒1 2"));
            Assert.Equal("38 生徒38 3", lines.Last());
            Assert.Contains("必ず訂正してください。", lines);
        }

        [Fact]
        public void Excel出力は名前のある生徒を学年順に出しErrを付ける()
        {
            Ui.NewDb();
            Ui.Pupil("01", "山田太郎", 2);
            Ui.Pupil("02", "学年なし", 0);
            Ui.Pupil("03", "佐藤花子", 1);
            Ui.Answer("OK");
            string sheet = null;
            Roster((f, dgv) =>
            {
                Ui.Answer("Yes", "OK");
                sheet = Ui.Output(() => Ui.Click(f, "生徒氏名一覧のExcel出力ToolStripMenuItem_Click"));
                f.Close();
            });
            // Only named pupils are exported, ordered by grade with 0 written as Err; the school
            // name comes first and cells are tab-separated.
            Assert.Equal("○○高等学校\n生徒ID\t生徒氏名\t学年\n02\t学年なし\tErr\n03\t佐藤花子\t1\n01\t山田太郎\t2\n", sheet);
        }
    }
}
