// Stand-in for the XPTable control library: the column header drawn with a vertical gradient.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace XPTable.Renderers
{
	public class GradientHeaderRenderer
	{
		/// <summary>
		/// Paints one header cell: gradient from white to the control colour, a dark bottom and
		/// right edge, and the text.
		/// </summary>
		internal void Paint(Graphics g, Rectangle r, string text, Font font, TextFormatFlags align)
		{
			if (r.Width <= 0 || r.Height <= 0)
			{
				return;
			}
			using (LinearGradientBrush b = new LinearGradientBrush(r, SystemColors.ControlLightLight, SystemColors.Control, LinearGradientMode.Vertical))
			{
				g.FillRectangle(b, r);
			}
			g.DrawLine(SystemPens.ControlDark, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
			g.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Top + 3, r.Right - 1, r.Bottom - 4);
			r.Inflate(-3, 0);
			TextRenderer.DrawText(g, text, font, r, SystemColors.ControlText, align | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}
	}
}
