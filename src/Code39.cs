/*
 * Draws a Code 39 barcode as a bitmap. The text is upper-cased, checked against the supported
 * characters and wrapped in the start/stop character. Each character's nine-element pattern is
 * then painted as black bars on a white background, with an optional centred caption underneath.
 * Height, Magnify and ViewFont are set before GetCodeImage is called, and ViewFont is read only
 * when the caption is shown.
 */
using System;
using System.Drawing;

namespace SYS.Cmn
{
    /// <summary>
    /// Code39条码图片
    /// </summary>
    public class Code39
    {
        /// <summary>
        /// 条码类型
        /// </summary>
        public enum Code39Model
        {
            /// <summary>
            /// 标准Code39
            /// </summary>
            Code39Normal
        }

        /// <summary>
        /// 条码字符，最后的*为起止符
        /// </summary>
        private const string codeChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";

        /// <summary>
        /// 与codeChars对应的条空序列(条空相间，条在先)，1为宽，0为窄
        /// </summary>
        private static readonly string[] codePatterns = {
            "000110100", "100100001", "001100001", "101100000", "000110001", "100110000", "001110000", "000100101", "100100100", "001100100",
            "100001001", "001001001", "101001000", "000011001", "100011000", "001011000", "000001101", "100001100", "001001100", "000011100",
            "100000011", "001000011", "101000010", "000010011", "100010010", "001010010", "000000111", "100000110", "001000110", "000010110",
            "110000001", "011000001", "111000000", "010010001", "110010000", "011010000", "010000101", "110000100", "011000100",
            "010101000", "010100010", "010001010", "000101010", "010010100" };

        #region 属性
        /// <summary>
        /// 条的高度(像素)
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 放大倍数，0为最窄的条(窄条Magnify+1像素，宽条为其3倍)
        /// </summary>
        public int Magnify { get; set; }

        /// <summary>
        /// 条码下方文字的字体
        /// </summary>
        public Font ViewFont { get; set; }
        #endregion

        #region 生成条码图片
        /// <summary>
        /// 生成条码图片
        /// </summary>
        /// <param name="text">条码内容，字母按大写处理</param>
        /// <param name="model">条码类型</param>
        /// <param name="showText">是否在条码下方显示内容</param>
        /// <returns>条码图片</returns>
        public Bitmap GetCodeImage(string text, Code39Model model, bool showText)
        {
            string code = text.ToUpper();
            foreach (char c in code)
            {
                int index = codeChars.IndexOf(c);
                // The last supported character is the start/stop mark, so it is refused inside the
                // text, like anything not listed; the check runs before any drawing.
                if (index < 0 || index == codeChars.Length - 1)
                    throw new ArgumentException("Code39不支持的字符: " + c);
            }
            code = "*" + code + "*";

            int narrow = Magnify + 1;
            int wide = narrow * 3;
            int margin = narrow * 10;
            int textHeight = showText ? (int)Math.Ceiling(ViewFont.GetHeight()) : 0;
            // Every character has six narrow and three wide elements, with one narrow gap between
            // characters and a quiet margin on each side. With Magnify 0 and 13 digits (15
            // characters with the stars) the width is 20 + 15 × (6 + 9) + 14 × 1 = 259 pixels.
            int width = margin * 2 + code.Length * (narrow * 6 + wide * 3) + (code.Length - 1) * narrow;

            Bitmap image = new Bitmap(width, Height + textHeight);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                int x = margin;
                foreach (char c in code)
                {
                    string pattern = codePatterns[codeChars.IndexOf(c)];
                    for (int i = 0; i < pattern.Length; i++)
                    {
                        int w = pattern[i] == '1' ? wide : narrow;
                        // Patterns start with a bar and then alternate, so even positions are
                        // bars; odd positions are spaces and only move x, because the image is
                        // already white.
                        if (i % 2 == 0) g.FillRectangle(Brushes.Black, x, 0, w, Height);
                        x += w;
                    }
                    //字符间隔
                    x += narrow;
                }
                if (showText)
                {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    // The caption is the text as given, not the upper-cased or starred form, and
                    // it fills the band below the bars.
                    g.DrawString(text, ViewFont, Brushes.Black, new RectangleF(0, Height, width, textHeight), format);
                }
            }
            return image;
        }
        #endregion
    }
}
