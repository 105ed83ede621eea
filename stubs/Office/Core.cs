// Stand-in for the Office core interop types, and the printing the Office stand-ins share: a
// document file is handed to CUPS with lp.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue, msoFalse }

    internal static class Printing
    {
        /// <summary>
        /// Runs lp on the file. printer is "printer on port" or a queue name (null or empty: the
        /// default printer); from and to are pages from 1 (missing or 0: first, last page).
        /// </summary>
        internal static void Print(string file, string printer, object from, object to, object copies)
        {
            if (file == null)
                throw new InvalidOperationException("The document has not been saved to a file.");
            string a = "";
            printer = printer?.Split(new[] { " on " }, StringSplitOptions.None)[0];
            if (!string.IsNullOrEmpty(printer))
                a += " -d " + Quote(printer);
            int f = Page(from), t = Page(to), n = Page(copies);
            if (n > 0)
                a += " -n " + n;
            if (f > 1 || t > 0)
                a += " -o page-ranges=" + Math.Max(f, 1) + "-" + (t > 0 ? t.ToString() : "");
            var p = Process.Start(new ProcessStartInfo("lp", a + " -- " + Quote(file)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string err = p.StandardError.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0)
                throw new IOException("lp: " + err.Trim());
        }

        static int Page(object o) => o == null || o is Missing || "".Equals(o) ? 0 : Convert.ToInt32(o);

        static string Quote(string s) => "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }
}
