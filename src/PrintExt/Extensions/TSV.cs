/*
 * Copies rows between the table property and a Shift_JIS tab-separated file. OutPutEx walks the
 * table's columns and rows and turns each cell into text according to its column type. It builds
 * the whole file in memory as a header line of captions plus one CRLF-ended line per row, and only
 * then writes it. InPutEx reads a file of that shape back, skips its first line, maps each other
 * line's fields into a PrintItem and appends an eleven-cell row built from it. Both methods record
 * the given path and rethrow any exception.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using XPTable.Editors;
using XPTable.Models;

namespace PrintExt.Extensions
{
    public class TSV
    {
        #region TSVComment
        // --------------------------------------------------
        // SJISのtsvファイルのインポート/エクスポートを行うクラス
        // --------------------------------------------------
        #endregion
		
        #region TSVDefine
        // --------------------------------------------------
        // ユーザー定義定数
        // --------------------------------------------------
        #endregion




        #region TSVVariableDefine
        // --------------------------------------------------
        // ユーザー定義Prop                                
        // --------------------------------------------------
        //データシート関連
        private int _LastRow = 1;             //TSVのデータ終了行
        private int _LastColumn = 1;          //TSVのデータ終了列
        /// <summary>
        /// Both methods read from and fill this table; until a caller assigns another through the
        /// table property, it is this empty instance.
        /// </summary>
        private XPTable.Models.Table _table = new XPTable.Models.Table();

		/// <summary>
		/// Holds the path given to the latest OutPutEx or InPutEx call.
		/// </summary>
		private string _FileName = "";
		#endregion
		
        #region TSVConstructor の Summary です
        public TSV()
        {
        }

        #endregion



        #region TSVProperty
        // --------------------------------------------------
        // プロパティ
        // --------------------------------------------------
        private int LastRow
        {
            get{return _LastRow;}
            set{_LastRow = value;}
        }
        private int LastColumn
        {
            get{return _LastColumn;}
            set{_LastColumn = value;}
        }

		public XPTable.Models.Table table
		{
            get { return this._table; }
            set { this._table = value; }
		}

		private string FileName
		{
			get{return _FileName;}
			set{_FileName = value;}
		}

        #endregion





        #region public function OutputEx
		/// <summary>
		/// Returns true once the file is written and rethrows every failure, so false is never
		/// returned. The parameter shadows the field of the same name, and it is the parameter that
		/// names the file to overwrite.
		/// </summary>
		public bool OutPutEx(string _FileName)
		{

            this.FileName = _FileName;
            try
            {
                StreamWriter objWriter;
                string sAppendLine = "";
                string str;
                // Row starts at -1 so the first pass writes the header line from each column's
                // Text before data rows 0 to Count-1; a table with no rows still gets its header.
                int row;
                int col;
                //
                for (row = -1; row < this.table.TableModel.Rows.Count; ++row)
                {
                    for (col = 0; col < this.table.ColumnCount; ++col)
                    {
                        if (row == -1)
                        {
                            sAppendLine += this.table.ColumnModel.Columns[col].Text + "\t";
                        }
                        else
                        {
                            // The column's type picks the branch; a column of any other type adds
                            // nothing to the line, not even its tab.
                            if (this.table.ColumnModel.Columns[col] is XPTable.Models.TextColumn)
                            {
                                str = this.table.TableModel[row, col].Text.ToString();
                                // Line breaks are dropped rather than escaped, because a CR or LF
                                // inside a field would end the record early when InPutEx reads
                                // line by line; "a\r\nb" is written as "ab".
                                str = str.Replace("\r\n", "");
                                str = str.Replace("\r", "");
                                str = str.Replace("\n", "");
                                //
                                sAppendLine += str + "\t";
                            }
                            else if (this.table.ColumnModel.Columns[col] is XPTable.Models.CheckBoxColumn)
                            {
                                // Check box cells write the ToString of Data instead of Text, so
                                // Data must not be null here.
                                sAppendLine += this.table.TableModel[row, col].Data.ToString() + "\t";
                            }
                            else if (this.table.ColumnModel.Columns[col] is XPTable.Models.ComboBoxColumn)
                            {
                                sAppendLine += this.table.TableModel[row, col].Text.ToString() + "\t";
                            }
                            else if (this.table.ColumnModel.Columns[col] is XPTable.Models.DateTimeColumn)
                            {
                                // A null value, DateTime.MinValue, or any time on or before the
                                // cutoff below becomes an empty field. Later values are formatted
                                // with the invariant culture, so the current culture's separators
                                // and calendar do not apply.
                                if (this.table.TableModel[row, col].Data != null)
                                {
                                    // The cast needs Data to hold a DateTime; any other type
                                    // throws, and the catch rethrows it.
                                    DateTime dt = (DateTime)this.table.TableModel[row, col].Data;

                                    if (dt == DateTime.MinValue)
                                    {
                                        sAppendLine += "\t";
                                    }
                                    else
                                    {
                                        if (dt <= new DateTime(1900, 1, 1, 0, 0, 0))
                                        {
                                            sAppendLine += "\t";
                                        }
                                        else
                                        {
                                            // 西暦を明示的に出力する
                                            sAppendLine += dt.ToString("yyyy/MM/dd", DateTimeFormatInfo.InvariantInfo) + "\t";
                                        }
                                    }
                                }
                                else
                                {
                                    sAppendLine += "\t";
                                }
                            }
                            else if (this.table.ColumnModel.Columns[col] is XPTable.Models.DropDownColumn)
                            {
                                sAppendLine += this.table.TableModel[row, col].Text.ToString() + "\t";
                            }
                            else if (this.table.ColumnModel.Columns[col] is XPTable.Models.NumberColumn)
                            {
                                // As with check boxes, the raw Data value is written, so it must
                                // not be null.
                                sAppendLine += this.table.TableModel[row, col].Data.ToString() + "\t";
                            }
                        }
                    }
                    // 末尾のタブ文字は消す
                    if (sAppendLine.Substring(sAppendLine.Length - 1, 1) == "\t")
                    {
                        // Only the last tab is cut: cells giving "a" and "" build "a\t\t", which
                        // becomes "a\t", so an empty final field survives. Because sAppendLine
                        // also holds every earlier line, the check sees only the end of the
                        // current line.
                        sAppendLine = sAppendLine.Substring(0, sAppendLine.Length - 1);
                    }
                    sAppendLine += "\r\n";
                }

                // The text is complete before the file is opened, so a failure while reading cells
                // leaves an existing file as it was.
                Encoding enc = Encoding.GetEncoding("Shift_JIS");

                // The false argument overwrites an existing file.
                objWriter = new StreamWriter(_FileName, false, enc);
                // The file ends with the last row's CRLF.
                objWriter.Write(sAppendLine);
                objWriter.Close();
                return true;
            }
            catch (System.Exception er)
            {
                throw er;
            }
		}
        #endregion
		

        #region public function InputEx
		/// <summary>
		/// Adds rows after those already in the table without removing any, so loading the same
		/// file twice gives every data line twice.
		/// </summary>
		public bool InPutEx(string _FileName)
		{
            this.FileName = _FileName;
            try
            {
                // Redraw stays suspended while rows are added; EndUpdate is reached on both the
                // success and the failure path.
                this.table.BeginUpdate();
                int intLineNum = 0;
                // intLineNum only tells the header from data lines. recount counts data rows added
                // by this call and starts at 0 each time, so IDs restart at 0 even when the table
                // already has rows.
                int recount = 0;

                StreamReader objReader = new StreamReader(_FileName, Encoding.GetEncoding("Shift-JIS"));
                // Peek returns -1 at end of stream, which ends the loop; an empty file adds no
                // rows.
                while (objReader.Peek() >= 0)
                {
                    // Split keeps empty fields, so "x\t\ty" gives three items with an empty middle
                    // one; fields past the eleventh match no case and are ignored.
                    string[] getColumn = objReader.ReadLine().Split('\t');
                    // The first line is taken as the header that OutPutEx writes and is skipped
                    // whatever it holds.
                    if (intLineNum == 0)
                    {
                        intLineNum++;
                    }
                    else
                    {
                        // Each line starts from an empty item, so fields it lacks stay empty.
                        PrintItem pItem = new PrintItem();
                        for (int i = 0; i < getColumn.Length; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    // The file's first field is not read; ID is the running count,
                                    // so the second data line gets 1.
                                    pItem.ID = recount;
                                    break;
                                // The second and eleventh fields are read but dropped.
                                case 1:
                                    break;
                                case 2:
                                    pItem.FullPath = getColumn[i];
                                    break;
                                case 3:
                                    pItem.FileName = getColumn[i];
                                    break;
                                case 4:
                                    pItem.Ext = getColumn[i];
                                    break;
                                case 5:
                                    pItem.AppFullPath = getColumn[i];
                                    break;
                                case 6:
                                    pItem.AppExe = getColumn[i];
                                    break;
                                case 7:
                                    pItem.AppName = getColumn[i];
                                    break;
                                case 8:
                                    pItem.CommandLine = getColumn[i];
                                    break;
                                case 9:
                                    pItem.Log = getColumn[i];
                                    break;
                                case 10:
                                    break;
                            }
                        }

                        // The cells follow the file's field order, with the running count first
                        // and false in the second and eleventh positions.
                        XPTable.Models.Cell[] rc = {
                                                      new XPTable.Models.Cell(recount),
                                                      new XPTable.Models.Cell(false),
                                                      new XPTable.Models.Cell(pItem.FullPath),
                                                      new XPTable.Models.Cell(pItem.FileName),
                                                      new XPTable.Models.Cell(pItem.Ext),
                                                      new XPTable.Models.Cell(pItem.AppFullPath),
                                                      new XPTable.Models.Cell(pItem.AppExe),
                                                      new XPTable.Models.Cell(pItem.AppName),
                                                      new XPTable.Models.Cell(pItem.CommandLine),
                                                      new XPTable.Models.Cell(pItem.Log),
                                                      new XPTable.Models.Cell(false)
                                                   };
                        XPTable.Models.Row r = new XPTable.Models.Row(rc);
                        table.TableModel.Rows.Add(r);
                        recount++;
                        intLineNum++;
                    }
                }

                objReader.Close();
                this.table.EndUpdate();
                return true;
            }
            catch (System.Exception er)
            {
                // Redraw is let go again when a line cannot be read or added.
                this.table.EndUpdate();
                throw er;
            }
		}
        #endregion
		

    }
}
