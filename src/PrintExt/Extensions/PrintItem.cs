/*
 * Holds one row of a list: an ID, a file's path, name and extension, an application's path,
 * executable and name, a command line and a log. All of these are plain get/set properties with no
 * checks. Every string starts as "" and ID starts as 0, but the setters store whatever they are
 * given, null included.
 */
using System;

namespace PrintExt.Extensions
{
	/// <summary>
	/// 一覧の1行分の情報。文字列は""から始まる
	/// </summary>
	public class PrintItem
	{
		private int _ID = 0;
		private string _FullPath = "";
		private string _FileName = "";
		private string _Ext = "";
		private string _AppFullPath = "";
		private string _AppExe = "";
		private string _AppName = "";
		private string _CommandLine = "";
		private string _Log = "";

		public PrintItem()
		{
		}

		public int ID
		{
			get { return this._ID; }
			set { this._ID = value; }
		}

		public string FullPath
		{
			get { return this._FullPath; }
			set { this._FullPath = value; }
		}

		public string FileName
		{
			get { return this._FileName; }
			set { this._FileName = value; }
		}

		public string Ext
		{
			get { return this._Ext; }
			set { this._Ext = value; }
		}

		public string AppFullPath
		{
			get { return this._AppFullPath; }
			set { this._AppFullPath = value; }
		}

		public string AppExe
		{
			get { return this._AppExe; }
			set { this._AppExe = value; }
		}

		public string AppName
		{
			get { return this._AppName; }
			set { this._AppName = value; }
		}

		public string CommandLine
		{
			get { return this._CommandLine; }
			set { this._CommandLine = value; }
		}

		public string Log
		{
			get { return this._Log; }
			set { this._Log = value; }
		}
	}
}
