using System.Data;
using Xunit;
using 生徒美術展データ入力アプリVersion2;

namespace Tests
{
    public class ArtClassTests
    {
        static DataTable Table(string[] columns, params object[][] rows)
        {
            var dTbl = new DataTable();
            foreach (var c in columns) dTbl.Columns.Add(c, c == "学年" ? typeof(long) : typeof(string));
            foreach (var r in rows) dTbl.Rows.Add(r);
            return dTbl;
        }

        static DataTable Roster(params object[][] rows) => Table(new[] { "生徒ID", "生徒氏名", "学年" }, rows);

        [Fact]
        public void 生徒数のチェックは名前と学年のある生徒を数え学年0の名前があればfalse()
        {
            var ArtC = new ArtClass();
            int n = -1;

            // A blank name is not counted, with or without a grade.
            Assert.True(ArtC.生徒数のチェック(Roster(new object[] { "01", "山田太郎", 2 }, new object[] { "02", " ", 3 }, new object[] { "03", "", 0 }), ref n));
            Assert.Equal(1, n);

            Assert.False(ArtC.生徒数のチェック(Roster(new object[] { "01", "山田太郎", 2 }, new object[] { "02", "佐藤花子", 0 }), ref n));
            Assert.Equal(1, n);

            Assert.True(ArtC.生徒数のチェック(Roster(), ref n));
            Assert.Equal(0, n);
        }
    }
}
