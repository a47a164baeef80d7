/*
 * Checks that starting the program shows the school from a fresh database and that each of the
 * main form's two buttons opens its input form on that data, with the input forms checked while
 * the main form is open.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 生徒美術展データ入力アプリVersion2;

namespace Tests
{
    public class MainFormTests
    {
        [Fact]
        public void 起動すると学校を表示し両方の入力フォームをArtDBで開く()
        {
            Ui.NewDb();
            // With no WHERE clause, every row of 学校 gets these values.
            Ui.Exec("UPDATE 学校 SET 学校ID = @p0, 正式名 = @p1", "123", "美術高等学校");
            Ui.Pupil("01", "山田太郎", 2);

            Ui.Open<MainForm>(() => Ui.Call(typeof(Program), "Main"), m =>
            {
                Assert.Equal("123", Ui.Get<Label>(m, "lbl学校ID").Text);
                Assert.Equal("美術高等学校", Ui.Get<Label>(m, "lbl正式名").Text);

                Ui.Open<InputNameForm>(Ui.Get<Button>(m, "btn生徒氏名と学年の入力").PerformClick,
                    f => Assert.Equal("山田太郎", Ui.Get<DataGridView>(f, "dgvName").Rows[0].Cells["生徒氏名"].Value));
                Ui.Open<InputObjectForm>(Ui.Get<Button>(m, "btn作品一覧の入力").PerformClick,
                    f => Assert.Equal(30, Ui.Get<DataGridView>(f, "dgv作品一覧").Rows.Count));
                // Closing the main form lets Main return, which ends the outer Open.
                m.Close();
            });
            // Any dialog answered along the way would be recorded here.
            Assert.Empty(Ui.Dialogs);
        }
    }
}
