using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using XPTable.Models;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PrintExt.Tests
{
	/// <summary>
	/// Shows FormMain as Program builds it, clicks it as a user does, and answers the message boxes
	/// and file dialogs that its handlers open, from a timer on the UI thread.
	/// </summary>
	public sealed class Ui : IDisposable
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		public const string Spool = "/var/spool/printext";
		public readonly FormMain Form;
		/// <summary>The text of every message box shown, in order.</summary>
		public readonly List<string> Messages = new List<string>();
		/// <summary>The answer to yes/no boxes.</summary>
		public DialogResult Answer = DialogResult.Yes;
		/// <summary>What the next file or folder dialog is given: a path, or "a" "b" for several files.</summary>
		public string DialogAnswer;
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "printext-" + Guid.NewGuid().ToString("N"));
		readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		static Ui()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
		}

		public Ui()
		{
			Directory.CreateDirectory(Dir);
			Form = new FormMain();
			Form.Show();
			timer.Interval = 50;
			timer.Tick += delegate { AnswerDialogs(); };
			timer.Start();
			Pump();
		}

		public T Get<T>(string field)
		{
			return (T)typeof(FormMain).GetField(field, Any).GetValue(Form);
		}

		public Table Table
		{
			get { return Get<Table>("table"); }
		}

		/// <summary>The text of a column for every row, e.g. Column(3) for the file names.</summary>
		public string[] Column(int column)
		{
			return Enumerable.Range(0, Table.TableModel.Rows.Count).Select(r => Table.TableModel[r, column].Text).ToArray();
		}

		public void Click(string button)
		{
			object item = typeof(FormMain).GetField(button, Any).GetValue(Form);
			if (item is ToolStripItem)
				((ToolStripItem)item).PerformClick();
			else
				((Button)item).PerformClick();
			Pump();
		}

		/// <summary>A real mouse click (xdotool) at a point of a control, shift held if asked.</summary>
		public void MouseClick(Control control, Point point, bool shift = false)
		{
			Point p = control.PointToScreen(point);
			Xdotool("windowfocus --sync " + Form.Handle + " mousemove " + p.X + " " + p.Y);
			// Mono reads the shift key's state from the key events it has handled, one step at a time.
			if (shift)
				Xdotool("keydown shift");
			Xdotool("click 1");
			if (shift)
				Xdotool("keyup shift");
		}

		public void MouseMove(Control control, Point point)
		{
			Point p = control.PointToScreen(point);
			Xdotool("mousemove " + p.X + " " + p.Y);
		}

		void Xdotool(string args)
		{
			Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit();
			Pump(300);
		}

		public string File(string name, byte[] content)
		{
			string path = Path.Combine(Dir, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			System.IO.File.WriteAllBytes(path, content);
			return path;
		}

		/// <summary>Adds files to the list through the ファイル... button and its dialog.</summary>
		public void AddFiles(params string[] paths)
		{
			DialogAnswer = string.Join(" ", paths.Select(p => "\"" + p + "\""));
			Click("buttonXPFile");
		}

		public void Pump(int milliseconds = 100)
		{
			Stopwatch watch = Stopwatch.StartNew();
			do
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			while (watch.ElapsedMilliseconds < milliseconds);
		}

		void AnswerDialogs()
		{
			foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
			{
				FieldInfo text = open.GetType().GetField("msgbox_text", Any);
				FieldInfo owner = open.GetType().GetField("owner", Any);
				if (text != null && open.Visible && !open.IsDisposed && open.Tag == null)
				{
					open.Tag = this;
					Messages.Add((string)text.GetValue(open));
					Button[] buttons = (Button[])open.GetType().GetField("buttons", Any).GetValue(open);
					Later((buttons.FirstOrDefault(b => b != null && b.Text == Answer.ToString()) ?? buttons[0]).PerformClick);
				}
				else if (owner != null && open.Visible && DialogAnswer != null)
				{
					string answer = DialogAnswer;
					DialogAnswer = null;
					object dialog = owner.GetValue(open);
					if (dialog is FolderBrowserDialog)
					{
						((FolderBrowserDialog)dialog).SelectedPath = answer;
						Later(open.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick);
					}
					else
					{
						((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = answer;
						Later(((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick);
					}
				}
			}
		}

		/// <summary>
		/// Clicks after the timer's tick has returned: a click that opens another box inside the tick
		/// would stop the timer that must answer it.
		/// </summary>
		void Later(Action click)
		{
			Form.BeginInvoke(click);
		}

		/// <summary>Waits for CUPS to hand the jobs to the printer stand-in and gives their .info files' paths.</summary>
		public static string[] WaitForJobs(int count)
		{
			Stopwatch watch = Stopwatch.StartNew();
			string[] jobs;
			while ((jobs = Directory.GetFiles(Spool, "*.info")).Length < count && watch.ElapsedMilliseconds < 20000)
				Thread.Sleep(200);
			return jobs.OrderBy(j => j).ToArray();
		}

		public static void ClearSpool()
		{
			foreach (string f in Directory.GetFiles(Spool))
				System.IO.File.Delete(f);
		}

		public void Dispose()
		{
			timer.Stop();
			if (!Form.IsDisposed)
				Form.Dispose();
			Directory.Delete(Dir, true);
		}
	}
}
