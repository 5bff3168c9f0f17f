/*
 * Reads the product category table into a DataTable, keeping only rows whose IsDeleted is '1' (the
 * value NIsDeleted.Yes uses), sorted by CategoriesID, and runs the query through
 * MySqlControl.SQLServerHelper.
 */
using System;
using System.Data;
using System.Data.SqlClient;


namespace SYS.Cmn
{
	/// <summary>
	/// Common
	/// </summary>
	public class Common
	{
        #region 产品分类
        /// <summary>
        /// 产品分类
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable GetCargoclassList()
        {
            DataTable dt = null;
            //构建查询语句
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            try
            {
                string sqlstr = "";
                strSql.Append(" select CategoriesID,ParentID,CategoriesName,Cid  ");
                strSql.Append(" from tab_cargoclass where IsDeleted='1' order by CategoriesID ");
                sqlstr  = strSql.ToString();
                dt = MySqlControl.SQLServerHelper.Query_DataTable(sqlstr );
                return dt;
            }
            catch (Exception)
            {
                // Any failure while building or running the query returns null instead of
                // throwing, so callers must test for null.
                return null;
            }

        }

        #endregion



	}
}
