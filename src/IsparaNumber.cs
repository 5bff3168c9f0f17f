/*
 * Reads and advances a per-type document counter in tab_ispara through any ADO.NET provider.
 * GetNext builds the next number from the stored prefix and counter without changing the row, and
 * Take adds one to the counter. A caller therefore reads with GetNext and calls Take once the
 * number is used. Both take ownership of an unopened connection, open it through CreateCommand and
 * dispose it on return.
 */
using System;
using System.Data.Common;

namespace SYS.Cmn
{
    /// <summary>
    /// 系统自动订单编号(表tab_ispara)，MySQL与SQL Server共用
    /// </summary>
    internal static class IsparaNumber
    {
        #region 取编号
        /// <summary>
        /// 取得下一个单据编号：前缀+公司+仓库+五位流水号，编号类型不存在时返回""
        /// </summary>
        /// <param name="connection">未打开的数据库连接，用后关闭</param>
        /// <param name="paraid">编号类型</param>
        /// <param name="paraCompanyName">公司</param>
        /// <param name="parastorage">仓库</param>
        /// <returns>单据编号</returns>
        public static string GetNext(DbConnection connection, string paraid, string paraCompanyName, string parastorage)
        {
            using (connection)
            using (DbCommand cmd = CreateCommand(connection, "select ParaPrefix,ParaNo from tab_ispara where ParaID=@ParaID", paraid))
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                if (!reader.Read()) return "";
                // The counter is padded to five digits after one is added: prefix SO, counter 41,
                // company A and storage 01 give SOA0100042.
                return reader["ParaPrefix"].ToString() + paraCompanyName + parastorage + Util.AddZero(Convert.ToInt32(reader["ParaNo"]) + 1, 5);
            }
        }
        #endregion

        #region 用编号
        /// <summary>
        /// 单据编号已使用，流水号加1
        /// </summary>
        /// <param name="connection">未打开的数据库连接，用后关闭</param>
        /// <param name="typeNo">编号类型</param>
        public static void Take(DbConnection connection, string typeNo)
        {
            using (connection)
            using (DbCommand cmd = CreateCommand(connection, "update tab_ispara set ParaNo=ParaNo+1 where ParaID=@ParaID", typeNo))
            {
                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        /// <summary>
        /// 打开连接，建立带@ParaID参数的命令
        /// </summary>
        private static DbCommand CreateCommand(DbConnection connection, string sql, string paraid)
        {
            // Because the connection is opened here, callers must pass a closed one; the same
            // @ParaID parameter name serves both SQL Server and MySQL.
            connection.Open();
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            DbParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = "@ParaID";
            parameter.Value = paraid;
            cmd.Parameters.Add(parameter);
            return cmd;
        }
    }
}
