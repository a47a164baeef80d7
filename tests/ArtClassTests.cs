/*
 * Unit tests for ArtClass's checks on hand-built tables: counting complete pupils and works, and
 * turning a list of maker IDs into names with grades.
 */
using System;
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
            // 学年 is a long column and every other column a string; each row's values are given in
            // column order.
            foreach (var c in columns) dTbl.Columns.Add(c, c == "学年" ? typeof(long) : typeof(string));
            foreach (var r in rows) dTbl.Rows.Add(r);
            return dTbl;
        }

        static DataTable Roster(params object[][] rows) => Table(new[] { "生徒ID", "生徒氏名", "学年" }, rows);

        [Fact]
        public void 生徒数のチェックは名前と学年のある生徒を数え学年0の名前があればfalse()
        {
            var ArtC = new ArtClass();
            // Starting at -1 shows that each call overwrites n through ref.
            int n = -1;

            // A blank name is not counted, with or without a grade.
            Assert.True(ArtC.生徒数のチェック(Roster(new object[] { "01", "山田太郎", 2 }, new object[] { "02", " ", 3 }, new object[] { "03", "", 0 }), ref n));
            Assert.Equal(1, n);

            // A name with grade 0 makes the check false, yet n still counts the one complete
            // pupil.
            Assert.False(ArtC.生徒数のチェック(Roster(new object[] { "01", "山田太郎", 2 }, new object[] { "02", "佐藤花子", 0 }), ref n));
            Assert.Equal(1, n);

            // An empty roster passes with a count of 0.
            Assert.True(ArtC.生徒数のチェック(Roster(), ref n));
            Assert.Equal(0, n);
        }
    
        static DataTable Works(params object[][] rows) => Table(new[] { "制作者ID", "種別", "サイズ" }, rows);

        [Fact]
        public void 作品一覧のチェックは揃った作品を数え制作者のある不完全な作品があればfalse()
        {
            var ArtC = new ArtClass();
            int n = -1;

            // A work without a maker is ignored, however incomplete.
            Assert.True(ArtC.作品一覧のチェック(Works(new object[] { "01", "立体：彫刻", "30cm" }, new object[] { " ", "", "" }, new object[] { "", "平面：版画", "" }), ref n));
            Assert.Equal(1, n);

            // A maker with a blank 種別 makes the check false; the next call shows that a サイズ of a
            // single space also counts as blank.
            Assert.False(ArtC.作品一覧のチェック(Works(new object[] { "01", "立体：彫刻", "30cm" }, new object[] { "02", "", "A4" }), ref n));
            Assert.Equal(1, n);
            Assert.False(ArtC.作品一覧のチェック(Works(new object[] { "02", "平面：版画", " " }), ref n));
            Assert.Equal(0, n);
        }

        [Fact]
        public void MakersWithGradeは各制作者を名前と学年で並べ見つからないIDでは例外()
        {
            var ArtC = new ArtClass();
            var roster = Roster(new object[] { "01", "山田太郎 ", 2 }, new object[] { "02", "佐藤花子", 3 }, new object[] { "0'", "小林", 1 });

            Assert.Equal("佐藤花子(3年)", ArtC.MakersWithGrade("02", roster));
            // IDs are split on commas and trimmed, and names are trimmed, each followed by its
            // grade and 年, then joined with 、.
            Assert.Equal("山田太郎(2年)、佐藤花子(3年)", ArtC.MakersWithGrade("01, 02", roster));
            // An ID holding a quote is matched as it stands.
            Assert.Equal("小林(1年)", ArtC.MakersWithGrade("0'", roster));
            // An unknown ID is not skipped: the call throws.
            Assert.Throws<IndexOutOfRangeException>(() => ArtC.MakersWithGrade("03", roster));
            Assert.Equal("佐藤花子(3年)", ArtC.MakersWithGrade(" 02", roster));
        }
    }
}
