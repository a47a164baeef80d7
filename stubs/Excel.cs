// Stand-in for Excel, which does not run on this machine: only what the export menus call.
// When Visible is set true, the moment Excel would show the book, each sheet's name and then its
// rows, cells tab-separated, are written to standard output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private bool visible;

        public Workbooks Workbooks { get; } = new Workbooks();

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value) return;
                foreach (var book in Workbooks.Books)
                {
                    foreach (var sheet in book.Worksheets.List)
                    {
                        Console.WriteLine(sheet.Name);
                        foreach (var row in sheet.Cells.Rows.Values)
                        {
                            var last = row.Keys.Max();
                            Console.WriteLine(string.Join("\t", Enumerable.Range(1, last).Select(c => row.ContainsKey(c) ? Convert.ToString(row[c].Value) : "")));
                        }
                    }
                }
            }
        }
    }

    public class Workbooks
    {
        internal List<Workbook> Books { get; } = new List<Workbook>();

        public Workbook Add(object Template = null)
        {
            var book = new Workbook();
            Books.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
    }

    public class Sheets
    {
        internal List<Worksheet> List { get; } = new List<Worksheet> { new Worksheet { Name = "Sheet1" } };

        public object this[object Index] => List[Convert.ToInt32(Index) - 1];
    }

    public class Worksheet
    {
        public string Name { get; set; }

        public Range Cells { get; } = new Range();

        public Range Columns => Cells;
    }

    /// <summary>
    /// The whole sheet, a column span or a cell. Column widths do not show in the text, so
    /// AutoFit has nothing to do.
    /// </summary>
    public class Range
    {
        internal SortedDictionary<int, SortedDictionary<int, Range>> Rows { get; } = new SortedDictionary<int, SortedDictionary<int, Range>>();

        public Range this[int RowIndex, int ColumnIndex]
        {
            get
            {
                if (!Rows.ContainsKey(RowIndex)) Rows[RowIndex] = new SortedDictionary<int, Range>();
                if (!Rows[RowIndex].ContainsKey(ColumnIndex)) Rows[RowIndex][ColumnIndex] = new Range();
                return Rows[RowIndex][ColumnIndex];
            }
        }

        public Range this[string Columns] => this;

        public Range EntireColumn => this;

        public object Value { get; set; }

        public Font Font { get; } = new Font();

        public Interior Interior { get; } = new Interior();

        public void AutoFit()
        {
        }
    }

    public class Font
    {
        public object Color { get; set; }
    }

    public class Interior
    {
        public object Color { get; set; }
    }
}
