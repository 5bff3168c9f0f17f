/*
 * Maps each Chinese character to the capital initial of its pinyin. It encodes the character in
 * GB2312 and finds which range of the start-code table its two-byte code falls into. Other
 * characters pass through unchanged.
 */
using System;
using System.Text;

namespace SYS.Cmn
{
    /// <summary>
    /// 汉字转拼音首字母(GB2312一级汉字)
    /// </summary>
    public class StrToPinyin
    {
        /// <summary>
        /// 各首字母区的起始GB2312编码，区到下一个起始编码前为止，最后一区到0xD7F9
        /// </summary>
        private static readonly int[] areaCode = { 0xB0A1, 0xB0C5, 0xB2C1, 0xB4EE, 0xB6EA, 0xB7A2, 0xB8C1, 0xB9FE, 0xBBF7, 0xBFA6, 0xC0AC, 0xC2E8, 0xC4C3, 0xC5B6, 0xC5BE, 0xC6DA, 0xC8BB, 0xC8F6, 0xCBFA, 0xCDDA, 0xCEF4, 0xD1B9, 0xD4D1, 0xD7FA };

        /// <summary>
        /// 与areaCode对应的首字母
        /// </summary>
        private const string areaLetter = "ABCDEFGHJKLMNOPQRSTWXYZ";

        #region 取拼音首字母
        /// <summary>
        /// 取汉字的拼音首字母(大写)，非一级汉字的字符原样保留
        /// </summary>
        /// <param name="strText">汉字</param>
        /// <returns>拼音首字母</returns>
        public static string GetChineseSpell(string strText)
        {
            Encoding gb = Encoding.GetEncoding("GB2312");
            StringBuilder sb = new StringBuilder();
            foreach (char c in strText)
            {
                byte[] ba = gb.GetBytes(c.ToString());
                char spell = c;
                if (ba.Length == 2)
                {
                    // The code is the high byte times 256 plus the low byte. Bytes 0xB0, 0xC5 give
                    // 0xB0C5, which is not below the second start code and is below the third, so
                    // the letter is B.
                    int code = ba[0] * 256 + ba[1];
                    // areaCode holds one more entry than areaLetter, which keeps areaCode[i + 1]
                    // in range; a code outside every range keeps the original character.
                    for (int i = 0; i < areaLetter.Length; i++)
                    {
                        if (code >= areaCode[i] && code < areaCode[i + 1])
                        {
                            spell = areaLetter[i];
                            break;
                        }
                    }
                }
                sb.Append(spell);
            }
            return sb.ToString();
        }
        #endregion
    }
}
