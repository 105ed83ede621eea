using Microsoft.Win32;

namespace PrintExt.Extensions
{
	/// <summary>
	/// プリンタのレジストリ値を読む
	/// </summary>
	public class WinRegistry
	{
		public WinRegistry()
		{
		}

		/// <summary>
		/// Returns the printer's value under the Devices key ("winspool,Ne00:" on Windows), or null.
		/// </summary>
		public string GetRegistry(string PrinterName)
		{
			RegistryKey regkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Devices");
			if (regkey == null)
				return null;
			string value = regkey.GetValue(PrinterName) as string;
			regkey.Close();
			return value;
		}
	}
}
