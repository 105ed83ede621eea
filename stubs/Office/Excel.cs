// Stand-in for the Excel interop assembly: workbooks are read and written with NPOI (xlExcel9795 as the
// old binary format, xlOpenXMLWorkbook as .xlsx), and a sheet prints by handing its workbook file to CUPS.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Office.Core;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlExcel9795, xlOpenXMLWorkbook }
    public enum XlSaveAsAccessMode { xlNoChange }
    public enum XlCellType { xlCellTypeLastCell }
    public enum XlHAlign { xlHAlignLeft, xlHAlignCenter }
    public enum XlVAlign { xlVAlignTop }
    public enum XlBorderWeight { xlThin }
    public enum XlColorIndex { xlColorIndexNone }
    public enum XlPageOrientation { xlLandscape }

    /// <summary>
    /// An Excel session without a window.
    /// </summary>
    public class Application
    {
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public double CentimetersToPoints(double Centimeters) => Centimeters * 72 / 2.54;

        /// <summary>
        /// Closes the open workbooks without saving them.
        /// </summary>
        public void Quit() => Workbooks.Items.Clear();
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Items = new List<Workbook>();

        /// <summary>
        /// A new workbook with one empty sheet.
        /// </summary>
        public Workbook Add(object Template)
        {
            IWorkbook b = new XSSFWorkbook();
            b.CreateSheet("Sheet1");
            return Keep(new Workbook(b, null));
        }

        /// <summary>
        /// Reads an .xls or .xlsx file; only the file name is used.
        /// </summary>
        public Workbook Open(string Filename, params object[] Options)
        {
            using (FileStream s = File.OpenRead(Filename))
            {
                return Keep(new Workbook(WorkbookFactory.Create(s), Path.GetFullPath(Filename)));
            }
        }

        Workbook Keep(Workbook w)
        {
            w.Owner = this;
            Items.Add(w);
            return w;
        }
    }

    public class Workbook
    {
        internal IWorkbook Book;
        internal Workbooks Owner;
        internal string FileName;
        internal readonly DataFormatter Formatter = new DataFormatter();
        internal readonly IFormulaEvaluator Evaluator;
        readonly Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();

        internal Workbook(IWorkbook b, string f)
        {
            Book = b;
            FileName = f;
            Evaluator = b.GetCreationHelper().CreateFormulaEvaluator();
        }

        /// <summary>
        /// Sheets[i] is the i-th sheet (from 1) as a Worksheet.
        /// </summary>
        public Sheets Sheets => new Sheets(this);
        public Sheets Worksheets => Sheets;

        /// <summary>
        /// Writes the workbook in the format of the first option, whatever the name's extension, as
        /// Excel does. The other options are not used.
        /// </summary>
        public void SaveAs(object Filename, params object[] Options)
        {
            string f = Path.GetFullPath((string)Filename);
            bool xls = Equals(Options[0], XlFileFormat.xlExcel9795);
            IWorkbook o = xls == (Book is HSSFWorkbook) ? Book : CopyTo(xls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook());
            using (FileStream s = File.Create(f))
            {
                o.Write(s, false);
            }
            FileName = f;
        }

        /// <summary>
        /// Closes the workbook without saving it.
        /// </summary>
        public void Close(params object[] Options) => Owner.Items.Remove(this);

        internal ICellStyle DefaultStyle => Book.GetCellStyleAt((short)(Book is HSSFWorkbook ? 15 : 0));

        /// <summary>
        /// The style "from" with one change, shared by every cell that gets the same change.
        /// </summary>
        internal ICellStyle Style(ICellStyle from, string key, Action<ICellStyle> change)
        {
            key = from.Index + key;
            ICellStyle s;
            if (!styles.TryGetValue(key, out s))
            {
                s = Book.CreateCellStyle();
                s.CloneStyleFrom(from);
                change(s);
                styles[key] = s;
            }
            return s;
        }

        /// <summary>
        /// Copies the book into the other format with what this stand-in sets: values, cell and
        /// column styles, column widths and page setup.
        /// </summary>
        IWorkbook CopyTo(IWorkbook t)
        {
            var map = new Dictionary<short, ICellStyle>();
            Func<ICellStyle, ICellStyle> st = x =>
            {
                ICellStyle y;
                if (!map.TryGetValue(x.Index, out y))
                {
                    map[x.Index] = y = t.CreateCellStyle();
                    y.Alignment = x.Alignment;
                    y.VerticalAlignment = x.VerticalAlignment;
                    y.WrapText = x.WrapText;
                    y.BorderTop = x.BorderTop;
                    y.BorderBottom = x.BorderBottom;
                    y.BorderLeft = x.BorderLeft;
                    y.BorderRight = x.BorderRight;
                    y.DataFormat = t.CreateDataFormat().GetFormat(x.GetDataFormatString());
                    IFont a = x.GetFont(Book), b = t.CreateFont();
                    b.FontName = a.FontName;
                    b.FontHeight = a.FontHeight;
                    b.IsBold = a.IsBold;
                    b.IsItalic = a.IsItalic;
                    y.SetFont(b);
                }
                return y;
            };
            for (int i = 0; i < Book.NumberOfSheets; i++)
            {
                ISheet s = Book.GetSheetAt(i), d = t.CreateSheet(s.SheetName);
                for (int c = 0; c < 256; c++)
                {
                    if (s.GetColumnWidth(c) != (int)(s.DefaultColumnWidth * 256))
                        d.SetColumnWidth(c, s.GetColumnWidth(c));
                    ICellStyle cs = s.GetColumnStyle(c);
                    if (cs != null && cs.Index != DefaultStyle.Index)
                        d.SetDefaultColumnStyle(c, st(cs));
                }
                foreach (IRow r in s)
                {
                    IRow dr = d.CreateRow(r.RowNum);
                    foreach (ICell c in r)
                    {
                        ICell n = dr.CreateCell(c.ColumnIndex);
                        n.CellStyle = st(c.CellStyle);
                        if (c.CellType == CellType.Numeric)
                            n.SetCellValue(c.NumericCellValue);
                        else if (c.CellType == CellType.String)
                            n.SetCellValue(c.StringCellValue);
                        else if (c.CellType == CellType.Boolean)
                            n.SetCellValue(c.BooleanCellValue);
                        else if (c.CellType == CellType.Formula)
                            n.SetCellFormula(c.CellFormula);
                    }
                }
                string area = Book.GetPrintArea(i);
                if (area != null)
                    t.SetPrintArea(i, area.Substring(area.IndexOf('!') + 1));
                d.Header.Left = s.Header.Left;
                d.Header.Center = s.Header.Center;
                d.Header.Right = s.Header.Right;
                d.Footer.Left = s.Footer.Left;
                d.Footer.Center = s.Footer.Center;
                d.Footer.Right = s.Footer.Right;
                foreach (MarginType m in Enum.GetValues(typeof(MarginType)))
                    d.SetMargin(m, s.GetMargin(m));
                d.PrintSetup.Landscape = s.PrintSetup.Landscape;
            }
            return t;
        }
    }

    public class Sheets
    {
        readonly Workbook book;

        internal Sheets(Workbook b)
        {
            book = b;
        }

        public object this[object Index] => new Worksheet(book, Convert.ToInt32(Index) - 1);
    }

    public class Worksheet
    {
        internal readonly Workbook Book;
        internal readonly int Index;

        internal Worksheet(Workbook b, int i)
        {
            Book = b;
            Index = i;
        }

        internal ISheet S => Book.Book.GetSheetAt(Index);

        /// <summary>
        /// Rows in use: the last row that exists, 0 on an empty sheet.
        /// </summary>
        internal int LastRow => S.PhysicalNumberOfRows == 0 ? 0 : S.LastRowNum + 1;

        public Range Cells => new Range(this, 1, 1, Book.Book.SpreadsheetVersion.MaxRows, Book.Book.SpreadsheetVersion.MaxColumns);

        /// <summary>
        /// Columns[c] is the whole column c.
        /// </summary>
        public Range Columns => Cells;

        /// <summary>
        /// Range[a, b] is the block from cell a to cell b.
        /// </summary>
        public Range Range => Cells;

        public Range get_Range(object Cell1, object Cell2) => Cells[Cell1, Cell2];

        public PageSetup PageSetup => new PageSetup(this);

        public void Select(object Replace) => Book.Book.SetActiveSheet(Index);

        /// <summary>
        /// Writes the clipboard's tab-separated text from A1. A field that reads back the same as a
        /// number is stored as a number, any other as text.
        /// </summary>
        public void Paste(object Destination, object Link)
        {
            string[] lines = System.Windows.Forms.Clipboard.GetText().Replace("\r\n", "\n").Split('\n');
            int n = lines[lines.Length - 1] == "" ? lines.Length - 1 : lines.Length;
            for (int r = 0; r < n; r++)
            {
                if (S.GetRow(r) == null)
                    S.CreateRow(r);
                string[] f = lines[r].Split('\t');
                for (int c = 0; c < f.Length; c++)
                {
                    if (f[c] == "")
                        continue;
                    ICell cell = Cell(r + 1, c + 1);
                    double d;
                    if (double.TryParse(f[c], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        cell.SetCellValue(d);
                    if (cell.CellType != CellType.Numeric || Book.Formatter.FormatCellValue(cell) != f[c])
                        cell.SetCellValue(f[c]);
                }
            }
        }

        /// <summary>
        /// Prints the workbook's file with lp on the printer of ActivePrinter ("printer on port"),
        /// from page From to page To (missing: first and last page).
        /// </summary>
        public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter, object PrintToFile, object Collate, object PrToFileName)
            => Printing.Print(Book.FileName, ActivePrinter as string, From, To, Copies);

        internal ICell Cell(int r, int c)
        {
            IRow row = S.GetRow(r - 1) ?? S.CreateRow(r - 1);
            ICell cell = row.GetCell(c - 1);
            if (cell == null)
            {
                cell = row.CreateCell(c - 1);
                ICellStyle cs = S.GetColumnStyle(c - 1);
                if (cs != null)
                    cell.CellStyle = cs;
            }
            return cell;
        }
    }

    /// <summary>
    /// A block of cells from row R1, column C1 to row R2, column C2 (from 1).
    /// </summary>
    public class Range
    {
        readonly Worksheet ws;
        readonly int R1, C1, R2, C2;

        internal Range(Worksheet w, int r1, int c1, int r2, int c2)
        {
            ws = w;
            R1 = r1;
            C1 = c1;
            R2 = r2;
            C2 = c2;
        }

        /// <summary>
        /// With two ranges, the block they span; with numbers, the cell at that row and column of
        /// this range.
        /// </summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                Range a = RowIndex as Range, b = ColumnIndex as Range;
                if (a != null && b != null)
                    return new Range(ws, Math.Min(a.R1, b.R1), Math.Min(a.C1, b.C1), Math.Max(a.R2, b.R2), Math.Max(a.C2, b.C2));
                int r = R1 + Convert.ToInt32(RowIndex) - 1, c = C1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(ws, r, c, r, c);
            }
        }

        /// <summary>
        /// The column at that index of this range.
        /// </summary>
        public Range this[object ColumnIndex]
        {
            get
            {
                int c = C1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(ws, R1, c, R2, c);
            }
        }

        internal IWorkbook Book => ws.Book.Book;

        public int Row => R1;
        public Range Rows => this;

        /// <summary>
        /// The number of rows.
        /// </summary>
        public int Count => R2 - R1 + 1;

        /// <summary>
        /// The first cell's text as shown, through its number format.
        /// </summary>
        public string Text
        {
            get
            {
                ICell c = ws.S.GetRow(R1 - 1)?.GetCell(C1 - 1);
                return c == null ? "" : ws.Book.Formatter.FormatCellValue(c, ws.Book.Evaluator);
            }
        }

        /// <summary>
        /// The last used cell: last row, last column of the sheet's cells.
        /// </summary>
        public Range SpecialCells(XlCellType Type, object Value)
        {
            int r = Math.Max(ws.LastRow, 1), c = 1;
            foreach (IRow row in ws.S)
                c = Math.Max(c, row.LastCellNum);
            return new Range(ws, r, c, r, c);
        }

        public XlHAlign HorizontalAlignment
        {
            set => Apply("h" + value, s => s.Alignment = value == XlHAlign.xlHAlignLeft ? NPOI.SS.UserModel.HorizontalAlignment.Left : NPOI.SS.UserModel.HorizontalAlignment.Center);
        }

        public XlVAlign VerticalAlignment
        {
            set => Apply("v", s => s.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Top);
        }

        /// <summary>
        /// Width of the range's columns in characters.
        /// </summary>
        public double ColumnWidth
        {
            set
            {
                for (int c = C1; c <= C2; c++)
                    ws.S.SetColumnWidth(c - 1, (int)(value * 256));
            }
        }

        public bool WrapText
        {
            set => Apply("w" + value, s => s.WrapText = value);
        }

        public string NumberFormatLocal
        {
            set => Apply("f" + value, s => s.DataFormat = Book.CreateDataFormat().GetFormat(value));
        }

        public Borders Borders => new Borders(this);

        public Font Font => new Font(this);

        /// <summary>
        /// A thin frame around the range.
        /// </summary>
        public void BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color)
        {
            new Range(ws, R1, C1, R1, C2).Apply("t", s => s.BorderTop = BorderStyle.Thin);
            new Range(ws, R2, C1, R2, C2).Apply("b", s => s.BorderBottom = BorderStyle.Thin);
            new Range(ws, R1, C1, R2, C1).Apply("l", s => s.BorderLeft = BorderStyle.Thin);
            new Range(ws, R1, C2, R2, C2).Apply("r", s => s.BorderRight = BorderStyle.Thin);
        }

        /// <summary>
        /// Changes the style of every cell of the range in the used rows (creating missing cells);
        /// when the range reaches past them, the columns' default style too, so no cells are made
        /// for empty rows. Cells are set last: NPOI's .xlsx sheet gives a column's cells its style.
        /// </summary>
        internal void Apply(string key, Action<ICellStyle> change)
        {
            Workbook b = ws.Book;
            int last = Math.Min(R2, ws.LastRow);
            var cells = new List<Tuple<ICell, ICellStyle>>();
            for (int r = R1; r <= last; r++)
                for (int c = C1; c <= C2; c++)
                {
                    ICell cell = ws.Cell(r, c);
                    cells.Add(Tuple.Create(cell, b.Style(cell.CellStyle, key, change)));
                }
            if (R2 > last)
                for (int c = C1; c <= C2; c++)
                    ws.S.SetDefaultColumnStyle(c - 1, b.Style(ws.S.GetColumnStyle(c - 1) ?? b.DefaultStyle, key, change));
            foreach (var t in cells)
                t.Item1.CellStyle = t.Item2;
        }
    }

    public class Borders
    {
        readonly Range range;

        internal Borders(Range r)
        {
            range = r;
        }

        /// <summary>
        /// Thin lines on every edge of every cell.
        /// </summary>
        public XlBorderWeight Weight
        {
            set => range.Apply("a", s => s.BorderTop = s.BorderBottom = s.BorderLeft = s.BorderRight = BorderStyle.Thin);
        }
    }

    public class Font
    {
        readonly Range range;

        internal Font(Range r)
        {
            range = r;
        }

        /// <summary>
        /// Font size in points.
        /// </summary>
        public double Size
        {
            set
            {
                IWorkbook b = range.Book;
                range.Apply("s" + value, s =>
                {
                    IFont o = s.GetFont(b), f = b.CreateFont();
                    f.FontName = o.FontName;
                    f.IsBold = o.IsBold;
                    f.IsItalic = o.IsItalic;
                    f.FontHeightInPoints = value;
                    s.SetFont(f);
                });
            }
        }
    }

    public class PageSetup
    {
        readonly Worksheet ws;

        internal PageSetup(Worksheet w)
        {
            ws = w;
        }

        ISheet S => ws.S;

        /// <summary>
        /// A block such as "A1:U40".
        /// </summary>
        public string PrintArea
        {
            set
            {
                CellRangeAddress a = CellRangeAddress.ValueOf(value);
                ws.Book.Book.SetPrintArea(ws.Index, a.FirstColumn, a.LastColumn, a.FirstRow, a.LastRow);
            }
        }

        public string LeftHeader { set => S.Header.Left = value; }
        public string CenterHeader { set => S.Header.Center = value; }
        public string RightHeader { set => S.Header.Right = value; }
        public string LeftFooter { set => S.Footer.Left = value; }
        public string CenterFooter { set => S.Footer.Center = value; }
        public string RightFooter { set => S.Footer.Right = value; }

        // Margins are given in points and kept by NPOI in inches.
        public double LeftMargin { set => S.SetMargin(MarginType.LeftMargin, value / 72); }
        public double RightMargin { set => S.SetMargin(MarginType.RightMargin, value / 72); }
        public double TopMargin { set => S.SetMargin(MarginType.TopMargin, value / 72); }
        public double BottomMargin { set => S.SetMargin(MarginType.BottomMargin, value / 72); }
        public double HeaderMargin { set => S.SetMargin(MarginType.HeaderMargin, value / 72); }
        public double FooterMargin { set => S.SetMargin(MarginType.FooterMargin, value / 72); }

        public XlPageOrientation Orientation { set => S.PrintSetup.Landscape = value == XlPageOrientation.xlLandscape; }
    }
}
