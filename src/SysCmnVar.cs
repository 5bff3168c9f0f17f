/*
 * SysCmnVar reads the LanguageTag and SQLTYPE appSettings once, when the class is first touched. A
 * missing LanguageTag key makes its ToString call fail, so the class cannot initialize, while a
 * missing SQLTYPE leaves DataTag null. HZConvert hands Chinese text to two pinyin converters, one
 * returning a list and one a single string.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Configuration;
namespace SYS.Cmn
{

    /// <summary>
    /// 公共参数
    /// </summary>
    public static class SysCmnVar
     {
         /// <summary>
         /// 语言
         /// </summary>
          public static string LanguageTag = ConfigurationManager.AppSettings["LanguageTag"].ToString();
          /// <summary>
        /// 数据库类型
          /// </summary>
          public static string DataTag = ConfigurationManager.AppSettings["SQLTYPE"];

     }

    /// <summary>
    /// 中文转换拼音
    /// </summary>
    public class HZConvert
    {
        /// <summary>
        /// 根据汉字获取拼音
        /// </summary>
        /// <param name="hz">汉字</param>
        /// <returns></returns>
        public static List<string> GetWordByHZ(string hz)
        {
            try
            {
                return ConvertHzToPz_Gb2312.Convert(hz);
            }
            catch (Exception ex)
            {              
                // The catch rethrows the same exception object, so callers see the converter's own
                // failure type rather than a wrapper.
                throw ex;
            }
        }


        /// <summary>
        /// 根据汉字获取拼音
        /// </summary>
        /// <param name="hz"></param>
        /// <returns></returns>
        public static string GetSpellByHZ(string hz)
        {
            try
            {
                return StrToPinyin.GetChineseSpell(hz);
            }
            catch (Exception ex)
            {                
                throw ex;
            }
        }
    }
}
