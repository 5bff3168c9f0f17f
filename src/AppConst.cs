using System;


namespace SYS.Cmn
{
    /// <summary>
    /// 定义应用程序常量
    /// </summary>
    public class AppConst
    {
        //datetimeformat
        /// <summary>
        /// yyyy-MM-dd
        /// </summary>
        public const string DateFormat="yyyy-MM-dd";

        #region getformstringbar onblur
        ///<summary>
        /// 选择所有
        ///</summary>
        public const string AllSelectString = "--- ALL ---";

  

        ///<summary>
        /// 未选择
        ///</summary>
        public const string NOSelectString = "--- NO SELECT ---";

        #endregion

        #region char int datetime decimal varchar
        
        /// <summary>
        /// ""
        /// </summary>
        public const string StringNull = "";

        /// <summary>
        /// int IntNull = -999999
        /// </summary>
        public const int IntNull=-999999;

        /// <summary>
        /// decimal Null
        /// </summary>
        public static readonly decimal DecimalNull=IntNull;


        /// <summary>
        /// 
        /// </summary>
        public const string DecimalFormat="#########0.0000";

        /// <summary>
        /// 
        /// </summary>
        public const string DecimalFormatWithGroup="#,###,###,##0.00";

        /// <summary>
        /// 20
        /// </summary>
        public const int pageSize = 20;

        /// <summary>
        /// 
        /// </summary>
        public static int PageSize = AppConst.pageSize;



        /// <summary>
        /// 1900-1-1
        /// </summary>
        public static DateTime DateTimeNull = DateTime.Parse("1900-01-01");

        #endregion

        #region 用户权限标识
        /// <summary>
        /// 所有权限
        /// </summary>
        public const string AllPower="1";

        /// <summary>
        /// 用户标识__系统自动建立
        /// </summary>
        public const string UserFlagSystem = "1";

        /// <summary>
        /// "2" 供应商用户
        /// </summary>
        public const string UserFlagCompany = "2";


        #endregion


    }
}
