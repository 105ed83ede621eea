/*
 * Checks ExcelFile's export, import and print layout against FormMain's list, driven through Ui.
 * Each test fills the list through the file dialog and writes it with OutPutEx. It then either
 * clears and reloads the list with InPutEx and compares the columns, or opens the saved workbook
 * in Excel through interop, applies FormatEx, saves a copy and reads its settings back with NPOI.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using NPOI.SS.UserModel;
using PrintExt.Extensions;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace PrintExt.Tests
{
	/// <summary>
	/// ExcelFile's public calls on FormMain's list, as its menu handlers make them past their Excel
	/// check (which Mono cannot pass), run on the Excel stand-in.
	/// </summary>
	public class ExcelFileTests
	{
		static readonly byte[] Bytes = Encoding.ASCII.GetBytes("x");

		/// <summary>
		/// The three names cover both formats, and an upper-case extension that the first-byte
		/// check must treat like lower case.
		/// </summary>
		[Theory]
		[InlineData("list.xlsx")]
		[InlineData("list.xls")]
		[InlineData("LIST.XLS")]
		public void ListSavedAsExcelLoadsBackAsItWas(string name)
		{
			using (Ui ui = new Ui())
			{
				ui.AddFiles(ui.File("あ.txt", Bytes), ui.File("b.pdf", Bytes));
				// Gives the second row a log text in column 9, so that a non-empty log cell also
				// makes the round trip.
				ui.Table.TableModel[1, 9].Text = "終了";
				string path = Path.Combine(ui.Dir, name);
				Assert.True(new ExcelFile { table = ui.Table }.OutPutEx(path));
				// An .xls name gets the old binary format, whose files start D0 CF.
				Assert.Equal(name.EndsWith("s", System.StringComparison.OrdinalIgnoreCase), File.ReadAllBytes(path)[0] == 0xD0);
				// Range(2, 8) gives columns 2 to 9. These are taken before the clear, so the
				// reload is compared cell by cell.
				string[][] before = Enumerable.Range(2, 8).Select(ui.Column).ToArray();
				ui.Click("buttonXPClear");
				Assert.True(new ExcelFile { table = ui.Table }.InPutEx(path));
				Assert.Equal(before, Enumerable.Range(2, 8).Select(ui.Column).ToArray());
				// IDs in column 0 are held as data, not text, so they are checked apart: the
				// reloaded rows are numbered 0 and 1.
				Assert.Equal(new object[] { 0, 1 }, Enumerable.Range(0, 2).Select(r => ui.Table.TableModel[r, 0].Data).ToArray());
			}
		}

		[Fact]
		public void FormatExLaysTheSheetOutForPrinting()
		{
			using (Ui ui = new Ui())
			{
				ui.AddFiles(ui.File("a.txt", Bytes), ui.File("b.txt", Bytes), ui.File("c.txt", Bytes));
				string list = Path.Combine(ui.Dir, "list.xlsx"), formatted = Path.Combine(ui.Dir, "formatted.xlsx");
				new ExcelFile { table = ui.Table }.OutPutEx(list);
				// FormatEx works on a live interop sheet, so the exported list is opened in Excel
				// and formatted there, then saved under a second name for NPOI to read.
				Excel.Application app = new Excel.Application();
				Excel.Workbook book = app.Workbooks.Open(list, Missing.Value);
				Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[1];
				new ExcelFile().FormatEx(app, sheet);
				book.SaveAs(formatted, Excel.XlFileFormat.xlOpenXMLWorkbook);
				book.Close(false);
				ISheet saved = WorkbookFactory.Create(formatted).GetSheetAt(0);
				// The header and three data rows give rows 1 to 4, and the print area spans
				// columns A to U.
				Assert.Equal("Sheet1!$A$1:$U$4", saved.Workbook.GetPrintArea(0));
				Assert.True(saved.PrintSetup.Landscape);
				// NPOI gives widths in 1/256 of a character, so 20 * 256 is a width of 20
				// characters.
				Assert.Equal(20 * 256, saved.GetColumnWidth(0));
				Assert.Equal(7 * 256, saved.GetColumnWidth(1));
				// Margins come back in inches, so 1 / 2.54 is one centimetre, compared to six
				// decimal places.
				Assert.Equal(1 / 2.54, saved.GetMargin(MarginType.LeftMargin), 6);
				Assert.Equal(1.5 / 2.54, saved.GetMargin(MarginType.FooterMargin), 6);
				// Row 0 is the header and row 3 is the last of the three data rows.
				ICell header = saved.GetRow(0).GetCell(0), data = saved.GetRow(3).GetCell(0);
				Assert.Equal(HorizontalAlignment.Center, header.CellStyle.Alignment);
				Assert.Equal(HorizontalAlignment.Left, data.CellStyle.Alignment);
				Assert.Equal(BorderStyle.Thin, data.CellStyle.BorderBottom);
				Assert.True(data.CellStyle.WrapText);
				Assert.Equal(9, data.CellStyle.GetFont(saved.Workbook).FontHeightInPoints);
				Assert.Equal("00000", saved.GetColumnStyle(7).GetDataFormatString());
			}
		}
	}
}
