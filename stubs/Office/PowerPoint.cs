// Stand-in for the PowerPoint interop assembly: a presentation is its file, whose slides are
// counted, printed by handing it to CUPS.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Core;
using NPOI.POIFS.FileSystem;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpPrintOutputType { ppPrintOutputSlides }

    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();

        /// <summary>
        /// Closes the open presentations.
        /// </summary>
        public void Quit() => Presentations.Items.Clear();
    }

    public class ApplicationClass : Application
    {
    }

    public class Presentations
    {
        internal readonly List<Presentation> Items = new List<Presentation>();

        /// <summary>
        /// Opens the file (a missing one throws FileNotFoundException) and counts its slides.
        /// </summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            var p = new Presentation(this, Path.GetFullPath(FileName));
            Items.Add(p);
            return p;
        }
    }

    public class Presentation
    {
        readonly Presentations owner;
        readonly string file;

        internal Presentation(Presentations o, string f)
        {
            owner = o;
            file = f;
            Slides = new Slides { Count = CountSlides(f) };
        }

        /// <summary>
        /// Kept, not passed on to the printer.
        /// </summary>
        public PrintOptions PrintOptions { get; } = new PrintOptions();

        public Slides Slides { get; }

        /// <summary>
        /// Prints slides From to To of the file with lp. The callers pass "printer on port" as
        /// PrintToFile, so it names the printer.
        /// </summary>
        public void PrintOut(int From, int To, string PrintToFile, int Copies, MsoTriState Collate)
            => Printing.Print(file, PrintToFile, From, To, Copies);

        public void Close() => owner.Items.Remove(this);

        /// <summary>
        /// .pptx: the slide parts of the zip. .ppt: the slide entries (SlidePersistAtom) in the slide
        /// list of the last document record of the "PowerPoint Document" stream.
        /// </summary>
        static int CountSlides(string f)
        {
            if (Path.GetExtension(f).Equals(".pptx", StringComparison.OrdinalIgnoreCase))
                using (ZipArchive z = ZipFile.OpenRead(f))
                    return z.Entries.Count(e => Regex.IsMatch(e.FullName, @"^ppt/slides/slide\d+\.xml$"));
            var d = new MemoryStream();
            using (FileStream s = File.OpenRead(f))
            using (Stream ps = new POIFSFileSystem(s).CreateDocumentInputStream("PowerPoint Document"))
                ps.CopyTo(d);
            byte[] b = d.ToArray();
            int n = 0;
            foreach (int p in Records(b, 0, b.Length))
                if (Type(b, p) == 0x03E8)
                {
                    n = 0;
                    foreach (int q in Records(b, p + 8, End(b, p)))
                        if (Type(b, q) == 0x0FF0 && BitConverter.ToUInt16(b, q) >> 4 == 0)
                            n += Records(b, q + 8, End(b, q)).Count(r => Type(b, r) == 0x03F3);
                }
            return n;
        }

        // A record is an 8-byte header (version and instance, type, length) and its body.
        static int Type(byte[] b, int p) => BitConverter.ToUInt16(b, p + 2);

        static int End(byte[] b, int p) => p + 8 + Math.Max(BitConverter.ToInt32(b, p + 4), 0);

        static IEnumerable<int> Records(byte[] b, int p, int end)
        {
            for (end = Math.Min(end, b.Length); p + 8 <= end; p = End(b, p))
                yield return p;
        }
    }

    public class PrintOptions
    {
        public MsoTriState Collate { get; set; }
        public PpPrintOutputType OutputType { get; set; }
        public MsoTriState FitToPage { get; set; }
        public MsoTriState FrameSlides { get; set; }
    }

    public class Slides
    {
        public int Count { get; internal set; }
    }
}
