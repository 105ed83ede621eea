/*
 * Drives FormMain through its own buttons, menus, list and task pane, with Ui answering message
 * boxes and file dialogs, moving the real pointer and reading column text. The Pdf helper makes
 * files whose page widths encode each page's index, so PageWidths shows which pages an edit kept.
 * Printing tests clear the spool first, then wait for the CUPS job files and read their options
 * and data. The text of PostScript jobs is checked by converting them with ps2pdf and pdftotext.
 * The registry test adds a file class under ClassesRoot and removes it in a finally block.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using TaskPaneControl;
using Xunit;

namespace PrintExt.Tests
{
	/// <summary>
	/// The jobs of the main window, driven through FormMain's own buttons, menus and list.
	/// </summary>
	public class FormMainTests
	{
		/// <summary>
		/// Every file in these tests holds the single byte for x; apart from the printing test,
		/// only the names and extensions of the files matter.
		/// </summary>
		static readonly byte[] Bytes = Encoding.ASCII.GetBytes("x");

		/// <summary>Where a cell of the list is on screen: below the header, row by row.</summary>
		static Point CellPoint(Ui ui, int row, int x)
		{
			// The header height is taken as the font height plus 6 pixels, and half a row height
			// lands mid-row. For example, a 13-pixel font and 20-pixel rows put row 1 at y = 13 +
			// 6 + 20 + 10 = 49.
			return new Point(x, ui.Table.Font.Height + 6 + row * ui.Table.TableModel.RowHeight + ui.Table.TableModel.RowHeight / 2);
		}

		/// <summary>
		/// Writes a PDF of blank pages that are 100, 101, 102 and so on points wide, so each page's
		/// width minus 100 is its index.
		/// </summary>
		static string Pdf(Ui ui, string name, int pages)
		{
			PdfDocument doc = new PdfDocument();
			for (int i = 0; i < pages; i++)
				doc.AddPage().Width = XUnit.FromPoint(100 + i);
			string path = Path.Combine(ui.Dir, name);
			doc.Save(path);
			return path;
		}

		/// <summary>
		/// Opened for import only, since the pages are only measured. For example, pages 2 and 3 of
		/// a five-page file read back as [1, 2].
		/// </summary>
		static int[] PageWidths(string path)
		{
			return PdfReader.Open(path, PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>().Select(p => (int)p.Width.Point - 100).ToArray();
		}

		/// <summary>
		/// Starts the tool without the shell and reads all of its output before waiting for it to
		/// exit, so that a full output pipe cannot stall the tool.
		/// </summary>
		static string Run(string file, string args)
		{
			Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}

		[Fact]
		public void StartShowsTheEmptyListCountsPrinterAndTaskPane()
		{
			using (Ui ui = new Ui())
			{
				// The list has eleven columns but shows only four; the others hold values such as
				// the path, extension and application that later tests read by index.
				Assert.Equal(11, ui.Table.ColumnCount);
				Assert.Equal(new[] { "削除", "ファイル名", "アプリケーション名", "ログ" },
					ui.Table.ColumnModel.Columns.Where(c => c.Visible).Select(c => c.Text).ToArray());
				Assert.Equal(0, ui.Table.RowCount);
				Assert.StartsWith("「ファイル」ボタン", ui.Table.NoItemsText);
				ComboBox count = ui.Get<ComboBox>("comboBoxCount");
				// The counts are boxed ints, so they are compared as objects.
				Assert.Equal(new object[] { 10, 50, 100, 500 }, count.Items.Cast<object>().ToArray());
				Assert.Equal(10, count.SelectedItem);
				// The printer box starts on the system's default printer, as PrinterSettings
				// reports it.
				Assert.Equal(new PrinterSettings().PrinterName, ui.Get<ComboBox>("comboBoxPrinter").Text);
				Assert.Equal("Ne00:", ui.Get<ComboBox>("comboBoxPort").SelectedItem);
				TaskPane pane = ui.Get<TaskPane>("taskPane1");
				Assert.Equal(5, pane.TaskPanePages.Count);
				Assert.Equal("PDF一括編集", pane.SelectedPage.Caption);
				Assert.NotNull(ui.Form.Icon);
			}
		}

		[Fact]
		public void FilesPickedInTheDialogBecomeRows()
		{
			using (Ui ui = new Ui())
			{
				string pdf = ui.File("a.pdf", Bytes), txt = ui.File("b.txt", Bytes), png = ui.File("c.png", Bytes);
				ui.AddFiles(pdf, txt, png);
				Assert.Equal(new[] { "a.pdf", "b.txt", "c.png" }, ui.Column(3));
				Assert.Equal(new[] { "Adobe Acrobat", "テキストファイル", "画像ファイル（png）" }, ui.Column(7));
				Assert.Equal(new[] { pdf, txt, png }, ui.Column(2));
				Assert.Equal(new[] { ".pdf", ".txt", ".png" }, ui.Column(4));
				// Column 0 holds the ID as data, numbered from 0 in the order the files were
				// added.
				Assert.Equal(new object[] { 0, 1, 2 }, Enumerable.Range(0, 3).Select(r => ui.Table.TableModel[r, 0].Data).ToArray());
				// The association lookup: imagemagick's viewer opens .png here, nothing opens .pdf.
				Assert.EndsWith("display-im6.q16", ui.Column(5)[2]);
				Assert.Equal("", ui.Column(5)[0]);
				Assert.NotNull(ui.Table.ContextMenuStrip);
			}
		}

		[Fact]
		public void FilesWithoutAnOpenCommandAreAddedBesideTheOthers()
		{
			// A class whose open command key has no default value, as a delegate-execute handler's.
			Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".pxt").SetValue("", "pxtfile");
			Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"pxtfile\shell\open\command").SetValue("DelegateExecute", "x");
			try
			{
				using (Ui ui = new Ui())
				{
					// README has no extension and .pxt has no usable open command; both must still
					// become rows, with empty cells and no message box.
					ui.AddFiles(ui.File("a.txt", Bytes), ui.File("README", Bytes), ui.File("b.pxt", Bytes));
					Assert.Equal(new[] { "a.txt", "README", "b.pxt" }, ui.Column(3));
					Assert.Equal(new[] { "", "", "" }, new[] { ui.Column(5)[1], ui.Column(7)[1], ui.Column(8)[2] });
					Assert.Empty(ui.Messages);
				}
			}
			finally
			{
				// Removed in finally, so a failing assertion still leaves ClassesRoot as it was
				// for the other tests.
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(".pxt");
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("pxtfile");
			}
		}

		[Fact]
		public void AFolderAddsEveryFileUnderIt()
		{
			using (Ui ui = new Ui())
			{
				ui.File("d/a.txt", Bytes);
				// A nested folder, so the folder button must go down into d/sub as well.
				ui.File("d/sub/b.txt", Bytes);
				ui.DialogAnswer = Path.Combine(ui.Dir, "d");
				ui.Click("buttonXPFolder");
				// The names are sorted, so the test holds whatever order the folder walk gives.
				Assert.Equal(new[] { "a.txt", "b.txt" }, ui.Column(3).OrderBy(n => n).ToArray());
			}
		}

		[Fact]
		public void DroppedFilesAndFoldersAreAppended()
		{
			using (Ui ui = new Ui())
			{
				ui.AddFiles(ui.File("a.txt", Bytes));
				string file = ui.File("b.pdf", Bytes);
				ui.File("d/c.txt", Bytes);
				DataObject data = new DataObject(DataFormats.FileDrop, new[] { file, Path.Combine(ui.Dir, "d") });
				// OnDragDrop is protected, so it is called by reflection on the table, with a
				// FileDrop holding one file and one folder.
				typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(ui.Table, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All) });
				Assert.Equal(new[] { "a.txt", "b.pdf", "c.txt" }, ui.Column(3));
				// Dropped rows continue the IDs after the row already there.
				Assert.Equal(new object[] { 0, 1, 2 }, Enumerable.Range(0, 3).Select(r => ui.Table.TableModel[r, 0].Data).ToArray());
			}
		}

		[Fact]
		public void UpAndDownMoveTheSelectedRowAndKeepItSelected()
		{
			using (Ui ui = new Ui())
			{
				ui.AddFiles(ui.File("a.txt", Bytes), ui.File("b.txt", Bytes), ui.File("c.txt", Bytes));
				// A real click at x = 100 in the middle of the first row selects it, and Up is
				// then disabled at the top.
				ui.MouseClick(ui.Table, CellPoint(ui, 0, 100));
				Assert.False(ui.Get<Button>("buttonXPUp").Enabled);
				ui.Click("buttonXPDown");
				Assert.Equal(new[] { "b.txt", "a.txt", "c.txt" }, ui.Column(3));
				// The moved row stays selected at its new index.
				Assert.Equal(1, ui.Table.TableModel.Selections.SelectedItems[0].Index);
				ui.Click("buttonXPDown");
				Assert.Equal(new[] { "b.txt", "c.txt", "a.txt" }, ui.Column(3));
				Assert.False(ui.Get<Button>("buttonXPDown").Enabled);
				// The context menu item moves the row just as the button does.
				ui.Click("toolStripMenuUp");
				Assert.Equal(new[] { "b.txt", "a.txt", "c.txt" }, ui.Column(3));
				Assert.Equal(1, ui.Table.TableModel.Selections.SelectedItems[0].Index);
			}
		}

		[Fact]
		public void CheckAllClearAllAndShiftClickRange()
		{
			using (Ui ui = new Ui())
			{
				ui.AddFiles(Enumerable.Range(0, 5).Select(i => ui.File(i + ".txt", Bytes)).ToArray());
				// Reads the check boxes in column 1 of the five rows.
				Func<bool[]> checks = () => Enumerable.Range(0, 5).Select(r => ui.Table.TableModel[r, 1].CheckState == CheckState.Checked).ToArray();
				ui.Click("buttonXPAllCheck");
				Assert.All(checks(), Assert.True);
				ui.Click("buttonXPAllClear");
				Assert.All(checks(), Assert.False);
				// x = 20 falls in the check-box column. The plain click checks row 0, and the
				// shift-click on row 3 checks rows 0 to 3 but leaves row 4.
				ui.MouseClick(ui.Table, CellPoint(ui, 0, 20));
				ui.MouseClick(ui.Table, CellPoint(ui, 3, 20), true);
				Assert.Equal(new[] { true, true, true, true, false }, checks());
			}
		}

		[Fact]
		public void RemoveDeletesTheCheckedRowsAndAnEmptyListRestartsIds()
		{
			using (Ui ui = new Ui())
			{
				ui.AddFiles(ui.File("a.txt", Bytes), ui.File("b.txt", Bytes), ui.File("c.txt", Bytes));
				ui.Table.TableModel[1, 1].CheckState = CheckState.Checked;
				// Answering No to the confirmation leaves all three rows.
				ui.Answer = DialogResult.No;
				ui.Click("buttonXPRemove");
				Assert.Equal(3, ui.Table.RowCount);
				ui.Answer = DialogResult.Yes;
				ui.Click("buttonXPRemove");
				Assert.Equal(new[] { "a.txt", "c.txt" }, ui.Column(3));
				ui.Click("buttonXPAllCheck");
				ui.Click("buttonXPRemove");
				Assert.Equal(0, ui.Table.RowCount);
				// An empty list loses its context menu.
				Assert.Null(ui.Table.ContextMenuStrip);
				ui.AddFiles(ui.File("d.txt", Bytes));
				// Once the list has been emptied, IDs start again at 0.
				Assert.Equal(0, ui.Table.TableModel[0, 0].Data);
			}
		}

		[Fact]
		public void ClearEmptiesTheList()
		{
			using (Ui ui = new Ui())
			{
				ui.AddFiles(ui.File("a.txt", Bytes), ui.File("b.txt", Bytes));
				ui.Click("buttonXPClear");
				Assert.Equal(0, ui.Table.RowCount);
				Assert.Equal(0, ui.Form.LastID);
			}
		}

		[Fact]
		public void PrintAllPrintsTextAndImagesAndLogsMissingFiles()
		{
			using (Ui ui = new Ui())
			{
				// Old jobs are removed first, so WaitForJobs counts only this test's jobs.
				Ui.ClearSpool();
				// Two lines of Japanese in Shift_JIS, to check that the text survives printing.
				string txt = ui.File("sjis.txt", Encoding.GetEncoding("shift_jis").GetBytes("日本語の印刷テスト\n二行目です\n"));
				string png = Path.Combine(ui.Dir, "red.png");
				using (Bitmap bitmap = new Bitmap(40, 20))
				{
					using (Graphics g = Graphics.FromImage(bitmap))
						g.Clear(Color.Red);
					bitmap.Save(png, ImageFormat.Png);
				}
				string gone = ui.File("gone.txt", Bytes);
				ui.AddFiles(txt, png, Pdf(ui, "two.pdf", 2), gone);
				// The file is added and then deleted, so the print pass meets a missing file and
				// logs its error in column 9.
				File.Delete(gone);
				ui.Click("buttonXPPrint");
				Assert.Equal(new[] { "終了", "終了", "終了", "エラー　ファイルが存在しません。（A0001）" }, ui.Column(9));
				Assert.Equal("終了しました。", ui.Messages.Last());
				// Printing leaves no work file with the .$$$ suffix beside the text file.
				Assert.False(File.Exists(txt + ".$$$"));
				// Three jobs are expected, because the missing file gives none.
				string[] jobs = Ui.WaitForJobs(3);
				Assert.Equal(3, jobs.Length);
				// Exactly one job carries page-ranges=1-2, matching the two-page PDF.
				Assert.Single(jobs, j => File.ReadAllText(j).Contains("page-ranges=1-2"));
				// The text and the image come as PostScript from the PrintDocument.
				string[] postScript = jobs.Select(j => Path.ChangeExtension(j, ".data")).Where(d => File.ReadAllText(d).StartsWith("%!PS")).ToArray();
				Assert.Equal(2, postScript.Length);
				string text = "";
				foreach (string data in postScript)
				{
					string pdf = Path.Combine(ui.Dir, "printed.pdf");
					// Each PostScript job is turned into PDF and its text extracted. The texts are
					// joined, so the lines pass whichever job holds them.
					Run("ps2pdf", data + " " + pdf);
					text += Run("pdftotext", pdf + " -");
				}
				Assert.Contains("日本語の印刷テスト", text);
				Assert.Contains("二行目です", text);
			}
		}

		[Fact]
		public void PdfBatchPrintPrintsThePageRange()
		{
			using (Ui ui = new Ui())
			{
				Ui.ClearSpool();
				ui.AddFiles(Pdf(ui, "five.pdf", 5));
				// The PDF print page is chosen in the task pane before the range is typed.
				ui.Get<TaskPane>("taskPane1").SelectedPage = ui.Get<TaskPanePage>("taskPanePagePrintPDF");
				ui.Get<TextBox>("textPrintPDFStart").Text = "2";
				ui.Get<TextBox>("textPrintPDFEnd").Text = "3";
				ui.Click("buttonXPPrintPDF");
				Assert.Equal("終了", ui.Column(9)[0]);
				string[] jobs = Ui.WaitForJobs(1);
				// The range 2 to 3 reaches CUPS as the page-ranges option of the single job.
				Assert.Contains("page-ranges=2-3", File.ReadAllText(jobs.Single()));
			}
		}

		[Fact]
		public void PdfBatchEditKeepsThePageRangeWithEachSaveOption()
		{
			using (Ui ui = new Ui())
			{
				// One file for each save option, radioButton1 to radioButton4 in turn, each on a
				// freshly cleared list.
				string[] names = { "new.pdf", "suffix.pdf", "old.pdf", "over.pdf" };
				ui.Get<TextBox>("textEditPDFStart").Text = "2";
				ui.Get<TextBox>("textEditPDFEnd").Text = "3";
				for (int i = 0; i < 4; i++)
				{
					ui.Click("buttonXPClear");
					ui.AddFiles(Pdf(ui, names[i], 5));
					ui.Get<RadioButton>("radioButton" + (i + 1)).Checked = true;
					ui.Click("buttonXPEditPDF");
					Assert.Equal("成功", ui.Column(9)[0]);
				}
				// new.pdf.new holds pages 2 and 3, read back as indexes 1 and 2, while new.pdf
				// keeps all five pages. The suffix option writes suffix_index.pdf from the suffix
				// box's starting text. old.pdf.old keeps the five pages and old.pdf gets the edit.
				// over.pdf is replaced in place.
				Func<string, string> at = n => Path.Combine(ui.Dir, n);
				Assert.Equal(new[] { 1, 2 }, PageWidths(at("new.pdf.new")));
				Assert.Equal(5, PageWidths(at("new.pdf")).Length);
				Assert.Equal(new[] { 1, 2 }, PageWidths(at("suffix_index.pdf")));
				Assert.Equal(new[] { 0, 1, 2, 3, 4 }, PageWidths(at("old.pdf.old")));
				Assert.Equal(new[] { 1, 2 }, PageWidths(at("old.pdf")));
				Assert.Equal(new[] { 1, 2 }, PageWidths(at("over.pdf")));
			}
		}

		[Fact]
		public void PdfPageChecksGiveTheirMessages()
		{
			using (Ui ui = new Ui())
			{
				ui.AddFiles(Pdf(ui, "a.pdf", 3));
				TextBox start = ui.Get<TextBox>("textEditPDFStart"), end = ui.Get<TextBox>("textEditPDFEnd"), after = ui.Get<TextBox>("textAfter");
				// Sets the range and suffix, clears earlier messages, clicks and expects the last
				// message box of that click.
				Action<string, string, string, string> check = (s, e, suffix, message) =>
				{
					start.Text = s;
					end.Text = e;
					after.Text = suffix;
					ui.Messages.Clear();
					ui.Click("buttonXPEditPDF");
					Assert.Equal(message, ui.Messages.Last());
				};
				// The suffix option is chosen, so the suffix box is checked too.
				ui.Get<RadioButton>("radioButton2").Checked = true;
				check("", "2", "_x.pdf", "開始ページを指定してください。");
				check("a", "2", "_x.pdf", "開始ページは数値で指定してください。");
				check("0", "2", "_x.pdf", "開始ページは1以上の整数で指定してください。");
				check("1", "", "_x.pdf", "終了ページを指定してください。");
				check("1", "b", "_x.pdf", "終了ページは数値で指定してください。");
				check("3", "2", "_x.pdf", "開始ページと終了ページを確認してください。");
				// Start 1 with end 0 gets its own message, apart from the reversed range 3 to 2
				// above.
				check("1", "0", "_x.pdf", "開始ページ：1　終了ページ：最終ページではすべてのページが残ってしまいます。");
				check("2", "3", "", "編集後のファイル名の末尾が空欄のままです。");
				check("2", "3", ".pdf", "編集後のファイル名の末尾を「.pdf」にはできません。");
				// None of the refused edits wrote a file.
				Assert.False(File.Exists(Path.Combine(ui.Dir, "a_x.pdf")));
			}
		}

		[Fact]
		public void ListSavedAsTsvOverAnOldFileLoadsBackAsItWas()
		{
			using (Ui ui = new Ui())
			{
				string[] names = { "あ.txt", "b.pdf", "c.png" };
				ui.AddFiles(names.Select(n => ui.File(n, Bytes)).ToArray());
				ui.Table.TableModel[1, 9].Text = "終了";
				// The list file already exists with other lines, so the save must replace it: a
				// header and three rows make four lines.
				string tsv = ui.File("list.tsv", Encoding.ASCII.GetBytes("old\r\nold\r\n"));
				ui.DialogAnswer = tsv;
				ui.Click("toolStripMenuSaveTSV");
				// The list is written in Shift_JIS, so it is read back in that encoding.
				string[] lines = File.ReadAllLines(tsv, Encoding.GetEncoding("shift_jis"));
				Assert.Equal(4, lines.Length);
				Assert.StartsWith("ID\t削除\t", lines[0]);
				string[][] before = Enumerable.Range(2, 8).Select(ui.Column).ToArray();
				ui.Click("buttonXPClear");
				ui.DialogAnswer = tsv;
				ui.Click("toolStripMenuLoad");
				Assert.Equal(before, Enumerable.Range(2, 8).Select(ui.Column).ToArray());
				Assert.Equal(new object[] { 0, 1, 2 }, Enumerable.Range(0, 3).Select(r => ui.Table.TableModel[r, 0].Data).ToArray());
				// A line with fewer fields leaves the rest of its row empty.
				File.WriteAllText(tsv, lines[0] + "\r\n" + lines[1] + "\r\n0\tFalse\t" + ui.Dir + "/d.txt\td.txt\r\n", Encoding.GetEncoding("shift_jis"));
				ui.DialogAnswer = tsv;
				ui.Click("toolStripMenuLoad");
				Assert.Equal(new[] { "あ.txt", "d.txt" }, ui.Column(3));
				Assert.Equal(new[] { "テキストファイル", "" }, ui.Column(7));
				// A list that cannot be written gives its error and closes the waiting window.
				ui.Messages.Clear();
				// No file can be created under /proc, so this save fails.
				ui.DialogAnswer = "/proc/list.tsv";
				ui.Click("toolStripMenuSaveTSV");
				Assert.NotEqual(new[] { "終了しました。" }, ui.Messages);
				// The waiting window must be gone even after the failure.
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FormLoading);
			}
		}

		[Fact]
		public void HoveringACellShowsItsTextInTheTooltip()
		{
			using (Ui ui = new Ui())
			{
				ui.AddFiles(ui.File("a.txt", Bytes), ui.File("tip.txt", Bytes));
				// Moves the real pointer over the second row's file name.
				ui.MouseMove(ui.Table, CellPoint(ui, 1, 100));
				Assert.Equal("tip.txt", ui.Get<ToolTip>("toolTip1").GetToolTip(ui.Table));
			}
		}

		[Fact]
		public void ExitEndsTheProgram()
		{
			using (Ui ui = new Ui())
			{
				ui.Click("buttonXPExit");
				// Exit disposes the form; Ui's Dispose then skips disposing it again.
				Assert.True(ui.Form.IsDisposed);
			}
		}
	}
}
