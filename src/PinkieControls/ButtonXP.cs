/*
 * Draws a Button itself: OnPaint clears to the parent's background, fills a vertical gradient
 * inside a one-pixel frame, then centres the text. The pressed flag is set by a left mouse-down
 * and cleared on any mouse-up; it swaps the gradient's ends and shifts the text by one pixel. The
 * Scheme and DefaultScheme setters and the mouse handlers call Invalidate so each change repaints.
 * Hint drives the control's own ToolTip.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PinkieControls
{
	/// <summary>
	/// XP風に描画するボタン
	/// </summary>
	public class ButtonXP : System.Windows.Forms.Button
	{
		public enum Schemes
		{
			Blue
		}

		private Schemes scheme = Schemes.Blue;
		private bool defaultScheme = true;
		private string hint = "";
		private bool pressed = false;
		private ToolTip toolTip = new ToolTip();

		public ButtonXP()
		{
			// UserPaint hands all drawing to OnPaint, and double buffering keeps the
			// clear-then-fill sequence from flickering.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
		}

		public Schemes Scheme
		{
			get { return this.scheme; }
			set { this.scheme = value; this.Invalidate(); }
		}

		/// <summary>
		/// True draws the scheme's colours; false fills with BackColor.
		/// </summary>
		public bool DefaultScheme
		{
			get { return this.defaultScheme; }
			set { this.defaultScheme = value; this.Invalidate(); }
		}

		/// <summary>
		/// ツールチップ。空なら表示しない
		/// </summary>
		public string Hint
		{
			get { return this.hint; }
			set
			{
				// Null is stored as "", so Hint never returns null and the Length check below is
				// always valid; an empty hint passes null to SetToolTip, so no tip is shown.
				this.hint = value == null ? "" : value;
				this.toolTip.SetToolTip(this, this.hint.Length == 0 ? null : this.hint);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only the left button counts as a press; pressing any other button clears the flag.
			this.pressed = e.Button == MouseButtons.Left;
			this.Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			this.pressed = false;
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(this.Parent != null ? this.Parent.BackColor : SystemColors.Control);
			// Width-1 and Height-1 keep the frame's right and bottom lines inside the control; a
			// 1-pixel-wide button gives width 0 and returns after the clear.
			Rectangle r = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			if (r.Width <= 0 || r.Height <= 0)
				return;
			// Blue: white to pale blue, dark blue frame; disabled: greys
			Color top = Color.White;
			Color bottom = this.defaultScheme ? Color.FromArgb(214, 223, 247) : this.BackColor;
			Color frame = Color.FromArgb(0, 60, 116);
			if (!this.Enabled)
			{
				bottom = Color.FromArgb(236, 233, 216);
				frame = Color.FromArgb(201, 199, 186);
			}
			else if (this.pressed)
			{
				// Swapping the ends draws a pressed button pale at the top and white at the
				// bottom.
				top = bottom;
				bottom = Color.White;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(r, top, bottom, LinearGradientMode.Vertical))
				g.FillRectangle(brush, r);
			using (Pen pen = new Pen(frame))
				g.DrawRectangle(pen, r);
			Size size = TextUtil.GetTextSize(g, this.Text, this.Font, this.Size);
			// Integer division centres the text, for example width 75 and text width 41 give x =
			// 17.
			Point p = new Point((this.Width - size.Width) / 2, (this.Height - size.Height) / 2);
			if (this.pressed)
				p.Offset(1, 1);
			using (Brush brush = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.GrayText))
				g.DrawString(this.Text, this.Font, brush, p);
		}
	}
}
