// Stand-in for the XPTable control library: editing of check box cells.
using System.Windows.Forms;
using XPTable.Models;

namespace XPTable.Editors
{
	/// <summary>
	/// What a click on a check box cell does: flips its check state.
	/// </summary>
	public static class CheckBoxCellEditor
	{
		public static void Toggle(Cell cell)
		{
			cell.CheckState = cell.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
		}
	}
}
