/*
 * Wraps ADO.NET access to SQL Server: every public overload funnels into the private Execute,
 * which opens a new connection per call, runs a stored procedure or text command, and either fills
 * a DataSet or runs a non-query. Exceptions are caught and turned into a false return with the
 * exception message in errInfo, so callers check the bool instead of catching.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace DataLinkMesWork
{
    /// <summary>
    /// MES数据库访问: 存储过程与文本命令
    /// </summary>
    public class SQLCommon
    {
        //执行存储过程, 返回第一个结果集; 输出参数的值留在parameters中
        public static bool ExecuteStoredProcedure(string procName, string connectionString, ref SqlParameter[] parameters, out DataTable dt, out string errInfo)
        {
            DataSet ds;
            bool result = Execute(procName, CommandType.StoredProcedure, connectionString, parameters, true, out ds, out errInfo);
            // On success Execute always leaves at least one table, so Tables[0] exists; on failure
            // ds is null and dt becomes null too.
            dt = result ? ds.Tables[0] : null;
            return result;
        }

        //执行存储过程, 返回全部结果集
        public static bool ExecuteStoredProcedure(string procName, string connectionString, ref SqlParameter[] parameters, out DataSet ds, out string errInfo)
        {
            return Execute(procName, CommandType.StoredProcedure, connectionString, parameters, true, out ds, out errInfo);
        }

        //执行无参数的存储过程, 返回全部结果集
        public static bool ExecuteStoredProcedure(string procName, string connectionString, out DataSet ds, out string errInfo)
        {
            return Execute(procName, CommandType.StoredProcedure, connectionString, null, true, out ds, out errInfo);
        }

        //执行存储过程, 不返回结果集
        public static bool ExecuteStoredProcedure(string procName, string connectionString, ref SqlParameter[] parameters, out string errInfo)
        {
            DataSet ds;
            return Execute(procName, CommandType.StoredProcedure, connectionString, parameters, false, out ds, out errInfo);
        }

        //执行文本命令, 如 "exec 质量数据查询_工位号"
        public static bool ExecuteDataTable(string sql, string connectionString, out DataTable dt, out string errInfo)
        {
            DataSet ds;
            bool result = Execute(sql, CommandType.Text, connectionString, null, true, out ds, out errInfo);
            dt = result ? ds.Tables[0] : null;
            return result;
        }

        private static bool Execute(string commandText, CommandType commandType, string connectionString, SqlParameter[] parameters, bool fill, out DataSet ds, out string errInfo)
        {
            ds = null;
            errInfo = string.Empty;
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                using (SqlCommand cmd = new SqlCommand(commandText, conn))
                {
                    cmd.CommandType = commandType;
                    if (parameters != null)
                    {
                        // The caller's own SqlParameter objects are added, so output values
                        // written by the procedure can be read from the caller's array after the
                        // call.
                        cmd.Parameters.AddRange(parameters);
                    }
                    conn.Open();
                    if (fill)
                    {
                        DataSet result = new DataSet();
                        new SqlDataAdapter(cmd).Fill(result);
                        // A command that yields no result set leaves the DataSet with no tables;
                        // an empty table is added so the public overloads can read Tables[0].
                        if (result.Tables.Count == 0)
                        {
                            result.Tables.Add(new DataTable());
                        }
                        ds = result;
                    }
                    else
                    {
                        cmd.ExecuteNonQuery();
                    }
                    // Detaching the parameters lets the same SqlParameter objects be added to
                    // another command later, since a parameter can belong to only one collection
                    // at a time.
                    cmd.Parameters.Clear();
                }
                return true;
            }
            catch (Exception ex)
            {
                ds = null;
                errInfo = ex.Message;
                Trace.WriteLine(ex.Message);
                return false;
            }
        }
    }
}
