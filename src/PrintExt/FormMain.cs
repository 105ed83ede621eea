/*
 * Main window of a batch printing tool. It keeps a table of files, one row per file, and prints
 * each file or trims PDF pages by its extension. Rows come from the file and folder dialogs,
 * drag-and-drop, or a saved Excel/TSV list, and every added row passes through UpdateTable, which
 * numbers it from LastID. Printing goes through Office and Acrobat COM automation, a GDI image
 * page, or the shared text PrintDocument. The batch handlers walk the rows top-down, write a
 * status into column 9 of each row, and stop every N counted rows (comboBoxCount) to ask whether
 * to continue. Printer names and their ports sit in two index-aligned combo boxes, which the Excel
 * and PowerPoint calls join as "printer on port".
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;
using Ascend;
using Ascend.Windows.Forms;
using TaskPaneControl;
using XPTable.Events;
using XPTable.Models;
using XPTable.Renderers;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;


namespace PrintExt
{
	/// <summary>
	/// FormMain の概要の説明です。
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used in the constructor only to supply the table's column model. File loading builds
		/// fresh PrintItemSet instances instead of using this one.
		/// </summary>
		Extensions.PrintItemSet _PrintItemSet = new Extensions.PrintItemSet();
		/// <summary>
		/// Next ID that UpdateTable writes into column 0 of a new row. It goes back to 0 when the
		/// table is emptied by Clear, by removing every row, or by Load. Existing rows are never
		/// renumbered, so IDs can have gaps.
		/// </summary>
		int _LastID = 0;
		/// <summary>
		/// Set by the per-type batch handlers from GetFiles. Only its Count is read, to check
		/// whether the list holds any existing file of the wanted type.
		/// </summary>
		Dictionary<int,string> _files;
		/// <summary>
		/// Shared text PrintDocument whose page handler is attached in the constructor. PrintText
		/// disposes it and sets it to null after each print, then rebuilds and rewires it on the
		/// next call.
		/// </summary>
		PrintDocument pd = new PrintDocument();
		/// <summary>
		/// Text still waiting to be printed. PrintText fills it and printDocument1_PrintPage cuts
		/// it down page by page.
		/// </summary>
		string stringToPrint;

		private System.Windows.Forms.MenuStrip menuMenu;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuFile;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuExit;
		/// <summary>
		/// Column layout, set by UpdateTable and read by index throughout: 0 ID, 1 check box, 2
		/// full path, 3 file name, 4 extension, 5-8 application path, exe, name and command line, 9
		/// status log, 10 a second check box that is created but not read here.
		/// </summary>
		private XPTable.Models.Table table;
		private PinkieControls.ButtonXP buttonXPFile;
		private PinkieControls.ButtonXP buttonXPDown;
		private PinkieControls.ButtonXP buttonXPUp;
		private PinkieControls.ButtonXP buttonXPPrint;
		private ToolTip toolTip1 = new ToolTip();
		/// <summary>
		/// Filled with the installed printers in the constructor, then disabled, so the default
		/// printer picked there is the one every print uses.
		/// </summary>
		private ComboBox comboBoxPrinter;
		private Label labelPrinter;
		private PinkieControls.ButtonXP buttonXPFolder;
		private PinkieControls.ButtonXP buttonXPExit;
		private PinkieControls.ButtonXP buttonXPRemove;
		private PinkieControls.ButtonXP buttonXPClear;
		private Label labelCount;
		/// <summary>
		/// Items are boxed ints (10, 50, 100, 500). Each batch handler casts Items[SelectedIndex]
		/// back to int to get the pause interval.
		/// </summary>
		private ComboBox comboBoxCount;
		private TaskPane taskPane1;
		private TaskPanePage taskPanePagePrintPDF;
		private TaskPanePage taskPanePageEditPDF;
		private PinkieControls.ButtonXP buttonXPPrintPDF;
		private TextBox textPrintPDFEnd;
		private Label labelPDFEnd;
		private TextBox textPrintPDFStart;
		private Label labelPDFStart;
		private PinkieControls.ButtonXP buttonXPEditPDF;
		private GroupBox groupBoxEditPDF1;
		private TextBox textEditPDFEnd;
		private Label labelEditPDFStart;
		private TextBox textEditPDFStart;
		private Label labelEditPDFEnd;
		private GroupBox groupBoxEditPDF2;
		private RadioButton radioButton4;
		private RadioButton radioButton3;
		private RadioButton radioButton1;
		private TaskPanePage taskPanePagePrintExcel;
		private PinkieControls.ButtonXP buttonXPPrintExcel;
		private Label labelPDFNote;
		private Label labelEditPDFNote;
		private GroupBox groupBoxExcel;
		private GroupBox groupBox1;
		private Label labelExcelStart;
		private Label labelExcelNote;
		private TextBox textPrintExcelStart;
		private Label labelExcelEnd;
		private TextBox textPrintExcelEnd;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem toolStripMenuDown;
		private ToolStripMenuItem toolStripMenuUp;
		private ToolStripMenuItem toolStripMenuSave;
		private ToolStripMenuItem toolStripMenuSaveExcel;
		private ToolStripMenuItem toolStripMenuLoad;
		private ToolStripMenuItem toolStripMenuAddFile;
		private ToolStripMenuItem toolStripMenuSaveTSV;
		/// <summary>
		/// Hidden list of printer ports, kept at the same index as comboBoxPrinter. Printing code
		/// indexes it with comboBoxPrinter.SelectedIndex.
		/// </summary>
		private ComboBox comboBoxPort;
		private TaskPanePage taskPanePagePrintWord;
		private PinkieControls.ButtonXP buttonXPPrintWord;
		private GroupBox groupBox2;
		private Label labelWordStart;
		private Label labelWordNote;
		private TextBox textPrintWordStart;
		private Label labelWordEnd;
		private TextBox textPrintWordEnd;
		private TaskPanePage taskPanePagePrintPowerPoint;
		private GroupBox groupBox3;
		private Label labelPowerPointStart;
		private Label labelPowerPointNote;
		private TextBox textPrintPowerPointStart;
		private Label labelPowerPointEnd;
		private TextBox textPrintPowerPointEnd;
		private PinkieControls.ButtonXP buttonXPPrintPowerPoint;
		private ToolStripMenuItem toolStripMenuAddFolder;
		private ToolStripMenuItem toolStripMenuRemove;
		private ToolStripMenuItem toolStripMenuClear;
		private ToolStripMenuItem toolStripMenuPrint;
		private PinkieControls.ButtonXP buttonXPAllCheck;
		private PinkieControls.ButtonXP buttonXPAllClear;
		private ToolStripMenuItem toolStripMenuAllCheck;
		private ToolStripMenuItem toolStripMenuAllClear;
		private TextBox textAfter;
		private Label labelBefore;
		private RadioButton radioButton2;
		private IContainer components = null;

		/// <summary>
		/// Exposes _LastID, so UpdateTable's numbering and its resets all go through this one
		/// value.
		/// </summary>
		public int LastID
		{
			get
			{
				return _LastID;
			}
			set
			{
				_LastID = value;
			}
		}

		public Extensions.PrintItemSet PrintItemSet
		{
			get
			{
				return _PrintItemSet;
			}
			set
			{
				_PrintItemSet = value;
			}
		}

		/// <summary>
		/// Exposes _files, the result of the last GetFiles call made by a batch handler.
		/// </summary>
		public Dictionary<int,string> files
		{
			get
			{
				return _files;
			}
			set
			{
				_files = value;
			}
		}

		/// <summary>
		/// Builds the controls and then sets up the table, the batch-size choices and the
		/// printer/port lists. The order matters: the table model and combo boxes must exist before
		/// they are configured.
		/// </summary>
		public FormMain()
		{
			//
			// Windows フォーム デザイナの以下のメソッドを呼び出します
			//
			InitializeComponent();
			// Switches the UI thread to Japanese culture, with user overrides turned off by the
			// false argument. Culture-sensitive calls on this thread, such as ToLower and
			// Int32.TryParse, then behave the same on every machine.
			Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ja-JP",false);
			// The column model must match the column indexes used by UpdateTable, GetData and the
			// batch loops.
			table.ColumnModel = this.PrintItemSet.GetColumn();
			table.TableModel = new TableModel();
			table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
			//行の高さ変更
			table.TableModel.RowHeight = table.TableModel.RowHeight + 3;
			//行全体選択
			table.FullRowSelect = true;
			//複数選択　OFF
			table.MultiSelect = false;
			//出力件数
			comboBoxCount.Items.Add(10);
			// Batch-size choices. Selecting index 0 makes 10 the default, so handlers pause after
			// every 10 counted rows.
			comboBoxCount.Items.Add(50);
			comboBoxCount.Items.Add(100);
			comboBoxCount.Items.Add(500);
			comboBoxCount.SelectedIndex = 0;

			// pdt is a fresh PrintDocument whose settings name the system default printer. Because
			// pdt never changes, the IsDefaultPrinter test below gives the same result on every
			// pass of the loop.
			PrintDocument pdt = new PrintDocument();
			PrintExt.Extensions.RegPrinter reg = new PrintExt.Extensions.RegPrinter();
			// Each installed printer is added with its port at the same position in both lists.
			// Printing code depends on this alignment whenever it joins printer and port.
			foreach(string vKeyPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
			{
				comboBoxPrinter.Items.Add(vKeyPrinter);
				string port = reg.GetPrinterPort(vKeyPrinter);
				comboBoxPort.Items.Add(port);
				// With a DropDownList combo box, assigning Text selects the item whose text
				// matches, so the default printer becomes the selected entry.
				if (pdt.PrinterSettings.IsDefaultPrinter)
				{
					comboBoxPrinter.Text = pdt.PrinterSettings.PrinterName;
				}
			}
			// The port list follows the printer selection. If no printer item was selected, both
			// indexes stay at -1.
			comboBoxPort.SelectedIndex = comboBoxPrinter.SelectedIndex;

			// Both lists are locked, so the user cannot switch printers. Printing uses the printer
			// chosen above.
			comboBoxPrinter.Enabled=false;
			comboBoxPort.Enabled=false;
			// Wires the text page handler once here. PrintText rewires it whenever it has to
			// recreate pd.
			pd.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
			//コンテキストメニュー非表示
			table.ContextMenuStrip = null;
		}

		/// <summary>
		/// 使用しているリソースに後始末をします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer components only when called from Dispose(), not from the
			// finalizer.
			if( disposing )
			{
				if( components != null )
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.menuMenu = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuSaveExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuSaveTSV = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuLoad = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
			this.labelPrinter = new System.Windows.Forms.Label();
			this.labelCount = new System.Windows.Forms.Label();
			this.comboBoxCount = new System.Windows.Forms.ComboBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuAddFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuAddFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuDown = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuUp = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuAllCheck = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuAllClear = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuClear = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.comboBoxPort = new System.Windows.Forms.ComboBox();
			this.buttonXPAllClear = new PinkieControls.ButtonXP();
			this.buttonXPAllCheck = new PinkieControls.ButtonXP();
			this.taskPane1 = new TaskPaneControl.TaskPane();
			this.taskPanePageEditPDF = new TaskPaneControl.TaskPanePage();
			this.buttonXPEditPDF = new PinkieControls.ButtonXP();
			this.groupBoxEditPDF1 = new System.Windows.Forms.GroupBox();
			this.labelEditPDFNote = new System.Windows.Forms.Label();
			this.textEditPDFEnd = new System.Windows.Forms.TextBox();
			this.labelEditPDFStart = new System.Windows.Forms.Label();
			this.textEditPDFStart = new System.Windows.Forms.TextBox();
			this.labelEditPDFEnd = new System.Windows.Forms.Label();
			this.groupBoxEditPDF2 = new System.Windows.Forms.GroupBox();
			this.textAfter = new System.Windows.Forms.TextBox();
			this.labelBefore = new System.Windows.Forms.Label();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.taskPanePagePrintExcel = new TaskPaneControl.TaskPanePage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelExcelStart = new System.Windows.Forms.Label();
			this.labelExcelNote = new System.Windows.Forms.Label();
			this.textPrintExcelStart = new System.Windows.Forms.TextBox();
			this.labelExcelEnd = new System.Windows.Forms.Label();
			this.textPrintExcelEnd = new System.Windows.Forms.TextBox();
			this.buttonXPPrintExcel = new PinkieControls.ButtonXP();
			this.taskPanePagePrintPDF = new TaskPaneControl.TaskPanePage();
			this.groupBoxExcel = new System.Windows.Forms.GroupBox();
			this.labelPDFStart = new System.Windows.Forms.Label();
			this.labelPDFNote = new System.Windows.Forms.Label();
			this.textPrintPDFStart = new System.Windows.Forms.TextBox();
			this.labelPDFEnd = new System.Windows.Forms.Label();
			this.textPrintPDFEnd = new System.Windows.Forms.TextBox();
			this.buttonXPPrintPDF = new PinkieControls.ButtonXP();
			this.taskPanePagePrintPowerPoint = new TaskPaneControl.TaskPanePage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.labelPowerPointStart = new System.Windows.Forms.Label();
			this.labelPowerPointNote = new System.Windows.Forms.Label();
			this.textPrintPowerPointStart = new System.Windows.Forms.TextBox();
			this.labelPowerPointEnd = new System.Windows.Forms.Label();
			this.textPrintPowerPointEnd = new System.Windows.Forms.TextBox();
			this.buttonXPPrintPowerPoint = new PinkieControls.ButtonXP();
			this.taskPanePagePrintWord = new TaskPaneControl.TaskPanePage();
			this.buttonXPPrintWord = new PinkieControls.ButtonXP();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.labelWordStart = new System.Windows.Forms.Label();
			this.labelWordNote = new System.Windows.Forms.Label();
			this.textPrintWordStart = new System.Windows.Forms.TextBox();
			this.labelWordEnd = new System.Windows.Forms.Label();
			this.textPrintWordEnd = new System.Windows.Forms.TextBox();
			this.buttonXPRemove = new PinkieControls.ButtonXP();
			this.buttonXPClear = new PinkieControls.ButtonXP();
			this.buttonXPExit = new PinkieControls.ButtonXP();
			this.buttonXPFolder = new PinkieControls.ButtonXP();
			this.buttonXPPrint = new PinkieControls.ButtonXP();
			this.buttonXPUp = new PinkieControls.ButtonXP();
			this.buttonXPDown = new PinkieControls.ButtonXP();
			this.buttonXPFile = new PinkieControls.ButtonXP();
			this.table = new XPTable.Models.Table();
			this.menuMenu.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.taskPane1.SuspendLayout();
			this.taskPanePageEditPDF.SuspendLayout();
			this.groupBoxEditPDF1.SuspendLayout();
			this.groupBoxEditPDF2.SuspendLayout();
			this.taskPanePagePrintExcel.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.taskPanePagePrintPDF.SuspendLayout();
			this.groupBoxExcel.SuspendLayout();
			this.taskPanePagePrintPowerPoint.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.taskPanePagePrintWord.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.SuspendLayout();
			// 
			// menuMenu
			// 
			this.menuMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuFile});
			this.menuMenu.Location = new System.Drawing.Point(0, 0);
			this.menuMenu.Name = "menuMenu";
			this.menuMenu.Size = new System.Drawing.Size(1045, 24);
			this.menuMenu.TabIndex = 0;
			this.menuMenu.Text = "menuStrip1";
			// 
			// toolStripMenuFile
			// 
			this.toolStripMenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuSave,
            this.toolStripMenuLoad,
            this.toolStripMenuExit});
			this.toolStripMenuFile.Name = "toolStripMenuFile";
			this.toolStripMenuFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt)));
			this.toolStripMenuFile.Size = new System.Drawing.Size(70, 20);
			this.toolStripMenuFile.Text = "ファイル(&F)";
			// 
			// toolStripMenuSave
			// 
			this.toolStripMenuSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuSaveExcel,
            this.toolStripMenuSaveTSV});
			this.toolStripMenuSave.Name = "toolStripMenuSave";
			this.toolStripMenuSave.Size = new System.Drawing.Size(200, 22);
			this.toolStripMenuSave.Text = "一覧表を保存";
			// 
			// toolStripMenuSaveExcel
			// 
			this.toolStripMenuSaveExcel.Name = "toolStripMenuSaveExcel";
			this.toolStripMenuSaveExcel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Alt)));
			this.toolStripMenuSaveExcel.Size = new System.Drawing.Size(262, 22);
			this.toolStripMenuSaveExcel.Text = "Excel形式（.xls/.xlsx）(&E)";
			this.toolStripMenuSaveExcel.Click += new System.EventHandler(this.toolStripMenuSaveExcel_Click);
			// 
			// toolStripMenuSaveTSV
			// 
			this.toolStripMenuSaveTSV.Name = "toolStripMenuSaveTSV";
			this.toolStripMenuSaveTSV.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Alt)));
			this.toolStripMenuSaveTSV.Size = new System.Drawing.Size(262, 22);
			this.toolStripMenuSaveTSV.Text = "タブ区切り形式（.tsv）(&T)";
			this.toolStripMenuSaveTSV.Click += new System.EventHandler(this.toolStripMenuSaveTSV_Click);
			// 
			// toolStripMenuLoad
			// 
			this.toolStripMenuLoad.Name = "toolStripMenuLoad";
			this.toolStripMenuLoad.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.L | System.Windows.Forms.Keys.Alt)));
			this.toolStripMenuLoad.Size = new System.Drawing.Size(200, 22);
			this.toolStripMenuLoad.Text = "一覧表を読込(&L)";
			this.toolStripMenuLoad.Click += new System.EventHandler(this.toolStripMenuLoad_Click);
			// 
			// toolStripMenuExit
			// 
			this.toolStripMenuExit.Name = "toolStripMenuExit";
			this.toolStripMenuExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Alt)));
			this.toolStripMenuExit.Size = new System.Drawing.Size(200, 22);
			this.toolStripMenuExit.Text = "終了(&X)";
			this.toolStripMenuExit.Click += new System.EventHandler(this.ToolStripMenuExit_Click);
			// 
			// comboBoxPrinter
			// 
			this.comboBoxPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPrinter.FormattingEnabled = true;
			this.comboBoxPrinter.Location = new System.Drawing.Point(745, 599);
			this.comboBoxPrinter.Name = "comboBoxPrinter";
			this.comboBoxPrinter.Size = new System.Drawing.Size(194, 20);
			this.comboBoxPrinter.TabIndex = 16;
			// 
			// labelPrinter
			// 
			this.labelPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPrinter.AutoSize = true;
			this.labelPrinter.Location = new System.Drawing.Point(688, 602);
			this.labelPrinter.Name = "labelPrinter";
			this.labelPrinter.Size = new System.Drawing.Size(48, 12);
			this.labelPrinter.TabIndex = 15;
			this.labelPrinter.Text = "プリンター";
			// 
			// labelCount
			// 
			this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCount.AutoSize = true;
			this.labelCount.Location = new System.Drawing.Point(569, 602);
			this.labelCount.Name = "labelCount";
			this.labelCount.Size = new System.Drawing.Size(87, 12);
			this.labelCount.TabIndex = 14;
			this.labelCount.Text = "件ごとに出力する";
			// 
			// comboBoxCount
			// 
			this.comboBoxCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCount.FormattingEnabled = true;
			this.comboBoxCount.Location = new System.Drawing.Point(521, 599);
			this.comboBoxCount.Name = "comboBoxCount";
			this.comboBoxCount.Size = new System.Drawing.Size(42, 20);
			this.comboBoxCount.TabIndex = 13;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuAddFile,
            this.toolStripMenuAddFolder,
            this.toolStripMenuDown,
            this.toolStripMenuUp,
            this.toolStripMenuRemove,
            this.toolStripMenuAllCheck,
            this.toolStripMenuAllClear,
            this.toolStripMenuClear,
            this.toolStripMenuPrint});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(135, 202);
			// 
			// toolStripMenuAddFile
			// 
			this.toolStripMenuAddFile.Name = "toolStripMenuAddFile";
			this.toolStripMenuAddFile.Size = new System.Drawing.Size(134, 22);
			this.toolStripMenuAddFile.Text = "ファイル";
			this.toolStripMenuAddFile.Click += new System.EventHandler(this.buttonXPFile_Click);
			// 
			// toolStripMenuAddFolder
			// 
			this.toolStripMenuAddFolder.Name = "toolStripMenuAddFolder";
			this.toolStripMenuAddFolder.Size = new System.Drawing.Size(134, 22);
			this.toolStripMenuAddFolder.Text = "フォルダ";
			this.toolStripMenuAddFolder.Click += new System.EventHandler(this.buttonXPFolder_Click);
			// 
			// toolStripMenuDown
			// 
			this.toolStripMenuDown.Name = "toolStripMenuDown";
			this.toolStripMenuDown.Size = new System.Drawing.Size(134, 22);
			this.toolStripMenuDown.Text = "↓下へ";
			this.toolStripMenuDown.Click += new System.EventHandler(this.buttonXPDown_Click);
			// 
			// toolStripMenuUp
			// 
			this.toolStripMenuUp.Name = "toolStripMenuUp";
			this.toolStripMenuUp.Size = new System.Drawing.Size(134, 22);
			this.toolStripMenuUp.Text = "↑上へ";
			this.toolStripMenuUp.Click += new System.EventHandler(this.buttonXPUp_Click);
			// 
			// toolStripMenuRemove
			// 
			this.toolStripMenuRemove.Name = "toolStripMenuRemove";
			this.toolStripMenuRemove.Size = new System.Drawing.Size(134, 22);
			this.toolStripMenuRemove.Text = "削除";
			this.toolStripMenuRemove.Click += new System.EventHandler(this.buttonXPRemove_Click);
			// 
			// toolStripMenuAllCheck
			// 
			this.toolStripMenuAllCheck.Name = "toolStripMenuAllCheck";
			this.toolStripMenuAllCheck.Size = new System.Drawing.Size(134, 22);
			this.toolStripMenuAllCheck.Text = "すべてチェック";
			this.toolStripMenuAllCheck.Click += new System.EventHandler(this.buttonXPAllCheck_Click);
			// 
			// toolStripMenuAllClear
			// 
			this.toolStripMenuAllClear.Name = "toolStripMenuAllClear";
			this.toolStripMenuAllClear.Size = new System.Drawing.Size(134, 22);
			this.toolStripMenuAllClear.Text = "チェック解除";
			this.toolStripMenuAllClear.Click += new System.EventHandler(this.buttonXPAllClear_Click);
			// 
			// toolStripMenuClear
			// 
			this.toolStripMenuClear.Name = "toolStripMenuClear";
			this.toolStripMenuClear.Size = new System.Drawing.Size(134, 22);
			this.toolStripMenuClear.Text = "すべてクリア";
			this.toolStripMenuClear.Click += new System.EventHandler(this.buttonXPClear_Click);
			// 
			// toolStripMenuPrint
			// 
			this.toolStripMenuPrint.Name = "toolStripMenuPrint";
			this.toolStripMenuPrint.Size = new System.Drawing.Size(134, 22);
			this.toolStripMenuPrint.Text = "すべて印刷";
			this.toolStripMenuPrint.Click += new System.EventHandler(this.buttonXPPrint_Click);
			// 
			// comboBoxPort
			// 
			this.comboBoxPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPort.FormattingEnabled = true;
			this.comboBoxPort.Location = new System.Drawing.Point(942, 599);
			this.comboBoxPort.Name = "comboBoxPort";
			this.comboBoxPort.Size = new System.Drawing.Size(63, 20);
			this.comboBoxPort.TabIndex = 17;
			this.comboBoxPort.Visible = false;
			// 
			// buttonXPAllClear
			// 
			this.buttonXPAllClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPAllClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPAllClear.DefaultScheme = true;
			this.buttonXPAllClear.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPAllClear.Hint = "";
			this.buttonXPAllClear.Location = new System.Drawing.Point(953, 194);
			this.buttonXPAllClear.Name = "buttonXPAllClear";
			this.buttonXPAllClear.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPAllClear.Size = new System.Drawing.Size(80, 20);
			this.buttonXPAllClear.TabIndex = 9;
			this.buttonXPAllClear.Text = "チェック解除";
			this.buttonXPAllClear.Click += new System.EventHandler(this.buttonXPAllClear_Click);
			// 
			// buttonXPAllCheck
			// 
			this.buttonXPAllCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPAllCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPAllCheck.DefaultScheme = true;
			this.buttonXPAllCheck.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPAllCheck.Hint = "";
			this.buttonXPAllCheck.Location = new System.Drawing.Point(953, 168);
			this.buttonXPAllCheck.Name = "buttonXPAllCheck";
			this.buttonXPAllCheck.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPAllCheck.Size = new System.Drawing.Size(80, 20);
			this.buttonXPAllCheck.TabIndex = 8;
			this.buttonXPAllCheck.Text = "すべてチェック";
			this.buttonXPAllCheck.Click += new System.EventHandler(this.buttonXPAllCheck_Click);
			// 
			// taskPane1
			// 
			this.taskPane1.BackColor = System.Drawing.Color.White;
			this.taskPane1.Controls.Add(this.taskPanePageEditPDF);
			this.taskPane1.Controls.Add(this.taskPanePagePrintExcel);
			this.taskPane1.Controls.Add(this.taskPanePagePrintPDF);
			this.taskPane1.Controls.Add(this.taskPanePagePrintPowerPoint);
			this.taskPane1.Controls.Add(this.taskPanePagePrintWord);
			this.taskPane1.Dock = System.Windows.Forms.DockStyle.Left;
			this.taskPane1.Location = new System.Drawing.Point(0, 24);
			this.taskPane1.Name = "taskPane1";
			this.taskPane1.NavigationPanelAppearance.Style = TaskPaneControl.DisplayStyle.Shadowed;
			this.taskPane1.SelectedIndex = 4;
			this.taskPane1.SelectedPage = this.taskPanePageEditPDF;
			this.taskPane1.ShowImageColumnInDropdown = true;
			this.taskPane1.Size = new System.Drawing.Size(228, 607);
			this.taskPane1.StartPane = this.taskPanePagePrintExcel;
			this.taskPane1.TabIndex = 1;
			this.taskPane1.TaskPanePages.Add(this.taskPanePagePrintExcel);
			this.taskPane1.TaskPanePages.Add(this.taskPanePagePrintWord);
			this.taskPane1.TaskPanePages.Add(this.taskPanePagePrintPowerPoint);
			this.taskPane1.TaskPanePages.Add(this.taskPanePagePrintPDF);
			this.taskPane1.TaskPanePages.Add(this.taskPanePageEditPDF);
			// 
			// taskPanePageEditPDF
			// 
			this.taskPanePageEditPDF.AutoScroll = true;
			this.taskPanePageEditPDF.Caption = "PDF一括編集";
			this.taskPanePageEditPDF.Controls.Add(this.buttonXPEditPDF);
			this.taskPanePageEditPDF.Controls.Add(this.groupBoxEditPDF1);
			this.taskPanePageEditPDF.Controls.Add(this.groupBoxEditPDF2);
			this.taskPanePageEditPDF.CornerRadius = new Ascend.CornerRadius(0, 0, 8, 8);
			this.taskPanePageEditPDF.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskPanePageEditPDF.GradientLowColor = System.Drawing.Color.Silver;
			this.taskPanePageEditPDF.Key = "";
			this.taskPanePageEditPDF.Location = new System.Drawing.Point(0, 25);
			this.taskPanePageEditPDF.Name = "taskPanePageEditPDF";
			this.taskPanePageEditPDF.Size = new System.Drawing.Size(228, 582);
			// 
			// buttonXPEditPDF
			// 
			this.buttonXPEditPDF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPEditPDF.DefaultScheme = true;
			this.buttonXPEditPDF.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPEditPDF.Hint = "";
			this.buttonXPEditPDF.Location = new System.Drawing.Point(60, 260);
			this.buttonXPEditPDF.Name = "buttonXPEditPDF";
			this.buttonXPEditPDF.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPEditPDF.Size = new System.Drawing.Size(80, 20);
			this.buttonXPEditPDF.TabIndex = 2;
			this.buttonXPEditPDF.Text = "編集";
			this.buttonXPEditPDF.Click += new System.EventHandler(this.buttonXPEditPDF_Click);
			// 
			// groupBoxEditPDF1
			// 
			this.groupBoxEditPDF1.Controls.Add(this.labelEditPDFNote);
			this.groupBoxEditPDF1.Controls.Add(this.textEditPDFEnd);
			this.groupBoxEditPDF1.Controls.Add(this.labelEditPDFStart);
			this.groupBoxEditPDF1.Controls.Add(this.textEditPDFStart);
			this.groupBoxEditPDF1.Controls.Add(this.labelEditPDFEnd);
			this.groupBoxEditPDF1.Location = new System.Drawing.Point(7, 34);
			this.groupBoxEditPDF1.Name = "groupBoxEditPDF1";
			this.groupBoxEditPDF1.Size = new System.Drawing.Size(215, 79);
			this.groupBoxEditPDF1.TabIndex = 0;
			this.groupBoxEditPDF1.TabStop = false;
			this.groupBoxEditPDF1.Text = "編集後に残すページ";
			// 
			// labelEditPDFNote
			// 
			this.labelEditPDFNote.AutoSize = true;
			this.labelEditPDFNote.Location = new System.Drawing.Point(72, 67);
			this.labelEditPDFNote.Name = "labelEditPDFNote";
			this.labelEditPDFNote.Size = new System.Drawing.Size(87, 12);
			this.labelEditPDFNote.TabIndex = 4;
			this.labelEditPDFNote.Text = "（0は最終ページ）";
			// 
			// textEditPDFEnd
			// 
			this.textEditPDFEnd.Location = new System.Drawing.Point(74, 43);
			this.textEditPDFEnd.Name = "textEditPDFEnd";
			this.textEditPDFEnd.Size = new System.Drawing.Size(60, 19);
			this.textEditPDFEnd.TabIndex = 3;
			this.textEditPDFEnd.Text = "0";
			// 
			// labelEditPDFStart
			// 
			this.labelEditPDFStart.AutoSize = true;
			this.labelEditPDFStart.Location = new System.Drawing.Point(6, 21);
			this.labelEditPDFStart.Name = "labelEditPDFStart";
			this.labelEditPDFStart.Size = new System.Drawing.Size(58, 12);
			this.labelEditPDFStart.TabIndex = 0;
			this.labelEditPDFStart.Text = "開始ページ";
			// 
			// textEditPDFStart
			// 
			this.textEditPDFStart.Location = new System.Drawing.Point(74, 18);
			this.textEditPDFStart.Name = "textEditPDFStart";
			this.textEditPDFStart.Size = new System.Drawing.Size(60, 19);
			this.textEditPDFStart.TabIndex = 1;
			this.textEditPDFStart.Text = "1";
			// 
			// labelEditPDFEnd
			// 
			this.labelEditPDFEnd.AutoSize = true;
			this.labelEditPDFEnd.Location = new System.Drawing.Point(5, 46);
			this.labelEditPDFEnd.Name = "labelEditPDFEnd";
			this.labelEditPDFEnd.Size = new System.Drawing.Size(58, 12);
			this.labelEditPDFEnd.TabIndex = 2;
			this.labelEditPDFEnd.Text = "終了ページ";
			// 
			// groupBoxEditPDF2
			// 
			this.groupBoxEditPDF2.Controls.Add(this.textAfter);
			this.groupBoxEditPDF2.Controls.Add(this.labelBefore);
			this.groupBoxEditPDF2.Controls.Add(this.radioButton2);
			this.groupBoxEditPDF2.Controls.Add(this.radioButton4);
			this.groupBoxEditPDF2.Controls.Add(this.radioButton3);
			this.groupBoxEditPDF2.Controls.Add(this.radioButton1);
			this.groupBoxEditPDF2.Location = new System.Drawing.Point(7, 116);
			this.groupBoxEditPDF2.Name = "groupBoxEditPDF2";
			this.groupBoxEditPDF2.Size = new System.Drawing.Size(215, 138);
			this.groupBoxEditPDF2.TabIndex = 1;
			this.groupBoxEditPDF2.TabStop = false;
			// 
			// textAfter
			// 
			this.textAfter.Location = new System.Drawing.Point(102, 65);
			this.textAfter.Name = "textAfter";
			this.textAfter.Size = new System.Drawing.Size(85, 19);
			this.textAfter.TabIndex = 3;
			this.textAfter.Text = "_index.pdf";
			// 
			// labelBefore
			// 
			this.labelBefore.AutoSize = true;
			this.labelBefore.Location = new System.Drawing.Point(43, 68);
			this.labelBefore.Name = "labelBefore";
			this.labelBefore.Size = new System.Drawing.Size(53, 12);
			this.labelBefore.TabIndex = 2;
			this.labelBefore.Text = "「.pdf」-->";
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(15, 40);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(114, 16);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "編集後のファイル名";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton4
			// 
			this.radioButton4.AutoSize = true;
			this.radioButton4.Location = new System.Drawing.Point(15, 114);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(154, 16);
			this.radioButton4.TabIndex = 5;
			this.radioButton4.Text = "編集前のファイルを削除する";
			this.radioButton4.UseVisualStyleBackColor = true;
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(15, 92);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(167, 16);
			this.radioButton3.TabIndex = 4;
			this.radioButton3.Text = "編集前のファイルを「.old」とする";
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(15, 18);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(172, 16);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "編集後のファイルを「.new」とする";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// taskPanePagePrintExcel
			// 
			this.taskPanePagePrintExcel.AutoScroll = true;
			this.taskPanePagePrintExcel.Caption = "Excel一括印刷";
			this.taskPanePagePrintExcel.Controls.Add(this.groupBox1);
			this.taskPanePagePrintExcel.Controls.Add(this.buttonXPPrintExcel);
			this.taskPanePagePrintExcel.CornerRadius = new Ascend.CornerRadius(0, 0, 8, 8);
			this.taskPanePagePrintExcel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskPanePagePrintExcel.GradientLowColor = System.Drawing.Color.Silver;
			this.taskPanePagePrintExcel.Key = "";
			this.taskPanePagePrintExcel.Location = new System.Drawing.Point(0, 25);
			this.taskPanePagePrintExcel.Name = "taskPanePagePrintExcel";
			this.taskPanePagePrintExcel.Size = new System.Drawing.Size(228, 582);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelExcelStart);
			this.groupBox1.Controls.Add(this.labelExcelNote);
			this.groupBox1.Controls.Add(this.textPrintExcelStart);
			this.groupBox1.Controls.Add(this.labelExcelEnd);
			this.groupBox1.Controls.Add(this.textPrintExcelEnd);
			this.groupBox1.Location = new System.Drawing.Point(7, 34);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 79);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// labelExcelStart
			// 
			this.labelExcelStart.AutoSize = true;
			this.labelExcelStart.Location = new System.Drawing.Point(6, 15);
			this.labelExcelStart.Name = "labelExcelStart";
			this.labelExcelStart.Size = new System.Drawing.Size(58, 12);
			this.labelExcelStart.TabIndex = 2;
			this.labelExcelStart.Text = "開始ページ";
			// 
			// labelExcelNote
			// 
			this.labelExcelNote.AutoSize = true;
			this.labelExcelNote.Location = new System.Drawing.Point(68, 59);
			this.labelExcelNote.Name = "labelExcelNote";
			this.labelExcelNote.Size = new System.Drawing.Size(87, 12);
			this.labelExcelNote.TabIndex = 12;
			this.labelExcelNote.Text = "（0は最終ページ）";
			// 
			// textPrintExcelStart
			// 
			this.textPrintExcelStart.Location = new System.Drawing.Point(70, 12);
			this.textPrintExcelStart.Name = "textPrintExcelStart";
			this.textPrintExcelStart.Size = new System.Drawing.Size(60, 19);
			this.textPrintExcelStart.TabIndex = 8;
			this.textPrintExcelStart.Text = "1";
			// 
			// labelExcelEnd
			// 
			this.labelExcelEnd.AutoSize = true;
			this.labelExcelEnd.Location = new System.Drawing.Point(6, 40);
			this.labelExcelEnd.Name = "labelExcelEnd";
			this.labelExcelEnd.Size = new System.Drawing.Size(58, 12);
			this.labelExcelEnd.TabIndex = 9;
			this.labelExcelEnd.Text = "終了ページ";
			// 
			// textPrintExcelEnd
			// 
			this.textPrintExcelEnd.Location = new System.Drawing.Point(70, 37);
			this.textPrintExcelEnd.Name = "textPrintExcelEnd";
			this.textPrintExcelEnd.Size = new System.Drawing.Size(60, 19);
			this.textPrintExcelEnd.TabIndex = 10;
			this.textPrintExcelEnd.Text = "0";
			// 
			// buttonXPPrintExcel
			// 
			this.buttonXPPrintExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPPrintExcel.DefaultScheme = true;
			this.buttonXPPrintExcel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPPrintExcel.Hint = "";
			this.buttonXPPrintExcel.Location = new System.Drawing.Point(55, 140);
			this.buttonXPPrintExcel.Name = "buttonXPPrintExcel";
			this.buttonXPPrintExcel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPPrintExcel.Size = new System.Drawing.Size(80, 20);
			this.buttonXPPrintExcel.TabIndex = 1;
			this.buttonXPPrintExcel.Text = "印刷";
			this.buttonXPPrintExcel.Click += new System.EventHandler(this.buttonXPPrintExcel_Click);
			// 
			// taskPanePagePrintPDF
			// 
			this.taskPanePagePrintPDF.AutoScroll = true;
			this.taskPanePagePrintPDF.Caption = "PDF一括印刷";
			this.taskPanePagePrintPDF.Controls.Add(this.groupBoxExcel);
			this.taskPanePagePrintPDF.Controls.Add(this.buttonXPPrintPDF);
			this.taskPanePagePrintPDF.CornerRadius = new Ascend.CornerRadius(0, 0, 8, 8);
			this.taskPanePagePrintPDF.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskPanePagePrintPDF.GradientLowColor = System.Drawing.Color.Silver;
			this.taskPanePagePrintPDF.Key = "";
			this.taskPanePagePrintPDF.Location = new System.Drawing.Point(0, 25);
			this.taskPanePagePrintPDF.Name = "taskPanePagePrintPDF";
			this.taskPanePagePrintPDF.Size = new System.Drawing.Size(228, 582);
			// 
			// groupBoxExcel
			// 
			this.groupBoxExcel.Controls.Add(this.labelPDFStart);
			this.groupBoxExcel.Controls.Add(this.labelPDFNote);
			this.groupBoxExcel.Controls.Add(this.textPrintPDFStart);
			this.groupBoxExcel.Controls.Add(this.labelPDFEnd);
			this.groupBoxExcel.Controls.Add(this.textPrintPDFEnd);
			this.groupBoxExcel.Location = new System.Drawing.Point(7, 34);
			this.groupBoxExcel.Name = "groupBoxExcel";
			this.groupBoxExcel.Size = new System.Drawing.Size(200, 79);
			this.groupBoxExcel.TabIndex = 15;
			this.groupBoxExcel.TabStop = false;
			// 
			// labelPDFStart
			// 
			this.labelPDFStart.AutoSize = true;
			this.labelPDFStart.Location = new System.Drawing.Point(6, 15);
			this.labelPDFStart.Name = "labelPDFStart";
			this.labelPDFStart.Size = new System.Drawing.Size(58, 12);
			this.labelPDFStart.TabIndex = 2;
			this.labelPDFStart.Text = "開始ページ";
			// 
			// labelPDFNote
			// 
			this.labelPDFNote.AutoSize = true;
			this.labelPDFNote.Location = new System.Drawing.Point(68, 59);
			this.labelPDFNote.Name = "labelPDFNote";
			this.labelPDFNote.Size = new System.Drawing.Size(87, 12);
			this.labelPDFNote.TabIndex = 12;
			this.labelPDFNote.Text = "（0は最終ページ）";
			// 
			// textPrintPDFStart
			// 
			this.textPrintPDFStart.Location = new System.Drawing.Point(70, 12);
			this.textPrintPDFStart.Name = "textPrintPDFStart";
			this.textPrintPDFStart.Size = new System.Drawing.Size(60, 19);
			this.textPrintPDFStart.TabIndex = 8;
			this.textPrintPDFStart.Text = "1";
			// 
			// labelPDFEnd
			// 
			this.labelPDFEnd.AutoSize = true;
			this.labelPDFEnd.Location = new System.Drawing.Point(6, 40);
			this.labelPDFEnd.Name = "labelPDFEnd";
			this.labelPDFEnd.Size = new System.Drawing.Size(58, 12);
			this.labelPDFEnd.TabIndex = 9;
			this.labelPDFEnd.Text = "終了ページ";
			// 
			// textPrintPDFEnd
			// 
			this.textPrintPDFEnd.Location = new System.Drawing.Point(70, 37);
			this.textPrintPDFEnd.Name = "textPrintPDFEnd";
			this.textPrintPDFEnd.Size = new System.Drawing.Size(60, 19);
			this.textPrintPDFEnd.TabIndex = 10;
			this.textPrintPDFEnd.Text = "0";
			// 
			// buttonXPPrintPDF
			// 
			this.buttonXPPrintPDF.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPPrintPDF.DefaultScheme = true;
			this.buttonXPPrintPDF.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPPrintPDF.Hint = "";
			this.buttonXPPrintPDF.Location = new System.Drawing.Point(55, 140);
			this.buttonXPPrintPDF.Name = "buttonXPPrintPDF";
			this.buttonXPPrintPDF.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPPrintPDF.Size = new System.Drawing.Size(80, 20);
			this.buttonXPPrintPDF.TabIndex = 11;
			this.buttonXPPrintPDF.Text = "印刷";
			this.buttonXPPrintPDF.Click += new System.EventHandler(this.buttonXPPrintPDF_Click);
			// 
			// taskPanePagePrintPowerPoint
			// 
			this.taskPanePagePrintPowerPoint.AutoScroll = true;
			this.taskPanePagePrintPowerPoint.Caption = "PowerPoint一括印刷";
			this.taskPanePagePrintPowerPoint.Controls.Add(this.groupBox3);
			this.taskPanePagePrintPowerPoint.Controls.Add(this.buttonXPPrintPowerPoint);
			this.taskPanePagePrintPowerPoint.CornerRadius = new Ascend.CornerRadius(0, 0, 8, 8);
			this.taskPanePagePrintPowerPoint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskPanePagePrintPowerPoint.GradientLowColor = System.Drawing.Color.Silver;
			this.taskPanePagePrintPowerPoint.Key = "";
			this.taskPanePagePrintPowerPoint.Location = new System.Drawing.Point(0, 25);
			this.taskPanePagePrintPowerPoint.Name = "taskPanePagePrintPowerPoint";
			this.taskPanePagePrintPowerPoint.Size = new System.Drawing.Size(228, 582);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.labelPowerPointStart);
			this.groupBox3.Controls.Add(this.labelPowerPointNote);
			this.groupBox3.Controls.Add(this.textPrintPowerPointStart);
			this.groupBox3.Controls.Add(this.labelPowerPointEnd);
			this.groupBox3.Controls.Add(this.textPrintPowerPointEnd);
			this.groupBox3.Location = new System.Drawing.Point(7, 34);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(200, 79);
			this.groupBox3.TabIndex = 18;
			this.groupBox3.TabStop = false;
			// 
			// labelPowerPointStart
			// 
			this.labelPowerPointStart.AutoSize = true;
			this.labelPowerPointStart.Location = new System.Drawing.Point(6, 15);
			this.labelPowerPointStart.Name = "labelPowerPointStart";
			this.labelPowerPointStart.Size = new System.Drawing.Size(58, 12);
			this.labelPowerPointStart.TabIndex = 2;
			this.labelPowerPointStart.Text = "開始ページ";
			// 
			// labelPowerPointNote
			// 
			this.labelPowerPointNote.AutoSize = true;
			this.labelPowerPointNote.Location = new System.Drawing.Point(68, 59);
			this.labelPowerPointNote.Name = "labelPowerPointNote";
			this.labelPowerPointNote.Size = new System.Drawing.Size(87, 12);
			this.labelPowerPointNote.TabIndex = 12;
			this.labelPowerPointNote.Text = "（0は最終ページ）";
			// 
			// textPrintPowerPointStart
			// 
			this.textPrintPowerPointStart.Location = new System.Drawing.Point(70, 12);
			this.textPrintPowerPointStart.Name = "textPrintPowerPointStart";
			this.textPrintPowerPointStart.Size = new System.Drawing.Size(60, 19);
			this.textPrintPowerPointStart.TabIndex = 8;
			this.textPrintPowerPointStart.Text = "1";
			// 
			// labelPowerPointEnd
			// 
			this.labelPowerPointEnd.AutoSize = true;
			this.labelPowerPointEnd.Location = new System.Drawing.Point(6, 40);
			this.labelPowerPointEnd.Name = "labelPowerPointEnd";
			this.labelPowerPointEnd.Size = new System.Drawing.Size(58, 12);
			this.labelPowerPointEnd.TabIndex = 9;
			this.labelPowerPointEnd.Text = "終了ページ";
			// 
			// textPrintPowerPointEnd
			// 
			this.textPrintPowerPointEnd.Location = new System.Drawing.Point(70, 37);
			this.textPrintPowerPointEnd.Name = "textPrintPowerPointEnd";
			this.textPrintPowerPointEnd.Size = new System.Drawing.Size(60, 19);
			this.textPrintPowerPointEnd.TabIndex = 10;
			this.textPrintPowerPointEnd.Text = "0";
			// 
			// buttonXPPrintPowerPoint
			// 
			this.buttonXPPrintPowerPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPPrintPowerPoint.DefaultScheme = true;
			this.buttonXPPrintPowerPoint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPPrintPowerPoint.Hint = "";
			this.buttonXPPrintPowerPoint.Location = new System.Drawing.Point(55, 140);
			this.buttonXPPrintPowerPoint.Name = "buttonXPPrintPowerPoint";
			this.buttonXPPrintPowerPoint.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPPrintPowerPoint.Size = new System.Drawing.Size(80, 20);
			this.buttonXPPrintPowerPoint.TabIndex = 17;
			this.buttonXPPrintPowerPoint.Text = "印刷";
			this.buttonXPPrintPowerPoint.Click += new System.EventHandler(this.buttonXPPrintPowerPoint_Click);
			// 
			// taskPanePagePrintWord
			// 
			this.taskPanePagePrintWord.AutoScroll = true;
			this.taskPanePagePrintWord.Caption = "Word一括印刷";
			this.taskPanePagePrintWord.Controls.Add(this.buttonXPPrintWord);
			this.taskPanePagePrintWord.Controls.Add(this.groupBox2);
			this.taskPanePagePrintWord.CornerRadius = new Ascend.CornerRadius(0, 0, 8, 8);
			this.taskPanePagePrintWord.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskPanePagePrintWord.GradientLowColor = System.Drawing.Color.Silver;
			this.taskPanePagePrintWord.Key = "";
			this.taskPanePagePrintWord.Location = new System.Drawing.Point(0, 25);
			this.taskPanePagePrintWord.Name = "taskPanePagePrintWord";
			this.taskPanePagePrintWord.Size = new System.Drawing.Size(228, 582);
			// 
			// buttonXPPrintWord
			// 
			this.buttonXPPrintWord.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPPrintWord.DefaultScheme = true;
			this.buttonXPPrintWord.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPPrintWord.Hint = "";
			this.buttonXPPrintWord.Location = new System.Drawing.Point(55, 140);
			this.buttonXPPrintWord.Name = "buttonXPPrintWord";
			this.buttonXPPrintWord.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPPrintWord.Size = new System.Drawing.Size(80, 20);
			this.buttonXPPrintWord.TabIndex = 17;
			this.buttonXPPrintWord.Text = "印刷";
			this.buttonXPPrintWord.Click += new System.EventHandler(this.buttonXPPrintWord_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.labelWordStart);
			this.groupBox2.Controls.Add(this.labelWordNote);
			this.groupBox2.Controls.Add(this.textPrintWordStart);
			this.groupBox2.Controls.Add(this.labelWordEnd);
			this.groupBox2.Controls.Add(this.textPrintWordEnd);
			this.groupBox2.Location = new System.Drawing.Point(7, 34);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(200, 79);
			this.groupBox2.TabIndex = 18;
			this.groupBox2.TabStop = false;
			// 
			// labelWordStart
			// 
			this.labelWordStart.AutoSize = true;
			this.labelWordStart.Location = new System.Drawing.Point(6, 15);
			this.labelWordStart.Name = "labelWordStart";
			this.labelWordStart.Size = new System.Drawing.Size(58, 12);
			this.labelWordStart.TabIndex = 2;
			this.labelWordStart.Text = "開始ページ";
			// 
			// labelWordNote
			// 
			this.labelWordNote.AutoSize = true;
			this.labelWordNote.Location = new System.Drawing.Point(68, 59);
			this.labelWordNote.Name = "labelWordNote";
			this.labelWordNote.Size = new System.Drawing.Size(87, 12);
			this.labelWordNote.TabIndex = 12;
			this.labelWordNote.Text = "（0は最終ページ）";
			// 
			// textPrintWordStart
			// 
			this.textPrintWordStart.Location = new System.Drawing.Point(70, 12);
			this.textPrintWordStart.Name = "textPrintWordStart";
			this.textPrintWordStart.Size = new System.Drawing.Size(60, 19);
			this.textPrintWordStart.TabIndex = 8;
			this.textPrintWordStart.Text = "1";
			// 
			// labelWordEnd
			// 
			this.labelWordEnd.AutoSize = true;
			this.labelWordEnd.Location = new System.Drawing.Point(6, 40);
			this.labelWordEnd.Name = "labelWordEnd";
			this.labelWordEnd.Size = new System.Drawing.Size(58, 12);
			this.labelWordEnd.TabIndex = 9;
			this.labelWordEnd.Text = "終了ページ";
			// 
			// textPrintWordEnd
			// 
			this.textPrintWordEnd.Location = new System.Drawing.Point(70, 37);
			this.textPrintWordEnd.Name = "textPrintWordEnd";
			this.textPrintWordEnd.Size = new System.Drawing.Size(60, 19);
			this.textPrintWordEnd.TabIndex = 10;
			this.textPrintWordEnd.Text = "0";
			// 
			// buttonXPRemove
			// 
			this.buttonXPRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPRemove.DefaultScheme = true;
			this.buttonXPRemove.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPRemove.Hint = "";
			this.buttonXPRemove.Location = new System.Drawing.Point(953, 142);
			this.buttonXPRemove.Name = "buttonXPRemove";
			this.buttonXPRemove.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPRemove.Size = new System.Drawing.Size(80, 20);
			this.buttonXPRemove.TabIndex = 7;
			this.buttonXPRemove.Text = "削除";
			this.buttonXPRemove.Click += new System.EventHandler(this.buttonXPRemove_Click);
			// 
			// buttonXPClear
			// 
			this.buttonXPClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPClear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPClear.DefaultScheme = true;
			this.buttonXPClear.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPClear.Hint = "";
			this.buttonXPClear.Location = new System.Drawing.Point(953, 244);
			this.buttonXPClear.Name = "buttonXPClear";
			this.buttonXPClear.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPClear.Size = new System.Drawing.Size(80, 20);
			this.buttonXPClear.TabIndex = 10;
			this.buttonXPClear.Text = "すべてクリア";
			this.buttonXPClear.Click += new System.EventHandler(this.buttonXPClear_Click);
			// 
			// buttonXPExit
			// 
			this.buttonXPExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPExit.DefaultScheme = true;
			this.buttonXPExit.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPExit.Hint = "";
			this.buttonXPExit.Location = new System.Drawing.Point(953, 344);
			this.buttonXPExit.Name = "buttonXPExit";
			this.buttonXPExit.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPExit.Size = new System.Drawing.Size(80, 20);
			this.buttonXPExit.TabIndex = 12;
			this.buttonXPExit.Text = "終了";
			this.buttonXPExit.Click += new System.EventHandler(this.buttonXPExit_Click);
			// 
			// buttonXPFolder
			// 
			this.buttonXPFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPFolder.DefaultScheme = true;
			this.buttonXPFolder.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPFolder.Hint = "";
			this.buttonXPFolder.Location = new System.Drawing.Point(953, 64);
			this.buttonXPFolder.Name = "buttonXPFolder";
			this.buttonXPFolder.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPFolder.Size = new System.Drawing.Size(80, 20);
			this.buttonXPFolder.TabIndex = 4;
			this.buttonXPFolder.Text = "フォルダ...";
			this.buttonXPFolder.Click += new System.EventHandler(this.buttonXPFolder_Click);
			// 
			// buttonXPPrint
			// 
			this.buttonXPPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPPrint.DefaultScheme = true;
			this.buttonXPPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPPrint.Hint = "";
			this.buttonXPPrint.Location = new System.Drawing.Point(953, 300);
			this.buttonXPPrint.Name = "buttonXPPrint";
			this.buttonXPPrint.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPPrint.Size = new System.Drawing.Size(80, 38);
			this.buttonXPPrint.TabIndex = 11;
			this.buttonXPPrint.Text = "すべて印刷";
			this.buttonXPPrint.Click += new System.EventHandler(this.buttonXPPrint_Click);
			// 
			// buttonXPUp
			// 
			this.buttonXPUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPUp.DefaultScheme = true;
			this.buttonXPUp.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPUp.Hint = "";
			this.buttonXPUp.Location = new System.Drawing.Point(953, 116);
			this.buttonXPUp.Name = "buttonXPUp";
			this.buttonXPUp.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPUp.Size = new System.Drawing.Size(80, 20);
			this.buttonXPUp.TabIndex = 6;
			this.buttonXPUp.Text = "↑上へ";
			this.buttonXPUp.Click += new System.EventHandler(this.buttonXPUp_Click);
			// 
			// buttonXPDown
			// 
			this.buttonXPDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPDown.DefaultScheme = true;
			this.buttonXPDown.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPDown.Hint = "";
			this.buttonXPDown.Location = new System.Drawing.Point(953, 90);
			this.buttonXPDown.Name = "buttonXPDown";
			this.buttonXPDown.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPDown.Size = new System.Drawing.Size(80, 20);
			this.buttonXPDown.TabIndex = 5;
			this.buttonXPDown.Text = "↓下へ";
			this.buttonXPDown.Click += new System.EventHandler(this.buttonXPDown_Click);
			// 
			// buttonXPFile
			// 
			this.buttonXPFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonXPFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.buttonXPFile.DefaultScheme = true;
			this.buttonXPFile.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXPFile.Hint = "";
			this.buttonXPFile.Location = new System.Drawing.Point(953, 38);
			this.buttonXPFile.Name = "buttonXPFile";
			this.buttonXPFile.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXPFile.Size = new System.Drawing.Size(80, 20);
			this.buttonXPFile.TabIndex = 3;
			this.buttonXPFile.Text = "ファイル...";
			this.buttonXPFile.Click += new System.EventHandler(this.buttonXPFile_Click);
			// 
			// table
			// 
			this.table.AllowDrop = true;
			this.table.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.table.ContextMenuStrip = this.contextMenuStrip1;
			this.table.Location = new System.Drawing.Point(228, 27);
			this.table.Name = "table";
			this.table.NoItemsText = "「ファイル」ボタンや「フォルダ」ボタンを使ってファイルを追加するか、アイコンをドラッグ＆ドロップしてください。";
			this.table.Size = new System.Drawing.Size(711, 566);
			this.table.TabIndex = 2;
			this.table.Text = "table1";
			this.table.ToolTipAutoPopDelay = 500;
			this.table.ToolTipInitialDelay = 100;
			this.table.ToolTipShowAlways = true;
			this.table.CellMouseEnter += new XPTable.Events.CellMouseEventHandler(this.table_CellMouseEnter);
			this.table.CellClick += new XPTable.Events.CellMouseEventHandler(this.table_CellClick);
			this.table.DragDrop += new System.Windows.Forms.DragEventHandler(this.table_DragDrop);
			this.table.DragEnter += new System.Windows.Forms.DragEventHandler(this.table_DragEnter);
			this.table.CellPropertyChanged += new XPTable.Events.CellEventHandler(this.table_CellPropertyChanged);
			this.table.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_SelectionChanged);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1045, 631);
			this.Controls.Add(this.buttonXPAllClear);
			this.Controls.Add(this.buttonXPAllCheck);
			this.Controls.Add(this.comboBoxPort);
			this.Controls.Add(this.taskPane1);
			this.Controls.Add(this.labelCount);
			this.Controls.Add(this.comboBoxCount);
			this.Controls.Add(this.buttonXPRemove);
			this.Controls.Add(this.buttonXPClear);
			this.Controls.Add(this.buttonXPExit);
			this.Controls.Add(this.buttonXPFolder);
			this.Controls.Add(this.labelPrinter);
			this.Controls.Add(this.buttonXPPrint);
			this.Controls.Add(this.comboBoxPrinter);
			this.Controls.Add(this.buttonXPUp);
			this.Controls.Add(this.buttonXPDown);
			this.Controls.Add(this.buttonXPFile);
			this.Controls.Add(this.table);
			this.Controls.Add(this.menuMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 10);
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PrintExt";
			this.menuMenu.ResumeLayout(false);
			this.menuMenu.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.taskPane1.ResumeLayout(false);
			this.taskPane1.PerformLayout();
			this.taskPanePageEditPDF.ResumeLayout(false);
			this.groupBoxEditPDF1.ResumeLayout(false);
			this.groupBoxEditPDF1.PerformLayout();
			this.groupBoxEditPDF2.ResumeLayout(false);
			this.groupBoxEditPDF2.PerformLayout();
			this.taskPanePagePrintExcel.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.taskPanePagePrintPDF.ResumeLayout(false);
			this.groupBoxExcel.ResumeLayout(false);
			this.groupBoxExcel.PerformLayout();
			this.taskPanePagePrintPowerPoint.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.taskPanePagePrintWord.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Disposes the form, closes it, then ends the message loop. The button handler below does
		/// the same.
		/// </summary>
		private void ToolStripMenuExit_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
			this.Close();
			System.Windows.Forms.Application.Exit();
		}

		/// <summary>
		/// Same shutdown sequence as the File &gt; Exit menu item.
		/// </summary>
		private void buttonXPExit_Click(object sender,System.EventArgs e)
		{
			this.Dispose();
			this.Close();
			System.Windows.Forms.Application.Exit();
		}

		/// <summary>
		/// Lets the user pick one or more files and appends them to the current list. Existing rows
		/// are kept. Any error from the dialog, LoadFiles or UpdateTable is shown in a message box.
		/// </summary>
		private void buttonXPFile_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog vOfd = new OpenFileDialog();
				//ダイアログのタイトル
				vOfd.Title="読み込むファイル";
				//ダイアログを表示するフォルダを指定する
				vOfd.InitialDirectory =
								Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				vOfd.FileName="";
				vOfd.Filter = "すべてのファイル|*.*";	//フィルタ機能
				vOfd.FilterIndex = 1;					//最初に表示するフィルタ番号
				vOfd.RestoreDirectory =true;			//起動時ディレクトリを現ディレクトリにする。
				// Multiselect lets FileNames below carry every chosen path in a single call.
				vOfd.Multiselect = true;				//ファイル複数選択許可
				vOfd.ShowHelp = false;
				vOfd.ShowReadOnly = true;				//[読み取り専用]チェックボックスを表示
				vOfd.ReadOnlyChecked = true;			//[読み取り専用]チェックボックスで"しない"=false、"する"=true
				vOfd.DereferenceLinks =  false;			// [OK]ボタンをクリックしたとき、シンボリック リンクをたどるか
				// Cancelling the dialog adds nothing and still disposes it.
				if( vOfd.ShowDialog() == DialogResult.OK )
				{
					Extensions.PrintItemSet vItemSet = new Extensions.PrintItemSet();
					// LoadFiles turns the paths into PrintItems keyed by int, and UpdateTable
					// appends one row per item.
					UpdateTable(vItemSet.LoadFiles(vOfd.FileNames));
				}
				vOfd.Dispose();
			}
			catch(Exception ex)
			{
				// Errors thrown while loading or adding rows end up here, including those
				// UpdateTable rethrows.
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
			}
		}

		/// <summary>
		/// Adds every file under a chosen folder, including files in all its subfolders, to the end
		/// of the list.
		/// </summary>
		private void buttonXPFolder_Click(object sender, System.EventArgs e)
		{
			try
			{
				//フォルダ選択ダイアログの作成
				FolderBrowserDialog vFBD = new FolderBrowserDialog();
				// ダイアログの説明を設定する
				vFBD.Description = "フォルダを指定してください。";
				//ルートフォルダにDesktopを指定する。
				vFBD.RootFolder =	Environment.SpecialFolder.Desktop;
				//デフォルトでDesktopフォルダを選択させたい場合の記述
				vFBD.SelectedPath = Environment.SpecialFolder.Desktop.ToString();
				//新規フォルダ作成ボタンを可にする
				vFBD.ShowNewFolderButton = true;
				//フォルダ選択ダイアログを表示する
				if(vFBD.ShowDialog(this)==DialogResult.OK){
					// SearchOption.AllDirectories walks the whole tree. A subfolder that cannot be
					// read throws, and the error goes to the catch below.
					string[] vGetFolder=Directory.GetFiles(vFBD.SelectedPath, "*",SearchOption.AllDirectories);
					// An empty folder returns quietly without a message and adds no rows.
					if(vGetFolder.Length==0)
						return;
					Extensions.PrintItemSet vItemSet = new Extensions.PrintItemSet();
					UpdateTable(vItemSet.LoadFiles(vGetFolder));
				}
			}
			catch(Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return;
			}
		}

		/// <summary>
		/// Appends one row per dictionary value, in the dictionary's enumeration order. It is the
		/// single path by which dialogs and drag-and-drop add rows. Exceptions are passed on to the
		/// calling handler.
		/// </summary>
		private void UpdateTable(Dictionary<int,Extensions.PrintItem> _Dic)
		{
			try
			{
				// BeginUpdate and EndUpdate batch the row additions so the table redraws once at
				// the end.
				table.BeginUpdate();
				Cell[] vCells = null;
				foreach(Extensions.PrintItem item in _Dic.Values)
				{
					// Column 0 takes LastID, not the item's own ID. For example, with LastID at 3
					// and two items, the rows get IDs 3 and 4 and LastID ends at 5. Both check-box
					// cells start unchecked.
					vCells = new Cell[]{
											new Cell(LastID),
											new Cell(false),
											new Cell(item.FullPath),
											new Cell(item.FileName),
											new Cell(item.Ext),
											new Cell(item.AppFullPath),
											new Cell(item.AppExe),
											new Cell(item.AppName),
											new Cell(item.CommandLine),
											new Cell(item.Log),
											new Cell(false)
									   };
					Row vRow = new Row(vCells);
					table.TableModel.Rows.Add(vRow);
					LastID++;
				}
				// After rows exist, the context menu is enabled again. Clear, Remove and the
				// constructor set it to null when the table is empty.
				table.EndUpdate();
				//コンテキストメニュー表示
				table.ContextMenuStrip = contextMenuStrip1;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Deletes the checked rows (column 1), not the selected row, after a Yes/No confirmation.
		/// </summary>
		private void buttonXPRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (table.RowCount==0)
				{
					return;
				}
				DialogResult re;
				re = Extensions.MsgBox.Show(this,"チェックボックスがチェックされているものを削除します。\nよろしいですか？","質問",
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (re == DialogResult.No)
				{
					return;
				}
				// Walks from the last row to the first so each removal only shifts rows already
				// visited. For example, with rows 0-3 and rows 1 and 3 checked: i=3 removes row 3,
				// i=2 keeps row 2, i=1 removes row 1, leaving the old rows 0 and 2.
				for(int i=this.table.TableModel.Rows.Count-1;i>=0;i--)
				{
					if(this.table.TableModel[i,1].CheckState==CheckState.Checked)
					{
						// Cell [i,0] is used only to reach its owning Row object, which is what
						// Remove takes.
						this.table.TableModel.Rows.Remove(table.TableModel[i,0].Row);
					}
				}
				// When the last row is gone, the menu is hidden and IDs restart at 0. Remaining
				// rows keep their old IDs.
				if(this.table.TableModel.Rows.Count==0)
				{
					this.table.ContextMenuStrip = null;
					this.LastID = 0;
				}
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
			}
		}

		/// <summary>
		/// Moves the selected row down one place. It does this by copying the row below to just
		/// above the selection and deleting the original, not by moving the selected row itself.
		/// </summary>
		private void buttonXPDown_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(table.RowCount==0)
				{
					return;
				}
				if(table.TableModel.Selections.SelectedItems.Length==0)
				{
					return;
				}

				CellPos vCP = new CellPos();
				vCP.Row= table.TableModel.Selections.SelectedItems[0].Index;
				vCP.Column=0;
				// The last row cannot go down, so the handler returns without a message.
				if(vCP.Row==table.TableModel.Rows.Count-1)
					return;
				// vCP now points at the row below the selection, whose data is copied.
				vCP.Row++;
				// GetData does not read the check-box columns, so the copied neighbour comes back
				// with both boxes unchecked.
				Extensions.PrintItem vItem = GetData(vCP);
				table.BeginUpdate();
				Cell[] vCells = new Cell[]{
											  new Cell(vItem.ID),
											  new Cell(false),
											  new Cell(vItem.FullPath),
											  new Cell(vItem.FileName),
											  new Cell(vItem.Ext),
											  new Cell(vItem.AppFullPath),
											  new Cell(vItem.AppExe),
											  new Cell(vItem.AppName),
											  new Cell(vItem.CommandLine),
											  new Cell(vItem.Log),
											  new Cell(false)
										  };
				Row vRow = new Row(vCells);
				// Inserting at the selected index pushes the selected row and everything after it
				// down by one. For example, with rows A,B,C and A selected: a copy of B goes to
				// index 0, giving B',A,B,C.
				table.TableModel.Rows.Insert(table.TableModel.Selections.SelectedItems[0].Index,vRow);
				vCP.Row++;
				// The original neighbour is now two rows below the old selection index. Removing
				// it finishes the swap: B',A,B,C becomes B',A,C.
				table.TableModel.Rows.Remove(table.TableModel[vCP].Row);
				vCP.Row--;
				table.EndUpdate();
				//選択状態
				table.Select();
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message);
			}
		}

		/// <summary>
		/// Moves the selected row up one place by copying the row above to just below the selection
		/// and deleting the original above it.
		/// </summary>
		private void buttonXPUp_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(table.RowCount==0)
				{
					return;
				}
				if(table.TableModel.Selections.SelectedItems.Length==0)
				{
					return;
				}

				CellPos vCP = new CellPos();
				vCP.Row= table.TableModel.Selections.SelectedItems[0].Index;
				vCP.Column=0;
				// The first row cannot go up, so the handler returns quietly.
				if(vCP.Row==0)
					return;
				vCP.Row--;
				Extensions.PrintItem vItem = GetData(vCP);
				table.BeginUpdate();
				Cell[] vCells = new Cell[]{
											  new Cell(vItem.ID),
											  new Cell(false),
											  new Cell(vItem.FullPath),
											  new Cell(vItem.FileName),
											  new Cell(vItem.Ext),
											  new Cell(vItem.AppFullPath),
											  new Cell(vItem.AppExe),
											  new Cell(vItem.AppName),
											  new Cell(vItem.CommandLine),
											  new Cell(vItem.Log),
											  new Cell(false)
										  };
				Row vRow = new Row(vCells);
				// The copy of the upper neighbour goes directly after the selected row. For
				// example, with rows A,B,C and C selected: inserting at index 3 gives A,B,C,B'.
				table.TableModel.Rows.Insert(table.TableModel.Selections.SelectedItems[0].Index+1,vRow);
				// vCP still points at the original upper row, which has not shifted, so removing
				// it gives A,C,B'.
				table.TableModel.Rows.Remove(table.TableModel[vCP].Row);
				table.EndUpdate();
				//選択状態
				table.Select();
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds a PrintItem from one table row by fixed column index: column 0 holds the ID in
		/// Data, and columns 2-9 hold text. The check-box columns 1 and 10 are not read.
		/// </summary>
		private Extensions.PrintItem GetData(CellPos cellpos)
		{
			try
			{
				Extensions.PrintItem vItem = new Extensions.PrintItem();

				// The ID is read from Data, where UpdateTable stored an int, and converted back
				// with Convert.ToInt32.
				vItem.ID=Convert.ToInt32(table.TableModel[cellpos.Row,0].Data);
				vItem.FullPath=table.TableModel[cellpos.Row,2].Text.ToString();
				vItem.FileName=table.TableModel[cellpos.Row,3].Text.ToString();
				vItem.Ext=table.TableModel[cellpos.Row,4].Text.ToString();
				vItem.AppFullPath=table.TableModel[cellpos.Row,5].Text.ToString();
				vItem.AppExe=table.TableModel[cellpos.Row,6].Text.ToString();
				vItem.AppName=table.TableModel[cellpos.Row,7].Text.ToString();
				vItem.CommandLine=table.TableModel[cellpos.Row,8].Text.ToString();
				vItem.Log=table.TableModel[cellpos.Row,9].Text.ToString();

				return vItem;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Writes a PrintItem back into an existing row, using the same column indexes GetData
		/// reads. Check-box cells are left untouched.
		/// </summary>
		private void UpdateData(CellPos cellpos,Extensions.PrintItem _PrintItem)
		{
			try
			{
				table.TableModel[cellpos.Row,0].Data=_PrintItem.ID;
				table.TableModel[cellpos.Row,2].Text=_PrintItem.FullPath;
				table.TableModel[cellpos.Row,3].Text=_PrintItem.FileName;
				table.TableModel[cellpos.Row,4].Text=_PrintItem.Ext;
				table.TableModel[cellpos.Row,5].Text=_PrintItem.AppFullPath;
				table.TableModel[cellpos.Row,6].Text=_PrintItem.AppExe;
				table.TableModel[cellpos.Row,7].Text=_PrintItem.AppName;
				table.TableModel[cellpos.Row,8].Text=_PrintItem.CommandLine;
				table.TableModel[cellpos.Row,9].Text=_PrintItem.Log;
			}
			catch(Exception ex)//続行不可能
			{
				throw ex;
			}
		}

		/// <summary>
		/// Empties the list without asking by replacing the whole table model. It resets the menu
		/// and ID counter the same way Remove does when the last row goes.
		/// </summary>
		private void buttonXPClear_Click(object sender, System.EventArgs e)
		{
			table.TableModel = new TableModel();
			table.ContextMenuStrip = null;
			LastID = 0;
		}

		/// <summary>
		/// Enables Up and Down according to where the clicked selection sits. The first-row test
		/// runs first, so in a one-row table Up is disabled and Down stays enabled. With no
		/// selection, reading SelectedItems[0] throws and the message is shown.
		/// </summary>
		private void table_CellClick(object sender, XPTable.Events.CellMouseEventArgs e)
		{
			try
			{
				//一行目ならupのみ不可
				if(table.TableModel.Selections.SelectedItems[0].Index==0)
				{
					this.buttonXPUp.Enabled=false;
					this.buttonXPDown.Enabled=true;
					return;
				}
				//最終行ならdownのみ不可
				if(table.TableModel.Selections.SelectedItems[0].Index==table.TableModel.Rows.Count-1)
				{
					this.buttonXPUp.Enabled=true;
					this.buttonXPDown.Enabled=false;
					return;
				}
				//どちらも可能
				this.buttonXPUp.Enabled=true;
				this.buttonXPDown.Enabled=true;
			}
			catch(Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message);
			}
		}

		/// <summary>
		/// Applies the same Up/Down rule as CellClick whenever the selection changes, keyboard
		/// moves included.
		/// </summary>
		private void table_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			try
			{
				// An index of -1 means no real row, so the buttons are left as they are.
				if(table.TableModel.Selections.SelectedItems[0].Index==-1)
					return;
				//一行目ならupのみ不可
				if(table.TableModel.Selections.SelectedItems[0].Index==0)
				{
					this.buttonXPUp.Enabled=false;
					this.buttonXPDown.Enabled=true;
					return;
				}
				//最終行ならdownのみ不可
				if(table.TableModel.Selections.SelectedItems[0].Index==table.TableModel.Rows.Count-1)
				{
					this.buttonXPUp.Enabled=true;
					this.buttonXPDown.Enabled=false;
					return;
				}
				//どちらも可能
				this.buttonXPUp.Enabled=true;
				this.buttonXPDown.Enabled=true;
			}
			catch (IndexOutOfRangeException)
			{
				// An empty selection makes SelectedItems[0] throw IndexOutOfRangeException. That
				// case is ignored silently instead of showing an error.
				return;
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
			}
		}

		/// <summary>
		/// Prints every listed file in table order, choosing the print method by extension and
		/// writing a status into column 9 of each row. Unlike the per-type handlers, it does not
		/// clear old statuses first.
		/// </summary>
		private void buttonXPPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (table.RowCount==0)
				{
					return;
				}
				if (this.table.TableModel.Rows.Count==0)
				{
					Extensions.MsgBox.Show(this,"印刷対象ファイルを指定してください。");
					return;
				}
				int vPrintCount=0;
				// Items hold boxed ints, so the cast gets back the batch size chosen in
				// comboBoxCount.
				vPrintCount=(int)comboBoxCount.Items[comboBoxCount.SelectedIndex];
				DialogResult re;
				re = Extensions.MsgBox.Show(this,"印刷しますか？\n一度に印刷する件数は" + vPrintCount + "です。","質問",
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (re == DialogResult.No)
				{
					return;
				}
				// vI counts the rows handled since the last pause. It starts at 1 so the check
				// below fires on the Nth row.
				int vI=1;
				for(int i=0;i<this.table.TableModel.Rows.Count;i++)
				{
					//ファイルがなければ下へ
					if(!File.Exists(this.table.TableModel[i,2].Text.ToString()))
					{
						this.table.TableModel[i,9].Text="エラー　ファイルが存在しません。（A0001）";
						continue ;
					}
					// The extension is lowercased first, so ".PDF" or ".Xlsx" still match. The
					// per-type handlers compare without lowercasing.
					switch(this.table.TableModel[i,4].Text.ToString().ToLower())
					{
						case ".txt":
						{
							try
							{
								PrintText(this.table.TableModel[i,2].Text.ToString());
								this.table.TableModel[i,9].Text="終了";
							}
							catch (Exception ex2)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex2.Message + "（A0002）";
							}
							break;
						}
						case ".xls":
						case ".xlsx":
						{
							try
							{
								// The ProgID lookup runs for every Excel row. If Excel is absent,
								// continue skips the batch counter just as a missing file does.
								if(Type.GetTypeFromProgID("Excel.Application")==null)
								{
									this.table.TableModel[i,9].Text="エラー　Excelが見当たりません（A0003）";
									continue;
								}
								PrintExcel(this.table.TableModel[i,2].Text.ToString());
								this.table.TableModel[i,9].Text="終了";
							}
							catch (COMException ex2)
							{
								this.table.TableModel[i,9].Text="エラー　Excelが見当たりません（" + ex2.Message + "）（A0004）";
							}
							catch (Exception ex2)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex2.Message + "（A0005）";
							}
							break;
						}
						case ".doc":
						case ".docx":
						{
							try
							{
								if(Type.GetTypeFromProgID("Word.Application")==null)
								{
									this.table.TableModel[i,9].Text="エラー　Wordが見当たりません（A0006）";
									continue;
								}
								PrintWord(this.table.TableModel[i,2].Text.ToString());
								this.table.TableModel[i,9].Text="終了";
							}
							catch (COMException ex2)
							{
								this.table.TableModel[i,9].Text="エラー　Wordが見当たりません（" + ex2.Message + "）（A0007）";
							}
							catch (Exception ex2)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex2.Message + "（A0008）";
							}
							break;
						}
						case ".ppt":
						case ".pptx":
						{
							try
							{
								if(Type.GetTypeFromProgID("PowerPoint.Application")==null)
								{
									this.table.TableModel[i,9].Text="エラー　PowerPointが見当たりません（A0009）";
									continue;
								}
								PrintPowerPoint(this.table.TableModel[i,2].Text.ToString());
								this.table.TableModel[i,9].Text="終了";
							}
							catch (COMException ex2)
							{
								this.table.TableModel[i,9].Text="エラー　PowerPointが見当たりません（" + ex2.Message + "）（A0010）";
							}
							catch (Exception ex2)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex2.Message + "（A0011）";
							}
							break;
						}
						// There is no ProgID check for Acrobat here. A COMException from PrintPDF
						// is reported as Acrobat not being found.
						case ".pdf":
						{
							try
							{
								PrintPDF(this.table.TableModel[i,2].Text.ToString());
								this.table.TableModel[i,9].Text="終了";
							}
							catch (COMException ex2)
							{
								this.table.TableModel[i,9].Text="エラー　Acrobatが見当たりません（" + ex2.Message + "）（A0012）";
							}
							catch (Exception ex2)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex2.Message + "（A0013）";
							}
							break;
						}
						// Image formats all go through the GDI PrintImage path, which fits one
						// image to one page.
						case ".jpg":
						case ".jpeg":
						case ".bmp":
						case ".png":
						case ".tif":
						case ".tiff":
						case ".gif":
						{
							try
							{
								PrintImage(this.table.TableModel[i,2].Text.ToString());
								this.table.TableModel[i,9].Text="終了";
							}
							catch (Exception ex2)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex2.Message + "（A0014）";
							}
							break;
						}
						// Files with other extensions keep their existing status, but unlike
						// missing files they still count toward the batch pause.
						default:
						{
							break ;
						}
					}
					// Pauses after every vPrintCount counted rows, except after the last row. For
					// example, with a batch of 10 and 25 printable rows, it asks after rows 9 and
					// 19. Resetting vI to 0 and then incrementing it makes the next batch start at
					// 1.
					if (vI==vPrintCount && (i!=this.table.TableModel.Rows.Count-1))
					{
						re = Extensions.MsgBox.Show(this,"続けますか？","質問",
							MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
						if (re == DialogResult.No)
						{
							// Answering No stops at once, without the closing "finished" message.
							return;
						}
						vI=0;
					}
					vI ++;
				}
				Extensions.MsgBox.Show(this,"終了しました。");
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
			}
		}

		/// <summary>
		/// 一覧から指定した拡張子のファイル一覧を取得
		/// </summary>
		/// <param name="Ext">対象とする拡張子</param>
		private Dictionary<int,string> GetFiles(string[] Ext)
		{
			// Returns null rather than an empty dictionary when the table has no rows. The calling
			// handlers read Count on the result.
			try
			{
				if(this.table.TableModel.Rows.Count ==0)
					return null;
				// Keys are consecutive from 0, in table order. For example, with rows a.xls, b.doc
				// and c.xlsx and filter {".xls", ".xlsx"}, the result is {0: a.xls, 1: c.xlsx}.
				Dictionary<int, string> list = new Dictionary<int, string>();
				int iCount=0;
				for(int i=0;i<this.table.TableModel.Rows.Count;i++)
				{
					// Empty paths and files no longer on disk are skipped, so the count covers
					// only existing files.
					if(this.table.TableModel[i,2].Text.ToString()!="")
					{
						if(File.Exists(this.table.TableModel[i,2].Text.ToString()))
						{
							for(int j=0;j<Ext.Length;j++)
							{
								// Path.GetExtension is compared exactly, so ".PDF" does not match
								// the filter ".pdf".
								if(Path.GetExtension(this.table.TableModel[i,2].Text.ToString())==Ext[j])
								{
									list.Add(iCount,this.table.TableModel[i,2].Text.ToString());
									iCount++;
								}
							}
						}
					}
				}
				return list;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// ログをクリア
		/// </summary>
		private void ClearLog()
		{
			// Blanks the status column of every row. The per-type batch handlers call it after the
			// user confirms, so only this run's statuses remain.
			try
			{
				if(this.table.TableModel.Rows.Count ==0)
					return;

				for(int i=0;i<this.table.TableModel.Rows.Count;i++)
				{
					if(this.table.TableModel[i,9].Text.ToString()!="")
					{
						this.table.TableModel[i,9].Text="";
					}
				}
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message);
				return;
			}

		}

		/// <summary>
		/// Prints the first worksheet of one workbook in a hidden Excel instance started for this
		/// file alone. Print all uses it, and Excel is quit on both the success and the error
		/// paths.
		/// </summary>
		void PrintExcel(string ExcelFile)
		{
			// A new Excel process is started for each file. Print all calls this once per Excel
			// row.
			Excel.Application _eApp = new Excel.Application(); // Excelアプリケーションを開く
			_eApp.Visible = false; // Excelを非表示にしておく

			Excel.Workbook _eWorkBook;

			// Opening is wrapped on its own so a file that fails to open still quits Excel before
			// the error reaches Print all.
			try
			{
				// Excelファイルが開く
				_eWorkBook = _eApp.Workbooks.Open(ExcelFile, Type.Missing,
					Type.Missing, Type.Missing, Type.Missing,
					Type.Missing, Type.Missing, Type.Missing,
					Type.Missing, Type.Missing, Type.Missing,
					Type.Missing, Type.Missing, Type.Missing,
					Type.Missing);
			} 
			catch (Exception ex)
			{
				// エラーならば、オブジェクトの参照を解除する
				if (_eApp != null)
				{
					_eApp.Quit();
				}

				throw ex;
			}

			// Worksheets is indexed from 1. PrintOut gets the range (both missing, so all pages),
			// 1 copy, no preview, the "printer on port" string as the active printer, no
			// print-to-file, and collate on. The port comes from comboBoxPort at the printer's
			// index, which relies on the two lists being aligned.
			try
			{
				//要は名前指定ができなかったのでいちいちキャストしてます。
				//WorkSheetの取得
				Excel.Worksheet _eWorkSheet = (Excel.Worksheet)_eWorkBook.Worksheets[1];
				//印刷
				_eWorkSheet.PrintOut(Type.Missing,Type.Missing,1,Type.Missing
					,comboBoxPrinter.Text + " on " + (string)comboBoxPort.Items[comboBoxPrinter.SelectedIndex],Type.Missing,true,Type.Missing);
				//印刷が待機状態の間にイベントが来るとまずいので
				Thread.Sleep(1000);
				//ブックを閉じる
				_eWorkBook.Close(Type.Missing,Type.Missing,Type.Missing);
				//Excelを終了する
				_eApp.Quit();

			} 
			catch (Exception ex)
			{
				// エラーならば、オブジェクトの参照を解除する
				if (_eApp != null)
				{
					_eApp.Quit();
				}

				// The exception is passed on so Print all can write an error status for this row.
				throw ex;
			}
		}

		/// <summary>
		/// Prints one Word document in a hidden Word instance with every PrintOut argument left at
		/// its default, so Word's own active printer is used rather than comboBoxPrinter. The
		/// document is closed without saving, Word is quit, and the COM object is released.
		/// </summary>
		void PrintWord(string WordFile)
		{
			try
			{
				// A new Word process is started per file. The batch Word handler shares a single
				// instance instead.
				Word.Application _wApp = new Word.Application(); // Wordアプリケーションを開く
				_wApp.Visible = false; // 非表示にしておく
				object MissingValue = System.Reflection.Missing.Value;
				// The interop methods take ref object parameters, so the path and flags must be
				// held in object variables.
				object _wFile = WordFile;	//ここオブジェクト型です。注意
				object bTrue = true;
				object bFalse = false;
				// Wordファイルが開く

				Word.Document _wDocument= _wApp.Documents.Open(ref _wFile,
					ref MissingValue, ref MissingValue, ref MissingValue,
					ref MissingValue, ref MissingValue, ref MissingValue,
					ref MissingValue, ref MissingValue, ref MissingValue,
					ref MissingValue, ref MissingValue,ref MissingValue,
					ref MissingValue, ref MissingValue, ref MissingValue );

				//印刷
				_wDocument.PrintOut(ref MissingValue, ref MissingValue, ref MissingValue, ref MissingValue,
					ref MissingValue, ref MissingValue, ref MissingValue, ref MissingValue, ref MissingValue,
					ref MissingValue, ref MissingValue, ref MissingValue, ref MissingValue, ref MissingValue,
					ref MissingValue, ref MissingValue, ref MissingValue, ref MissingValue);
				//印刷が待機状態の間にイベントが来るとまずいので
				Thread.Sleep(1000);
				// bFalse as the first argument closes the document without saving changes.
				_wDocument.Close(ref bFalse, ref MissingValue, ref MissingValue);
				_wApp.Quit(ref bFalse, ref MissingValue, ref MissingValue);
				// Releasing the COM reference after Quit lets the Word process end without waiting
				// for garbage collection.
				Marshal.ReleaseComObject(_wApp);
				_wApp = null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Prints every slide of one presentation in its own PowerPoint instance. The presentation
		/// is opened without a window, then closed, and PowerPoint is quit and released.
		/// </summary>
		void PrintPowerPoint(string PowerPointFile)
		{
			try
			{
				PowerPoint.Application pptApp = new PowerPoint.Application();
				// The three MsoTriState arguments open the file writable, as titled, and without a
				// window.
				PowerPoint.Presentation pptPresentation = pptApp.Presentations.Open(PowerPointFile,
					Microsoft.Office.Core.MsoTriState.msoFalse,
					Microsoft.Office.Core.MsoTriState.msoFalse,
					Microsoft.Office.Core.MsoTriState.msoFalse);

				// Collated copies of plain slides, not scaled to fit and not framed.
				pptPresentation.PrintOptions.Collate = Microsoft.Office.Core.MsoTriState.msoTrue;
				pptPresentation.PrintOptions.OutputType = PowerPoint.PpPrintOutputType.ppPrintOutputSlides;
				pptPresentation.PrintOptions.FitToPage = Microsoft.Office.Core.MsoTriState.msoFalse;
				pptPresentation.PrintOptions.FrameSlides = Microsoft.Office.Core.MsoTriState.msoFalse;
				// The range runs from slide 1 to Slides.Count with 1 copy, so the whole
				// presentation goes out.
				pptPresentation.PrintOut(1,pptPresentation.Slides.Count,comboBoxPrinter.Text + " on " + (string)comboBoxPort.Items[comboBoxPrinter.SelectedIndex],1,Microsoft.Office.Core.MsoTriState.msoFalse);

				//印刷が待機状態の間にイベントが来るとまずいので
				Thread.Sleep(1000);
				pptPresentation.Close();
				pptApp.Quit();
				Marshal.ReleaseComObject(pptApp);
				pptApp = null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Prints all pages of one PDF through Acrobat automation. If Open, PrintPages or Close
		/// returns false, the method ends quietly, so the caller still writes the done status for
		/// that row.
		/// </summary>
		void PrintPDF(string PDFFile)
		{
			try
			{
				// The application object is hidden so only the print job is visible. It is closed
				// only when every step succeeds.
				Acrobat.AcroApp AcrobatApplication=new Acrobat.AcroAppClass();
				AcrobatApplication.Hide();
				Acrobat.AcroAVDocClass AcrobatAVDoc=new Acrobat.AcroAVDocClass();
				if(AcrobatAVDoc.Open(PDFFile,"")==false)
					return;
				Acrobat.AcroPDDoc pdDoc=(Acrobat.AcroPDDoc)AcrobatAVDoc.GetPDDoc();
				AcrobatAVDoc.SetViewMode(2);
				// Page indexes here are zero-based. For a 5-page file the call is PrintPages(0, 4,
				// ...).
				if(AcrobatAVDoc.PrintPages(0,pdDoc.GetNumPages()-1,2,0,0)==false)
					return;
				Thread.Sleep(1000);
				if(AcrobatAVDoc.Close(1)==false)
					return;
				// On success all open documents are closed and Acrobat exits, so the next row
				// starts a fresh instance.
				AcrobatApplication.CloseAllDocs();
				AcrobatApplication.Exit();
			}
			catch(COMException exc)
			{
				throw exc;
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return;
		}

		/// <summary>
		/// Prints one image on a single page through GDI, scaled to fit inside the page margins
		/// with its aspect ratio kept and placed at the margins' top-left corner.
		/// </summary>
		void PrintImage(string ImageFile)
		{
			try
			{
				PrintDocument pdocument = new PrintDocument();
				pdocument.DocumentName = ImageFile;
				// The image goes to the printer selected in comboBoxPrinter. No port is added
				// here.
				pdocument.PrinterSettings.PrinterName = comboBoxPrinter.Text;
				// The image is loaded inside the handler and disposed right after drawing, so the
				// file stays locked only while the page renders.
				pdocument.PrintPage += delegate(object sender, PrintPageEventArgs args)
				{
					//gdi の image型にセット
					System.Drawing.Image vImage = System.Drawing.Image.FromFile(ImageFile);
					//印刷サイズ変更
					Rectangle m = args.MarginBounds;
					// Compares width/height ratios to find which side limits the fit. Example:
					// margins 650x900 (ratio about 0.72) and a 2000x1000 image (ratio 2). The
					// image is wider, so the height becomes 1000/2000*650 = 325 and it prints at
					// 650x325.
					if ((double)vImage.Width / (double)vImage.Height > (double)m.Width / (double)m.Height) // image is wider
					{
						m.Height = (int)((double)vImage.Height / (double)vImage.Width * (double)m.Width);
					}
					else
					{
						// Taller case: a 1000x2000 image (ratio 0.5) in the same 650x900 margins
						// keeps the height at 900, and the width becomes 0.5*900 = 450.
						m.Width = (int)((double)vImage.Width / (double)vImage.Height * (double)m.Height);
					}

					args.Graphics.DrawImage(vImage, m);
					// Exactly one page is produced per image.
					args.HasMorePages = false;
					vImage.Dispose();
				};
				// Print raises PrintPage during this call, so the image is already drawn when the
				// document is disposed.
				pdocument.Print();
				System.Threading.Thread.Sleep(1000);
				pdocument.Dispose();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Prints a text file with the form's font. It detects the encoding with ReadJEnc (Japanese
		/// mode), turns bare CR or bare LF line endings into CRLF through a temporary side file,
		/// then hands the text to the shared page handler.
		/// </summary>
		void PrintText(string TextFile)
		{
			try
			{
				// pd is null after any earlier PrintText call, so it is rebuilt and its page
				// handler is attached again.
				if (pd == null)
				{
					pd = new PrintDocument();
					pd.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
				}
				//文字コードを取得
				FileInfo vFileInfo = new FileInfo(TextFile);
				Hnx8.ReadJEnc.FileReader vreader = new Hnx8.ReadJEnc.FileReader(vFileInfo);
				vreader.ReadJEnc=Hnx8.ReadJEnc.ReadJEnc.JP;
				Hnx8.ReadJEnc.CharCode vChar = vreader.Read(vFileInfo);
				// The detected encoding is used both to write the side file and to read the text
				// back.
				System.Text.Encoding vEncoding = vChar.GetEncoding();
				//テキスト　改行が「\r」または「\n」だけのテキストを「\r\n」に置換。
				string RText=vreader.Text;
				pd.DocumentName = TextFile;
				pd.PrinterSettings.PrinterName = comboBoxPrinter.Text;
				// Conversion happens only when the text holds no CRLF at all. Bare CR is checked
				// before bare LF. For example, "a\nb" becomes "a\r\nb", while "a\rb\nc" becomes
				// "a\r\nb\nc" because only the CRs are replaced.
				if (RText.IndexOf("\r\n")==-1)
				{
					if (RText.IndexOf("\r")!=-1)
					{
						RText=RText.Replace("\r","\r\n");
						// The side file is "<name>.$$$" next to the source file. The false
						// argument overwrites any earlier copy.
						StreamWriter sw = new StreamWriter(TextFile + ".$$$", false, vEncoding);
						sw.Write(RText);
						sw.Close();
						sw.Dispose();
						// From here on TextFile names the side file, so the read below and the
						// delete check both use it.
						TextFile = TextFile + ".$$$";
					}
					else
					{
						if (RText.IndexOf("\n")!=-1)
						{
							RText=RText.Replace("\n","\r\n");
							StreamWriter sw = new StreamWriter(TextFile + ".$$$", false, vEncoding);
							sw.Write(RText);
							sw.Close();
							sw.Dispose();
							TextFile = TextFile + ".$$$";
						}
					}
				}
				// The whole text is read into stringToPrint before printing, because the page
				// handler consumes it page by page.
				StreamReader fileToPrint = new StreamReader(TextFile,vEncoding);
				stringToPrint = fileToPrint.ReadToEnd();
				fileToPrint.Close();
				fileToPrint.Dispose();
				// Only the ".$$$" side file is deleted; the user's source file is never removed
				// here. Its text is already read, so it goes before printing, which may fail.
				if(Path.GetExtension(TextFile)==".$$$")
					if(File.Exists(TextFile))
						System.IO.File.Delete(TextFile);
				// Print raises the page handler once per page until stringToPrint is empty.
				pd.Print();
				System.Threading.Thread.Sleep(1000);
				pd.Dispose();
				// Setting pd to null forces the next call to build a new document, since this one
				// is disposed.
				pd=null;
			}
			catch ( Exception ex )
			{
				throw ex;
			}
		}
		//イベントハンドラ部分。テキスト印刷部分
		private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Draws as much of stringToPrint as fits in the margin bounds, then cuts that part
			// off. Example: with 5000 characters and 1800 fitting per page, the pages hold 1800,
			// 1800 and 1400 characters.
			try
			{
				int charactersOnPage = 0;
				int linesPerPage = 0;
				// 用紙の設定によって、1ページに印刷できる文字数と行数をこの関数で計算させてます。
				e.Graphics.MeasureString(stringToPrint, this.Font,
					e.MarginBounds.Size, StringFormat.GenericTypographic,
					out charactersOnPage, out linesPerPage);
				// フォームのFontと黒ブラシで印刷してます。
				e.Graphics.DrawString(stringToPrint, this.Font,
					Brushes.Black, e.MarginBounds,
					StringFormat.GenericTypographic);
				// 印刷した文字数だけ切り捨てて次のページで印刷させます。
				stringToPrint = stringToPrint.Substring(charactersOnPage);
				// 余りがなくなったら、ループ終了。
				e.HasMorePages = stringToPrint.Length > 0;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void buttonXPEditPDF_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (table.RowCount==0)
				{
					return;
				}
				string[] filterPDF = { ".pdf" };
				files = GetFiles(filterPDF);
				// GetFiles counts only existing files whose extension is exactly ".pdf".
				if(files.Count==0)
				{
					Extensions.MsgBox.Show(this,"一覧にPDFファイルがありません。");
					return ;
				}
				#region チェック
				//開始ページ、終了ページのチェック
				int vStart = 0;
				int vEnd = 0;
				//開始ページ
				if(this.textEditPDFStart.Text=="")
				{
					Extensions.MsgBox.Show(this,"開始ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textEditPDFStart.Text,out vStart)==false)
					{
						Extensions.MsgBox.Show(this,"開始ページは数値で指定してください。");
						return;
					}
					// Start is a 1-based page number, so 0 or a negative number is rejected.
					if(vStart<1)
					{
						Extensions.MsgBox.Show(this,"開始ページは1以上の整数で指定してください。");
						return;
					}
				}
				//終了ページ
				if(this.textEditPDFEnd.Text=="")
				{
					Extensions.MsgBox.Show(this,"終了ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textEditPDFEnd.Text,out vEnd)==false)
					{
						Extensions.MsgBox.Show(this,"終了ページは数値で指定してください。");
						return;
					}
					//0は最終ページ問い合わせ
					if(vEnd==0)
					{
						DialogResult reEnd;
						reEnd = Extensions.MsgBox.Show(this,"終了ページで0を指定すると最終ページを指定したことになります。\n続行しますか？","質問",
							MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
						if (reEnd == DialogResult.No)
						{
							return;
						}
					}
					else
					{
						if(vStart>vEnd)
						{
							Extensions.MsgBox.Show(this,"開始ページと終了ページを確認してください。");
							return;
						}
					}
				}
				//開始ページ=1及び終了ページ=最終ページではすべてのページが残ってしまいます。
				if((vStart==1)&&(vEnd==0))
				{
					Extensions.MsgBox.Show(this,"開始ページ：1　終了ページ：最終ページではすべてのページが残ってしまいます。");
					return;
				}
				//編集後のファイル名のチェック
				if(this.radioButton2.Checked)
				{
					//空欄のチェック
					if(this.textAfter.Text=="")
					{
						Extensions.MsgBox.Show(this,"編集後のファイル名の末尾が空欄のままです。");
						return;
					}
					// An ending of exactly ".pdf" would make the output name equal the input name.
					if(this.textAfter.Text==".pdf")
					{
						Extensions.MsgBox.Show(this,"編集後のファイル名の末尾を「.pdf」にはできません。");
						return;
					}
				}
				#endregion
				DialogResult re ;
				int vPrintCount=0;
				vPrintCount=(int)comboBoxCount.Items[comboBoxCount.SelectedIndex];
				string vMsg;
				vMsg="開始ページ：" + vStart + "\n";
				if(vEnd!=0)
					vMsg += "終了ページ：" + vEnd + "\n";
				else
					vMsg += "終了ページ：最終ページ\n";
				vMsg += "開始ページから終了ページまでを残します。\n";
				re = Extensions.MsgBox.Show(this,"一括編集しますか？\n" + vMsg + "一度に編集する件数は" + vPrintCount + "です。","質問",
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (re == DialogResult.No)
				{
					return;
				}
				//ログクリア
				ClearLog();

				// One hidden Acrobat instance serves the whole run. It is closed at the end or
				// when the user stops.
				Acrobat.AcroApp AcrobatApplication=new Acrobat.AcroAppClass();
				AcrobatApplication.Hide(); //非表示
				int vI=1;
				int vEndPage=0;
				for(int i=0;i<this.table.TableModel.Rows.Count;i++)
				{
					// The extension match is exact, so rows whose column 4 reads ".PDF" are
					// skipped.
					switch(this.table.TableModel[i,4].Text.ToString())
					{
						case ".pdf":
						{
							if(!File.Exists(this.table.TableModel[i,2].Text.ToString()))
							{
								this.table.TableModel[i,9].Text="エラー　ファイルが存在しません。（B0001）";
								// Every continue in this case, including those from the catch
								// blocks, skips the batch counter, so only rows that reach success
								// count toward a pause.
								continue ;
							}
							string strFilename = this.table.TableModel[i,2].Text.ToString();
							try
							{
								Acrobat.AcroAVDocClass AcrobatAVDoc=new Acrobat.AcroAVDocClass();
								if(AcrobatAVDoc.Open(strFilename,"")==false)
								{
									this.table.TableModel[i,9].Text="エラー　PDFファイルを開くことができませんでした。（B0002）";
									continue ;
								}
								Acrobat.AcroPDDoc pdDoc=(Acrobat.AcroPDDoc)AcrobatAVDoc.GetPDDoc();
								AcrobatAVDoc.SetViewMode(2);
								// vEndPage is the last page to keep, as a 1-based number. With end
								// 0 it becomes the page count, so no tail pages are deleted.
								if(vEnd==0)
									vEndPage=pdDoc.GetNumPages();
								else
									vEndPage=vEnd;
								// vflag records whether any page was deleted. If none was, nothing
								// is saved. It is declared per row, so it starts false for each
								// file.
								bool vflag=false;
								if(this.radioButton1.Checked)
								{
									// The tail is deleted before the head because deleting the
									// head first would shift the tail's indexes. DeletePages takes
									// a zero-based inclusive range. Example: 10 pages, start 3,
									// end 7. First delete 7..9 (pages 8-10), then 0..1 (pages
									// 1-2), leaving pages 3-7.
									if(vEndPage!=pdDoc.GetNumPages())
									{
										if(pdDoc.DeletePages(vEndPage,pdDoc.GetNumPages()-1) == false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイル中のページを削除することができませんでした。（B0005）";
											continue ;
										}
										vflag = true ;
									}
									if(vStart!=1)
									{
										// vStart-2 is the zero-based index of the page just before
										// the start. For start 3 that is index 1, so indexes 0..1
										// are removed.
										if(pdDoc.DeletePages(0,vStart-2) == false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイル中のページを削除することができませんでした。（B0006）";
											continue ;
										}
										vflag = true ; 
									}
									if(vflag==true)
									{
										// Radio1 leaves the original file untouched and writes the
										// trimmed copy beside it with ".new" appended.
										if(pdDoc.Save(1, strFilename+".new")==false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイルを保存することができませんでした。（B0007）";
											continue ;
										}
									}
								}
								if(this.radioButton2.Checked)
								{
									if(vEndPage!=pdDoc.GetNumPages())
									{
										if(pdDoc.DeletePages(vEndPage,pdDoc.GetNumPages()-1) == false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイル中のページを削除することができませんでした。（B0008）";
											continue ;
										}
										vflag = true ;
									}
									if(vStart!=1)
									{
										if(pdDoc.DeletePages(0,vStart-2) == false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイル中のページを削除することができませんでした。（B0009）";
											continue ;
										}
										vflag = true ; 
									}
									if(vflag==true)
									{
										string vOutputFileName = strFilename;
										// The path must end in lowercase ".pdf" because those four
										// characters are replaced. For example, "report.pdf" with
										// "_index.pdf" becomes "report_index.pdf".
										if(vOutputFileName.Substring(vOutputFileName.Length-4) != ".pdf")
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイルの拡張子が「.pdf」ではありません。（B0010）";
											continue ;
										}
										vOutputFileName = vOutputFileName.Substring(0,vOutputFileName.Length-4)+this.textAfter.Text;
										if(pdDoc.Save(1, vOutputFileName)==false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイルを保存することができませんでした。（B0011）";
											continue ;
										}
									}
								}
								if(this.radioButton3.Checked)
								{
									if(pdDoc.Save(1, strFilename+".old")==false)
									{
										this.table.TableModel[i,9].Text="エラー　PDFファイルを保存することができませんでした。（B0012）";
										continue ;
									}
									if(vEndPage!=pdDoc.GetNumPages())
									{
										if(pdDoc.DeletePages(vEndPage,pdDoc.GetNumPages()-1) == false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイル中のページを削除することができませんでした。（B0013）";
											continue ;
										}
										vflag = true ;
									}
									if(vStart!=1)
									{
										if(pdDoc.DeletePages(0,vStart-2) == false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイル中のページを削除することができませんでした。（B0014）";
											continue ;
										}
										vflag = true ; 
									}
									if(vflag==true)
									{
										if(pdDoc.Save(1, strFilename)==false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイルを保存することができませんでした。（B0015）";
											continue ;
										}
									}
								}
								// Radio4 trims the same way but overwrites the original with no
								// backup.
								if(this.radioButton4.Checked)
								{
									if(vEndPage!=pdDoc.GetNumPages())
									{
										if(pdDoc.DeletePages(vEndPage,pdDoc.GetNumPages()-1) == false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイル中のページを削除することができませんでした。（B0016）";
											continue ;
										}
										vflag = true ;
									}
									if(vStart!=1)
									{
										if(pdDoc.DeletePages(0,vStart-2) == false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイル中のページを削除することができませんでした。（B0017）";
											continue ;
										}
										vflag = true ; 
									}
									if(vflag==true)
									{
										if(pdDoc.Save(1, strFilename)==false)
										{
											this.table.TableModel[i,9].Text="エラー　PDFファイルを保存することができませんでした。（B0018）";
											continue ;
										}
									}
								}
							
								Thread.Sleep(1000);
								// The document is closed without saving again, because the Save
								// calls above have already written it.
								if(AcrobatAVDoc.Close(1)==false)
								{
									this.table.TableModel[i,9].Text="エラー　PDFファイルを閉じることができませんでした。（B0019）";
									continue ;
								}
								this.table.TableModel[i,9].Text="成功";
							}
							catch (COMException)
							{
								this.table.TableModel[i,9].Text="エラー　Acrobatがインストールされていません。（B0003）";
								continue ;
							}
							catch (Exception ex2)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex2.Message + "（B0004）";
								continue ;
							}
							// Unlike Print all, this check can also pause after the last PDF row
							// when the count lands exactly on a batch boundary.
							if (vI==vPrintCount)
							{
								re = Extensions.MsgBox.Show(this,"続けますか？","質問",
									MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
								if (re == DialogResult.No)
								{
									// Stopping closes every open document and exits Acrobat before
									// returning.
									AcrobatApplication.CloseAllDocs();
									AcrobatApplication.Exit();
									Extensions.MsgBox.Show(this,"中止しました。");
									return;
								}
								vI=0;
							}
							vI++;
							break;
						}
						default:
						{
							break ;
						}
					}
				}
				AcrobatApplication.CloseAllDocs();
				AcrobatApplication.Exit();
				Extensions.MsgBox.Show(this,"終了しました。");
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message);
				return ;
			}
		}

		/// <summary>
		/// Prints pages start..end of every PDF row through one hidden Acrobat instance. Unlike the
		/// edit path, start 1 with end 0 is allowed and prints the whole file.
		/// </summary>
		private void buttonXPPrintPDF_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (table.RowCount==0)
				{
					return;
				}
				string[] filterPDF = { ".pdf" };
				files = GetFiles(filterPDF);
				if(files.Count==0)
				{
					Extensions.MsgBox.Show(this,"一覧にPDFファイルがありません。");
					return ;
				}
				#region チェック
				//開始ページ、終了ページのチェック
				int vStart = 0;
				int vEnd = 0;
				//開始ページ
				if(this.textPrintPDFStart.Text=="")
				{
					Extensions.MsgBox.Show(this,"開始ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textPrintPDFStart.Text,out vStart)==false)
					{
						Extensions.MsgBox.Show(this,"開始ページは数値で指定してください。");
						return;
					}
					if(vStart<1)
					{
						Extensions.MsgBox.Show(this,"開始ページは1以上の整数で指定してください。");
						return;
					}
				}
				//終了ページ
				if(this.textPrintPDFEnd.Text=="")
				{
					Extensions.MsgBox.Show(this,"終了ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textPrintPDFEnd.Text,out vEnd)==false)
					{
						Extensions.MsgBox.Show(this,"終了ページは数値で指定してください。");
						return;
					}
					if(vEnd!=0)
					{
						if(vStart>vEnd)
						{
							Extensions.MsgBox.Show(this,"開始ページと終了ページを確認してください。");
							return;
						}
					}
				}
				#endregion
				DialogResult re ;
				int vPrintCount=0;
				vPrintCount=(int)comboBoxCount.Items[comboBoxCount.SelectedIndex];
				string vMsg;
				vMsg="開始ページ：" + vStart + "\n";
				if(vEnd!=0)
					vMsg += "終了ページ：" + vEnd + "\n";
				else
					vMsg += "終了ページ：最終ページ\n";
				re = Extensions.MsgBox.Show(this,"印刷しますか？\n" + vMsg + "一度に印刷する件数は" + vPrintCount + "です。","質問",
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (re == DialogResult.No)
				{
					return;
				}
				//ログクリア
				ClearLog();

				Acrobat.AcroApp AcrobatApplication=new Acrobat.AcroAppClass();
				AcrobatApplication.Hide(); //非表示
				int vI=1;
				int vEndPage=0;
				for(int i=0;i<this.table.TableModel.Rows.Count;i++)
				{
					// Matching is exact, so only rows whose column 4 reads ".pdf" are printed.
					switch(this.table.TableModel[i,4].Text.ToString())
					{
						case ".pdf":
						{
							if(!File.Exists(this.table.TableModel[i,2].Text.ToString()))
							{
								this.table.TableModel[i,9].Text="エラー　ファイルが存在しません。（C0001）";
								continue ;
							}
							string strFilename = this.table.TableModel[i,2].Text.ToString();
							// This row has no try block of its own, so an exception here goes to
							// the outer catch and ends the whole batch.
							Acrobat.AcroAVDocClass AcrobatAVDoc=new Acrobat.AcroAVDocClass();
							if(AcrobatAVDoc.Open(strFilename,"")==false)
							{
								this.table.TableModel[i,9].Text="エラー　PDFファイルを開くことができませんでした。（C0002）";
								continue ;
							}
							Acrobat.AcroPDDoc pdDoc=(Acrobat.AcroPDDoc)AcrobatAVDoc.GetPDDoc();
							AcrobatAVDoc.SetViewMode(2);
							// End 0 becomes the document's page count, so each file prints through
							// its own last page.
							if(vEnd==0)
								vEndPage=pdDoc.GetNumPages();
							else
								vEndPage=vEnd;
							// The 1-based page numbers are turned into zero-based indexes. For
							// example, start 2 and end 0 on an 8-page file gives PrintPages(1, 7,
							// ...), which prints pages 2-8.
							if(AcrobatAVDoc.PrintPages(vStart-1,vEndPage-1,2,0,0)==false)
							{
								this.table.TableModel[i,9].Text="エラー　PDFファイルを印刷することができませんでした。（C0003）";
								continue ;
							}
							Thread.Sleep(1000);
							if(AcrobatAVDoc.Close(1)==false)
							{
								this.table.TableModel[i,9].Text="エラー　PDFファイルを閉じることができませんでした。（C0004）";
								continue ;
							}
							this.table.TableModel[i,9].Text="終了";
							// Only rows that reach the done status count toward the pause.
							// Missing, unopenable and failed rows leave through continue before
							// this check.
							if (vI==vPrintCount)
							{
								re = Extensions.MsgBox.Show(this,"続けますか？","質問",
									MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
								if (re == DialogResult.No)
								{
									AcrobatApplication.CloseAllDocs();
									AcrobatApplication.Exit();
									Extensions.MsgBox.Show(this,"中止しました。");
									return;
								}
								vI=0;
							}
							vI++;
							break;
						}
						default:
						{
							break ;
						}
					}
				}
				AcrobatApplication.CloseAllDocs();
				AcrobatApplication.Exit();
				Extensions.MsgBox.Show(this,"終了しました。");
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return ;
			}
		}

		/// <summary>
		/// Prints pages start..end of the first worksheet of each Excel row, reusing one hidden
		/// Excel instance for the whole run.
		/// </summary>
		private void buttonXPPrintExcel_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (table.RowCount==0)
				{
					return;
				}
				// Checks for Excel once before any prompt, so a machine without Excel gets a
				// warning and nothing else.
				if(Type.GetTypeFromProgID("Excel.Application")==null)
				{
					Extensions.MsgBox.Show(this,"Excelがインストールされていません。","警告");
					return;
				}
				string[] filterExcel = { ".xls",".xlsx"};
				files = GetFiles(filterExcel);
				if(files.Count==0)
				{
					Extensions.MsgBox.Show(this,"一覧にExcelファイルがありません。");
					return ;
				}

				#region チェック
				//開始ページ、終了ページのチェック
				int vStart = 0;
				int vEnd = 0;
				//開始ページ
				if(this.textPrintExcelStart.Text=="")
				{
					Extensions.MsgBox.Show(this,"開始ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textPrintExcelStart.Text,out vStart)==false)
					{
						Extensions.MsgBox.Show(this,"開始ページは数値で指定してください。");
						return;
					}
					if(vStart<1)
					{
						Extensions.MsgBox.Show(this,"開始ページは1以上の整数で指定してください。");
						return;
					}
				}
				//終了ページ
				if(this.textPrintExcelEnd.Text=="")
				{
					Extensions.MsgBox.Show(this,"終了ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textPrintExcelEnd.Text,out vEnd)==false)
					{
						Extensions.MsgBox.Show(this,"終了ページは数値で指定してください。");
						return;
					}
					if(vEnd!=0)
					{
						if(vStart>vEnd)
						{
							Extensions.MsgBox.Show(this,"開始ページと終了ページを確認してください。");
							return;
						}
					}
				}
				#endregion
				DialogResult re ;
				int vPrintCount=0;
				vPrintCount=(int)comboBoxCount.Items[comboBoxCount.SelectedIndex];
				string vMsg;
				vMsg="開始ページ：" + vStart + "\n";
				if(vEnd!=0)
					vMsg += "終了ページ：" + vEnd + "\n";
				else
					vMsg += "終了ページ：最終ページ\n";
				re = Extensions.MsgBox.Show(this,"印刷しますか？\n" + vMsg + "一度に印刷する件数は" + vPrintCount + "です。","質問",
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (re == DialogResult.No)
				{
					return;
				}
				//ログクリア
				ClearLog();
				int vI=1;
				//Excelアプリケーション起動
				Excel.Application eApp=new Excel.ApplicationClass();
				eApp.Visible=false;
				for(int i=0;i<this.table.TableModel.Rows.Count;i++)
				{
					switch(this.table.TableModel[i,4].Text.ToString())
					{
						case ".xls":
						case ".xlsx":
						{
							try
							{
								// A missing file leaves through continue and skips the batch
								// counter. A workbook that fails inside the try reaches the catch
								// and still counts.
								if(!File.Exists(this.table.TableModel[i,2].Text.ToString()))
								{
									this.table.TableModel[i,9].Text="エラー　ファイルが存在しません。（D0001）";
									continue ;
								}
								string vFileName = this.table.TableModel[i,2].Text.ToString();
								Excel.Workbook eWorkBook=eApp.Workbooks.Open(vFileName,
									Type.Missing,Type.Missing,Type.Missing,Type.Missing,
									Type.Missing,Type.Missing,Type.Missing,Type.Missing,
									Type.Missing,Type.Missing,Type.Missing,Type.Missing,
									Type.Missing,Type.Missing);

								// Worksheets is 1-based, so only the first sheet of each workbook
								// is printed.
								Excel.Worksheet eWorkSheet=(Excel.Worksheet)eWorkBook.Worksheets[1];
								// End 0 passes Type.Missing as the To argument, so printing runs
								// to the sheet's last page.
								if(vEnd!=0)
									eWorkSheet.PrintOut(vStart,vEnd,1,Type.Missing
										,comboBoxPrinter.Text + " on " + (string)comboBoxPort.Items[comboBoxPrinter.SelectedIndex],Type.Missing,true,Type.Missing);
								else
									eWorkSheet.PrintOut(vStart,Type.Missing,1,Type.Missing
										,comboBoxPrinter.Text + " on " + (string)comboBoxPort.Items[comboBoxPrinter.SelectedIndex],Type.Missing,true,Type.Missing);
								Thread.Sleep(1000);
								eWorkBook.Close(Type.Missing,Type.Missing,Type.Missing);
								this.table.TableModel[i,9].Text="終了";
							}
							catch (Exception ex)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex.Message + "（D0002）";
							}
							// Unlike Print all, this check can also pause after the last matching
							// row.
							if (vI==vPrintCount)
							{
								re = Extensions.MsgBox.Show(this,"続けますか？","質問",
									MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
								if (re == DialogResult.No)
								{
									eApp.Quit();
									return;
								}
								vI=0;
							}
							vI++;
							break;
						}
						default:
						{
							break ;
						}
					}
				}
				eApp.Quit();
				Extensions.MsgBox.Show(this,"終了しました。");
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return ;
			}
		}

		/// <summary>
		/// Prints pages start..end of each Word row through one hidden Word instance, with the
		/// printer set once on the application.
		/// </summary>
		private void buttonXPPrintWord_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (table.RowCount==0)
				{
					return;
				}
				if(Type.GetTypeFromProgID("Word.Application")==null)
				{
					Extensions.MsgBox.Show(this,"Wordがインストールされていません。","警告");
					return;
				}
				string[] filterWord = { ".doc",".docx"};
				files = GetFiles(filterWord);
				if(files.Count==0)
				{
					Extensions.MsgBox.Show(this,"一覧にWordファイルがありません。");
					return ;
				}

				#region チェック
				//開始ページ、終了ページのチェック
				int vStart = 0;
				int vEnd = 0;
				//開始ページ
				if(this.textPrintWordStart.Text=="")
				{
					Extensions.MsgBox.Show(this,"開始ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textPrintWordStart.Text,out vStart)==false)
					{
						Extensions.MsgBox.Show(this,"開始ページは数値で指定してください。");
						return;
					}
					if(vStart<1)
					{
						Extensions.MsgBox.Show(this,"開始ページは1以上の整数で指定してください。");
						return;
					}
				}
				//終了ページ
				if(this.textPrintWordEnd.Text=="")
				{
					Extensions.MsgBox.Show(this,"終了ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textPrintWordEnd.Text,out vEnd)==false)
					{
						Extensions.MsgBox.Show(this,"終了ページは数値で指定してください。");
						return;
					}
					if(vEnd!=0)
					{
						if(vStart>vEnd)
						{
							Extensions.MsgBox.Show(this,"開始ページと終了ページを確認してください。");
							return;
						}
					}
				}
				#endregion
				DialogResult re ;
				int vPrintCount=0;
				vPrintCount=(int)comboBoxCount.Items[comboBoxCount.SelectedIndex];
				string vMsg;
				vMsg="開始ページ：" + vStart + "\n";
				if(vEnd!=0)
					vMsg += "終了ページ：" + vEnd + "\n";
				else
					vMsg += "終了ページ：最終ページ\n";
				re = Extensions.MsgBox.Show(this,"印刷しますか？\n" + vMsg + "一度に印刷する件数は" + vPrintCount + "です。","質問",
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (re == DialogResult.No)
				{
					return;
				}
				//ログクリア
				ClearLog();
				int vI=1;

				//Wordアプリケーション起動
				Word.Application wApp=new Word.ApplicationClass();
				wApp.Visible=false;
				#region 呼出しパラメータ
				//ここオブジェクト型です。注意 
				object oMissing = System.Reflection.Missing.Value;
				object oTrue = true;
				object oFalse = false;
				//プリンタ名を指定
				wApp.ActivePrinter=comboBoxPrinter.Text;
				//印刷範囲Object型ですVBのconst列挙体
				object oPrintRange = Word.WdPrintOutRange.wdPrintFromTo;
				//ページをstring型に変えてから、今度はobject型へ
				//ここは文字列に数値入れても数値として認識してました。
				object oPage1 = vStart.ToString();
				// The page numbers are passed as strings. With end 0 the To argument is the string
				// "0".
				object oPage2 = vEnd.ToString();
				#endregion

				for(int i=0;i<this.table.TableModel.Rows.Count;i++)
				{
					switch(this.table.TableModel[i,4].Text.ToString())
					{
						case ".doc":
						case ".docx":
						{
							try
							{
								// A missing file leaves through continue and skips the batch
								// counter. Failures inside the try still count toward it.
								if(!File.Exists(this.table.TableModel[i,2].Text.ToString()))
								{
									this.table.TableModel[i,9].Text="エラー　ファイルが存在しません。（E0001）";
									continue ;
								}
								string vString=this.table.TableModel[i,2].Text.ToString();
								object oDocument=vString;
								Word.Document wDocument= wApp.Documents.Open(ref oDocument,
									ref oMissing, ref oMissing, ref oMissing,
									ref oMissing, ref oMissing, ref oMissing,
									ref oMissing, ref oMissing, ref oMissing,
									ref oMissing, ref oMissing,ref oMissing,
									ref oMissing, ref oMissing, ref oMissing );

								//印刷
								wDocument.PrintOut(ref oMissing,ref oMissing,ref oPrintRange,ref oMissing,
									ref oPage1,ref oPage2,ref oMissing,ref oMissing,ref oMissing,
									ref oMissing,ref oMissing,ref oMissing,ref oMissing,ref oMissing,
									ref oMissing,ref oMissing,ref oMissing,ref oMissing);
								//印刷が待機状態の間にイベントが来るとまずいので
								Thread.Sleep(1000);
								// oFalse closes each document without saving, so printing never
								// changes the source files.
								wDocument.Close(ref oFalse,ref oMissing,ref oMissing);
								this.table.TableModel[i,9].Text="終了";

							}
							catch (Exception ex)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex.Message + "（E0002）";
							}
							if (vI==vPrintCount)
							{
								re = Extensions.MsgBox.Show(this,"続けますか？","質問",
									MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
								if (re == DialogResult.No)
								{
									wApp.Quit(ref oFalse,ref oMissing,ref oMissing);
									return;
								}
								vI=0;
							}
							vI++;
							break;
						}
						default:
						{
							break ;
						}
					}
				}
				wApp.Quit(ref oFalse,ref oMissing,ref oMissing);
				// Releasing the COM reference after Quit lets the Word process end at once.
				Marshal.ReleaseComObject(wApp);
				wApp = null;
				Extensions.MsgBox.Show(this,"終了しました。");
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return ;
			}
		}

		/// <summary>
		/// Prints slides start..end of each PowerPoint row through one shared PowerPoint instance,
		/// with the same print options as PrintPowerPoint.
		/// </summary>
		private void buttonXPPrintPowerPoint_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (table.RowCount==0)
				{
					return;
				}
				if(Type.GetTypeFromProgID("PowerPoint.Application")==null)
				{
					Extensions.MsgBox.Show(this,"PowerPointがインストールされていません。","警告");
					return;
				}
				string[] filterPowerPoint = { ".ppt",".pptx"};
				files = GetFiles(filterPowerPoint);
				if(files.Count==0)
				{
					Extensions.MsgBox.Show(this,"一覧にPowerPointファイルがありません。");
					return ;
				}

				#region チェック
				//開始ページ、終了ページのチェック
				int vStart = 0;
				int vEnd = 0;
				//開始ページ
				if(this.textPrintPowerPointStart.Text=="")
				{
					Extensions.MsgBox.Show(this,"開始ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textPrintPowerPointStart.Text,out vStart)==false)
					{
						Extensions.MsgBox.Show(this,"開始ページは数値で指定してください。");
						return;
					}
					if(vStart<1)
					{
						Extensions.MsgBox.Show(this,"開始ページは1以上の整数で指定してください。");
						return;
					}
				}
				//終了ページ
				if(this.textPrintPowerPointEnd.Text=="")
				{
					Extensions.MsgBox.Show(this,"終了ページを指定してください。");
					return;
				}
				else
				{
					//可能なら値代入
					if(Int32.TryParse(this.textPrintPowerPointEnd.Text,out vEnd)==false)
					{
						Extensions.MsgBox.Show(this,"終了ページは数値で指定してください。");
						return;
					}
					if(vEnd!=0)
					{
						if(vStart>vEnd)
						{
							Extensions.MsgBox.Show(this,"開始ページと終了ページを確認してください。");
							return;
						}
					}
				}
				#endregion
				DialogResult re ;
				int vPrintCount=0;
				vPrintCount=(int)comboBoxCount.Items[comboBoxCount.SelectedIndex];
				string vMsg;
				vMsg="開始ページ：" + vStart + "\n";
				if(vEnd!=0)
					vMsg += "終了ページ：" + vEnd + "\n";
				else
					vMsg += "終了ページ：最終ページ\n";
				re = Extensions.MsgBox.Show(this,"印刷しますか？\n" + vMsg + "一度に印刷する件数は" + vPrintCount + "です。","質問",
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (re == DialogResult.No)
				{
					return;
				}
				//ログクリア
				ClearLog();
				int vI=1;
				int vEndPage=0;
				//PowerPointアプリケーション起動
				PowerPoint.Application pptApp=new PowerPoint.ApplicationClass();
				for(int i=0;i<this.table.TableModel.Rows.Count;i++)
				{
					switch(this.table.TableModel[i,4].Text.ToString())
					{
						case ".ppt":
						case ".pptx":
						{
							try
							{
								// A missing file leaves through continue and skips the batch
								// counter. Rows that fail inside the try still count.
								if(!File.Exists(this.table.TableModel[i,2].Text.ToString()))
								{
									this.table.TableModel[i,9].Text="エラー　ファイルが存在しません。（F0001）";
									continue ;
								}
								string vString=this.table.TableModel[i,2].Text.ToString();
								PowerPoint.Presentation pptPresentation = pptApp.Presentations.Open(vString,
									Microsoft.Office.Core.MsoTriState.msoFalse,
									Microsoft.Office.Core.MsoTriState.msoFalse,
									Microsoft.Office.Core.MsoTriState.msoFalse);

								pptPresentation.PrintOptions.Collate = Microsoft.Office.Core.MsoTriState.msoTrue;
								pptPresentation.PrintOptions.OutputType = PowerPoint.PpPrintOutputType.ppPrintOutputSlides;
								pptPresentation.PrintOptions.FitToPage = Microsoft.Office.Core.MsoTriState.msoFalse;
								pptPresentation.PrintOptions.FrameSlides = Microsoft.Office.Core.MsoTriState.msoFalse;
								// End 0 becomes each presentation's own slide count, so every file
								// prints through its last slide.
								if(vEnd==0)
									vEndPage=pptPresentation.Slides.Count;
								else
									vEndPage=vEnd;
								// The range is vStart to vEndPage, with 1 copy and the collate
								// argument off.
								pptPresentation.PrintOut(vStart,vEndPage,comboBoxPrinter.Text + " on " + (string)comboBoxPort.Items[comboBoxPrinter.SelectedIndex],1,Microsoft.Office.Core.MsoTriState.msoFalse);

								//印刷が待機状態の間にイベントが来るとまずいので
								Thread.Sleep(1000);
								pptPresentation.Close();
								this.table.TableModel[i,9].Text="終了";
							}
							catch (Exception ex)
							{
								this.table.TableModel[i,9].Text="エラー　" + ex.Message + "（F0002）";
							}
							if (vI==vPrintCount)
							{
								re = Extensions.MsgBox.Show(this,"続けますか？","質問",
									MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
								if (re == DialogResult.No)
								{
									// Stopping quits and releases PowerPoint before returning, the
									// same as at the normal end of the run.
									pptApp.Quit();
									Marshal.ReleaseComObject(pptApp);
									pptApp = null;
									return;
								}
								vI=0;
							}
							vI++;
							break;
						}
						default:
						{
							break ;
						}
					}
				}
				pptApp.Quit();
				Marshal.ReleaseComObject(pptApp);
				pptApp = null;
				Extensions.MsgBox.Show(this,"終了しました。");
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return ;
			}
		}
		/// <summary>
		/// Exports the current table to an Excel file through ExcelFile.OutPutEx, showing
		/// FormLoading while it runs.
		/// </summary>
		private void toolStripMenuSaveExcel_Click(object sender, System.EventArgs e)
		{
			FormLoading vFormLoading = null;
			try
			{
				if (table.RowCount==0)
				{
					return;
				}
				// Excel must be installed because the export drives it through COM.
				if(Type.GetTypeFromProgID("Excel.Application")==null)
				{
					Extensions.MsgBox.Show(this,"Excelがインストールされていません。","エラー");
					return;
				}
				
				SaveFileDialog vSFD = new SaveFileDialog();
 				//ファイル名
				vSFD.FileName = System.DateTime.Now.ToString("yyyyMMdd");
				//初期表示
				vSFD.InitialDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.DesktopDirectory );
				//ファイルのフィルタを設定します
				vSFD.Filter = "xlsxファイル(*.xlsx;*.xls)|*.xlsx;*.xls|すべてのファイル(*.*)|*.*";
				//フィルタの初期値を設定します
				vSFD.FilterIndex = 0;
				//タイトルを設定
				vSFD.Title = "保存先のファイルを選択してください";
				//前回のパスを復元するか。
				vSFD.RestoreDirectory = true;
				//上書き時の注意
				vSFD.OverwritePrompt = true;
				//無かったら注意
				vSFD.CheckPathExists = true;
				vSFD.CheckFileExists = false;
				//何も入力してないとき、拡張子自動付加有無
				vSFD.AddExtension = true;
				vSFD.DefaultExt = "xlsx";
				//ダイアログを表示し、[保存]ボタンが押されたかを調べます
				if ( vSFD.ShowDialog() == DialogResult.OK )
				{
					//待機画面構築
					vFormLoading = new FormLoading();
					vFormLoading.Show();
					vFormLoading.Refresh();
					vFormLoading.Select();
					Extensions.ExcelFile vExcelFile = new Extensions.ExcelFile();
					// The exporter reads rows straight from this form's table instead of taking a
					// copy.
					vExcelFile.table=this.table;
					vExcelFile.OutPutEx(vSFD.FileName);
					vFormLoading.Close();
					Extensions.MsgBox.Show(this,"終了しました。");
				}
			}
			catch (Exception ex)
			{
				// The waiting window is closed before the error is shown.
				if (vFormLoading != null)
					vFormLoading.Close();
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return ;
			}
		}

		/// <summary>
		/// Exports the current table to a tab-separated file through TSV.OutPutEx, showing
		/// FormLoading while it runs. Excel is not needed for this path.
		/// </summary>
		private void toolStripMenuSaveTSV_Click(object sender, System.EventArgs e)
		{
			FormLoading vFormLoading = null;
			try
			{
				if (table.RowCount==0)
				{
					return;
				}
				
				SaveFileDialog vSFD = new SaveFileDialog();
				//ファイル名
				vSFD.FileName = System.DateTime.Now.ToString("yyyyMMdd");
				//初期表示
				vSFD.InitialDirectory = Environment.GetFolderPath(
					Environment.SpecialFolder.DesktopDirectory );
				//ファイルのフィルタを設定します
				vSFD.Filter = "タブ区切り形式ファイル(*.tsv)|*.tsv|すべてのファイル(*.*)|*.*";
				//フィルタの初期値を設定します
				vSFD.FilterIndex = 0;
				//タイトルを設定
				vSFD.Title = "保存先のファイルを選択してください";
				//前回のパスを復元するか。
				vSFD.RestoreDirectory = true;
				//上書き時の注意
				vSFD.OverwritePrompt = true;
				//無かったら注意
				vSFD.CheckPathExists = true;
				vSFD.CheckFileExists = false;
				//何も入力してないとき、拡張子自動付加有無
				vSFD.AddExtension = true;
				// DefaultExt adds ".tsv" when the user types a name without an extension.
				vSFD.DefaultExt = "tsv";
				//ダイアログを表示し、[保存]ボタンが押されたかを調べます
				if ( vSFD.ShowDialog() == DialogResult.OK )
				{
					//待機画面構築
					vFormLoading = new FormLoading();
					vFormLoading.Show();
					vFormLoading.Refresh();
					vFormLoading.Select();
					Extensions.TSV vTSV = new Extensions.TSV();
					vTSV.table=this.table;
					vTSV.OutPutEx(vSFD.FileName);
					vFormLoading.Close();
					Extensions.MsgBox.Show(this,"終了しました。");
				}
			}
			catch (Exception ex)
			{
				// The waiting window is closed before the error is shown.
				if (vFormLoading != null)
					vFormLoading.Close();
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return;
			}
		}

		/// <summary>
		/// Replaces the whole list with the contents of one saved Excel or TSV file. The importer
		/// fills the table directly, so UpdateTable is not used here.
		/// </summary>
		private void toolStripMenuLoad_Click(object sender, System.EventArgs e)
		{
			FormLoading vFormLoading = null;
			try
			{
				OpenFileDialog vOfd = new OpenFileDialog();
				//ダイアログのタイトル
				vOfd.Title="読み込むファイル";
				//ダイアログを表示するフォルダを指定する
				vOfd.InitialDirectory =
					Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				vOfd.FileName="";
				vOfd.Filter = "Excel/タブ区切りファイル(*.xlsx;*.xls;*.tsv)|*.xlsx;*.xls;*.tsv|すべてのファイル(*.*)|*.*";	//フィルタ機能
				vOfd.FilterIndex = 1;					//最初に表示するフィルタ番号
				vOfd.RestoreDirectory =true;			//起動時ディレクトリを現ディレクトリにする。
				// Multiselect is on, but only vOfd.FileName, the first chosen file, is imported.
				vOfd.Multiselect = true;				//ファイル複数選択許可
				vOfd.ShowHelp = false;
				vOfd.ShowReadOnly = true;				//[読み取り専用]チェックボックスを表示
				vOfd.ReadOnlyChecked = true;			//[読み取り専用]チェックボックスで"しない"=false、"する"=true
				vOfd.DereferenceLinks =  false;			// [OK]ボタンをクリックしたとき、シンボリック リンクをたどるか
				if ( vOfd.ShowDialog() == DialogResult.OK )
				{
					// The old rows and the ID counter are cleared before the import starts. If
					// Excel turns out to be missing or the import throws, the table is left empty.
					table.TableModel = new TableModel();
					LastID = 0;
					//待機画面構築
					vFormLoading = new FormLoading();
					vFormLoading.Show();
					vFormLoading.Refresh();
					vFormLoading.Select();
					// The extension match is exact. A name ending in ".XLSX" or ".TSV" falls
					// through both branches and leaves the table empty, yet the run still reports
					// that it finished.
					if(Path.GetExtension(vOfd.FileName)==".xls" || Path.GetExtension(vOfd.FileName)==".xlsx")
					{
						if( Type.GetTypeFromProgID("Excel.Application") == null )
						{
							vFormLoading.Close();
							Extensions.MsgBox.Show(this,"Excelがインストールされていません。","エラー");
							return;
						}
						Extensions.ExcelFile vExcelFile = new Extensions.ExcelFile();
						vExcelFile.table = this.table;
						vExcelFile.InPutEx(vOfd.FileName);
					}
					else if(Path.GetExtension(vOfd.FileName)==".tsv")
					{
						Extensions.TSV vTSV = new Extensions.TSV();
						vTSV.table = this.table;
						vTSV.InPutEx(vOfd.FileName);
					}
					vFormLoading.Close();
					//コンテキストメニュー表示
					table.ContextMenuStrip = contextMenuStrip1;
					Extensions.MsgBox.Show(this,"終了しました。");
				}
				vOfd.Dispose();
			}
			catch (Exception ex)
			{
				// The waiting window is closed before the error is shown.
				if (vFormLoading != null)
					vFormLoading.Close();
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return;
			}
		}

		/// <summary>
		/// Accepts a drag only when it carries file paths, so dropped text or other data is
		/// refused.
		/// </summary>
		private void table_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) 
			{
				e.Effect = DragDropEffects.All;
			} 
			else 
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Dropped paths go through the same LoadFiles and UpdateTable path as the File button and
		/// are appended to the list. This handler has no try block, so errors are not caught here.
		/// </summary>
		private void table_DragDrop(object sender, DragEventArgs e)
		{
			string[] vDroppedFiles = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			Extensions.PrintItemSet vItemSet = new Extensions.PrintItemSet();
			this.UpdateTable(vItemSet.LoadFiles(vDroppedFiles));
		}

		/// <summary>
		/// Checks column 1 on every row. The reverse loop order has no effect on the result.
		/// </summary>
		private void buttonXPAllCheck_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.table.RowCount==0)
				{
					return;
				}
				for(int i=this.table.TableModel.Rows.Count-1;i>=0;i--)
				{
					if(this.table.TableModel[i,1].CheckState==CheckState.Unchecked)
					{
						this.table.TableModel[i,1].CheckState=CheckState.Checked;
					}
				}
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return;
			}
		}

		/// <summary>
		/// Clears column 1 on every row. Column 10 is left alone.
		/// </summary>
		private void buttonXPAllClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.table.RowCount==0)
				{
					return;
				}
				for(int i=this.table.TableModel.Rows.Count-1;i>=0;i--)
				{
					if(this.table.TableModel[i,1].CheckState==CheckState.Checked)
					{
						this.table.TableModel[i,1].CheckState=CheckState.Unchecked;
					}
				}
			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return;
			}
		}

		/// <summary>
		/// Gives Shift-click range checking. When a column-1 box changes while Shift is held, and
		/// the previously clicked cell was also in column 1 with the same state, every row between
		/// the two clicks takes that state.
		/// </summary>
		private void table_CellPropertyChanged(object sender, XPTable.Events.CellEventArgs e)
		{
			try
			{
				// チェックは本来CellMouseDown入れたかったが、CellMouseDownからCellMouseUp
				// ぐらいであれば、チェックボックスON/OFFだけしかしないので、実装しました。
				//shiftがおされてて
				if(e.Column==1 && (Control.ModifierKeys & Keys.Shift)==Keys.Shift)
				{
					CellPos vCellPos = table.SecondLastSelectedMouseCell;
					//前回がチェック列で
					if(vCellPos.Column==1)
					{
						//今回のクリック状態が前回とおなじ時
						if(this.table.TableModel[vCellPos].CheckState==this.table.TableModel[e.Row,e.Column].CheckState)
						{
							int vStartRow=0;
							int vEndRow=0;
							if(vCellPos.Row>e.Row)
							{
								vStartRow=e.Row;
								vEndRow=vCellPos.Row;
							}
							else
							{
								vStartRow=vCellPos.Row;
								vEndRow=e.Row;
							}
							// The upper bound is excluded, but both clicked rows already hold the
							// state. Example: a click on row 2, then a Shift-click on row 6 that
							// checks it. Rows 2..5 are set, and row 6 was set by the click itself.
							for(int i=vStartRow;i<vEndRow;i++)
							{
								this.table.TableModel[i,e.Column].CheckState=this.table.TableModel[e.Row,e.Column].CheckState;
							}
						}
					}
				}

			}
			catch (Exception ex)
			{
				Extensions.MsgBox.Show(this,ex.Message,"エラー");
				return;
			}
		}

		/// <summary>
		/// One tooltip covers the whole table, so each cell entered replaces it with that cell's
		/// text, which helps with long paths.
		/// </summary>
		private void table_CellMouseEnter(object sender, CellMouseEventArgs e)
		{
			// マウスがセルに入った時
			this.toolTip1.SetToolTip(this.table,e.Cell.Text);
		}
	}
}
