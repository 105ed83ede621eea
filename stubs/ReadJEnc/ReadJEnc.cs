// Stand-in for the ReadJEnc library (Hnx8.ReadJEnc): detects the encoding of a Japanese text file and reads its text.
using System.IO;
using System.Text;

namespace Hnx8.ReadJEnc
{
	/// <summary>A set of encodings to detect; only the Japanese set is provided.</summary>
	public class ReadJEnc
	{
		/// <summary>Japanese: UTF-8/UTF-16 with BOM, UTF-8, ISO-2022-JP, ASCII, Shift_JIS, EUC-JP.</summary>
		public static readonly ReadJEnc JP = new ReadJEnc();

		ReadJEnc()
		{
		}

		/// <summary>Finds the encoding of the bytes from their BOM, escape sequences and multi-byte patterns.</summary>
		internal Encoding Detect(byte[] b)
		{
			int n = b.Length;
			if (n >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
				return new UTF8Encoding(true);
			if (n >= 2 && b[0] == 0xFF && b[1] == 0xFE)
				return Encoding.Unicode;
			if (n >= 2 && b[0] == 0xFE && b[1] == 0xFF)
				return Encoding.BigEndianUnicode;
			bool high = false, jis = false;
			for (int i = 0; i < n; i++)
			{
				if (b[i] >= 0x80)
					high = true;
				else if (b[i] == 0x1B && i + 2 < n && b[i + 1] == '$' && (b[i + 2] == '@' || b[i + 2] == 'B'))
					jis = true;
			}
			if (!high)
				return jis ? Encoding.GetEncoding("iso-2022-jp") : Encoding.ASCII;
			if (Utf8(b))
				return new UTF8Encoding(false);
			int kana, wide;
			bool sjis = Sjis(b, out kana, out wide);
			// EUC-JP read as Shift_JIS turns mostly into half-width kana, which real Shift_JIS text seldom has.
			return Encoding.GetEncoding(Euc(b) && (!sjis || kana > wide) ? "euc-jp" : "shift_jis");
		}

		static bool Utf8(byte[] b)
		{
			for (int i = 0; i < b.Length; i++)
			{
				int c = b[i], k = c < 0x80 ? 0 : c < 0xC2 ? -1 : c < 0xE0 ? 1 : c < 0xF0 ? 2 : c < 0xF5 ? 3 : -1;
				if (k < 0 || i + k >= b.Length)
					return false;
				while (k-- > 0)
					if ((b[++i] & 0xC0) != 0x80)
						return false;
			}
			return true;
		}

		static bool Sjis(byte[] b, out int kana, out int wide)
		{
			kana = wide = 0;
			for (int i = 0; i < b.Length; i++)
			{
				int c = b[i];
				if (c >= 0xA1 && c <= 0xDF)
					kana++;
				else if (c >= 0x81 && c <= 0x9F || c >= 0xE0 && c <= 0xFC)
				{
					if (++i >= b.Length || b[i] < 0x40 || b[i] == 0x7F || b[i] > 0xFC)
						return false;
					wide++;
				}
				else if (c >= 0x80)
					return false;
			}
			return true;
		}

		static bool Euc(byte[] b)
		{
			for (int i = 0; i < b.Length; i++)
			{
				int c = b[i];
				if (c < 0x80)
					continue;
				int k = c == 0x8F ? 2 : c == 0x8E || c >= 0xA1 && c < 0xFF ? 1 : 0;
				if (k == 0 || i + k >= b.Length)
					return false;
				while (k-- > 0)
					if (b[++i] < 0xA1 || b[i] == 0xFF)
						return false;
			}
			return true;
		}
	}

	/// <summary>Reads a text file, detecting its encoding with the set in ReadJEnc.</summary>
	public class FileReader
	{
		/// <summary>Makes a reader for the file; Read is given the file again.</summary>
		public FileReader(FileInfo file)
		{
		}

		/// <summary>The set of encodings to detect.</summary>
		public ReadJEnc ReadJEnc { get; set; } = ReadJEnc.JP;

		/// <summary>The text of the file last read, without BOM.</summary>
		public string Text { get; private set; }

		/// <summary>Reads the file, detects its encoding and decodes its text into Text.</summary>
		public CharCode Read(FileInfo file)
		{
			byte[] b = File.ReadAllBytes(file.FullName);
			Encoding e = ReadJEnc.Detect(b);
			int skip = e.GetPreamble().Length;
			Text = e.GetString(b, skip, b.Length - skip);
			return new CharCode(e);
		}
	}

	/// <summary>The encoding found by FileReader.Read.</summary>
	public class CharCode
	{
		readonly Encoding enc;

		internal CharCode(Encoding e)
		{
			enc = e;
		}

		/// <summary>The encoding, with a BOM when the file had one, so text written back with it keeps its form.</summary>
		public Encoding GetEncoding()
		{
			return enc;
		}
	}
}
