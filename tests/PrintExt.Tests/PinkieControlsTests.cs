/*
 * Clicks the list's clear ButtonXP with a real mouse click at its centre, checks that a FormEx
 * starts fully transparent and is opaque after half a second of pumping, and measures the button's
 * text with TextUtil.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using PinkieControls;
using Xunit;

namespace PrintExt.Tests
{
	public class PinkieControlsTests
	{
		[Fact]
		public void ButtonXPClicksInTheWindowAndFormExFadesIn()
		{
			using (Ui ui = new Ui())
			using (FormEx form = new FormEx())
			{
				ui.AddFiles(ui.File("a.txt", Encoding.ASCII.GetBytes("x")));
				ButtonXP clear = ui.Get<ButtonXP>("buttonXPClear");
				ui.MouseClick(clear, new Point(clear.Width / 2, clear.Height / 2));
				Assert.Equal(0, ui.Table.RowCount);
				form.Show();
				Assert.Equal(0.0, form.Opacity);
				ui.Pump(500);
				Assert.Equal(1.0, form.Opacity);
				using (Graphics g = form.CreateGraphics())
					Assert.NotEqual(Size.Empty, TextUtil.GetTextSize(g, clear.Text, clear.Font, clear.Size));
			}
		}
	}
}
