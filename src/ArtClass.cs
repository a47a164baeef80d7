/*
 * Holds shared settings and helpers for a student art exhibition entry form: fixed layout values,
 * a font and string formats for printing a grade, class and student number roster from a grid,
 * plus a list of artwork categories. MakersWithGrade looks up each creator ID in a name table and
 * builds a display string. The two check methods return a count of complete rows through a ref
 * parameter, and return false when any row is only partly filled. A Mono-only handler shows cell
 * context menus on a right click.
 */
using System;
using System.Linq;

using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace 生徒美術展データ入力アプリVersion2
{
    class ArtClass
    {   // DGVの学年・組・生徒番号名簿を印刷する為のデータ
        internal const float 生徒名簿StartX = 60.0f;
        internal const float 生徒名簿StartY = 80.0f;
        internal const float 生徒名簿Height = 20.0f;
        internal const float 生徒名簿hInterval = 360.0f;
        internal string[] 正種別 { get; }
        internal bool 学年順 { get; set; }
        internal Font 生徒名簿Font { get; }
        internal RectangleF[] 生徒名簿Recs { get; set; }
        internal StringFormat 生徒名簿sfC { get; }
        internal StringFormat 生徒名簿sfL { get; }

        internal int rowN { get; set; }

        /// <summary>True when running under Mono, whose Windows Forms and printing differ from Windows.</summary>
        internal static bool IsMono { get; } = Type.GetType("Mono.Runtime") != null;
        public ArtClass()
        {
            // Twelve category names: the first eight start with 平面 and the last four with 立体.
            正種別 = new string[] { "平面：デザイン（横置き）", "平面：デザイン（縦置き）", "平面：映像",
                                   "平面：絵画（横置き）", "平面：絵画（縦置き）",
                                   "平面：工芸", "平面：彫刻", "平面：版画",
                                   "立体：デザイン", "立体：映像", "立体：工芸", "立体：彫刻" };

            生徒名簿Font = new Font("ＭＳ 明朝", 10.5f);
            // Starts as three empty rectangles; callers set their positions before printing.
            生徒名簿Recs = new RectangleF[3];
            // NoClip: Mono's print surface clips text laid out in a rectangle away.
            生徒名簿sfC = new StringFormat(StringFormatFlags.NoClip);
            生徒名簿sfC.Alignment = StringAlignment.Center;
            生徒名簿sfL = new StringFormat(StringFormatFlags.NoClip);
            生徒名簿sfL.Alignment = StringAlignment.Near;
        }


        internal string MakersWithGrade(string 制作者ID, DataTable dTbl氏名)
        {   // 作品タブのDGVの制作者ID列を文字列に変換
            string mrWithGrade;
            // A comma means there are several creators. Each becomes name(grade年), joined with
            // "、". For example, IDs "12,15" give "A(1年)、B(2年)".
            if (制作者ID.IndexOf(',') >= 0)
            {
                string[] 制作者IDs = 制作者ID.Split(',');
                // Single quotes are doubled so the ID stays inside the Select filter literal. [0]
                // takes the first match, so every ID must have a row, or indexing the empty result
                // throws.
                DataRow dRow = dTbl氏名.Select("生徒ID = '" + 制作者IDs[0].Trim().Replace("'", "''") + "'")[0];
                mrWithGrade = dRow["生徒氏名"].ToString().Trim() + "(" + dRow["学年"].ToString() + "年)";
                for (int k = 1; k < 制作者IDs.Length; k++)
                {
                    dRow = dTbl氏名.Select("生徒ID = '" + 制作者IDs[k].Trim().Replace("'", "''") + "'")[0];
                    mrWithGrade = mrWithGrade + "、" + dRow["生徒氏名"].ToString().Trim() + "(" + dRow["学年"].ToString() + "年)";
                }
            }
            else
            {
                DataRow dRow = dTbl氏名.Select("生徒ID = '" + 制作者ID.Trim().Replace("'", "''") + "'")[0];
                mrWithGrade = dRow["生徒氏名"].ToString().Trim() + "(" + dRow["学年"].ToString() + "年)";
            }
            return mrWithGrade;
        }
        internal bool 生徒数のチェック(DataTable 生徒Tbl, ref int 生徒数)
        {
            // Counts only students who have a non-blank name and a grade above zero.
            生徒数 = (from c in 生徒Tbl.Rows.Cast<DataRow>()
                     where !string.IsNullOrEmpty(c["生徒氏名"].ToString().Trim()) && Convert.ToInt32(c["学年"]) > 0
                     select c).Count();
            // True only when no named student has grade 0, so a name entered without a grade fails
            // the check.
            if ((from c in 生徒Tbl.Rows.Cast<DataRow>()
                 where !string.IsNullOrEmpty(c["生徒氏名"].ToString().Trim()) &&
                   Convert.ToInt32(c["学年"]) == 0
                 select c).Count() <= 0)
            {
                return true;
            }
            return false;
        }
        internal bool 作品一覧のチェック(DataTable 作品Tbl, ref int 作品数)
        {
            // A row counts as a complete artwork only when creator ID, category and size are all
            // filled.
            作品数 = (from c in 作品Tbl.Rows.Cast<DataRow>()
                     where !string.IsNullOrEmpty(c["制作者ID"].ToString().Trim()) &&
                           !string.IsNullOrEmpty(c["種別"].ToString().Trim()) && !string.IsNullOrEmpty(c["サイズ"].ToString().Trim())
                     select c).Count();
            // False when any row has a creator ID but lacks a category or a size.
            if ((from c in 作品Tbl.Rows.Cast<DataRow>()
                 where !string.IsNullOrEmpty(c["制作者ID"].ToString().Trim()) &&
                  (string.IsNullOrEmpty(c["種別"].ToString().Trim()) || string.IsNullOrEmpty(c["サイズ"].ToString().Trim()))
                 select c).Count() <= 0)
            {
                return true;
            }
             return false;
        }
        /// <summary>
        /// Mono's grid neither raises CellContextMenuStripNeeded nor shows a cell's menu, so there a
        /// right click on a cell runs the form's handler and shows the menu that it gives.
        /// </summary>
        internal void セルのメニュー表示(object sender, DataGridViewCellMouseEventArgs e, DataGridViewCellContextMenuStripNeededEventHandler needed)
        {
            // On Windows the grid raises the menu event itself, so this runs only under Mono and
            // only for the right button.
            if (!IsMono || e.Button != MouseButtons.Right) return;

            // The form's handler receives the clicked cell's indices and fills ContextMenuStrip.
            // If it stays null, nothing is shown; otherwise the menu opens at the cursor's screen
            // position.
            var args = new DataGridViewCellContextMenuStripNeededEventArgs(e.ColumnIndex, e.RowIndex);
            needed(sender, args);
            args.ContextMenuStrip?.Show(Cursor.Position);
        }


    }
}
