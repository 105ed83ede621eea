// Stand-in for Acrobat's interop types: PDFs are opened, trimmed and saved with PDFsharp, and printed with CUPS's lp.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Acrobat
{
	/// <summary>
	/// The Acrobat application.
	/// </summary>
	public interface AcroApp
	{
		bool Hide();
		bool CloseAllDocs();
		bool Exit();
	}

	/// <summary>
	/// The application. It has no window; it keeps the list of open documents.
	/// </summary>
	public class AcroAppClass : AcroApp
	{
		internal static List<AcroAVDocClass> Docs = new List<AcroAVDocClass>();

		public bool Hide()
		{
			return true;
		}

		public bool CloseAllDocs()
		{
			foreach (AcroAVDocClass d in Docs.ToArray())
				d.Close(1);
			return true;
		}

		public bool Exit()
		{
			return CloseAllDocs();
		}
	}

	/// <summary>
	/// A PDF file opened for viewing and printing. Page numbers are 0-based.
	/// </summary>
	public class AcroAVDocClass
	{
		AcroPDDocClass doc;

		/// <summary>
		/// Opens the file; false if it is missing or not a readable PDF.
		/// </summary>
		public bool Open(string path, string title)
		{
			try
			{
				doc = new AcroPDDocClass(path);
			}
			catch (Exception)
			{
				return false;
			}
			AcroAppClass.Docs.Add(this);
			return true;
		}

		/// <summary>
		/// The document that Open opened (an AcroPDDoc).
		/// </summary>
		public object GetPDDoc()
		{
			return doc;
		}

		/// <summary>
		/// There is no view here, so the mode changes nothing.
		/// </summary>
		public void SetViewMode(int mode)
		{
		}

		/// <summary>
		/// Sends the file to the default printer with "lp -o page-ranges=first+1-last+1";
		/// false if the range starts outside the document or lp fails.
		/// </summary>
		public bool PrintPages(int first, int last, int psLevel, int binaryOk, int shrinkToFit)
		{
			if (doc == null || first < 0 || first > last || first >= doc.GetNumPages())
				return false;
			last = Math.Min(last, doc.GetNumPages() - 1);
			try
			{
				ProcessStartInfo si = new ProcessStartInfo("lp", "-o page-ranges=" + (first + 1) + "-" + (last + 1) + " \"" + doc.Path + "\"");
				si.UseShellExecute = false;
				si.RedirectStandardOutput = true;
				using (Process p = Process.Start(si))
				{
					p.StandardOutput.ReadToEnd();
					p.WaitForExit();
					return p.ExitCode == 0;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Closes the document without saving it.
		/// </summary>
		public bool Close(int noSave)
		{
			if (doc == null)
				return false;
			doc = null;
			AcroAppClass.Docs.Remove(this);
			return true;
		}
	}

	/// <summary>
	/// The pages of a PDF document.
	/// </summary>
	public interface AcroPDDoc
	{
		int GetNumPages();
		bool DeletePages(int first, int last);
		bool Save(short flags, string path);
	}

	/// <summary>
	/// A PDF document held in memory, so it can be saved over the file it came from. PDFsharp
	/// saves a document only once, so each Save reloads it from the bytes it wrote.
	/// </summary>
	public class AcroPDDocClass : AcroPDDoc
	{
		PdfDocument pdf;
		internal string Path;

		internal AcroPDDocClass(string path)
		{
			pdf = Load(File.ReadAllBytes(path));
			Path = path;
		}

		static PdfDocument Load(byte[] bytes)
		{
			return PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify);
		}

		/// <summary>
		/// The number of pages.
		/// </summary>
		public int GetNumPages()
		{
			return pdf.PageCount;
		}

		/// <summary>
		/// Removes pages first to last (0-based, inclusive); false if the range is outside the
		/// document or would leave no page.
		/// </summary>
		public bool DeletePages(int first, int last)
		{
			int n = GetNumPages();
			if (first < 0 || first > last || last >= n || last - first + 1 == n)
				return false;
			for (int i = last; i >= first; i--)
				pdf.Pages.RemoveAt(i);
			return true;
		}

		/// <summary>
		/// Writes the document to path (flags are ignored: it is always a full save); false if
		/// it cannot be written.
		/// </summary>
		public bool Save(short flags, string path)
		{
			try
			{
				MemoryStream ms = new MemoryStream();
				pdf.Save(ms, false);
				byte[] bytes = ms.ToArray();
				pdf = Load(bytes);
				File.WriteAllBytes(path, bytes);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
