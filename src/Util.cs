/*
 * Static helpers for a sales and inventory program. They parse tiered price formulas, round and
 * format numbers, and turn DBNull or blank values into strings or sentinels. They also validate
 * strings with regular expressions, do DES encryption and salted hashing, make random numbers and
 * barcodes, and build HTML or SQL fragments. Much of the class works on unit-rate strings
 * 'name_rate|name_rate…', largest unit first, where each rate is how many of that unit make one of
 * the unit before it. Shared state is thread-static DES key and IV buffers, a thread-static hash
 * instance, one lazily created Random, and a DES key read from configuration when the type
 * initialises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.IO;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Drawing;
using Newtonsoft.Json;


namespace SYS.Cmn
{
    /// <summary>
    /// 公共方法工具类
    /// </summary>
    public class Util
    {
        /// <summary>
        /// Per-thread 8-byte DES key, refilled from a SHA-1 hash on every EncryptString or
        /// DecryptString call. ThreadStatic gives each thread its own buffer, so parallel calls do
        /// not share it.
        /// </summary>
        [ThreadStatic]
        private static byte[] skey;
        /// <summary>
        /// Per-thread 8-byte DES IV, taken from bytes 8–15 of the same SHA-1 hash that fills skey.
        /// </summary>
        [ThreadStatic]
        private static byte[] siv;
        /// <summary>
        /// Fallback key text used when a caller passes an empty key string. It is read once from
        /// the DesKey app setting during type initialisation and is not read again later.
        /// </summary>
        private static string key = ConfigurationManager.AppSettings["DesKey"];
        /// <summary>
        /// A single Random shared by all threads, created on the first GetRandomNumber call.
        /// </summary>
        private static Random random = null;
        /// <summary>
        /// Per-thread hash algorithm chosen by SetHashInstance. It stays null on a thread until
        /// CreateHash has run on that thread.
        /// </summary>
        [ThreadStatic]
        private static HashAlgorithm _Hash = null;

        #region 构造函数
        /// <summary>
        /// A private constructor with only static members means the class cannot be instantiated
        /// from outside.
        /// </summary>
        private Util()
        {

        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 根据价格公式/数量区间计算对应单价
        /// 范例：strFomula字符串为：  x=19,f<5&f>0;x=18,f<10&f>=5   作用：当数量为qtyNum时，计算对应单价，若数量qtyNum不在区间，则返回unitpriceDec价格
        /// </summary>
        /// <param name="strFomula">公式/数量区间</param>
        /// <param name="qtyNum">需计算的数量值</param>
        /// <param name="unitpriceDec">没有符合的区间时，默认的价格</param>
        /// <returns></returns> 
        public static decimal CovertFomula(string strFomula, decimal qtyNum, decimal unitpriceDec)
        {
            // Segments are separated by ';' and each has the form 'x=price,bound&bound'. A bound
            // is read as 'f<N' (exclusive maximum) or 'f>=N' (inclusive minimum), where N is a
            // positive integer. The first segment whose range holds qtyNum returns its price,
            // otherwise unitpriceDec is returned. Price, minimum and maximum are not reset between
            // segments, so a segment whose bound is not recognised keeps the value from the
            // previous segment.
            decimal unitPriceTemp = new decimal(0.0000);
            decimal ProductsBreakpointMax = new decimal(0.0000);
            decimal ProductsBreakpointMin = new decimal(0.0000);

            // Example 'x=19,f<5&f>0;x=18,f<10&f>=5' with qtyNum 7. The first segment sets the
            // maximum to 5; 'f>0' is not a recognised form, so the minimum stays 0, and 7 is not
            // below 5. The second segment sets maximum 10 and minimum 5, so 18 is returned. qtyNum
            // 3 gives 19, and 12 gives the default.
            string strPriceFormula = strFomula.Trim();
            string[] strPriceFormulaArray = strPriceFormula.Split(';');
            for (int X = 0; X < strPriceFormulaArray.Length; X++)
            {
                if (strPriceFormulaArray[X].Trim() != "")
                {
                    string[] strFormula;
                    string str = strPriceFormulaArray[X].Trim();
                    // Every non-blank segment must contain a comma, and its bound part must
                    // contain '&'. Otherwise indexing [1] throws IndexOutOfRangeException.
                    strFormula = str.Split(',');
                    //获取价格
                    if (Util.IsMoney(strFormula[0].Trim().Replace("x=", "").Trim()))
                        unitPriceTemp = Convert.ToDecimal(strFormula[0].Trim().Replace("x=", "").Trim());

                    string[] str2;
                    string str1 = strFormula[1].Trim();
                    // A bound containing '>=' is stripped of 'f>=' and becomes the minimum. Any
                    // other bound is stripped of 'f<' and becomes the maximum. Either only counts
                    // if what remains is a positive integer; text that is not such an integer is
                    // ignored.
                    str2 = str1.Split('&');

                    //单位起订量大于设置的值时取设置的值
                    if (str2[0].Contains(">="))
                    {
                        if (Util.IsIntPositive(str2[0].Trim().Replace("f>=", "").Trim()))
                            ProductsBreakpointMin = Convert.ToDecimal(str2[0].Trim().Replace("f>=", "").Trim());
                    }
                    else
                    {
                        if (IsIntPositive(str2[0].Trim().Replace("f<", "").Trim()))
                            ProductsBreakpointMax = Convert.ToDecimal(str2[0].Trim().Replace("f<", "").Trim());
                    }

                    //单位起订量大于设置的值时取设置的值
                    if (str2[1].Contains(">="))
                    {
                        if (Util.IsIntPositive(str2[1].Trim().Replace("f>=", "").Trim()))
                            ProductsBreakpointMin = Convert.ToDecimal(str2[1].Trim().Replace("f>=", "").Trim());
                    }
                    else
                    {
                        if (Util.IsIntPositive(str2[1].Trim().Replace("f<", "").Trim()))
                            ProductsBreakpointMax = Convert.ToDecimal(str2[1].Trim().Replace("f<", "").Trim());
                    }

                    // qtyNum must be positive, a maximum must have been set, and the range is
                    // minimum-inclusive and maximum-exclusive.
                    if (qtyNum > new decimal(0) && ProductsBreakpointMax > new decimal(0) && qtyNum >= ProductsBreakpointMin && qtyNum < ProductsBreakpointMax)
                    {
                        return unitPriceTemp;
                    }

                }
            }
            // Reached when no segment matched, including when the formula is empty or holds only
            // blanks.
            return unitpriceDec;
        }

        /// <summary>
        /// 保留两位小数
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static double ConvertTwoDot(object strValue)
        {
            return System.Math.Round(Convert.ToDouble(strValue), 2);
        }

        /// <summary>
        /// 保留三位小数
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static double ConvertThreeDot(object strValue)
        {

            // Rounds to three places, formats with exactly three decimals and parses back, so the
            // result is a double: 1.23456 becomes '1.235' and then 1.235.
            string strValueshow = System.Math.Round(Convert.ToDouble(strValue), 3).ToString("0.000");
            return Convert.ToDouble(strValueshow);
        }

        /// <summary>
        /// 货品管理中货品单价，售价，成本价，进价，采购价保留三位小数
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string ShowProduct_Price(object strValue)
        {

            // Same rounding as ConvertThreeDot but keeps the string, so trailing zeros stay: 2.5
            // becomes '2.500'.
            return System.Math.Round(Convert.ToDouble(strValue), 3).ToString("0.000");
        }

        /// <summary>
        /// 货品管理中货品单价，售价，成本价，进价，采购价保留三位小数
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string ShowMoney(object strValue)
        {

            // Same computation as ShowProduct_Price, returning the three-decimal string.
            return System.Math.Round(Convert.ToDouble(strValue), 3).ToString("0.000");
        }

        /// <summary>
        /// 货品折扣保留1位小数
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public static string ShowProduct_Discount(object strValue)
        {
            // A percent sign is detected only after the first character. When found, the last
            // character is dropped before parsing and '%' is added back at the end.
            string strValueConvert = strValue.ToString();
            string strDiscountValue = "";
            //含有%，先删除百分号后计算
            if (strValueConvert.IndexOf('%') > 0)
            {
                strValueConvert = strValueConvert.Substring(0, strValueConvert.Length - 1);
                strDiscountValue = "%";
            }

            // Rounds to one decimal, then the '0' format rounds again to a whole number: '85.56%'
            // gives 85.6 and then '86%'.
            return System.Math.Round(Convert.ToDouble(strValueConvert), 1).ToString("0") + strDiscountValue;
        }


        /// <summary>
        /// 根据长度截取字符(支持中文)
        /// </summary>
        /// <param name="stringToSub"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetString(string stringToSub, int length)
        {
            // CJK ideographs in U+4E00–U+9FA5 count as two width units and every other char as
            // one. Copying stops at the first char that pushes the total past length; that char is
            // kept, and '..' is appended.
            Regex regex = new Regex("[\u4e00-\u9fa5]+", RegexOptions.Compiled);
            char[] stringChar = stringToSub.ToCharArray();
            StringBuilder sb = new StringBuilder();
            int nLength = 0;
            bool isCut = false;
            for (int i = 0; i < stringChar.Length; i++)
            {
                if (regex.IsMatch((stringChar[i]).ToString()))
                {
                    sb.Append(stringChar[i]);
                    nLength += 2;
                }
                else
                {
                    sb.Append(stringChar[i]);
                    nLength = nLength + 1;
                }

                // Example with length 5: 'ab' followed by three ideographs reaches widths 1, 2, 4
                // and 6. The fourth char crosses the limit, so the result is 'ab', two ideographs
                // and '..'.
                if (nLength > length)
                {
                    isCut = true;
                    break;
                }
            }
            // Strings that fit, including the empty string, come back unchanged without the
            // suffix.
            if (isCut)
                return sb.ToString() + "..";
            else
                return sb.ToString();
        }

        /// <summary>
        /// 根据SQL SERVER获取日期时间
        /// 年-月-日 时-分-秒-毫
        /// yyyy-mm-dd hh:mm:ss:fff
        /// </summary>        
        /// <returns>返回服务器日期时间</returns>
        public static DateTime GetNowTime()
        {
            // Local machine time is returned when the SQLTYPE setting is neither MYSQL nor MSSQL.
            DateTime dtNowTime = System.DateTime.Now ;//取得服务器的当前时间
            
            // 取得数据库类型
            string strDataTag = System.Configuration.ConfigurationSettings.AppSettings["SQLTYPE"].ToUpper();

            // The SQLTYPE app setting must exist, otherwise ToUpper on null throws. Its
            // upper-cased value picks which database helper is asked for the current time.
            switch (strDataTag)
            {
                case "MYSQL":
                    // Reads column 'times' from the first row of the first table the query
                    // returns.
                    dtNowTime = Convert.ToDateTime(SYS.Cmn.MySqlControl.SQLServerHelper.Query("select now() as times").Tables[0].Rows[0]["times"]);
                    break;
                case "MSSQL":
                    // The SQL Server value goes through ToString before Convert.ToDateTime, so it
                    // is formatted and reparsed in the current culture.
                    dtNowTime = Convert.ToDateTime(SYS.Cmn.MsSqlControl.SQLServerHelper.Query("select getdate() as times").Tables[0].Rows[0]["times"].ToString());
                    break;
            }

            return dtNowTime;
        }

        /// <summary>
        /// 根据客户端格式化时间
        /// 年-月-日 时-分-秒-毫
        /// yyyy-mm-dd hh:mm:ss:fff
        /// </summary>        
        /// <returns>返回客户端格式化后的时间</returns>
        public static string GetFormatNowDateTime(string vFormat)
        {
            DateTime dtNowTime = System.DateTime.Now;//取得服务器的当前时间
            // Uses the invariant culture, so month names and separators in vFormat do not follow
            // the thread culture.
            return dtNowTime.ToString(vFormat, System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }
        /// <summary>
        /// 定制日期格式
        /// 年/月/日 时：分：秒
        /// </summary>
        /// <param name="dt">日期时间值</param>
        /// <param name="vFormat">格式化日期时间</param>
        /// <returns>定制日期字符串格式</returns>
        public static string GetFormatDateTime(string dt, string vFormat)
        {
            try
            {
                // An empty format falls back to a 24-hour year-month-day pattern. A null format
                // reaches DateTime.ToString, which then uses the general pattern.
                if (vFormat == "")
                {
                    vFormat = "yyyy-MM-dd HH:mm:ss";
                }
                return Convert.ToDateTime(dt).ToString(vFormat);//自定义格式:根据自定义格式输出如：2006-5-4 12:34:56 为完整格式
            }
            catch
            {
                // Any parse or format failure, such as unparseable dt text, yields an empty string
                // instead of an exception.
                return "";
            }
        }
        /// <summary>
        /// SQL转义匹配字符处理
        /// </summary>
        /// <param name="strValue">传入的字符串</param>
        /// <returns>返回处理后的字符串</returns>
        public static string SinglequotesToDouble(object strValue)
        {
            // Doubling each single quote lets the value sit inside a single-quoted SQL literal. A
            // null argument throws on ToString.
            return strValue.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns boxed int 0 when convertNullToSpace gives an empty string (DBNull, 'undefined'
        /// or blank text). Otherwise it returns the original object, untrimmed.
        /// </summary>
        public static object convertSpaceToZero(object strValue)
        {
            if (convertNullToSpace(strValue) == "")
            {
                return 0;
            }
            else
                return strValue;
        }

        /// <summary>
        /// Uses the same emptiness test as convertSpaceToZero and returns null for empty values.
        /// Otherwise it returns the trimmed text wrapped in single quotes, for use as a SQL
        /// literal.
        /// </summary>
        public static string convertSpaceToNull(object strValue)
        {
            if (convertNullToSpace(strValue) == "")
            {
                return null;
            }
            else
                return "'" + strValue.ToString().Trim() + "'";
        }

        /// <summary>
        /// 转换对象为字符串
        /// </summary>
        /// <param name="objValue">传入的值</param>
        /// <returns>转换后的字符串</returns>
        public static string convertNullToSpace(object objValue)
        {
            // DBNull and the literal text 'undefined' both map to an empty string. A plain null is
            // not DBNull, so ToString throws NullReferenceException.
            if (Convert.IsDBNull(objValue) || objValue.ToString() == "undefined")
            {
                return string.Empty;
            }
            else
            {
                string strValue = objValue.ToString();
                return strValue.Trim();
            }
        }

        /// <summary>
        /// 验证字符串是否是正确的日期类型
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static bool IsDate(string date)
        {
            // DateTime.Parse uses the current culture. Any exception, including the one thrown for
            // null, is turned into false.
            try
            {
                DateTime.Parse(date);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when decimal.Parse accepts the text under the current culture, so thousands
        /// separators, a sign and surrounding spaces pass. Null and empty text return false.
        /// </summary>
        public static bool IsMoney(string money)
        {
            try
            {
                decimal.Parse(money);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 数据表是否有结果
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static bool HasMoreRow(DataSet ds)
        {
            // Only the first table is checked; rows in later tables do not count.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 数据集是否包含数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool HasMoreRow(DataTable dt)
        {
            // A null table or one with no rows counts as having no data.
            if (dt == null || dt.Rows.Count == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Appends the end-of-day time and quotes the result through ToSqlString. The date text
        /// itself is not validated.
        /// </summary>
        public static string ToSqlEndDate(string paramDate)
        {
            return ToSqlString(paramDate + " 23:59:59");
        }

        /// <summary>
        /// Wraps the SafeFormat result in single quotes; null or empty input gives a pair of quotes
        /// with nothing between them.
        /// </summary>
        public static string ToSqlString(string paramStr)
        {
            return "'" + SafeFormat(paramStr) + "'";
        }

        /// <summary>
        /// 指定格式转换DateTime
        /// </summary>
        /// <param name="oldValue">DateTime值</param>
        /// <returns>如果转换为字符串做为存储参数</returns>
        public static string ConvertToString(DateTime oldValue)
        {
            string strNewValue;
            try
            {
                // In this custom format '-' is a literal, while ':' is the current culture's time
                // separator.
                strNewValue = oldValue.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                strNewValue = null;
            }
            return strNewValue;
        }

        /// <summary>
        /// Trims the text and replaces each ASCII apostrophe with a typographic right single quote.
        /// Null or empty input gives string.Empty.
        /// </summary>
        public static string SafeFormat(string strInput)
        {
            if (String.IsNullOrEmpty(strInput))
                return string.Empty;
            else
                return strInput.Trim().Replace("'", "’");
        }

        /// <summary>
        /// Removes every U+0020 space but keeps tabs and other whitespace. Each char is
        /// ASCII-encoded, and non-ASCII chars encode as '?' (63), so only real spaces produce 32.
        /// Null input throws.
        /// </summary>
        public static string moveSpace(string moveStr)
        {
            string Str = "";
            System.CharEnumerator CE = moveStr.GetEnumerator();
            while (CE.MoveNext())
            {
                byte[] value = System.Text.Encoding.ASCII.GetBytes(CE.Current.ToString());

                int num = value[0];

                if (num != 32)
                {
                    Str += CE.Current.ToString();
                }
            }
            return Str;
        }


        /// <summary>
        /// 验证字母
        /// </summary>
        /// <param name="strToCheck"></param>
        /// <returns></returns>
        public static bool IsAlpha(string strToCheck)
        {
            // Spaces are removed first, so 'ab cd' passes. An empty or all-space string also
            // passes, because no non-letter remains.
            Regex objAlphaPattern = new Regex("[^a-zA-Z]");
            string strResult = Util.moveSpace(strToCheck);
            return !objAlphaPattern.IsMatch(strResult);
        }


        /// <summary>
        /// 验证字母与数字
        /// </summary>
        /// <param name="strToCheck"></param>
        /// <returns></returns>
        public static bool IsAlphaNumeric(string strToCheck)
        {
            // Spaces are not removed here, and the empty string passes.
            Regex objAlphaNumericPattern = new Regex("[^a-zA-Z0-9]");

            return !objAlphaNumericPattern.IsMatch(strToCheck);
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="strEmailAddress"></param>
        /// <returns></returns>
        public static bool IsEmailAddress(string strEmailAddress)
        {
            Regex objEmailPattern = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            return objEmailPattern.IsMatch(strEmailAddress);
        }


        /// <summary>
        /// URL验证
        /// </summary>
        /// <param name="strURL"></param>
        /// <returns></returns>
        public static bool IsInternetURL(string strURL)
        {
            // Matches http or https, a dotted host name and an optional path.
            Regex objNormalPattern = new Regex("http(s)?://([\\w-]+\\.)+[\\w-]+(/[\\w- ./?%&=]*)?");
            // This second pattern matches any text containing a dotted word such as 'a.b', with or
            // without a scheme.
            Regex objIPPattern = new Regex(@"([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?");
            // Regex.ToString returns the pattern text, so the two patterns are joined as
            // alternatives; neither is anchored.
            Regex objExp = new Regex("(" + objNormalPattern + ")|(" + objIPPattern + ")");

            return objExp.IsMatch(strURL);
        }

        /// <summary>
        /// 从对象中取得整型值(考虑NULL值时1值)
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>如果DBNull或空返回-999999,反之返回对象值转换后的值</returns>
        public static int TrimIntNull(object obj)
        {
            // DBNull and blank text return the AppConst.IntNull sentinel. Other text must parse as
            // an int, otherwise int.Parse throws FormatException; a null obj throws on ToString.
            if (obj is DBNull)
            {
                return AppConst.IntNull;
            }
            else
            {
                if (obj.ToString().Trim() == string.Empty)
                {
                    return AppConst.IntNull;
                }
                else
                {
                    return int.Parse(obj.ToString());
                }
            }
        }

        /// <summary>
        /// 从对象中取得整型值(考虑NULL值时1值)
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>如果DBNull或空返回-999999,反之返回对象值转换后的值</returns>
        public static decimal TrimDecimalNull(object obj)
        {
            // Same rules as TrimIntNull, using decimal.Parse and the AppConst.DecimalNull
            // sentinel.
            if (obj is DBNull)
            {
                return AppConst.DecimalNull;
            }
            else
            {
                if (obj.ToString().Trim() == string.Empty)
                {
                    return AppConst.DecimalNull;
                }
                else
                {
                    return decimal.Parse(obj.ToString());
                }
            }
        }

        /// <summary>
        /// 从对象中取得整型值(考虑金额为空时为0)
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>如果DBNull或空返回0,反之返回对象值转换后的值</returns>
        public static decimal DecimalNullToZero(object obj)
        {
            // Only DBNull becomes 0. An empty string still reaches decimal.Parse and throws
            // FormatException.
            if (obj is DBNull)
            {
                return Convert.ToDecimal("0");
            }
            else
            {
                return decimal.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 从对象中取得日期型值(考虑日期型是NULL值时的值)
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>如果DBNull,空或零则返回MinValue的分分秒,反之返回对象值转换后的值</returns>
        public static DateTime TrimDateNull(object obj)
        {
            // DBNull and blank text return AppConst.DateTimeNull; any other text goes to
            // DateTime.Parse under the current culture.
            if (obj is DBNull)
            {
                return AppConst.DateTimeNull;
            }
            else
            {
                if (obj.ToString().Trim() == string.Empty)
                {
                    return AppConst.DateTimeNull;
                }
                else
                {
                    return DateTime.Parse(obj.ToString());
                }
            }
        }

        /// <summary>
        /// 除去对象左右空格
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns>对象除去左右空格返回</returns>
        public static string TrimNull(object obj)
        {
            // DBNull becomes an empty string, anything else its trimmed text, and null throws on
            // ToString.
            if (obj is DBNull)
            {
                return "";
            }
            else
            {
                return obj.ToString().Trim();
            }
        }



        #region 验证是否是数字类型

        public static bool IsNumeric(string strExpression)
        {
            // Null or empty text is not numeric. Otherwise every char must be an ASCII digit, so
            // signs, decimal points and non-ASCII digits (which encode as '?') are rejected.
            if (strExpression == null || strExpression.Length == 0)
                return false;
            else
            {
                // Get ASCII codes for the characters in the Expression.
                ASCIIEncoding ascii = new ASCIIEncoding();
                byte[] bytestr = ascii.GetBytes(strExpression);

                // 0-9's (non-negative) values are 48-57 inclusive.
                foreach (byte myByte in bytestr)
                {
                    if (myByte < 48 || myByte > 57)
                        // The Expression is not a number.  Return false.
                        return false;

                }

                // The Expression is a number.  Return true.
                return true;
            }
        }

        //正整数类型
        public static bool IsIntPositive(string inString)
        {
            // Requires digits only, with at least one non-zero digit: '007' passes, while '0', ''
            // and '-5' fail. The input is trimmed first and must not be null.
            Regex objNotPositive = new Regex("^[0-9]*[1-9][0-9]*$");

            return objNotPositive.IsMatch(inString.Trim());
        }

        public static bool IsNum(string str)
        {
            // Accepts digits only with no length check, so the empty string returns true.
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] < '0' || str[i] > '9')
                    return false;
            }
            return true;
        }


        public static bool IsNaturalNumber(string strNumber)//验证字符串是否为自然数
        {
            // Requires digits only plus at least one non-zero digit: '0010' passes, while '0' and
            // '' fail.
            Regex objNotNaturalPattern2 = new Regex("[^0-9]");
            Regex objNaturalPattern = new Regex("0*[1-9][0-9]*");
            return !objNotNaturalPattern2.IsMatch(strNumber) &&
            objNaturalPattern.IsMatch(strNumber);
        }

        public static bool IsWholeNumber(string strNumber)//验证整数
        {
            // Only rejects non-digit chars, so '' counts as a whole number.
            Regex objNotWholePattern = new Regex("[^0-9]");

            return !objNotWholePattern.IsMatch(strNumber);
        }

        public static bool IsInteger(string strNumber)//验证字符串是否为整数
        {
            // Allows one optional leading minus: '-12' passes, while '1-2', '-' and '' fail.
            Regex objNotIntPattern = new Regex("[^0-9-]");
            Regex objIntPattern = new Regex("^-[0-9]+$|^[0-9]+$");
            return !objNotIntPattern.IsMatch(strNumber) &&
                 objIntPattern.IsMatch(strNumber);
        }


        public static bool IsPositiveNumber(string strNumber)//验证字符串是否为正数
        {
            // Requires digits and dots only, a digit at the end, and no second dot. '.5', '3.14'
            // and '0' pass; '5.', '1.2.3' and '-1' fail.
            Regex objNotPositivePattern = new Regex("[^0-9.]");
            Regex objPositivePattern = new Regex("^[.][0-9]+$|[0-9]*[.]*[0-9]+$");
            Regex objTwoDotPattern = new Regex("[0-9]*[.][0-9]*[.][0-9]*");
            return !objNotPositivePattern.IsMatch(strNumber) &&
             objPositivePattern.IsMatch(strNumber) &&
             !objTwoDotPattern.IsMatch(strNumber);
        }

        public static bool IsNumber(string strNumber)
        {//验证字符串是否为数字
            // Allowed chars are digits, '.' and '-'. A second dot or a second minus anywhere
            // rejects the text, and the combined pattern needs any minus at the start and a digit
            // at the end. '-1.5' and '-.5' pass; '1-2' and '3.' fail.
            Regex objNotNumberPattern = new Regex("[^0-9.-]");
            Regex objTwoDotPattern = new Regex("[0-9]*[.][0-9]*[.][0-9]*");
            Regex objTwoMinusPattern = new Regex("[0-9]*[-][0-9]*[-][0-9]*");
            String strValidRealPattern = "^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            String strValidIntegerPattern = "^([-]|[0-9])[0-9]*$";
            Regex objNumberPattern = new Regex("(" + strValidRealPattern + ")|(" + strValidIntegerPattern + ")");
            return !objNotNumberPattern.IsMatch(strNumber) &&
             !objTwoDotPattern.IsMatch(strNumber) &&
             !objTwoMinusPattern.IsMatch(strNumber) &&
             objNumberPattern.IsMatch(strNumber);
        }


        public static bool IsEvenNumber(int number)
        {
            // For negative odd numbers % gives -1, which is still not 0, so they are reported as
            // odd.
            int temp = number % 2;//对2求余
            if (temp == 0)
                //是偶数返回true
                return true;
            else
                //不是偶数返回false
                return false;
        }
        #endregion

        #region DES加密解密
        /// <summary>
        /// DES加密字符串
        /// 注意：密钥必须为8位 
        /// </summary>
        /// <param name="inputStr"></param>
        /// <param name="keyStr"></param>
        /// <returns></returns>
        public static string EncryptString(string inputStr, string keyStr)
        {
            try
            {
                // The key text, or the DesKey setting when it is empty, is hashed with SHA-1.
                // Bytes 0–7 become the DES key and bytes 8–15 the IV, so any key length works and
                // the same text always yields the same key and IV. Mode and padding are the
                // provider defaults, CBC and PKCS7.
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();//实例化DES提供类
                if (keyStr == "") keyStr = key;
                // Encoding.Default follows the machine's code page, so text must be encrypted and
                // decrypted under the same encoding to round-trip.
                byte[] inputByteArray = Encoding.Default.GetBytes(inputStr);//将输入字符串转为数组
                byte[] keyByteArray = Encoding.Default.GetBytes(keyStr);
                SHA1 sha = new SHA1Managed();	//实例化散列算法提供类
                byte[] temp = sha.ComputeHash(keyByteArray);	//密钥产生散列编码
                skey = new byte[8];
                siv = new byte[8];
                for (int i = 0; i < 8; i++)
                    skey[i] = temp[i];
                for (int i = 8; i < 16; i++)
                    siv[i - 8] = temp[i];
                des.Key = skey;
                des.IV = siv;
                MemoryStream ms = new MemoryStream();
                // FlushFinalBlock writes the padded last block into ms; reading ms before this
                // would miss that block.
                CryptoStream cryptostream = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
                cryptostream.Write(inputByteArray, 0, inputByteArray.Length);
                cryptostream.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();
                // The ciphertext is written as lowercase hex, two chars per byte. An 8-byte input
                // pads to 16 bytes, which gives 32 hex chars.
                foreach (byte b in ms.ToArray())
                {
                    ret.AppendFormat("{0:x2}", b);
                }
                cryptostream.Close();
                ms.Close();
                return ret.ToString();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="inputStr"></param>
        /// <param name="keyStr"></param>
        /// <returns></returns>
        public static string DecryptString(string inputStr, string keyStr)
        {
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();//实例化DES提供类
                if (keyStr == "") keyStr = key;
                // Reads the hex text two chars at a time. An odd trailing char is ignored, and a
                // non-hex pair makes Convert.ToInt32 throw.
                byte[] inputByteArray = new byte[inputStr.Length / 2];
                for (int x = 0; x < inputStr.Length / 2; x++)
                {
                    int i = (Convert.ToInt32(inputStr.Substring(x * 2, 2), 16));
                    inputByteArray[x] = (byte)i;
                }

                // The key and IV must come from exactly the same derivation as in EncryptString,
                // using the same key text.
                byte[] keyByteArray = Encoding.Default.GetBytes(keyStr);
                SHA1 sha = new SHA1Managed();	//实例化散列算法提供类
                byte[] temp = sha.ComputeHash(keyByteArray);	//密钥产生散列编码
                skey = new byte[8];
                siv = new byte[8];
                for (int i = 0; i < 8; i++)
                    skey[i] = temp[i];
                for (int i = 8; i < 16; i++)
                    siv[i - 8] = temp[i];
                des.Key = skey;
                des.IV = siv;
                MemoryStream ms = new MemoryStream();
                CryptoStream cryptostream = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cryptostream.Write(inputByteArray, 0, inputByteArray.Length);
                // A wrong key or damaged ciphertext can fail here with a CryptographicException,
                // which propagates to the caller.
                cryptostream.FlushFinalBlock();
                // The plaintext bytes are decoded with Encoding.Default, the same encoding
                // EncryptString used to produce them.
                return Encoding.Default.GetString(ms.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        #region  生成随机数

        /// <summary>
        /// 生成7位序号
        /// </summary>
        /// <returns></returns>
        public static string GetRandomNumber()
        {
            // The Random is created once and reused, so repeated calls continue a single sequence.
            if (random == null)
            {
                random = new Random();
            }
            // Next excludes its upper bound, so the value lies in 0..9999998. AddZero pads it to
            // seven digits: 4321 becomes '0004321'.
            int number = random.Next(0, 9999999);//生成7位随机数
            return AddZero(number, 7);
        }

        #endregion

        #region 向一个整数加零
        /// <summary>
        /// 向一个整数加零
        /// </summary>
        /// <param name="argInt">整数</param>
        /// <param name="argNum">结果字符串的长度</param>
        /// <returns>结果字符串</returns>
        public static string AddZero(Int32 argInt, Int32 argNum)
        {
            // Delegates to InsString, which pads shorter numbers with '0' and cuts longer ones to
            // their last argNum chars.
            return InsString(argInt.ToString(), argNum, '0');
        }

        #endregion

        #region 向字符串前添加字符
        /// <summary>
        /// 向字符串前添加字符
        /// </summary>
        /// <param name="argString">字符串</param>
        /// <param name="argNum">结果字符串的长度</param>
        /// <param name="argChar">要插入的字符</param>
        /// <returns>结果字符串</returns>
        public static string InsString(String argString, Int32 argNum, Char argChar)
        {
            // Null or empty input returns argNum copies of argChar.
            if (argString == null || argString.CompareTo("") == 0)
            {
                return new String(argChar, argNum);
            }
            else
            {
                StringBuilder sb = new StringBuilder(argString);

                // When the string already has at least argNum chars, leading chars are removed so
                // the last argNum remain: '12345' with 3 gives '345'. At equal length nothing is
                // removed.
                if (argNum - argString.Length <= 0)
                {
                    sb.Remove(0, argString.Length - argNum);
                }
                else
                {
                    // Otherwise argChar is inserted at the front until the length reaches argNum:
                    // '42' with 5 and '0' gives '00042'.
                    for (int i = argString.Length; i < argNum; ++i)
                    {
                        sb.Insert(0, argChar);
                    }
                }

                return sb.ToString();
            }
        }
        #endregion


        #region 创建Hash加密字符串

        //创建Hash加密字符串
        public static string CreateHash(string OriginalString, PDSAHashType byteHashType, string strSaltValue)
        {
            // Sets this thread's _Hash before it is used. A value outside the five enum members
            // leaves whatever instance the thread already had, or null.
            SetHashInstance(byteHashType);

            // A blank salt means a new salt is created and placed in front of the result; a null
            // salt throws on Trim.
            bool newSalt = strSaltValue.Trim() == String.Empty;
            // CreateSalt yields 12 Base64 chars (8 bytes), and UTF-8 of salt plus text is hashed.
            // A stored value is those 12 chars followed by the Base64 hash. To verify, pass the
            // first 12 chars as the salt and compare the returned hash with the rest.
            if (newSalt)
                strSaltValue = CreateSalt();

            ////添加SaltValue和OriginalString字符串串联  
            byte[] input = System.Text.Encoding.UTF8.GetBytes(strSaltValue + OriginalString);

            //计算散列对象的哈希值
            byte[] output = _Hash.ComputeHash(input);

            //将哈希值返回，新生成的SaltValue放在哈希值前面，以便校验
            return (newSalt ? strSaltValue : "") + Convert.ToBase64String(output);

        }

        //创建SaltValue字符串  
        public static string CreateSalt()
        {
            //定义返回值  
            byte[] returnValue = new byte[8];
            //实例化，生成随机数对象  
            RNGCryptoServiceProvider randomGenerator = new RNGCryptoServiceProvider();
            //生成8个字节的强加密随机数  
            randomGenerator.GetBytes(returnValue);
            //将Byte[]类型8个字节的Salt值  
            return Convert.ToBase64String(returnValue);
        }

        //创建Hash对象实例
        [Serializable()]
        public enum PDSAHashType : byte
        {
            /// <summary>
            /// Byte-backed enum; SetHashInstance maps each member to one hash class.
            /// </summary>
            MD5 = 0,
            SHA1 = 1,
            SHA256 = 2,
            SHA384 = 3,
            SHA512 = 4
        }

        /// <summary>
        /// Creates a new algorithm instance on each call and stores it in the thread-static _Hash,
        /// replacing the previous one.
        /// </summary>
        private static void SetHashInstance(PDSAHashType mbytHashType)
        {
            switch (mbytHashType)
            {
                case PDSAHashType.MD5:
                    _Hash = new MD5CryptoServiceProvider();
                    break;
                case PDSAHashType.SHA1:
                    _Hash = new SHA1CryptoServiceProvider();
                    break;
                case PDSAHashType.SHA256:
                    _Hash = new SHA256Managed();
                    break;
                case PDSAHashType.SHA384:
                    _Hash = new SHA384Managed();
                    break;
                case PDSAHashType.SHA512:
                    _Hash = new SHA512Managed();
                    break;
            }
        }


        #endregion


        #region 汉字转成拼音




        /// <summary>
        ///  取汉字的所有拼音
        ///  用于拼出所有组来检索
        /// </summary>
        ///<param name="hz">汉字</param>
        /// <returns>所有音节</returns>
        public static List<string> GetWordByHZ(string hz)
        {
            try
            {
                // Returns HZConvert's result directly; the catch rethrows any exception to the
                // caller.
                return HZConvert.GetWordByHZ(hz);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        ///  取汉字的拼音
        /// </summary>
        ///<param name="hz">汉字</param>
        /// <returns>拼音首字母</returns>
        public static string GetSpellByHZ(string hz)
        {
            try
            {
                // Same pass-through pattern as GetWordByHZ, using HZConvert.GetSpellByHZ.
                return HZConvert.GetSpellByHZ(hz);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region  售价计算
        public static string GetPAmounts(decimal Actual_price, decimal quantity, string Units, string Conversionrates)
        {
            //                  Actual_price 属性属性值
            //                  quantity 数量成
            //                  Units 单位
            //                  Conversionrates  转换率

            double numvalue = 0.00;
            // Walks the rate list from the last entry back to the entry named Units, inclusive.
            // For each entry it adds quantity × rate to a sum, then multiplies the sum by
            // Actual_price and rounds to two places.
            bool blnquit = true;
            string[] splitbage = Conversionrates.Split('|');
            int lastnum = splitbage.Length;
            while (blnquit && lastnum != 0)
            {
                // Example: rates 'box_1|pack_20|piece_10', Units 'pack', quantity 3. piece adds
                // 30, pack adds 60 and ends the loop, so Actual_price 2 gives '180'. If Units is
                // not found, every entry is summed.
                string[] splitbagezi = splitbage[lastnum - 1].Split('_');
                numvalue += (Convert.ToDouble(quantity) * Convert.ToDouble(splitbagezi[1]));
                blnquit = splitbagezi[0] != Units;
                lastnum--;
            }
            return Convert.ToString(System.Math.Round((Convert.ToDouble(Actual_price) * numvalue), 2));

        }
        #endregion

        #region 获取指定单位相对基本单位的转换数量

        public static double GetProductNum(string rate, string numunt, string Num)
        {
            //结果
            double result = 1;

            //先拆表达式
            string[] ratesArray = rate.Split('|');

            // Multiplies the rates of every entry after the one named numunt (case-insensitive),
            // walking from the end. That gives how many of the last unit make one numunt; the
            // factor is then scaled by Num and rounded to two places.
            for (int i = ratesArray.Length - 1; i >= 0; i--)
            {
                String[] nnUnit = ratesArray[i].Split('_');


                // Example 'box_1|pack_20|piece_10', numunt 'box', Num '2': piece multiplies by 10,
                // pack by 20, and box stops the walk, so 200 × 2 = 400. An unknown unit multiplies
                // every rate, including the first.
                if (nnUnit[0].ToUpper() == numunt.ToUpper())
                {
                    break;
                }
                result *= Convert.ToDouble(nnUnit[1]);
            }
            result = Util.ConvertTwoDot(result * Convert.ToDouble(Num));

            return result;
        }

        /// <summary>
        /// Same walk as the three-argument overload, but returns only the factor: 200 for box in
        /// the example above.
        /// </summary>
        public static double GetProductNum(string rate, string numunt)
        {
            //结果
            double result = 1;

            //先拆表达式
            string[] ratesArray = rate.Split('|');

            for (int i = ratesArray.Length - 1; i >= 0; i--)
            {
                String[] nnUnit = ratesArray[i].Split('_');


                if (nnUnit[0].ToUpper() == numunt.ToUpper())
                {
                    break;
                }
                result *= Convert.ToDouble(nnUnit[1]);
            }
            result = Util.ConvertTwoDot(result);
            return result;
        }

        /// <summary>
        /// Like GetProductNum with a count, but returns text, skips entries without a rate part,
        /// and returns an empty string when numunt is empty.
        /// </summary>
        public static string GetProductMinCount(string rate, string numunt, string Num)
        {
            //gett最小单位数量
            if (numunt != "")
            {
                //结果
                double result = 1;

                //先拆表达式
                string[] ratesArray = rate.Split('|');

                for (int i = ratesArray.Length - 1; i >= 0; i--)
                {
                    String[] nnUnit = ratesArray[i].Split('_');

                    if (nnUnit[0].ToUpper() == numunt.ToUpper())
                    {
                        break;
                    }
                    if (nnUnit.Length > 1)
                    {
                        result *= Convert.ToDouble(nnUnit[1]);
                    }
                }
                result = Util.ConvertTwoDot(result * Convert.ToDouble(Num));

                return result.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Same conversion, with the name of the last entry appended: box and 2 in the example
        /// above give '400piece'.
        /// </summary>
        public static string GetProductMinCountStr(string rate, string numunt, string Num)
        {
            //结果
            double result = 1;

            //先拆表达式
            string[] ratesArray = rate.Split('|');

            for (int i = ratesArray.Length - 1; i >= 0; i--)
            {
                String[] nnUnit = ratesArray[i].Split('_');


                if (nnUnit[0].ToUpper() == numunt.ToUpper())
                {
                    break;
                }
                result *= Convert.ToDouble(nnUnit[1]);
            }
            result = Util.ConvertTwoDot(result * Convert.ToDouble(Num));

            string strNum = result.ToString();
            string strNumunt = ratesArray[ratesArray.Length - 1].Split('_')[0];

            return strNum + strNumunt;
        }

        #endregion


        #region 获取单位换算基本单位

        /// <summary>
        /// Builds one HTML option per entry in list order, using the unit name as both value and
        /// label.
        /// </summary>
        public static string GetNumunitByRate(string rate)
        {

            //返回单位下拉
            string result = "";

            //先拆表达式
            string[] ratesArray = rate.Split('|');

            for (int i = 0; i < ratesArray.Length; i++)
            {
                String[] nnUnit = ratesArray[i].Split('_');
                result = result + "<option value='" + nnUnit[0] + "'>" + nnUnit[0] + "</option>";
            }

            return result;

        }

        /// <summary>
        /// Marks the option whose name equals nuits (case-sensitive) as selected. When nuits is
        /// empty the first option is selected instead; duplicate matching names would each be
        /// selected.
        /// </summary>
        public static string GetNumunitByRate_SelectUnit(string rate, string nuits)
        {
            //返回单位下拉
            string result = "";

            //先拆表达式
            string[] ratesArray = rate.Split('|');

            for (int i = 0; i < ratesArray.Length; i++)
            {
                String[] nnUnit = ratesArray[i].Split('_');
                if (nnUnit[0] == nuits)
                {
                    result = result + "<option value='" + nnUnit[0] + "' selected=\"true\" >" + nnUnit[0] + "</option>";
                }
                else
                {
                    if (i == 0 && nuits == "")
                    {
                        result = result + "<option value='" + nnUnit[0] + "' selected=\"true\" >" + nnUnit[0] + "</option>";
                    }
                    else
                    {
                        result = result + "<option value='" + nnUnit[0] + "'>" + nnUnit[0] + "</option>";
                    }
                }
            }

            return result;
        }
        #endregion

        #region 获取单位换算率最小单位

        public static string GetNumuntToMinstr(string rate)
        {

            //返回单位下拉
            string result = "";

            //先拆表达式
            string[] ratesArray = rate.Split('|');
            // Holds every rate followed by three padding 1s. The inner product reads up to index
            // ratesArray.Length, which the padding keeps in range. Every rate must parse as Int32.
            List<int> iIntList = new List<int>();

            for (int i = 0; i < ratesArray.Length + 3; i++)
            {
                if (i + 1 > ratesArray.Length)
                {
                    iIntList.Add(1);
                }
                else
                {
                    String[] nnUnit = ratesArray[i].Split('_');
                    iIntList.Add(Convert.ToInt32(nnUnit[1]));
                }
            }
            double vValue = 1;
            int s = 0;
            // Each unit's size in the last unit is the product of all rates after it. For
            // 'box_1|pack_20|piece_10', iIntList is 1,20,10,1,1,1 and the result is
            // 'box_200&pack_10&piece_1'.
            for (int i = ratesArray.Length - 1; i >= 0; i--)
            {
                vValue = 1;
                for (int n = 0; n <= i; n++)
                {
                    vValue *= iIntList[s + n + 1];//iInt[n+1]是右边的一个值和iInt[n]相等
                }
                result = result + ratesArray[s].Split('_')[0] + "_" + vValue + "&";
                s++;
            }
            // Removes the '&' left after the last entry.
            return result.TrimEnd('&');
        }

        #endregion

        #region 获取货品数量转换显示，如数量：13860，转换为1箱2盒3只2个(注意:spSaleNum的值必须可以取0，不然就没必要算什么)



        /// <summary>
        /// Splits a count given in spNowUnit into per-unit counts, largest unit first, with no
        /// separators. With 'box_1|pack_20|piece_10', 425 pieces become '2box2pack5piece' and 400
        /// pieces become '2box'. A negative count keeps its sign in front, zero gives '0' plus the
        /// unit, and an empty count gives an empty string.
        /// </summary>
        public static string GetProductsMaxUnitNumber(string spUnitRate, string spNowUnit, string spSaleNums)
        {
            //定义返回字符串
            string strReturnValue = "";
            //计算正负值
            string strFuhao = "";

            //如果为空，则取当前单位为最小单位
            if (spNowUnit == null || spNowUnit == "")
            {
                // When no unit is given, the count is taken to be in the last unit.
                string[] arrUnitRate = spUnitRate.Split('|');
                string[] arrLastUnit = arrUnitRate[arrUnitRate.Length - 1].Split('_');
                spNowUnit = arrLastUnit[0];
            }

            if (spSaleNums != "")
            {
                string showString = "";

                // The text is parsed as a double and rounded to the nearest int with ties to even,
                // so '12.5' becomes 12.
                int spSaleNum = Convert.ToInt32(Convert.ToDouble(spSaleNums));
                if (spSaleNum < 0)
                {
                    strFuhao = "-";//正负值
                    spSaleNum = Math.Abs(spSaleNum);
                }

                if (spSaleNum > 0)
                {
                    IList<Model.SysPubvar.modProductNumunit> iUnitRateList = null;
                    if (spUnitRate != "")
                    {
                        // The rate string becomes modProductNumunit objects with a 1-based
                        // UnitIndex through the hand-built JSON.
                        string sUnitRate = GetUnitRateToJsonString(spUnitRate);
                        iUnitRateList = JsonConvert.DeserializeObject<List<Model.SysPubvar.modProductNumunit>>(sUnitRate);
                    }
                    string vShowUnitNum = "";
                    //递归取显示值
                    showString = GetProductMaxUnitNumber_Recursive(iUnitRateList, spNowUnit, spSaleNum, vShowUnitNum);
                    // The recursive helper emits the smallest unit first, comma-separated; reading
                    // the parts backwards puts the largest unit first.
                    string[] showUnitArray = showString.Split(',');
                    for (int i = showUnitArray.Length - 1; i >= 0; i--)
                    {
                        strReturnValue += showUnitArray[i];
                    }
                }
                else
                {
                    // A zero count skips the unit list entirely.
                    strReturnValue = "0" + spNowUnit;
                }
            }
            else
            {
                strReturnValue = "";
            }
            return strFuhao + strReturnValue;
        }

        /// <summary>
        /// 递归取得显示单位数量
        /// </summary>
        /// <param name="spUnitRateList">是转换为JSON的单位比率</param>
        /// <param name="spNowUnit">当前单位</param>
        /// <param name="spSaleNum">当前货品单位数量(等于0，结果可能会出现不一致)</param>
        /// <param name="vShowUnitNum">返回显示的单位和数量</param>
        private static string GetProductMaxUnitNumber_Recursive(IList<Model.SysPubvar.modProductNumunit> spUnitRateList, string spNowUnit, int spSaleNum, string vShowUnitNum)
        {
            // Looks up spNowUnit to get its 1-based index and its rate, which is how many of it
            // make one of the next larger unit. If the count divides evenly, it is converted and
            // the search recurses one unit up without emitting this unit. Otherwise the remainder
            // is emitted for this unit and the quotient moves up. An unknown unit leaves the rate
            // at 0, and the modulo then throws DivideByZeroException.
            int spUnitIndex = 0;//当前单位的索引值
            int spUnitNum = 0;//当前单位的换算率
            int spUnitNum2 = spSaleNum;
            int spHaveBalanceSaleNum = 0;//剩余显示数量
            string spUnitToNext = "";//下一级单位名称
            int BreakLogo = 0;

            for (int i = 0; i < spUnitRateList.Count; i++)
            {
                if (spUnitRateList[i].UnitName == spNowUnit)
                {
                    spUnitIndex = spUnitRateList[i].UnitIndex;
                    spUnitNum = (int)Convert.ToDouble(spUnitRateList[i].UnitNum);
                    break;
                }
            }

            // Trace for 400 pieces: 400 % 10 = 0 gives 40 packs; 40 % 20 = 0 gives 2 boxes. Box is
            // index 1, so '2box' is emitted and passed back up the chain.
            if (spUnitNum2 % spUnitNum == 0)
            {
                spUnitNum2 = spUnitNum2 / spUnitNum;
                if (spUnitIndex > 1)
                {
                    spUnitToNext = spUnitRateList[spUnitIndex - 2].UnitName;
                    //递归
                    vShowUnitNum = GetProductMaxUnitNumber_Recursive(spUnitRateList, spUnitToNext, spUnitNum2, vShowUnitNum);
                }
                else
                {
                    if (vShowUnitNum == "")
                    {
                        // At the first unit the whole remaining quotient is emitted, and the first
                        // emitted part gets no leading comma.
                        vShowUnitNum += spUnitNum2 + spUnitRateList[spUnitIndex - 1].UnitName;
                    }
                    else
                    {
                        vShowUnitNum += "," + spUnitNum2 + spUnitRateList[spUnitIndex - 1].UnitName;
                    }
                }
            }
            else
            {
                // Trace for 425 pieces: the remainder 5 emits '5piece' and 42 packs recurse. There
                // 42 % 20 = 2 emits '2pack', leaving 2 boxes. The loop steps to box, where 2 % 1 =
                // 0, and the else branch emits '2box', giving '5piece,2pack,2box'. A non-divisible
                // count at the first unit emits nothing.
                if (spUnitIndex > 1)
                {
                    // The loop walks from the current unit's 0-based position (UnitIndex − 1)
                    // toward the first unit.
                    for (int i = spUnitIndex - 1; i >= 0; --i)
                    {
                        // A count equal to the rate is exactly one of the next larger unit, so it
                        // is emitted under that unit (or under the first unit at position 0) and
                        // the loop ends.
                        if (spUnitNum2 == spUnitNum)
                        {
                            spUnitNum2 = spUnitNum2 / spUnitNum;
                            if (vShowUnitNum == "")
                            {
                                if (i > 0)
                                {
                                    vShowUnitNum += spUnitNum2 + spUnitRateList[i - 1].UnitName;
                                }
                                else
                                {
                                    vShowUnitNum += spUnitNum2 + spUnitRateList[0].UnitName;
                                }
                            }
                            else
                            {
                                if (i > 0)
                                {
                                    vShowUnitNum += "," + spUnitNum2 + spUnitRateList[i - 1].UnitName;
                                }
                                else
                                {
                                    vShowUnitNum += "," + spUnitNum2 + spUnitRateList[0].UnitName;
                                }
                            }
                            break;
                        }
                        else
                        {
                            // A count below the rate has no remainder to split off, so it falls
                            // through to the branch that emits the whole count under this unit.
                            if (spUnitNum2 < spUnitNum)
                            {
                                spHaveBalanceSaleNum = 0;
                            }
                            else
                            {
                                spHaveBalanceSaleNum = spUnitNum2 % spUnitNum;
                            }
                        }
                        if (spHaveBalanceSaleNum > 0)
                        {
                            if (vShowUnitNum == "")
                            {
                                vShowUnitNum += spHaveBalanceSaleNum + spUnitRateList[i].UnitName;
                            }
                            else
                            {
                                vShowUnitNum += "," + spHaveBalanceSaleNum + spUnitRateList[i].UnitName;
                            }
                            //下一个单位名称
                            spUnitToNext = spUnitRateList[i - 1].UnitName;
                            // The quotient becomes the count in the next larger unit, and that
                            // unit's rate is loaded for the next iteration or recursion.
                            spUnitNum2 = spUnitNum2 / spUnitNum;
                            spUnitNum = (int)Convert.ToDouble(spUnitRateList[i - 1].UnitNum);

                            // Recursion only happens when the current unit is at least third in
                            // the list and the new count exceeds the next rate; otherwise the loop
                            // continues one position up with the updated values.
                            if (spUnitIndex - 1 > 1)
                            {
                                if (spUnitNum2 > spUnitNum)
                                {
                                    return GetProductMaxUnitNumber_Recursive(spUnitRateList, spUnitToNext, spUnitNum2, vShowUnitNum);
                                }
                            }
                        }
                        else
                        {
                            if (vShowUnitNum == "")
                            {
                                if (BreakLogo == 0)
                                {
                                    vShowUnitNum += spUnitNum2 + spUnitRateList[i].UnitName;
                                }
                            }
                            else
                            {
                                if (BreakLogo == 0)
                                {
                                    vShowUnitNum += "," + spUnitNum2 + spUnitRateList[i].UnitName;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return vShowUnitNum;
        }


        /// <summary>
        /// 获取货品数量转换显示，如数量：13860，转换为1箱2盒3只2个(注意:spSaleNum的值必须可以取0，不然就没必要算什么)
        /// 加入盒规格,箱规格,订单使用
        /// </summary>
        public static string GetProductsMaxUnitNumberTwo(string spUnitRate, string spNowUnit, string spSaleNums)
        {
            //定义返回字符串
            string strReturnValue = "";
            //计算正负值
            string strFuhao = "";

            //如果为空，则取当前单位为最小单位
            if (spNowUnit == null || spNowUnit == "")
            {
                // Same split as GetProductsMaxUnitNumber, but each part is 'count_unit' followed
                // by '|': 425 pieces give '2_box|2_pack|5_piece|' and zero gives '0_piece'.
                // GetUnitFormat and GetFormatInventory split this form apart again.
                string[] arrUnitRate = spUnitRate.Split('|');
                string[] arrLastUnit = arrUnitRate[arrUnitRate.Length - 1].Split('_');
                spNowUnit = arrLastUnit[0];
            }

            if (spSaleNums != "")
            {
                string showString = "";

                int spSaleNum = Convert.ToInt32(Convert.ToDouble(spSaleNums));
                if (spSaleNum < 0)
                {
                    strFuhao = "-";//正负值
                    spSaleNum = Math.Abs(spSaleNum);
                }

                if (spSaleNum > 0)
                {
                    IList<Model.SysPubvar.modProductNumunit> iUnitRateList = null;
                    if (spUnitRate != "")
                    {
                        string sUnitRate = GetUnitRateToJsonString(spUnitRate);
                        iUnitRateList = JsonConvert.DeserializeObject<List<Model.SysPubvar.modProductNumunit>>(sUnitRate);
                    }
                    string vShowUnitNum = "";
                    //递归取显示值
                    showString = GetProductMaxUnitNumber_RecursiveTwo(iUnitRateList, spNowUnit, spSaleNum, vShowUnitNum);
                    string[] showUnitArray = showString.Split(',');
                    for (int i = showUnitArray.Length - 1; i >= 0; i--)
                    {
                        // Every part, including the last one, is followed by '|', so callers trim
                        // it or skip the empty last item.
                        strReturnValue = strReturnValue + showUnitArray[i] + "|";
                    }
                }
                else
                {
                    strReturnValue = "0_" + spNowUnit;
                }
            }
            else
            {
                strReturnValue = "";
            }
            return strFuhao + strReturnValue;
        }

        /// <summary>
        /// 递归取得显示单位数量
        /// </summary>
        /// <param name="spUnitRateList">是转换为JSON的单位比率</param>
        /// <param name="spNowUnit">当前单位</param>
        /// <param name="spSaleNum">当前货品单位数量(等于0，结果可能会出现不一致)</param>
        /// <param name="vShowUnitNum">返回显示的单位和数量</param>
        private static string GetProductMaxUnitNumber_RecursiveTwo(IList<Model.SysPubvar.modProductNumunit> spUnitRateList, string spNowUnit, int spSaleNum, string vShowUnitNum)
        {
            // Same walk as GetProductMaxUnitNumber_Recursive, emitting 'count_unit' instead of
            // count and name joined together.
            int spUnitIndex = 0;//当前单位的索引值
            int spUnitNum = 0;//当前单位的换算率
            int spUnitNum2 = spSaleNum;
            int spHaveBalanceSaleNum = 0;//剩余显示数量
            string spUnitToNext = "";//下一级单位名称
            int BreakLogo = 0;

            for (int i = 0; i < spUnitRateList.Count; i++)
            {
                if (spUnitRateList[i].UnitName == spNowUnit)
                {
                    spUnitIndex = spUnitRateList[i].UnitIndex;
                    spUnitNum = (int)Convert.ToDouble(spUnitRateList[i].UnitNum);
                    break;
                }
            }

            if (spUnitNum2 % spUnitNum == 0)
            {
                spUnitNum2 = spUnitNum2 / spUnitNum;
                if (spUnitIndex > 1)
                {
                    spUnitToNext = spUnitRateList[spUnitIndex - 2].UnitName;
                    //递归
                    vShowUnitNum = GetProductMaxUnitNumber_RecursiveTwo(spUnitRateList, spUnitToNext, spUnitNum2, vShowUnitNum);
                }
                else
                {
                    if (vShowUnitNum == "")
                    {
                        vShowUnitNum += spUnitNum2 + "_" + spUnitRateList[spUnitIndex - 1].UnitName;
                    }
                    else
                    {
                        vShowUnitNum += "," + spUnitNum2 + "_" + spUnitRateList[spUnitIndex - 1].UnitName;
                    }
                }
            }
            else
            {
                if (spUnitIndex > 1)
                {
                    for (int i = spUnitIndex - 1; i >= 0; --i)
                    {
                        if (spUnitNum2 == spUnitNum)
                        {
                            spUnitNum2 = spUnitNum2 / spUnitNum;
                            if (vShowUnitNum == "")
                            {
                                if (i > 0)
                                {
                                    vShowUnitNum += spUnitNum2 + "_" + spUnitRateList[i - 1].UnitName;
                                }
                                else
                                {
                                    vShowUnitNum += spUnitNum2 + "_" + spUnitRateList[0].UnitName;
                                }
                            }
                            else
                            {
                                if (i > 0)
                                {
                                    vShowUnitNum += "," + spUnitNum2 + "_" + spUnitRateList[i - 1].UnitName;
                                }
                                else
                                {
                                    vShowUnitNum += "," + spUnitNum2 + "_" + spUnitRateList[0].UnitName;
                                }
                            }
                            break;
                        }
                        else
                        {
                            if (spUnitNum2 < spUnitNum)
                            {
                                spHaveBalanceSaleNum = 0;
                            }
                            else
                            {
                                spHaveBalanceSaleNum = spUnitNum2 % spUnitNum;
                            }
                        }
                        if (spHaveBalanceSaleNum > 0)
                        {
                            if (vShowUnitNum == "")
                            {
                                vShowUnitNum += spHaveBalanceSaleNum + "_" + spUnitRateList[i].UnitName;
                            }
                            else
                            {
                                vShowUnitNum += "," + spHaveBalanceSaleNum + "_" + spUnitRateList[i].UnitName;
                            }
                            //下一个单位名称
                            spUnitToNext = spUnitRateList[i - 1].UnitName;
                            spUnitNum2 = spUnitNum2 / spUnitNum;
                            spUnitNum = (int)Convert.ToDouble(spUnitRateList[i - 1].UnitNum);

                            if (spUnitIndex - 1 > 1)
                            {
                                if (spUnitNum2 > spUnitNum)
                                {
                                    return GetProductMaxUnitNumber_RecursiveTwo(spUnitRateList, spUnitToNext, spUnitNum2, vShowUnitNum);
                                }
                            }
                        }
                        else
                        {
                            if (vShowUnitNum == "")
                            {
                                if (BreakLogo == 0)
                                {
                                    vShowUnitNum += spUnitNum2 + "_" + spUnitRateList[i].UnitName;
                                }
                            }
                            else
                            {
                                if (BreakLogo == 0)
                                {
                                    vShowUnitNum += "," + spUnitNum2 + "_" + spUnitRateList[i].UnitName;
                                }
                            }
                            break;
                        }
                    }

                }
            }
            return vShowUnitNum;
        }


        #endregion

        #region 获取货品数量转换(Json)
        /// <summary>
        /// 获取货品数量转换(Json)
        /// </summary>
        /// <returns></returns>
        public static string GetUnitRateToJsonString(string spUnitRate)
        {
            //返回值
            string strReturnValue = "";
            // Builds a JSON array by hand: one object per entry, with a 1-based UnitIndex and the
            // UnitName and UnitNum strings inserted as-is. 'box_1|pack_20' gives
            // [{UnitIndex:"1",UnitName:"box",UnitNum:"1"},{UnitIndex:"2",UnitName:"pack",UnitNum:"20"}].
            // Json.NET accepts the unquoted property names; an entry without '_' throws.
            string[] arrUnitRate = spUnitRate.Split('|');
            for (int i = 1; i <= arrUnitRate.Length; i++)
            {
                string[] arrUnit = arrUnitRate[i - 1].Split('_');
                if (i == 1)
                {
                    strReturnValue = "[{";
                }
                else
                {
                    strReturnValue += ",{";
                }
                strReturnValue += "UnitIndex:\"" + i + "\"";
                strReturnValue += ",UnitName:\"" + arrUnit[0] + "\"";
                strReturnValue += ",UnitNum:\"" + arrUnit[1] + "\"";
                strReturnValue += "}";
            }
            strReturnValue += "]";
            return strReturnValue;
        }

        #endregion


        #region 获取转换单位数量（根据货品单位比例和数量）
        /// <summary>
        /// 获取转换单位数量（根据货品单位比例和数量）
        /// </summary>
        /// <param name="Prate">Prate</param>
        /// <param name="PCountnum">PCountnum</param>
        /// <param name="Pnumunt">Pnumunt</param>
        /// <returns></returns>
        public static string GetProductsUnitNumber(string Prate, string PCountnum, string Pnumunt)
        {

            //返回值
            string strReturnValue = "";

            try
            {
                // Missing inputs or a zero count return '0'. Any later exception, such as a number
                // that cannot be parsed, is also turned into '0' by the catch.
                if ((Prate == null) || (Prate == "")
                    || (PCountnum == null) || (PCountnum == "") || (Convert.ToDouble(PCountnum) == 0)
                    || (Pnumunt == null) || (Pnumunt == ""))
                {
                    return "0";
                }
                string[] strArrayRate = Prate.Split('|');
                List<string> lstTmpArray = new List<string>();
                List<string> lstNumunt = new List<string>();
                // Each entry named Pnumunt (case-insensitive) clears both lists, so they keep only
                // the entries after the last match. Names and rates stay parallel by index.
                foreach (string strTmp in strArrayRate)
                {
                    string[] arrayRate = strTmp.Split('_');

                    if (arrayRate[0].ToUpper() == Pnumunt.ToUpper())
                    {
                        lstTmpArray.Clear();
                        lstNumunt.Clear();
                    }
                    else
                    {
                        lstTmpArray.Add(arrayRate[1]);
                        lstNumunt.Add(arrayRate[0]);
                    }
                }
                // numtmp becomes the product of the kept rates, which is how many of the last unit
                // make one Pnumunt.
                double numtmp = 1;
                for (int i = lstNumunt.Count - 1; i >= 0; i--)
                {
                    if (lstNumunt[i] == Pnumunt)
                    {
                        break;
                    }
                    numtmp *= Convert.ToDouble(lstTmpArray[i]);
                }

                //整数总数量除以转换率得到讲台数量
                double vNum = Convert.ToDouble(PCountnum) / numtmp;
                // vNum starts as the count divided by numtmp. The first kept unit takes the whole
                // part, rounded by Convert.ToInt32, and each later unit takes the carried fraction
                // times its rate. The fraction is rounded to two places at each step. Example:
                // 'box_1|pack_20|piece_10', unit box, count 425 keeps pack and piece, so numtmp is
                // 200 and vNum starts at 2.125.
                for (int i = 0; i < lstNumunt.Count; i++)
                {
                    if (i < 1)
                    {
                        if (vNum >= 1)
                            strReturnValue = Convert.ToInt32(vNum) + lstNumunt[i];
                    }
                    else
                    {
                        if (vNum * Convert.ToDouble(lstTmpArray[i]) >= 1)
                        {
                            strReturnValue += Convert.ToInt32(ConvertTwoDot(vNum % 1) * Convert.ToDouble(lstTmpArray[i])) + lstNumunt[i];
                        }
                    }
                    vNum = ConvertTwoDot((i < 1 ? vNum : vNum * Convert.ToDouble(lstTmpArray[i])) % 1);
                }
            }
            catch (Exception)
            {
                return "0";
            }
            return strReturnValue;
        }
        #endregion

        #region 选择组件，得到托运信息,系统自动订单编号之类
        public static string Getispara(string paraid, string paraCompanyName, string parastorage)
        {
            // SysCmnVar.DataTag, compared case-insensitively, chooses the MySQL or SQL Server
            // helper; any other tag returns an empty string without a database call.
            string strDataTag = SysCmnVar.DataTag;
            if (strDataTag.ToUpper() == "MYSQL")
                return SYS.Cmn.MySqlControl.SQLServerHelper.Getispara(paraid, paraCompanyName, parastorage);
            else if (strDataTag.ToUpper() == "MSSQL")
                return SYS.Cmn.MsSqlControl.SQLServerHelper.Getispara(paraid, paraCompanyName, parastorage);
            else
                return "";
        }

        /// <summary>
        /// Same dispatch, passing empty company and storage arguments.
        /// </summary>
        public static string Getispara(string paraid)
        {
            string strDataTag = SysCmnVar.DataTag;
            if (strDataTag.ToUpper() == "MYSQL")
                return SYS.Cmn.MySqlControl.SQLServerHelper.Getispara(paraid, "", "");
            else if (strDataTag.ToUpper() == "MSSQL")
                return SYS.Cmn.MsSqlControl.SQLServerHelper.Getispara(paraid, "", "");
            else
                return "";
        }

        public static void Updateispara(string typeNo)
        {
            // Same dispatch; an unknown tag does nothing.
            string strDataTag = SysCmnVar.DataTag;
            if (strDataTag.ToUpper() == "MYSQL")
                SYS.Cmn.MySqlControl.SQLServerHelper.Updateispara(typeNo);
            else if (strDataTag.ToUpper() == "MSSQL")
                SYS.Cmn.MsSqlControl.SQLServerHelper.Updateispara(typeNo);
        }
        #endregion
        /// <summary>
        /// 生成校验位的套通码规则
        /// </summary>
        /// <param name="count">套通规则长度</param>
        /// <returns></returns>
        public static string CreateBarcodeSZ(Int32 count)
        {
            // The seed ORs the low and high 32 bits of the current tick count into an int.
            long tick = DateTime.Now.Ticks;
            Random ran = new Random(((int)(tick & 0xffffffffL)) | ((int)(tick >> 32)));
            string strString = "";

            // Draws count − 1 random digits; the final position is reserved for the check digit.
            for (int i = 0; i < count - 1; i++)
            {
                strString = strString + ran.Next(0, 10);
            }
            // The check digit covers only the first 12 digits, so count must be at least 13 or
            // Substring throws. With 13 the result follows the EAN-13 check-digit scheme.
            string strChecked = strString.Substring(0, 3) + strString.Substring(3, 3) + strString.Substring(6, 6);
            int intSum = 0;
            int intNum = 0;
            // Walking back from the 12th digit, even 1-based positions weigh 3 and odd ones weigh
            // 1. For '123456789012' the odd positions sum to 26 and the even ones to 22 × 3 = 66,
            // a total of 92. The check digit is (10 − 2) % 10 = 8, giving '1234567890128'.
            for (int i = strChecked.Length; i >= 1; i--)
            {
                intNum = Convert.ToInt32(strChecked.Substring(i - 1, 1));
                if (i % 2 == 0)
                {
                    intSum = intSum + intNum * 3;
                }
                else
                {
                    intSum = intSum + intNum;
                }
            }
            // The outer % 10 turns a sum ending in 0 into check digit 0 instead of 10.
            int temp = (10 - intSum % 10) % 10;
            string checkBit = temp.ToString();
            return strString + checkBit;

        }
        /// <summary>
        /// 生成的套通码规则
        /// </summary>
        /// <param name="count">套通规则长度</param>
        /// <returns></returns>
        public static string CreateBarcodeZFC(Int32 count)
        {
            // 42 symbols: ten digits, 26 lowercase letters and six punctuation marks; Next(0, 42)
            // can pick any of them.
            string strFormatCode = "0,1,2,3,4,5,6,7,8,9,a,b,c,d,e,f,g,h,i,j,k,l,m,n,o,p,q,r,s,t,u,v,w,x,y,z,-,*,/,%,+,.";
            string[] FormatCodeArray = strFormatCode.Split(',');

            long tick = DateTime.Now.Ticks;
            Random ran = new Random(((int)(tick & 0xffffffffL)) | ((int)(tick >> 32)));
            string strString = "";

            for (int i = 0; i < count; i++)
            {
                strString = strString + FormatCodeArray[ran.Next(0, 42)];
            }
            return strString;

        }

        /// <summary>
        /// 生成13位套通码
        /// </summary>
        /// <param name="Products_Encode">套通码</param>
        /// <returns></returns>
        public static void CreateProducts_Encode(string Products_Encode)
        {
            // Only 13-char codes produce an image; codes of any other length do nothing.
            if (Products_Encode.Length == 13)
            {
                Code39 bc = new Code39();
                bc.Height = 90;
                bc.Magnify = 0;
                bc.ViewFont = new Font("宋体", 20);
                // The path is relative, so it resolves against the process's current directory,
                // and the file is named after the code with a .BMP extension.
                bc.GetCodeImage(Products_Encode, Code39.Code39Model.Code39Normal, true).Save("SYS.Web\\CodeImage\\" + Products_Encode + ".BMP");

            }
        }

        /// <summary>
        /// Smaller variant with no length check, saved under the minCodeImage folder.
        /// </summary>
        public static void CreateProducts_EncodeMin(string Products_Encode)
        {
            Code39 bc = new Code39();
            bc.Height = 45;
            bc.Magnify = 0;
            bc.ViewFont = new Font("宋体", 15);
            bc.GetCodeImage(Products_Encode, Code39.Code39Model.Code39Normal, true).Save("SYS.Web\\minCodeImage\\" + Products_Encode + ".BMP");
        }




        /// <summary>
        /// 选择单位，则把单位名称连接到数量框后面
        /// </summary>
        /// <param name="Rate"></param>
        /// <returns></returns>
        public static string GetShowUnitColl(string Rate)
        {
            //返回值
            string strReturnValue = "";
            //先拆表达式
            if (Rate.Trim() != "")
            {
                // Each 'name_rate' entry becomes the rate followed by the name, joined by '*':
                // 'box_1|pack_20|piece_10' gives '1box*20pack*10piece'. A blank Rate gives an
                // empty string.
                ArrayList list = new ArrayList(Rate.Split('|'));
                ArrayList arrUnit;
                System.Text.StringBuilder sbhtml = new System.Text.StringBuilder();
                for (int i = 0; i < list.Count; i++)
                {
                    arrUnit = new ArrayList((list[i].ToString()).Split('_'));
                    sbhtml.Append(arrUnit[1].ToString());
                    sbhtml.Append(arrUnit[0].ToString());
                    if (i < list.Count - 1) sbhtml.Append("*");
                }
                strReturnValue += sbhtml.ToString();
            }
            return strReturnValue;

        }

        #region 获取单位格式化数量输入框
        public static string GetUnitFormat(string strProductId, string Prate, string PNumber, string strLogoOne, string strLogoTwo)
        {
            //返回值
            string strReturnValue = "";
            // A blank Prate produces no markup.
            if (Prate.Trim() != "")
            {
                //先拆表达式
                string[] strArrayRate = Prate.Split('|');
                int j = 0;
                // The count is first split into per-unit parts, such as '2_box|2_pack|5_piece', so
                // each input box can be pre-filled with its own unit's number.
                string productsNum = (PNumber == null || PNumber == "") ? "" : GetProductsMaxUnitNumberTwo(Prate, "", PNumber).TrimEnd('|');
                foreach (string strTmp in strArrayRate)
                {
                    string strNumunt = strTmp.Split('_')[0];
                    string inputid = strProductId + "_";
                    inputid += (strLogoOne == null || strLogoOne == "") ? "" : string.Format("{0}_", strLogoOne);
                    inputid += (strLogoTwo == null || strLogoTwo == "") ? "" : string.Format("{0}_", strLogoTwo);
                    // Input ids take the form productId_[logoOne_][logoTwo_]position, leaving out
                    // empty logos; position is the 0-based index in the rate list.
                    inputid = inputid + j;

                    string inputTxt = "";
                    if (productsNum != "" && productsNum != "0")
                    {
                        string[] numArray = productsNum.Split('|');
                        foreach (string arrtmp in numArray)
                        {
                            string[] arrUnit = arrtmp.Split('_');
                            if (strNumunt.ToUpper() == arrUnit[1].ToUpper())
                            {
                                // Zero and negative counts leave the box empty, and units missing
                                // from the split also stay empty.
                                inputTxt = Convert.ToInt32(arrUnit[0]) > 0 ? arrUnit[0] : "";
                            }
                        }
                    }

                    // Each box calls the page functions GetSumPNumber on blur and OnlyTextIsNumber
                    // on key-up and change; the unit name follows the box.
                    strReturnValue = strReturnValue + "<input  type=\"text\"  id=\"" + inputid + "\"  maxLength= \"4\"  value=\"" + inputTxt + "\"  class=\"BorderBottomLine\"  style=\"width:30px; font-size:12px;\" onblur=\"GetSumPNumber(this,'" + strProductId + "','" + strNumunt + "','" + strLogoOne + "','" + strLogoTwo + "');\" onkeyup=\"OnlyTextIsNumber(this);\" onchange=\"OnlyTextIsNumber(this);\"  />" + strNumunt + "";
                    j = j + 1;
                }
            }
            return strReturnValue;
        }
        #endregion

        #region 显示价格为 "500/箱|20元/盒"的方式,解析格式为"20_盒|500_箱"

        public static string GetShowPrice(string ShowString)
        {
            //返回值
            string strReturnValue = "";
            //先拆表达式
            if (ShowString.Trim() != "")
            {
                // Each 'unit_price' entry is shown as price/unit followed by a non-breaking space:
                // 'box_500|pack_20' gives '500/box&nbsp;20/pack&nbsp;'.
                ArrayList list = new ArrayList(ShowString.Split('|'));
                ArrayList arrUnit;
                System.Text.StringBuilder sbhtml = new System.Text.StringBuilder();
                for (int i = 0; i < list.Count; i++)
                {
                    arrUnit = new ArrayList((list[i].ToString()).Split('_'));
                    sbhtml.Append(arrUnit[1].ToString());
                    sbhtml.Append("/");
                    sbhtml.Append(arrUnit[0].ToString());
                    sbhtml.Append("&nbsp;");

                }
                strReturnValue += sbhtml.ToString();
            }
            return strReturnValue;
        }
        #endregion

        #region 通过单位获取对应的单价
        public static string GetProductsUnitprice(string spUnitprice, string spUnit)
        {
            //返回值
            string strReturnValue = "0";
            // An empty spUnitprice or an empty spUnit gives '0'. Otherwise entries are searched
            // from the end for a case-insensitive unit match, so among duplicates the last one
            // wins.
            if (spUnitprice != "")
            {
                if (spUnit != null && spUnit != "")
                {
                    //先拆表达式
                    string[] strArray = spUnitprice.Split('|');
                    for (int i = strArray.Length - 1; i >= 0; i--)
                    {
                        string[] strArray1 = strArray[i].Split('_');
                        if (strArray1[0].ToLower() == spUnit.ToLower())
                        {
                            // 'box_500|pack_20' with unit 'PACK' returns '20'; no match leaves
                            // '0'.
                            strReturnValue = strArray1[1];
                            break;
                        }
                    }
                }
                else
                {
                    strReturnValue = "0";
                }
            }
            return strReturnValue;
        }
        #endregion

        #region 解析单位的数量,格式“1_大单位|20_中单位”
        #region 获取单位名称
        /// <summary>
        /// 获取单位名称
        /// </summary>
        /// <param name="products_numunit_rate">格式“1_大单位|20_中单位”</param>
        /// <param name="blncheck">true解析1_大单位|20_中单位的大单位；false解析中单位的中单位</param>
        /// <returns></returns>
        public static string GetProductUnitName(string products_numunit_rate, Boolean blncheck)
        {
            //返回值
            string strReturnValue = "";
            if (products_numunit_rate.Trim() != "")
            {
                string[] strArray = products_numunit_rate.Split('|');

                for (int i = 0; i < strArray.Length; i++)
                {
                    string[] splitUnit = strArray[i].Split('_');
                    // Every part gets a leading space: 'box_1|pack_20' gives ' box pack' for true
                    // and ' 1 20' for false.
                    strReturnValue = strReturnValue + " " + (blncheck ? splitUnit[0] : splitUnit[1]);
                }
            }
            return strReturnValue;
        }
        #endregion
        #endregion

        #region 获取编号
        /// <summary>
        /// 获取编号
        /// </summary>
        /// <param name="TabName">表名</param>
        /// <param name="FieldName">查询及显示字段</param>
        /// <param name="QFieldName">前5位的查询字段</param>
        /// <param name="QFieldValue">前5位的查询字段值</param>
        /// <returns></returns>
        public static String GetNo(String TabName, String FieldName, String QFieldName, String QFieldValue, int strLen)
        {
            //返回值
            string strReturnValue = "";
            // The prefix is escaped for use inside a MySQL string literal, and table and column
            // names are backtick-quoted by QuoteIdentifier.
            string strSafeValue = MySql.Data.MySqlClient.MySqlHelper.EscapeString(QFieldValue);
            // The numeric tail starts after the prefix and its underscore (1-based position Length
            // + 2) and is strLen chars long. MySQL adds 1 to it numerically, and ifNULL gives '1'
            // when no row matches. Example: prefix 'AB', highest 'AB_0041', strLen 4 gives '0041'
            // + 1 = 42, so 'AB_42'. With no rows the result is 'AB_1'.
            string strSql = "select  convert (concat('" + strSafeValue + "_', ifNULL(substring(MAX(" + QuoteIdentifier(FieldName) + ")," + (QFieldValue.Length + 2) + "," + strLen.ToString() + ")+1,'1') ) USING utf8 ) as No  from " + QuoteIdentifier(TabName) + " where " + QuoteIdentifier(QFieldName) + " like '" + strSafeValue + "_%'";
            System.Data.DataTable dtmp = Cmn.MySqlControl.SQLServerHelper.Query_DataTable(strSql);
            // The aggregate query returns one row even when nothing matches, so Rows[0] exists;
            // the table is then passed to DataClear.clearDTDS.
            strReturnValue = dtmp.Rows[0]["No"].ToString();
            Cmn.DataClear.clearDTDS(dtmp);
            return strReturnValue;
        }

        /// <summary>
        /// 以反引号包裹MySQL标识符(支持 库名.表名)
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Splits on '.', trims each part and any surrounding backticks, doubles inner
            // backticks and wraps each part again: 'db.orders' becomes '`db`.`orders`', and '`x`'
            // stays '`x`'.
            return string.Join(".", name.Split('.').Select(p => "`" + p.Trim().Trim('`').Replace("`", "``") + "`").ToArray());
        }
        #endregion

        #region 计算数量和单价之和
        /// <summary>
        /// 计算数量和单价之和
        /// </summary>
        public static string GetUnitPrice(decimal price, decimal count)
        {
            // The decimal product is exact before formatting; '0.00' then rounds it to two places,
            // so 2.5 × 1.005 = 2.5125 gives '2.51'.
            return (price * count).ToString("0.00");
        }
        #endregion

        #region 将泛型IList接口转换为泛型List类
        /// <summary>
        /// 将泛型IList接口转换为泛型List类
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="gbList">泛型接口（IList）</param>
        /// <returns></returns>
        public static List<T> ConvertIListToList<T>(IList gbList) where T : class
        {
            List<T> returnListValue = new List<T>();
            if (gbList != null)
            {
                if (gbList.Count > 0)
                {
                    for (int i = 0; i < gbList.Count; i++)
                    {
                        // 'as' yields null for items of another type and for null items, so both
                        // are dropped instead of throwing; a null list gives an empty result.
                        T gbItem = gbList[i] as T;
                        if (gbItem != null)
                            returnListValue.Add(gbItem);
                    }
                }
            }
            return returnListValue;
        }
        #endregion



        #region 单据审核,实物库存比较SUM是否大于库存
        /// <summary>
        /// 单据审核时,比较实物库存是否大于产品库存,true可兑换,
        /// </summary>
        /// <param name="logo">logo为max是时，则按大单位的数量比较大小，否则只要大于小单位数则为true</param>
        /// <param name="sumProductsNum">货品实物数量之和</param>
        /// <param name="kucun_maxMinUnitnum">货品最大单位库存数之和</param>
        /// <returns></returns>
        public static bool comSum(string sumProductsNum, string kucun_maxMinUnitnum, string logo)
        {
            // Blank strings count as 0; any other text must parse as a double.
            double dsumProductsNum = 0, dkucun_maxMinUnitnum = 0;
            if (sumProductsNum != "")
                dsumProductsNum = Convert.ToDouble(sumProductsNum);
            else
                dsumProductsNum = 0;

            if (kucun_maxMinUnitnum != "")
                dkucun_maxMinUnitnum = Convert.ToDouble(kucun_maxMinUnitnum);
            else
                dkucun_maxMinUnitnum = 0;


            // A sum above stock gives false and a sum below gives true. An equal sum gives false
            // when logo is 'max', otherwise true.
            if (dsumProductsNum > dkucun_maxMinUnitnum)
                return false;//比较实物库存是否大于库存返回false 不可兑换
            else if (dsumProductsNum == dkucun_maxMinUnitnum)
            {
                if (logo == "max")
                    return false;//可兑换等于最大单位与库存数量的最大单位的重新计算数量
                else
                    return true; //可兑换等于小单位的数量
            }
            else
                return true;//可兑换
        }
        #endregion

        #region 单据审核,实物库存比较SUM大于小单位库存但小于大单位库存数
        /// <summary>
        /// 单据审核时,比较实物库存是否大于小单位库存但小于大单位库存数，则需要拆单重算数量
        /// </summary>
        /// <param name="sumProductsNum">货品实物数量之和</param>
        /// <param name="kucun_maxMinUnitnum">货品最大单位库存数之和</param>
        /// <param name="kucun_minMinUnitnum">货品小单位库存数之和</param>
        /// <returns></returns>
        public static bool comMSum(string sumProductsNum, string kucun_maxMinUnitnum, string kucun_minMinUnitnum)
        {
            double dsumProductsNum = 0, dkucun_maxMinUnitnum = 0, dkucun_minMinUnitnum = 0;
            if (sumProductsNum != "")
                dsumProductsNum = Convert.ToDouble(sumProductsNum);
            else
                dsumProductsNum = 0;

            if (kucun_maxMinUnitnum != "")
                dkucun_maxMinUnitnum = Convert.ToDouble(kucun_maxMinUnitnum);
            else
                dkucun_maxMinUnitnum = 0;
            if (kucun_minMinUnitnum != "")
                dkucun_minMinUnitnum = Convert.ToDouble(kucun_minMinUnitnum);


            // True only when the sum lies strictly between the small-unit and large-unit totals,
            // with a blank minimum counting as 0. Example: 15 with max 20 and min 10 gives true;
            // 10 or 20 gives false.
            if (dsumProductsNum < dkucun_maxMinUnitnum && dsumProductsNum > dkucun_minMinUnitnum)
            {
                return true;
            }
            else
                return false;
        }
        #endregion

        #region 获取过滤后的单位数量(单位与数量要对应)

        /// <summary>
        /// 获取过滤后的单位数量 (用于货品在新增界面已知，最小值的数量计算出各单位数量时调用)
        /// </summary>
        /// <returns></returns>
        public static String SetUnitRateToProductNumberShow(String spUnitRate, String spNowUnit, String spProductNum)
        {
            //返回参数
            String strReturnValue = "";

            //设置Json格式的单位比率
            string sUnitRate = GetUnitRateToJsonString(spUnitRate);

            //转换Json成为集合的格式
            IList<Model.SysPubvar.modProductNumunit> iUnitRateList = null;
            {
                // The list position used below is 0-based, unlike UnitIndex.
                iUnitRateList = JsonConvert.DeserializeObject<List<Model.SysPubvar.modProductNumunit>>(sUnitRate);
            }

            int spUnitIndex = 0; //当前单位的索引值

            for (int i = 0; i < iUnitRateList.Count; i++)
            {
                // Each match adds one '&nbsp;' per position before it, so 'pack' in
                // 'box_1|pack_20|piece_10' adds one and the number follows. The loop does not stop
                // at a match, and an unknown unit adds nothing.
                if (iUnitRateList[i].UnitName == spNowUnit)
                {
                    spUnitIndex = i;

                    if (spUnitIndex > 0)
                    {
                        for (int j = 0; j < spUnitIndex; j++)
                        {
                            strReturnValue += "&nbsp;";
                        }
                    }
                }
            }

            strReturnValue += spProductNum; //新增界面已知，最小值的数量，直接赋值给对应的单位

            return strReturnValue;
        }

        #endregion

        #region 获取过滤后的单位(单位与单位要对应)

        /// <summary>
        /// 获取过滤后的单位在最大单位或最小单位前面加上数量单位 *
        /// </summary>
        /// <returns></returns>
        public static String SetUnitRateToProductUnitShow(String spUnitRate, String spNowUnit)
        {
            //返回参数
            String strReturnValue = "";

            //设置Json格式的单位比率
            string sUnitRate = GetUnitRateToJsonString(spUnitRate);

            //转换Json成为集合的格式
            IList<Model.SysPubvar.modProductNumunit> iUnitRateList = null;
            {
                iUnitRateList = JsonConvert.DeserializeObject<List<Model.SysPubvar.modProductNumunit>>(sUnitRate);
            }

            int spUnitIndex = 0; //当前单位的索引值

            for (int i = 0; i < iUnitRateList.Count; i++)
            {
                // Same padding rule as SetUnitRateToProductNumberShow, followed by the unit name
                // instead of a number.
                if (iUnitRateList[i].UnitName == spNowUnit)
                {
                    spUnitIndex = i;

                    if (spUnitIndex > 0)
                    {
                        for (int j = 0; j < spUnitIndex; j++)
                        {
                            strReturnValue += "&nbsp;";
                        }
                    }
                }
            }

            strReturnValue += spNowUnit;

            return strReturnValue;
        }

        #endregion

        #region 获取单位换算基本单位(选中后的单位则显示在文本中)

        public static string GetMixNumunitByRate(string rate, string nuits)
        {

            //返回单位下拉
            string result = "";

            //先拆表达式
            string[] ratesArray = rate.Split('|');

            for (int i = 0; i < ratesArray.Length; i++)
            {
                String[] nnUnit = ratesArray[i].Split('_');
                // Like GetNumunitByRate_SelectUnit, but an empty nuits selects nothing.
                if (nnUnit[0] == nuits)
                {
                    result = result + "<option value='" + nnUnit[0] + "' selected=\"true\" >" + nnUnit[0] + "</option>";
                }
                else
                {
                    result = result + "<option value='" + nnUnit[0] + "'>" + nnUnit[0] + "</option>";
                }
            }

            return result;
        }

        #endregion

        #region 页面显示等于数量
        /// <summary>
        /// 显示数量
        /// </summary>
        /// <param name="rate"></param>
        /// <param name="Unit"></param>
        /// <param name="count"></param>
        /// <param name="nowcount"></param>
        /// <param name="boxcount"></param>
        /// <returns></returns>
        public static string GetstockUnitNum(string rate, string Unit, string count, string nowcount, string boxcount)
        {
            //等于最小单位数量
            decimal dem = 0, dem1 = 0, decount = 0;
            // An empty unit counts the stock as 0. Otherwise count in Unit is converted to the
            // last unit through GetProductMinCount.
            if (Unit == "")
                dem = 0;
            else
                dem = Convert.ToDecimal(GetProductMinCount(rate, Unit, count));//实物数量

            dem1 = Convert.ToDecimal(nowcount);//当前数量
            decount = dem - dem1;
            // The difference is divided by boxcount and rounded to a whole number, halves away
            // from zero. Rate 'box_1|pack_20|piece_10', Unit 'pack', count 3 gives 30; minus
            // nowcount 6 gives 24; divided by boxcount 10 gives 2.4, so '2'. A boxcount of 0
            // throws DivideByZeroException.
            return Math.Round(decount / Convert.ToDecimal(boxcount), 0, MidpointRounding.AwayFromZero).ToString();//四舍五入
        }
        /// <summary>
        /// 计算金额
        /// </summary>
        /// <param name="price"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string GetMony(string price, string count)
        {
            // Both strings are parsed as decimals under the current culture, and the product keeps
            // the combined scale: '1.50' × '2' gives '3.00'.
            return Convert.ToString(Convert.ToDecimal(price) * Convert.ToDecimal(count));
        }
        /// <summary>
        /// 取得大单位名称
        /// </summary>
        /// <param name="rate">大_1|小_2</param>
        /// <returns></returns>
        public static string GetMaxNumunitByRate(string rate)
        {
            //返回单位下拉
            string result = "";

            //先拆表达式
            string[] ratesArray = rate.Split('|');
            // Takes the name of the first entry, which is the largest unit; an empty rate gives an
            // empty string.
            string[] nnUnit = ratesArray[0].Split('_');
            result = nnUnit[0];//最大单位


            return result;
        }
        /// <summary>
        /// 取得大单位价格 大_1&nbsp;&nbsp;&nbsp; 取名称大为价格
        /// </summary>
        /// <param name="priceStr"></param>
        /// <returns></returns>
        public static string GetMaxPrice(string priceStr)
        {
            string result = "";
            string[] ratesArray = priceStr.Split('|');
            // Returns the part after the first '_' of the first entry, so 'box_500|pack_20' gives
            // '500'. An entry without '_' throws IndexOutOfRangeException.
            string[] nnUnit = ratesArray[0].Split('_');
            result = nnUnit[1];//最大单位


            return result;
        }
        /// <summary>
        /// 统计商品指定的单位(如：统计箱的总数量)
        /// </summary>
        /// <param name="spUnitField">要获取的单位的字段名</param>
        /// <param name="spUnitNumField">要获取的总数量字段名</param>
        /// <param name="spProductDTlist">数据集</param>
        /// <returns>指定单位的总数量</returns>
        public static string GetProductUnitTotalNumber(string spUnitField, string spUnitNumField, DataTable spProductDTlist)
        {
            //ToTable(Boolean,ArrayList)为取出Table中的不重复的对象组成一个新表，二三参数为（是否去掉重复项、及索引位置)
            DataView dataView = spProductDTlist.DefaultView;
            DataTable dataTable = dataView.ToTable(true, spUnitField);//ToTable(Boolean,ArrayList)为取出table中的不重复的对象组成一个新表，二三参数为（是否去掉相同项、及索引位置)
            DataTable spProductDtlistTemp = spProductDTlist.Clone();//克隆数据表，使用新的临时数据表做操作
            string strTemp = "";
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Rows whose unit column equals this distinct value are copied into an empty
                // clone, so Compute sums only that group.
                DataRow[] adrProductDttemp = spProductDTlist.Select(spUnitField + "='" + dataTable.Rows[i][spUnitField] + "'");//查询出所有结果
                DataTable spProductDttemp = spProductDtlistTemp.Clone();//克隆Table
                foreach (DataRow p in adrProductDttemp)
                {
                    spProductDttemp.Rows.Add(p.ItemArray);//用循环添加
                }
                strTemp += spProductDttemp.Compute("sum(" + spUnitNumField + ")", "");//compute方法为执行计算,sum相加
                strTemp += ":";
                // Each group appends 'sum:unit' and two non-breaking spaces, such as
                // '12:box&nbsp;&nbsp;3:pack&nbsp;&nbsp;'.
                strTemp += dataTable.Rows[i][0].ToString();
                strTemp += "&nbsp;&nbsp;";
            }

            return strTemp;
        }
        #endregion

        #region 根据数值返回负数
        public static decimal ReturnNegative(decimal value)
        {
            try
            {
                // The result is never positive: 5 gives -5, -5 stays -5 and 0 stays 0.
                return -(Math.Abs(value));
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region 根据数值返回正数
        public static decimal ReturnPositive(decimal value)
        {
            try
            {
                // Returns the absolute value, so both 5 and -5 give 5.
                return (Math.Abs(value));
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region 针对返回
        /// <summary>
        /// Rounds to three places with halves away from zero and always shows three decimals and at
        /// least one integer digit: 1.2345 gives '1.235', and 0.5 gives '0.500'.
        /// </summary>
        public static string returnFloat(decimal value)
        {
            //只保留3为小亏
            return Math.Round(value, 3, MidpointRounding.AwayFromZero).ToString("#0.000");
        }
        #endregion

        #region 数据分页



        /// <summary>
        /// 数据分页处理-自定义SQL(100%通用)
        /// 有排序的情况下
        /// </summary>
        /// <param name="model">分页实体类</param>
        /// <returns>SQL分页后的结果</returns>
        public static string DataPage(Model.SysPubvar.modDataByPage model)
        {
            string sqlWhere = "";
            // When all records fit on one page, the clause just takes the first PageSize rows.
            if (!(model.recordCount > model.PageSize))
            {
                sqlWhere = " limit 0," + model.PageSize;
            }
            else
            {
                //判断是否为最后一页
                if (model.pageCount.Equals(model.PageIndex))
                {
                    // PageIndex is 1-based, and the last page takes only the rows that remain: 45
                    // records, PageSize 20 and page 3 give ' limit 40,5'.
                    sqlWhere = " limit " + (model.PageSize * (model.PageIndex - 1)) + "," + (model.recordCount - model.PageSize * (model.PageIndex - 1));
                }
                else
                {
                    // Any other page takes a full page: page 2 gives ' limit 20,20'. The leading
                    // space lets the clause be appended directly to a query.
                    sqlWhere = " limit " + (model.PageSize * (model.PageIndex - 1)) + "," + model.PageSize;
                }
            }

            return sqlWhere;
        }

        #endregion


        #region 格式化数量比如变为箱__箱2盒3只
        /// <summary>
        /// 格式化数量         
        /// </summary>
        /// <param name="products_numunit_rate">21_箱|20_盒|10_只</param>
        /// <param name="RightNum">承载的数量值</param>
        /// <returns>__箱3只</returns>
        public static string GetFormatInventory(string products_numunit_rate, string RightNum)
        {
            // Entries have the form 'name_rate', and RightNum is a count in the last unit.
            string[] strTempArray = products_numunit_rate.Split('|');
            string LeftNum = "";

            //取得货品数量的字符串形式
            string[] strTempProductsNum = GetProductsMaxUnitNumberTwo(products_numunit_rate, strTempArray[strTempArray.Length - 1].Split('_')[0], RightNum).Split('|');


            // Every unit gets a slot: its count padded as '__n__', or five underscores when it is
            // absent or zero, followed by the unit name. 'box_1|pack_20|piece_10' with 425 gives
            // '__2__box__2__pack__5__piece'; with 400 it gives '__2__box_____pack_____piece'.
            for (int i = 0; i < strTempArray.Length; i++)
            {
                string StrTempStr = "_____";
                for (int j = 0; j < strTempProductsNum.Length; j++)
                {
                    // The trailing '|' from GetProductsMaxUnitNumberTwo leaves an empty last item,
                    // which is skipped.
                    if (strTempProductsNum[j] != "")
                    {
                        //选中的数量
                        if (strTempProductsNum[j].Split('_')[1] == strTempArray[i].Split('_')[0])
                        {
                            if (strTempProductsNum[j].Split('_')[0] == "0")
                                StrTempStr = "_____";
                            else
                            {
                                StrTempStr = "__" + strTempProductsNum[j].Split('_')[0] + "__";
                            }
                        }
                    }
                }
                LeftNum += StrTempStr + strTempArray[i].Split('_')[0];
            }

            return LeftNum;
        }

        #endregion

        #endregion

    }
}
