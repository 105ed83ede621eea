// Stand-in for the Ascend controls library: corner radii and a panel painted with a vertical gradient.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend
{
	/// <summary>The radii of the four corners of a rectangle.</summary>
	public struct CornerRadius
	{
		public CornerRadius(int topLeft, int topRight, int bottomLeft, int bottomRight)
		{
			TopLeft = topLeft;
			TopRight = topRight;
			BottomLeft = bottomLeft;
			BottomRight = bottomRight;
		}

		public int TopLeft { get; }
		public int TopRight { get; }
		public int BottomLeft { get; }
		public int BottomRight { get; }
	}
}

namespace Ascend.Windows.Forms
{
	/// <summary>A panel whose background blends from GradientHighColor at the top to GradientLowColor at
	/// the bottom, inside a rectangle with rounded corners. Outside the corners the parent shows through,
	/// and so does this background around child controls that leave their BackColor unset.</summary>
	public class GradientPanel : Panel
	{
		Color high = Color.White, low = SystemColors.Control;
		CornerRadius radius;

		public GradientPanel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			BackColor = Color.Transparent;
		}

		/// <summary>The colour at the top.</summary>
		public Color GradientHighColor
		{
			get { return high; }
			set { high = value; Invalidate(true); }
		}

		/// <summary>The colour at the bottom.</summary>
		public Color GradientLowColor
		{
			get { return low; }
			set { low = value; Invalidate(true); }
		}

		public CornerRadius CornerRadius
		{
			get { return radius; }
			set { radius = value; Invalidate(true); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			Rectangle r = ClientRectangle;
			if (r.Width < 1 || r.Height < 1)
				return;
			using (GraphicsPath p = new GraphicsPath())
			using (Brush b = new LinearGradientBrush(r, high, low, LinearGradientMode.Vertical))
			{
				Corner(p, r.Left, r.Top, radius.TopLeft, 180);
				Corner(p, r.Right, r.Top, radius.TopRight, 270);
				Corner(p, r.Right, r.Bottom, radius.BottomRight, 0);
				Corner(p, r.Left, r.Bottom, radius.BottomLeft, 90);
				p.CloseFigure();
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				e.Graphics.FillPath(b, p);
			}
		}

		/// <summary>Adds the corner at (x, y) to the outline: a quarter circle of radius d starting at angle a.</summary>
		static void Corner(GraphicsPath p, int x, int y, int d, float a)
		{
			if (d <= 0)
			{
				p.AddLine(x, y, x, y);
				return;
			}
			p.AddArc(a == 0 || a == 270 ? x - 2 * d : x, a < 180 ? y - 2 * d : y, 2 * d, 2 * d, a, 90);
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			Invalidate(true);
		}
	}
}
