/*
 * Moves the rows of an XPTable grid to and from Excel workbooks through Office interop, and gives
 * a worksheet a fixed column and page layout. Export joins the table's header and rows into one
 * tab-separated text, pastes it into the first sheet of a new hidden workbook through the Windows
 * clipboard, then saves and quits Excel. Import opens a workbook, skips the first sheet row, and
 * adds one eleven-cell table row for each later sheet row up to Excel's last used cell. The table
 * property must be set before either call, and each call keeps its file name in a private field.
 * Formatting works on an application and worksheet the caller already holds, and it records that
 * sheet's used extent in the row and column fields.
 */
using System;
using Ascend.Windows.Forms;
using System.Data;
using XPTable;
using XPTable.Models;
using XPTable.Editors;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Globalization;

namespace PrintExt.Extensions
{
    /// <summary>
    /// Each export or import starts and quits its own hidden Excel instance, so one instance can
    /// make several calls in turn.
    /// </summary>
    public class ExcelFile
    {
        /// <summary>
        /// Only FormatEx sets and reads the row and column fields. Both start at 1 because Excel
        /// cell indexes are 1-based.
        /// </summary>
        private int _LastRow = 1;
        private int _LastColumn = 1;
        /// <summary>
        /// The grid that OutPutEx reads and InPutEx fills. A new instance gets an empty Table until
        /// a caller assigns the one shown on screen.
        /// </summary>
        private Table _table = new Table();
        /// <summary>
        /// OutPutEx reads the extension of this stored name to choose the save format. InPutEx
        /// stores it but opens the workbook from its own parameter.
        /// </summary>
        private string _FileName = "";

        public ExcelFile()
        {
        }

        private int LastRow
        {
            get
            {
                return _LastRow;
            }
            set
            {
                _LastRow = value;
            }
        }

        private int LastColumn
        {
            get
            {
                return _LastColumn;
            }
            set
            {
                _LastColumn = value;
            }
        }

        /// <summary>
        /// Callers assign their grid here before exporting or importing. InPutEx appends to
        /// whatever rows the grid already holds.
        /// </summary>
        public Table table
        {
            get
            {
                return _table;
            }
            set
            {
                _table = value;
            }
        }

        private string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }

        }

        /// <summary>
        /// The table needs at least one column. With none, the header pass leaves the text empty,
        /// and the last-character check below throws. The method returns true when it finishes; any
        /// failure is thrown to the caller.
        /// </summary>
        public bool OutPutEx(string _FileName)
        {
            FileName = _FileName;
            Excel.Application ExcelApp = new Excel.Application();
            try
            {
                // With alerts off, Excel shows no prompts, so SaveAs overwrites an existing file
                // of the same name without asking.
                ExcelApp.DisplayAlerts = false;
                ExcelApp.Visible = false;

                int i;

                Excel.Workbook workbook;
                workbook = ExcelApp.Workbooks.Add(System.Reflection.Missing.Value);

                Excel.Worksheet content;
                content = (Excel.Worksheet)workbook.Sheets[1];
                // The sheet is selected so that the later Paste lands at the active cell, which is
                // A1 in a new workbook.
                content.Select(System.Reflection.Missing.Value);

                string strTmp = "";
                string text = "";
                // strTmp builds the whole sheet in one string and is never reset between rows.
                // Pass i = -1 writes the column captions as the header line, and passes 0 and up
                // write the data rows.
                for (i = -1; i < table.TableModel.Rows.Count; i++)
                {
                    for (int j = 0; j < table.ColumnCount; j++)
                    {
                        if (i == -1)
                        {
                            strTmp += table.ColumnModel.Columns[j].Text + '\t';
                        }
                        else
                        {
                            // The column type decides whether a cell's display Text or its
                            // underlying Data is written.
                            if (table.ColumnModel.Columns[j] is TextColumn)
                            {
                                text = (table.TableModel[i, j].Text).ToString();
                                // Line breaks are removed because, when pasted, each line break
                                // would start a new sheet row and move the rest of the cell into
                                // it.
                                text = text.Replace("\r\n", "");
                                text = text.Replace("\r", "");
                                text = text.Replace("\n", "");
                                strTmp += text + '\t';
                            }
                            else if (table.ColumnModel.Columns[j] is CheckBoxColumn)
                            {
                                strTmp += (table.TableModel[i, j].Data).ToString() + '\t';
                            }
                            else if (table.ColumnModel.Columns[j] is ComboBoxColumn)
                            {
                                strTmp += (table.TableModel[i, j].Text).ToString() + '\t';
                            }
                            else if (table.ColumnModel.Columns[j] is DateTimeColumn)
                            {
                                // A missing date, DateTime.MinValue, or any date up to 1900-01-01
                                // 00:00 gives an empty cell. Later dates are written with the
                                // invariant culture, so 5 March 2021 always becomes "2021/03/05"
                                // whatever the user's locale.
                                if (table.TableModel[i, j].Data != null)
                                {
                                    DateTime dt = (DateTime)table.TableModel[i, j].Data;
                                    if (dt == DateTime.MinValue)
                                        strTmp += "\t";
                                    else if (dt <= new System.DateTime(1900, 1, 1, 0, 0, 0))
                                        strTmp += "\t";
                                    else
                                        strTmp += dt.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo) + '\t';
                                }
                                else
                                    strTmp += "\t";
                            }
                            else if (table.ColumnModel.Columns[j] is DropDownColumn)
                            {
                                strTmp += (table.TableModel[i, j].Text).ToString() + '\t';
                            }
                            else if (table.ColumnModel.Columns[j] is NumberColumn)
                            {
                                strTmp += (table.TableModel[i, j].Data).ToString() + '\t';
                            }
                        }
                    }
                    // Only the row's last tab is removed. For example, captions "Name" and "Date"
                    // build "Name\tDate\t", which becomes "Name\tDate" before "\r\n" ends the
                    // line.
                    if (strTmp.Substring(strTmp.Length - 1, 1) == "\t")
                    {
                        strTmp = strTmp.Substring(0, strTmp.Length - 1);
                    }
                    strTmp += "\r\n";
                }
                // Passing true keeps the text on the clipboard after this process exits. Clipboard
                // calls in Windows Forms need an STA thread, so the caller must run on one.
                System.Windows.Forms.Clipboard.SetDataObject(strTmp, true);
                // Excel splits the pasted text at tabs into columns and at line breaks into rows,
                // starting at the selected cell.
                content.Paste(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                // Clearing empties the user's clipboard, so anything the user copied before the
                // export is lost.
                System.Windows.Forms.Clipboard.Clear();

                // The extension is matched in any case; any other than .xlsx or .xls is still saved
                // in the .xlsx format under the given name.
                switch (Path.GetExtension(FileName).ToLower())
                {
                    // A ".XLSX" name also reaches this case, because the extension is lowercased
                    // before the match.
                    case ".xlsx":
                        workbook.SaveAs(FileName
                        , Excel.XlFileFormat.xlOpenXMLWorkbook
                        , System.Type.Missing, System.Type.Missing
                        , System.Type.Missing, System.Type.Missing
                        , Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing
                        , System.Type.Missing, System.Type.Missing
                        , System.Type.Missing, System.Type.Missing
                        );
                        break;
                    // An .xls name is saved in the older binary workbook format, not the Open XML
                    // format.
                    case ".xls":
                        workbook.SaveAs(FileName
                        , Excel.XlFileFormat.xlExcel9795
                        , System.Type.Missing, System.Type.Missing
                        , System.Type.Missing, System.Type.Missing
                        , Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing
                        , System.Type.Missing, System.Type.Missing
                        , System.Type.Missing, System.Type.Missing
                        );
                        break;
                    default:
                        workbook.SaveAs(FileName
                        , Excel.XlFileFormat.xlOpenXMLWorkbook
                        , System.Type.Missing, System.Type.Missing
                        , System.Type.Missing, System.Type.Missing
                        , Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing
                        , System.Type.Missing, System.Type.Missing
                        , System.Type.Missing, System.Type.Missing
                        );
                        break;
                }

                // The workbook is closed without saving again, because SaveAs has already written
                // it. Close and Quit sit inside the try, so they run only when every earlier step
                // succeeds.
                workbook.Close(false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                ExcelApp.Quit();

                return true;
            }
            catch (Exception err)
            {
                // The exception goes back to the caller unchanged in type. Nothing is closed
                // first, so the hidden Excel instance is left running.
                throw err;
            }

        }

        /// <summary>
        /// The sheet is read by fixed position: the first sheet row is skipped as a header, and
        /// sheet columns 3 to 10 go to the PrintItem fields. The method returns true on success and
        /// throws the caller any failure.
        /// </summary>
        public bool InPutEx(string _FileName)
        {
            FileName = _FileName;

            Excel.Application ExcelApp = new Excel.Application();
            try
            {
                ExcelApp.DisplayAlerts = false;
                ExcelApp.Visible = false;

                Excel.Workbook workbook;
                // Every optional argument of Workbooks.Open is passed as Missing, so Excel uses
                // its defaults for password, format and read-only mode.
                workbook = ExcelApp.Workbooks.Open(_FileName
                    , System.Reflection.Missing.Value, System.Reflection.Missing.Value
                    , System.Reflection.Missing.Value, System.Reflection.Missing.Value
                    , System.Reflection.Missing.Value, System.Reflection.Missing.Value
                    , System.Reflection.Missing.Value, System.Reflection.Missing.Value
                    , System.Reflection.Missing.Value, System.Reflection.Missing.Value
                    , System.Reflection.Missing.Value, System.Reflection.Missing.Value
                    , System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                Excel.Worksheet Sheet;
                Sheet = (Excel.Worksheet)workbook.Sheets[1];
                Sheet.Select(System.Reflection.Missing.Value);

                Excel.Range range;
                // The range runs from A1 to Excel's last used cell. That cell can lie past the
                // real data when cells were formatted or cleared, and every row up to it becomes a
                // table row, even when its cells are blank.
                range = Sheet.get_Range(Sheet.Cells[1, 1], Sheet.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell, Type.Missing));

                int RowCnt = 0;

                table.BeginUpdate();
                // r counts from 0 inside the range, and the sheet row read is r + 1. With a header
                // and three data rows, Rows.Count is 4, r = 0 is skipped, and sheet rows 2 to 4
                // become rows with IDs 0, 1 and 2.
                for (int r = 0; r < range.Rows.Count; r++)
                {
                    if (r == 0)
                        continue;

                    PrintItem PrintItem = new PrintItem();
                    // The inner loop runs over the table's column count, not the sheet's. Sheet
                    // columns past the table's width are never read, and table columns past index
                    // 10 are read but not used.
                    for (int c = 0; c < table.ColumnCount; c++)
                    {
                        Excel.Range ExRange;
                        // Text is the cell as Excel displays it, so numbers and dates arrive in
                        // their formatted form rather than as raw values.
                        ExRange = (Excel.Range)Sheet.Cells[r + 1, c + 1];
                        switch (c)
                        {
                            case 0:
                                // The ID comes from the import counter, not from the sheet, so IDs
                                // start again at 0 on each import even when the table already
                                // holds rows.
                                PrintItem.ID = RowCnt;
                                break;
                            case 1:
                                break;
                            case 2:
                                PrintItem.FullPath = (ExRange.Text).ToString();
                                break;
                            case 3:
                                PrintItem.FileName = (ExRange.Text).ToString();
                                break;
                            case 4:
                                PrintItem.Ext = (ExRange.Text).ToString();
                                break;
                            case 5:
                                PrintItem.AppFullPath = (ExRange.Text).ToString();
                                break;
                            case 6:
                                PrintItem.AppExe = (ExRange.Text).ToString();
                                break;
                            case 7:
                                PrintItem.AppName = (ExRange.Text).ToString();
                                break;
                            case 8:
                                PrintItem.CommandLine = (ExRange.Text).ToString();
                                break;
                            case 9:
                                PrintItem.Log = (ExRange.Text).ToString();
                                break;
                            case 10:
                                break;
                        }
                    }

                    // The cell order must match the column order of the grid: the two false cells
                    // at indexes 1 and 10 fill the columns that are skipped when reading.
                    Cell[] arCell ={  
                                    new Cell(RowCnt)
                                    ,new Cell(false)
                                    ,new Cell(PrintItem.FullPath)
                                    ,new Cell(PrintItem.FileName)
                                    ,new Cell(PrintItem.Ext)
                                    ,new Cell(PrintItem.AppFullPath)
                                    ,new Cell(PrintItem.AppExe)
                                    ,new Cell(PrintItem.AppName)
                                    ,new Cell(PrintItem.CommandLine)
                                    ,new Cell(PrintItem.Log)
                                    ,new Cell(false)
                                    };
                    Row row = new Row(arCell);
                    // New rows are appended after any rows already in the table.
                    table.TableModel.Rows.Add(row);

                    RowCnt++;
                }
                table.EndUpdate();

                workbook.Close(false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                ExcelApp.Quit();

                return true;

            }
            catch (Exception err)
            {
                // Redraw is let go again when a cell cannot be read or a row added.
                table.EndUpdate();
                throw err;
            }
        }

        /// <summary>
        /// Unlike export and import, this method does not create or quit Excel. It formats the
        /// given sheet in place and does not save it.
        /// </summary>
        public void FormatEx(Excel.Application ExcelApp, Excel.Worksheet ws)
        {
            try
            {
                // The last used row sets how far alignment, borders and the print area reach. The
                // last column is fixed, whatever the sheet's width.
                LastRow = ws.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell, System.Reflection.Missing.Value).Row;
                // Column U is the last column given a width below.
                LastColumn = (int)ExcelColumn.U;                
                
                // Left alignment reaches only the used rows, but top alignment, column widths and
                // font size below run to row 65535, so rows added later get them too.
                ws.Range[ws.Cells[1, ExcelColumn.A], ws.Cells[LastRow, LastColumn]].HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                ws.Range[ws.Cells[1, ExcelColumn.A], ws.Cells[65535, LastColumn]].VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
                ws.Range[ws.Cells[1, ExcelColumn.A], ws.Cells[65535, ExcelColumn.A]].ColumnWidth = 20;
                ws.Range[ws.Cells[1, ExcelColumn.B], ws.Cells[65535, ExcelColumn.B]].ColumnWidth = 7;
                ws.Range[ws.Cells[1, ExcelColumn.C], ws.Cells[65535, ExcelColumn.C]].ColumnWidth = 20;
                ws.Range[ws.Cells[1, ExcelColumn.D], ws.Cells[65535, ExcelColumn.D]].ColumnWidth = 5;
                ws.Range[ws.Cells[1, ExcelColumn.E], ws.Cells[65535, ExcelColumn.E]].ColumnWidth = 8;
                ws.Range[ws.Cells[1, ExcelColumn.F], ws.Cells[65535, ExcelColumn.F]].ColumnWidth = 30;
                ws.Range[ws.Cells[1, ExcelColumn.G], ws.Cells[65535, ExcelColumn.G]].ColumnWidth = 30;
                ws.Range[ws.Cells[1, ExcelColumn.H], ws.Cells[65535, ExcelColumn.H]].ColumnWidth = 10;
                ws.Range[ws.Cells[1, ExcelColumn.I], ws.Cells[65535, ExcelColumn.I]].ColumnWidth = 12;
                ws.Range[ws.Cells[1, ExcelColumn.J], ws.Cells[65535, ExcelColumn.J]].ColumnWidth = 12;
                ws.Range[ws.Cells[1, ExcelColumn.K], ws.Cells[65535, ExcelColumn.K]].ColumnWidth = 12;
                ws.Range[ws.Cells[1, ExcelColumn.L], ws.Cells[65535, ExcelColumn.L]].ColumnWidth = 12;
                ws.Range[ws.Cells[1, ExcelColumn.M], ws.Cells[65535, ExcelColumn.M]].ColumnWidth = 10;
                ws.Range[ws.Cells[1, ExcelColumn.N], ws.Cells[65535, ExcelColumn.N]].ColumnWidth = 10;
                ws.Range[ws.Cells[1, ExcelColumn.O], ws.Cells[65535, ExcelColumn.O]].ColumnWidth = 15;
                ws.Range[ws.Cells[1, ExcelColumn.P], ws.Cells[65535, ExcelColumn.P]].ColumnWidth = 10;
                ws.Range[ws.Cells[1, ExcelColumn.Q], ws.Cells[65535, ExcelColumn.Q]].ColumnWidth = 30;
                ws.Range[ws.Cells[1, ExcelColumn.R], ws.Cells[65535, ExcelColumn.R]].ColumnWidth = 8;
                ws.Range[ws.Cells[1, ExcelColumn.S], ws.Cells[65535, ExcelColumn.S]].ColumnWidth = 8;
                ws.Range[ws.Cells[1, ExcelColumn.T], ws.Cells[65535, ExcelColumn.T]].ColumnWidth = 8;
                ws.Range[ws.Cells[1, ExcelColumn.U], ws.Cells[65535, ExcelColumn.U]].ColumnWidth = 20;
                Excel.Range VColumn;
                VColumn = ws.Columns[ExcelColumn.A];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.B];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.F];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.G];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.K];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.M];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.N];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.O];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.Q];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.U];
                VColumn.WrapText = true;
                VColumn = ws.Columns[ExcelColumn.H];
                // "00000" pads column H to at least five digits with leading zeros, so 42 is shown
                // as 00042.
                VColumn.NumberFormatLocal = "00000";
                VColumn = ws.Columns[ExcelColumn.L];
                // Column L is padded to twelve digits in the same way.
                VColumn.NumberFormatLocal = "000000000000";
                VColumn = ws.Columns[ExcelColumn.I];
                VColumn.NumberFormatLocal = "ggggee年mm月dd日";
                VColumn = ws.Columns[ExcelColumn.J];
                VColumn.NumberFormatLocal = "ggggee年mm月dd日";

                // BorderAround draws the outline of the used block, and the Borders.Weight line
                // after it adds thin lines between all the cells inside.
                ws.Range[ws.Cells[1, ExcelColumn.A], ws.Cells[LastRow, LastColumn]].BorderAround(System.Reflection.Missing.Value, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexNone, System.Reflection.Missing.Value);
                ws.Range[ws.Cells[1, ExcelColumn.A], ws.Cells[LastRow, LastColumn]].Borders.Weight = Excel.XlBorderWeight.xlThin;
                ws.Range[ws.Cells[1, ExcelColumn.A], ws.Cells[65535, LastColumn]].Font.Size = 9;
                // This runs after the left alignment set above, so the header row ends up centred
                // while data rows stay left-aligned.
                ws.Range[ws.Cells[1, ExcelColumn.A], ws.Cells[1, LastColumn]].HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
                // The enum value A turns into "A" by its name, and GetColumnName gives the end
                // column. With 40 used rows the print area is "A1:U40".
                ws.PageSetup.PrintArea = ExcelColumn.A + "1:" + GetColumnName((ExcelColumn)LastColumn) + LastRow;

                ws.PageSetup.LeftHeader = "";
                ws.PageSetup.LeftFooter = "";
                ws.PageSetup.RightHeader = "";
                ws.PageSetup.RightFooter = "";
                ws.PageSetup.CenterHeader = "";
                ws.PageSetup.CenterFooter = "";
                ws.PageSetup.HeaderMargin = ExcelApp.CentimetersToPoints(1.0);
                ws.PageSetup.LeftMargin = ExcelApp.CentimetersToPoints(1.0);
                ws.PageSetup.RightMargin = ExcelApp.CentimetersToPoints(1.0);
                ws.PageSetup.TopMargin = ExcelApp.CentimetersToPoints(1.0);
                ws.PageSetup.BottomMargin = ExcelApp.CentimetersToPoints(1.0);
                // HeaderMargin was already set to 1 cm above; this later value of 1.5 cm is the
                // one that stays.
                ws.PageSetup.HeaderMargin = ExcelApp.CentimetersToPoints(1.5);
                ws.PageSetup.FooterMargin = ExcelApp.CentimetersToPoints(1.5);
                ws.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;

            }
            catch (Exception err)
            {
                throw err;
            }

        }

        /// <summary>
        /// The lookup returns the column letters for enum values 1 to 31 (A to AE), matching
        /// Excel's 1-based column numbers.
        /// </summary>
        private string GetColumnName(ExcelColumn _ExcelColumn)
        {
            switch (_ExcelColumn)
            {
                case ExcelColumn.A:
                    return "A";
                case ExcelColumn.B:
                    return "B";
                case ExcelColumn.C:
                    return "C";
                case ExcelColumn.D:
                    return "D";
                case ExcelColumn.E:
                    return "E";
                case ExcelColumn.F:
                    return "F";
                case ExcelColumn.G:
                    return "G";
                case ExcelColumn.H:
                    return "H";
                case ExcelColumn.I:
                    return "I";
                case ExcelColumn.J:
                    return "J";
                case ExcelColumn.K:
                    return "K";
                case ExcelColumn.L:
                    return "L";
                case ExcelColumn.M:
                    return "M";
                case ExcelColumn.N:
                    return "N";
                case ExcelColumn.O:
                    return "O";
                case ExcelColumn.P:
                    return "P";
                case ExcelColumn.Q:
                    return "Q";
                case ExcelColumn.R:
                    return "R";
                case ExcelColumn.S:
                    return "S";
                case ExcelColumn.T:
                    return "T";
                case ExcelColumn.U:
                    return "U";
                case ExcelColumn.V:
                    return "V";
                case ExcelColumn.W:
                    return "W";
                case ExcelColumn.X:
                    return "X";
                case ExcelColumn.Y:
                    return "Y";
                case ExcelColumn.Z:
                    return "Z";
                case ExcelColumn.AA:
                    return "AA";
                case ExcelColumn.AB:
                    return "AB";
                case ExcelColumn.AC:
                    return "AC";
                case ExcelColumn.AD:
                    return "AD";
                case ExcelColumn.AE:
                    return "AE";
                // Any value outside the enum, such as a number cast to ExcelColumn, gives null.
                // The print area string would then have no end column.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Values start at 1 so that a member can be used directly as a column index in Cells and
        /// Columns, which Excel counts from 1.
        /// </summary>
        public enum ExcelColumn
        {
            A = 1,
            B = 2,
            C = 3,
            D = 4,
            E = 5,
            F = 6,
            G = 7,
            H = 8,
            I = 9,
            J = 10,
            K = 11,
            L = 12,
            M = 13,
            N = 14,
            O = 15,
            P = 16,
            Q = 17,
            R = 18,
            S = 19,
            T = 20,
            U = 21,
            V = 22,
            W = 23,
            X = 24,
            Y = 25,
            Z = 26,
            AA = 27,
            AB = 28,
            AC = 29,
            AD = 30,
            AE = 31
        }
    }
}
