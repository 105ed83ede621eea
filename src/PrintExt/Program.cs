/*
 * Entry point: turns on visual styles, keeps GDI text rendering as the default, then runs FormMain
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace PrintExt
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Application.Run(new FormMain());
		}
	}
}
