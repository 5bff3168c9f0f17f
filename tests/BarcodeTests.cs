/*
 * Checks the barcode helpers through the files they write. A generated 13-digit number must end in
 * an EAN-13 check digit, and a saved image must read back as the Code 39 pattern of the starred
 * number with text below it. Other lengths must not be saved by the main encoder, and the small
 * encoder must save lower-case input but refuse an underscore.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using SYS.Cmn;
using Xunit;

public class BarcodeTests
{
    // Code 39 elements, bar first: n narrow, w wide.
    private static readonly Dictionary<char, string> patterns = new Dictionary<char, string>
    {
        { '0', "nnnwwnwnn" }, { '1', "wnnwnnnnw" }, { '2', "nnwwnnnnw" }, { '3', "wnwwnnnnn" }, { '4', "nnnwwnnnw" },
        { '5', "wnnwwnnnn" }, { '6', "nnwwwnnnn" }, { '7', "nnnwnnwnw" }, { '8', "wnnwnnwnn" }, { '9', "nnwwnnwnn" },
        { '*', "nwnnwnwnn" },
    };

    [Fact]
    public void BarcodeNumberEndsWithEan13CheckDigit()
    {
        string code = Util.CreateBarcodeSZ(13);
        Assert.Matches("^[0-9]{13}$", code);
        int sum = 0;
        for (int i = 0; i < 12; i++) sum += (code[i] - '0') * (i % 2 == 0 ? 1 : 3);
        // Digits weigh 1 and 3 alternately from the left; a sum of 87 needs check digit 3, and a
        // sum of 90 needs 0 because of the final modulo.
        Assert.Equal((10 - sum % 10) % 10, code[12] - '0');
    }

    [Fact]
    public void EncodeWritesCode39BarsAndText()
    {
        string code = Util.CreateBarcodeSZ(13);
        string path = "SYS.Web\\CodeImage\\" + code + ".BMP";
        Util.CreateProducts_Encode(code);
        string widths;
        bool textBelow;
        using (Bitmap image = new Bitmap(path))
        {
            List<int> runs = new List<int>();
            bool dark = true;
            // Row 45 crosses the bars. The scan starts at the first dark pixel so the left margin
            // is skipped, and each colour change opens a new run.
            int x = Enumerable.Range(0, image.Width).First(i => IsDark(image.GetPixel(i, 45)));
            for (; x < image.Width; x++)
            {
                if (IsDark(image.GetPixel(x, 45)) != dark) { runs.Add(0); dark = !dark; }
                if (runs.Count == 0) runs.Add(0);
                runs[runs.Count - 1]++;
            }
            runs.RemoveAt(runs.Count - 1); // quiet zone
            widths = string.Concat(runs.Select(w => w == 1 ? "n" : w == 3 ? "w" : "?"));
            textBelow = Enumerable.Range(0, image.Width).Any(i => Enumerable.Range(91, image.Height - 91).Any(y => IsDark(image.GetPixel(i, y))));
        }
        File.Delete(path);
        // Characters are joined by one narrow space, matching the gap the encoder adds; the gap
        // after the last character merges into the removed margin run.
        Assert.Equal(string.Join("n", ("*" + code + "*").Select(c => patterns[c])), widths);
        Assert.True(textBelow);
    }

    [Fact]
    public void EncodeSkipsOtherLengthsAndMinAlwaysWrites()
    {
        Util.CreateProducts_Encode("123456789012");
        Assert.False(File.Exists("SYS.Web\\CodeImage\\123456789012.BMP"));
        Util.CreateProducts_EncodeMin("ab-12");
        string path = "SYS.Web\\minCodeImage\\ab-12.BMP";
        using (Bitmap image = new Bitmap(path)) Assert.True(image.Height > 45);
        File.Delete(path);
        Assert.Throws<ArgumentException>(() => Util.CreateProducts_EncodeMin("a_b"));
    }

    private static bool IsDark(Color c)
    {
        return c.GetBrightness() < 0.5;
    }
}
