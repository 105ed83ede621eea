/*
 * Turns dropped files and folders into PrintItem records and describes the grid columns that show
 * them. LoadFiles expands folders recursively and hands each path to GetPrintItem. GetPrintItem
 * fills the name and extension fields and, for extensions outside a fixed list, asks the shell and
 * the registry which program opens the file and with what command line. GetColumn builds eleven
 * columns in the order that PROCEDURE_POS numbers them.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace PrintExt.Extensions
{
	/// <summary>
	/// PrintItemのコレクションクラス
	/// </summary>
	public class PrintItemSet
	{
		/// <summary>
		/// 列のポジション
		/// </summary>
		public enum PROCEDURE_POS : int
		{
			/// <summary>
			/// Values run from 0 to 10 and match the order of the columns passed to ColumnModel in
			/// GetColumn, so reordering one without the other misaligns them.
			/// </summary>
			IDPos = 0,
			selectPos,
			FullPathPos,
			FileNamePos,
			ExtPos,
			AppFullPathPos,
			AppExePos,
			AppNamePos,
			CommandLinePos,
			LogPos,
			updatePos
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PrintItemSet()
		{

		}

		/// <summary>
		/// Dic hands out this dictionary itself, and its setter replaces the whole dictionary.
		/// </summary>
		private Dictionary<int, PrintItem> _Dic = new Dictionary<int, PrintItem>();
		/// <summary>
		/// _Dicと同じ内容をもつDictionary
		/// </summary>
		public Dictionary<int, PrintItem> Dic
		{
			get
			{
				return this._Dic;
			}
			set
			{
				this._Dic = value;
			}
		}

		/// <summary>
		/// PrintItemのコレクションを
		/// テーブルに表示するためのカラムモデルを作成する
		/// </summary>
		/// <returns></returns>
		public XPTable.Models.ColumnModel GetColumn()
		{
			try
			{
				// ID
				XPTable.Models.NumberColumn colID = new XPTable.Models.NumberColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Left,
					Text = "ID",
					ToolTipText = "ID",
					Width = 40,
					Visible = false,
					Editable = false
				};
				// 選択
				XPTable.Models.CheckBoxColumn colChekFlg = new XPTable.Models.CheckBoxColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Center,
					DrawText = false,
					Text = "削除",
					ToolTipText = "削除",
					Width = 40,
					Visible = true
				};
				// フルパス
				XPTable.Models.TextColumn colFullPath = new XPTable.Models.TextColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Left,
					Text = "ファイル名（フルパス）",
					ToolTipText = "ファイルのフルパス",
					Width = 200,
					Visible = false,
					Editable = false
				};
				// ファイル名
				XPTable.Models.TextColumn colFileName = new XPTable.Models.TextColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Left,
					Text = "ファイル名",
					ToolTipText = "ファイルの名前",
					Width = 200,
					Visible = true,
					Editable = false
				};
				// 拡張子
				XPTable.Models.TextColumn colFileExt = new XPTable.Models.TextColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Left,
					Text = "拡張子",
					ToolTipText = "拡張子",
					Visible = false,
					Width = 60,
					Editable = false
				};
				// アプリケーション（フルパス）
				XPTable.Models.TextColumn colAppFullPath = new XPTable.Models.TextColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Left,
					Text = "アプリケーション名（フルパス）",
					ToolTipText = "アプリケーションのファイル名（フルパス）",
					Visible = false,
					Width = 200,
					Editable = false
				};
				// アプリケーション（EXE）
				XPTable.Models.TextColumn colAppExe = new XPTable.Models.TextColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Left,
					Text = "アプリケーション名（EXE）",
					ToolTipText = "アプリケーションのファイル名（EXE）",
					Visible = false,
					Width = 100,
					Editable = false
				};
				// アプリケーション名
				XPTable.Models.TextColumn colAppName = new XPTable.Models.TextColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Left,
					Text = "アプリケーション名",
					ToolTipText = "アプリケーションのファイル名",
					Visible = true,
					Width = 100,
					Editable = false
				};
				// コマンドライン
				XPTable.Models.TextColumn colCommandLine = new XPTable.Models.TextColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Left,
					Text = "コマンドライン",
					ToolTipText = "コマンドライン",
					Visible = false,
					Width = 200,
					Editable = false
				};
				// ログ
				XPTable.Models.TextColumn colLog = new XPTable.Models.TextColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Left,
					Text = "ログ",
					ToolTipText = "ログ",
					Visible = true,
					Width = 600,
					Editable = false
				};
				// 更新
				XPTable.Models.CheckBoxColumn colUpdateFlg = new XPTable.Models.CheckBoxColumn()
				{
					Alignment = XPTable.Models.ColumnAlignment.Center,
					DrawText = false,
					Text = "更新",
					ToolTipText = "更新",
					Width = 60,
					Visible = false
				};

				#region カラムモデル

				// Array order fixes column order; hidden columns such as ID, full path and command
				// line still take their positions.
				XPTable.Models.ColumnModel colModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] { 
						colID,
						colChekFlg,
						colFullPath,
						colFileName,
						colFileExt,
						colAppFullPath,
						colAppExe,
						colAppName,
						colCommandLine,
						colLog,
						colUpdateFlg
				});
				#endregion カラムモデル

				return colModel;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// PrintItemのコレクションを読み込む
		/// </summary>
		/// <param name="FileNames">ドラッグされたファイル</param>
		/// <returns>PrintItemのコレクション</returns>
		public Dictionary<int, PrintItem> LoadFiles(string[] FileNames)
		{
			// An empty array returns null rather than an empty dictionary.
			if (FileNames.Length.Equals(0))
				return null;

			// Keys are dic.Count at the moment of insertion, so they run without gaps; for
			// example, a file followed by a folder holding two files gives keys 0, 1 and 2.
			Dictionary<int, PrintItem> dic = new Dictionary<int, PrintItem>();
			for (int count = 0; count < FileNames.Length; count++)
			{
				//ディレクトリも回せるように
				if (System.IO.Directory.Exists(FileNames[count]))
				{
					// AllDirectories walks every subfolder, so only files are added and never
					// folders; an empty folder adds nothing.
					string[] dFiles = System.IO.Directory.GetFiles(FileNames[count], "*", System.IO.SearchOption.AllDirectories);
					if (dFiles.Length.Equals(0))
						continue;
					for (int dCount = 0; dCount < dFiles.Length; dCount++)
						dic.Add(dic.Count, this.GetPrintItem(dFiles[dCount]));
				}
				else
					dic.Add(dic.Count, this.GetPrintItem(FileNames[count]));
			}
			return dic;
		}
		/// <summary>
		/// ファイル名からPrintItemを作成する
		/// </summary>
		/// <param name="FileName">ドラッグされたファイル</param>
		/// <returns></returns>
		public PrintItem GetPrintItem(string FileName)
		{
			// An empty path returns null, and LoadFiles stores that null as a value.
			if (FileName.Equals(""))
				return null;

			PrintItem Item = new PrintItem();

			//フルパス
			Item.FullPath = FileName;
			//ファイル名
			Item.FileName = System.IO.Path.GetFileName(FileName);
			//拡張子
			Item.Ext = System.IO.Path.GetExtension(FileName);
			// The match ignores case, so ".EXE" or ".LNK" also gets empty fields.
			switch (Item.Ext.ToLower())
			{
				// Shortcuts, executables, libraries, batch files and .db files skip the
				// association lookup and get empty application fields.
				case ".lnk":
				case ".dll":
				case ".exe":
				case ".com":
				case ".bat":
				case ".db":
					Item.AppFullPath = "";
					Item.AppExe = "";
					Item.AppName = "";
					Item.CommandLine = "";
					break;
				// Every other extension, including none, goes through all three lookups;
				// FindAssociatedExecutable receives the full path, not just the extension.
				default:
					//アプリケーションフルパス
					Item.AppFullPath = PrintItemSet.FindAssociatedExecutable(FileName);
					//アプリケーションEXE
					Item.AppExe = System.IO.Path.GetFileName(Item.AppFullPath);
					//アプリケーション名
					Item.AppName = this.GetAppName(Item.Ext);

					//コマンドライン
					Item.CommandLine = GetExtApPath(FileName);
					break;
			}

			return Item;
		}

		/// <summary>
		/// 拡張子からアプリケーション名を取得する
		/// </summary>
		/// <param name="_Ext"></param>
		/// <returns></returns>
		private string GetAppName(string _Ext)
		{
			// Matching is done on the lowercase form, so ".XLSX" maps like ".xlsx"; any unlisted
			// extension, including an empty one, gives an empty string.
			switch (_Ext.ToLower())
			{
				case ".xls":
				case ".xlsx":
					return "Microsoft Excel";
				case ".doc":
				case ".docx":
					return "Microsoft Word";
				case ".ppt":
				case ".pptx":
					return "Microsoft PowerPoint";
				case ".pdf":
					return "Adobe Acrobat";
				case ".bmp":
					return "画像ファイル（bmp）";
				case ".gif":
					return "画像ファイル（gif）";
				case ".tif":
				case ".tiff":
					return "画像ファイル（tif）";
				case ".jpg":
				case ".jpeg":
					return "画像ファイル（jpg）";
				case ".png":
					return "画像ファイル（png）";
				case ".txt":
					return "テキストファイル";
				default:
					return "";
			}
		}

		/// <summary>
		/// Tries the user's Explorer choice first: the Application value, or else the newest
		/// OpenWithList entry, whose Applications\...\shell\open\command is then read. Any
		/// exception in that chain switches to the extension's ProgID command in the catch block.
		/// </summary>
		private string GetExtApPath(string fpath)
		{
			string ext = System.IO.Path.GetExtension(fpath);
			// A file without an extension has an empty extension, which becomes "." here.
			if (!ext.StartsWith("."))
				ext = "." + ext;
			string cmdLine = "";
			string appName = "";
			Microsoft.Win32.RegistryKey regkey = null;

			// 拡張子が関連付けられているかの確認
			try
			{
				regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
				String.Format("Software\\Microsoft\\Windows\\CurrentVersion" +
				"\\Explorer\\FileExts\\{0}", ext));
				if (regkey != null)
				{
					appName = (string)regkey.GetValue("Application");
					regkey.Close();
				}
				// With no FileExts key appName stays empty; if the key lacks an Application value,
				// appName is null and this call throws, which also leads to the fallback.
				if (appName.Equals(""))
				{
					regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
					   String.Format("Software\\Microsoft\\Windows\\CurrentVersion" +
					   "\\Explorer\\FileExts\\{0}\\OpenWithList", ext));
					if (regkey != null)
					{
						String mru = (string)regkey.GetValue("MRUList");
						// The first character of MRUList names the value that holds the most
						// recently used application; for example, MRUList "ba" reads value "b".
						appName = (string)regkey.GetValue(mru.Substring(0, 1));
						regkey.Close();
					}
					else
					{
						// Without an OpenWithList key, the throw jumps straight to the fallback.
						throw new Exception();
					}
				}
				if (!appName.Equals(""))
				{
					regkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(
					String.Format("Applications\\{0}\\shell\\open\\command", appName));
					if (regkey != null)
					{
						// Reads the key's default value, or an empty string if it is unset.
						cmdLine = (string)regkey.GetValue("", "");
						regkey.Close();
					}
					else
					{
						//関連付けられていない
						throw new Exception();
					}
				}
				else
				{
					//関連付けられていない
					throw new Exception();
				}
			}
			catch
			{
				// A key still open when a lookup failed, e.g. an OpenWithList without MRUList.
				if (regkey != null)
					regkey.Close();
				// Fallback reads the extension's default ProgID and then that ProgID's open
				// command; if either key is missing, cmdLine stays empty. A file without an extension
				// has no class key, as on Windows (Mono's registry would open its root for ".").
				regkey = ext == "." ? null : Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ext);
				if (regkey != null)
				{
					String str = (string)regkey.GetValue("");
					regkey.Close();
					regkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(
						String.Format("{0}\\shell\\open\\command", str));
					if (regkey != null)
					{
						cmdLine = (string)regkey.GetValue("", "");
						regkey.Close();
					}
				}
			}

			// 文字列にファイル名を挿入するかの確認
			cmdLine = cmdLine.Replace("\"%1\"", "\"" + fpath + "\"");
			// The quoted form is replaced first so that "%1" is not quoted twice; for example,
			// notepad.exe %1 with C:\a b.txt becomes notepad.exe "C:\a b.txt", and an empty
			// command stays empty.
			cmdLine = cmdLine.Replace("%1", "\"" + fpath + "\"");

			return cmdLine;
		}


		/// 共通
		[System.Runtime.InteropServices.DllImport("Shlwapi.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, [System.Runtime.InteropServices.Out] System.Text.StringBuilder pszOut, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref uint pcchOut);

		/// 共通
		/// AssocQueryStringのflags
		[Flags]
		private enum AssocF
		{
			/// <summary>
			/// Mirrors the shell's ASSOCF flag bits; only Init_IgnoreUnknown is passed in this
			/// class.
			/// </summary>
			None = 0,
			Init_NoRemapCLSID = 0x1,
			Init_ByExeName = 0x2,
			Open_ByExeName = 0x2,
			Init_DefaultToStar = 0x4,
			Init_DefaultToFolder = 0x8,
			NoUserSettings = 0x10,
			NoTruncate = 0x20,
			Verify = 0x40,
			RemapRunDll = 0x80,
			NoFixUps = 0x100,
			IgnoreBaseClass = 0x200,
			Init_IgnoreUnknown = 0x400,
			Init_FixedProgId = 0x800,
			IsProtocol = 0x1000,
			InitForFile = 0x2000,
		}

		/// 共通
		/// AssocQueryStringのASSOCSTR
		private enum AssocStr
		{
			/// <summary>
			/// Members count up from 1 in ASSOCSTR order, so Executable is 2 and is the only one
			/// used here.
			/// </summary>
			Command = 1,
			Executable,
			FriendlyDocName,
			FriendlyAppName,
			NoOpen,
			ShellNewValue,
			DDECommand,
			DDEIfExec,
			DDEApplication,
			DDETopic,
			InfoTip,
			QuickTip,
			TileInfo,
			ContentType,
			DefaultIcon,
			ShellExtension,
			DropTarget,
			DelegateExecute,
			SupportedUriProtocols,
			Max,
		}

		/// <summary>
		/// ファイルを開くのに使うアプリケーション名を取得
		/// </summary>
		public static string FindAssociatedExecutable(string extName)
		{
			// The first call passes no buffer, so size only receives the needed length in
			// characters; the second call fills a buffer of that length. When size stays zero, an
			// empty string is returned without the second call.
			uint size = 0;
			// バイト数を取得
			AssocQueryString(AssocF.Init_IgnoreUnknown, AssocStr.Executable, extName, null, null, ref size);

			if (size == 0)
				return string.Empty;

			System.Text.StringBuilder builder = new System.Text.StringBuilder((int)size);
			// アプリケーション名を取得
			AssocQueryString(AssocF.Init_IgnoreUnknown, AssocStr.Executable, extName, null, builder, ref size);
			return builder.ToString();
		}
	}
}
