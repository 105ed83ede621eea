// Stand-in for the TaskPaneControl library: a pane that shows one of its pages under a navigation bar.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ascend.Windows.Forms;

namespace TaskPaneControl
{
	public enum DisplayStyle
	{
		Flat,
		/// <summary>The bar casts a shadow on the page below it.</summary>
		Shadowed
	}

	/// <summary>How the navigation bar is drawn.</summary>
	public class NavigationPanelAppearance
	{
		DisplayStyle style;
		internal Control Owner;

		public DisplayStyle Style
		{
			get { return style; }
			set { style = value; Owner?.Invalidate(); }
		}
	}

	/// <summary>A page of a TaskPane.</summary>
	public class TaskPanePage : GradientPanel
	{
		string caption = "";

		/// <summary>The page's name, shown on the bar and in the list of pages.</summary>
		public string Caption
		{
			get { return caption; }
			set { caption = value ?? ""; Parent?.Invalidate(); }
		}

		public string Key { get; set; }
	}

	/// <summary>The pages of a TaskPane in list order; an added page joins the pane's controls.</summary>
	public class TaskPanePageCollection : Collection<TaskPanePage>
	{
		readonly TaskPane owner;

		internal TaskPanePageCollection(TaskPane owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, TaskPanePage item)
		{
			base.InsertItem(index, item);
			if (!owner.Controls.Contains(item))
				owner.Controls.Add(item);
			owner.Sync();
		}
	}

	/// <summary>Shows one page at a time below a bar (Bar pixels high) with a home button at its left,
	/// which shows StartPane, and the selected page's caption, which opens the list of pages.</summary>
	public class TaskPane : Control
	{
		const int Bar = 25;
		TaskPanePage want, current;
		int wantIndex = -1;

		public TaskPane()
		{
			TaskPanePages = new TaskPanePageCollection(this);
			NavigationPanelAppearance = new NavigationPanelAppearance { Owner = this };
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		/// <summary>The area below the bar, which docked pages fill.</summary>
		public override Rectangle DisplayRectangle => new Rectangle(0, Bar, ClientSize.Width, Math.Max(0, ClientSize.Height - Bar));

		public TaskPanePageCollection TaskPanePages { get; }

		public NavigationPanelAppearance NavigationPanelAppearance { get; }

		/// <summary>Whether the list of pages keeps a column for page images.</summary>
		public bool ShowImageColumnInDropdown { get; set; }

		/// <summary>The page the home button shows.</summary>
		public TaskPanePage StartPane { get; set; }

		/// <summary>The shown page. Set before the page is in TaskPanePages, it is shown once added.</summary>
		public TaskPanePage SelectedPage
		{
			get { return current; }
			set { want = value; Sync(); }
		}

		/// <summary>The shown page's place in TaskPanePages. Set past the end, it applies once that many pages are added.</summary>
		public int SelectedIndex
		{
			get { return TaskPanePages.IndexOf(current); }
			set { wantIndex = value; want = null; Sync(); }
		}

		/// <summary>Shows the wanted page (by page, else by index, else the first) and hides the others.</summary>
		internal void Sync()
		{
			var pages = TaskPanePages;
			current = want != null && pages.Contains(want) ? want
				: wantIndex >= 0 && wantIndex < pages.Count ? pages[wantIndex]
				: pages.Count > 0 ? pages[0] : null;
			foreach (Control c in Controls)
				if (c is TaskPanePage)
					c.Visible = c == current;
			Invalidate();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is TaskPanePage)
				e.Control.Visible = e.Control == current;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			bool shadow = NavigationPanelAppearance.Style == DisplayStyle.Shadowed;
			int h = shadow ? Bar - 4 : Bar;
			Rectangle bar = new Rectangle(0, 0, Width, h);
			using (Brush b = new LinearGradientBrush(new Rectangle(0, 0, Math.Max(Width, 1), h), Color.White, Color.LightSteelBlue, LinearGradientMode.Vertical))
				g.FillRectangle(b, bar);
			g.DrawLine(Pens.SteelBlue, 0, h - 1, Width, h - 1);
			for (int i = 0; shadow && i < 4; i++)
				using (Pen p = new Pen(Color.FromArgb(90 - i * 22, Color.Black)))
					g.DrawLine(p, 0, h + i, Width, h + i);
			// home button: a small house
			g.SmoothingMode = SmoothingMode.AntiAlias;
			int y = h / 2;
			g.FillPolygon(Brushes.SteelBlue, new[] { new Point(5, y), new Point(12, y - 7), new Point(19, y), new Point(17, y), new Point(17, y + 6), new Point(7, y + 6), new Point(7, y) });
			g.DrawLine(Pens.SteelBlue, Bar, 4, Bar, h - 5);
			// the caption and the drop-down arrow
			using (Font f = new Font(Font, FontStyle.Bold))
				TextRenderer.DrawText(g, current?.Caption, f, new Rectangle(Bar + 4, 0, Width - Bar - 22, h), Color.Black,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			g.FillPolygon(Brushes.Black, new[] { new Point(Width - 15, y - 2), new Point(Width - 7, y - 2), new Point(Width - 11, y + 2) });
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button != MouseButtons.Left || e.Y >= Bar)
				return;
			if (e.X < Bar)
			{
				if (StartPane != null)
					SelectedPage = StartPane;
				return;
			}
			ContextMenuStrip menu = new ContextMenuStrip { ShowImageMargin = ShowImageColumnInDropdown };
			foreach (TaskPanePage page in TaskPanePages)
			{
				TaskPanePage p = page;
				menu.Items.Add(new ToolStripMenuItem(p.Caption, null, (s, a) => SelectedPage = p) { Checked = p == current });
			}
			menu.Closed += (s, a) => BeginInvoke((Action)menu.Dispose);
			menu.Show(this, new Point(Bar, Bar));
		}
	}
}
