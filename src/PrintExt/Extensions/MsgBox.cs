/*
 * Static wrappers that pass the owner window to MessageBox.Show, so each box is parented to that
 * form; the private constructor means the class is never instantiated.
 */
using System.Windows.Forms;

namespace PrintExt.Extensions
{
	/// <summary>
	/// フォームを親にしたメッセージボックス
	/// </summary>
	public class MsgBox
	{
		private MsgBox()
		{
		}

		public static DialogResult Show(IWin32Window owner, string text)
		{
			return MessageBox.Show(owner, text);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption)
		{
			return MessageBox.Show(owner, text, caption);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
