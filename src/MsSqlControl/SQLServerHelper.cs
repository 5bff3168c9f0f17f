/*
 * Gives SQL Server access to the shared library. Query fills a DataSet from a SQL string. The two
 * numbering methods hand a new SqlConnection to IsparaNumber, which opens and disposes it. The
 * connection string is read once from the MsSqlConnString appSettings entry when the class is
 * first used.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SYS.Cmn.MsSqlControl
{
    /// <summary>
    /// SQL Server数据库访问类(连接字符串取appSettings的MsSqlConnString)
    /// </summary>
    public class SQLServerHelper
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private static string connectionString = ConfigurationManager.AppSettings["MsSqlConnString"];

        #region 执行查询
        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Query(string SQLString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DataSet ds = new DataSet();
                // The adapter opens and closes the connection itself, and the result holds one
                // table named ds.
                new SqlDataAdapter(SQLString, connection).Fill(ds, "ds");
                return ds;
            }
        }
        #endregion

        #region 系统自动订单编号
        /// <summary>
        /// 取得下一个单据编号：前缀+公司+仓库+五位流水号，编号类型不存在时返回""
        /// </summary>
        /// <param name="paraid">编号类型</param>
        /// <param name="paraCompanyName">公司</param>
        /// <param name="parastorage">仓库</param>
        /// <returns>单据编号</returns>
        public static string Getispara(string paraid, string paraCompanyName, string parastorage)
        {
            // A new connection is made for each call, because IsparaNumber disposes the one it is
            // given.
            return IsparaNumber.GetNext(new SqlConnection(connectionString), paraid, paraCompanyName, parastorage);
        }

        /// <summary>
        /// 单据编号已使用，流水号加1
        /// </summary>
        /// <param name="typeNo">编号类型</param>
        public static void Updateispara(string typeNo)
        {
            IsparaNumber.Take(new SqlConnection(connectionString), typeNo);
        }
        #endregion
    }
}
