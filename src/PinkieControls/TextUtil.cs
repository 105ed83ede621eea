/*
 * Measures how much space a string takes when drawn. GetTextSize lays the whole text out in a box
 * of the given size with the given font, measures it as one character range, and returns the
 * rounded size of that range's bounds.
 */
using System.Drawing;
using System.Drawing.Text;

namespace PinkieControls
{
    /// <summary>
    /// TextUtil の概要の説明です。
    /// </summary>
    public class TextUtil
    {

        private TextUtil() { }

        // サイズを取得
        public static Size GetTextSize(Graphics graphics,
                                string text,
                                Font font,
                                Size size)
        {

            // An empty string returns Size.Empty before any StringFormat or Region is created.
            if (text.Length == 0) return Size.Empty;

            // フォーマットを作成
            StringFormat sf = new StringFormat();
            sf.FormatFlags = StringFormatFlags.FitBlackBox;

            // 対象範囲を作成
            RectangleF layoutArea = new RectangleF(
                0, 0, size.Width, size.Height);

            // 格納先を作成
            CharacterRange[] stringRanges = new
                            CharacterRange[] { new CharacterRange(0, text.Length) };

            sf.SetMeasurableCharacterRanges(stringRanges);

            Region[] stringRegions = graphics.MeasureCharacterRanges(text,
                                                font,
                                                layoutArea,
                                                sf);

            // Rectangle.Round rounds each coordinate, so a measured width of 52.6 becomes 53; only
            // the width and height are kept and the offset is dropped.
            Rectangle measureRect = Rectangle.Round(stringRegions[0].GetBounds(graphics));
            sf.Dispose();
            stringRegions[0].Dispose();

            return new Size(measureRect.Width, measureRect.Height);

        }
    }
}
