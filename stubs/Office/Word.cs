// Stand-in for the Word interop assembly: a document is its file, printed by handing it to CUPS.
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdPrintOutRange { wdPrintFromTo }

    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
        }

        public bool Visible { get; set; }

        /// <summary>
        /// The CUPS queue documents print to; null or empty for the default printer.
        /// </summary>
        public string ActivePrinter { get; set; }

        public Documents Documents { get; }

        /// <summary>
        /// Closes the open documents.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) => Documents.Items.Clear();
    }

    public class ApplicationClass : Application
    {
    }

    public class Documents
    {
        internal readonly List<Document> Items = new List<Document>();
        readonly Application app;

        internal Documents(Application a)
        {
            app = a;
        }

        /// <summary>
        /// Opens the file (a missing one throws FileNotFoundException); the other arguments are not
        /// used.
        /// </summary>
        public Document Open(ref object FileName, ref object a2, ref object a3, ref object a4, ref object a5, ref object a6, ref object a7, ref object a8,
            ref object a9, ref object a10, ref object a11, ref object a12, ref object a13, ref object a14, ref object a15, ref object a16)
        {
            string f = Path.GetFullPath((string)FileName);
            using (File.OpenRead(f))
            {
            }
            var d = new Document(app, f);
            Items.Add(d);
            return d;
        }
    }

    public class Document
    {
        readonly Application app;
        readonly string file;

        internal Document(Application a, string f)
        {
            app = a;
            file = f;
        }

        /// <summary>
        /// Prints the file with lp on the application's ActivePrinter: pages From to To when Range is
        /// wdPrintFromTo (To "0": to the end), else all; Copies copies. The other arguments are not
        /// used.
        /// </summary>
        public void PrintOut(ref object Background, ref object Append, ref object Range, ref object OutputFileName, ref object From, ref object To,
            ref object Item, ref object Copies, ref object a9, ref object a10, ref object a11, ref object a12, ref object a13, ref object a14,
            ref object a15, ref object a16, ref object a17, ref object a18)
        {
            bool part = Range is WdPrintOutRange.wdPrintFromTo;
            Printing.Print(file, app.ActivePrinter, part ? From : null, part ? To : null, Copies);
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) => app.Documents.Items.Remove(this);
    }
}
