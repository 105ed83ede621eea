/*
 * Passes a printer name to WinRegistry.GetRegistry and returns the second comma-separated field of
 * the answer. It returns the whole answer when there is no comma, and null when the answer is
 * null.
 */
using System;

namespace PrintExt.Extensions
{
    public class RegPrinter
    {
        public RegPrinter()
        {
        }

        public string GetPrinterPort(string PrinterName)
        {
            WinRegistry r = new WinRegistry();
            string desc = r.GetRegistry(PrinterName);
            if (desc != null)
            {
                string[] str = desc.Split(',');
                if (str.Length >= 2)
                {
                    desc = str[1];
                }
            }
            return desc;
        }
    }
}
