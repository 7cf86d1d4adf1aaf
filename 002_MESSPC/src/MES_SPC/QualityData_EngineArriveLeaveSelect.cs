/*
 * Runs two stored procedures on the ERP connection string to fetch rows filtered by a time window
 * and by optional engine number, station, second station and order number filters, each sent as a
 * bool flag beside its value. SelectEngineArriveLeaveReport returns the unpaged set for export,
 * parsing both times into DateTime and turning any exception into a null table.
 * Select_engineArriveLeave returns one page and reads the page and item totals back through output
 * parameters. The methods share no state and can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataLinkMesWork;

namespace MES_SPC
{
    public class QualityData_EngineArriveLeaveSelect
    {
        #region 导出报表_发动机在线状态_增加工位名称

        /// <summary>
        /// 导出报表_发动机在线状态_增加工位名称
        /// </summary>
        public static void SelectEngineArriveLeaveReport(
            bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool OPNameCheckN, string OPNameN,
            bool orderNum_isCheck, string orderNum, string startTime, string endTime, out System.Data.DataTable dt)
        {
            // Parse and call failures are caught below, so callers get a null dt rather than an
            // exception.
            try
            {
                #region 数据库调用

                // 存储过程名
                string commandText = "[质量数据查询_测量数据发动机在线状态_报表_NEW]";

                // 参数数组
                DateTime sTime = DateTime.Parse(startTime);
                // DateTime.Parse throws FormatException on text such as "abc", which the catch
                // turns into a null table.
                DateTime eTime = DateTime.Parse(endTime);

                // The engine and station flags are named _check here but _ischeck in the paged
                // query, so each array must match its own procedure's parameter names.
                SqlParameter[] parsSelect = new SqlParameter[]
                {
                    new SqlParameter("@发动机号_check", EnginIDCheck),
                    new SqlParameter("@发动机号", EnginID),
                    new SqlParameter("@工位号_check", OPNameCheck),
                    new SqlParameter("@工位号", OPName),
                    new SqlParameter("@工位号N_ischeck", OPNameCheckN),
                    new SqlParameter("@工位号N", OPNameN),
                    new SqlParameter("@订单号_ischeck", orderNum_isCheck),
                    new SqlParameter("@订单号", orderNum),
                    new SqlParameter("@开始时间", sTime),
                    new SqlParameter("@结束时间", eTime)
                };

                SQLCommon.ExecuteStoredProcedure(commandText, ApplicationConfiguration.ERP_ConnectionString, ref parsSelect, out dt, out string strErr);
                #endregion
            }
            catch
            {
                dt = null;
            }
        }

        #endregion

        #region 查询语句_发动机在线状态_增加工位查询

        /// <summary>
        /// 查询语句_发动机在线状态_增加工位查询
        /// </summary>
        public static void Select_engineArriveLeave(
            string startTime, string endTime, bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool OPNameCheckN, string OPNameN,
            bool orderNum_isCheck, string orderNum, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out System.Data.DataTable dt)
        {
            dt = null;
            PageCount = 0;
            ItemCount = 0;

            #region 数据库调用

            string commandText = "[质量数据查询_测量数据发动机在线状态_查询_NEW]";

            SqlParameter[] parsSelect = new SqlParameter[]
            {
                new SqlParameter("@开始时间", startTime),
                new SqlParameter("@结束时间", endTime),
                new SqlParameter("@发动机号_ischeck", EnginIDCheck),
                new SqlParameter("@发动机号", EnginID),
                new SqlParameter("@工位号_ischeck", OPNameCheck),
                new SqlParameter("@工位号", OPName),
                new SqlParameter("@工位号N_ischeck", OPNameCheckN),
                new SqlParameter("@工位号N", OPNameN),
                new SqlParameter("@订单号_ischeck", orderNum_isCheck),
                new SqlParameter("@订单号", orderNum),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize", PageSize),
                new SqlParameter("@PageCount", PageCount),
                new SqlParameter("@ItemCount", ItemCount)
            };

            // Indices 12 and 13 are the last two entries, @PageCount and @ItemCount; inserting a
            // parameter before them would mark the wrong ones as output.
            parsSelect[12].Direction = System.Data.ParameterDirection.Output;
            parsSelect[13].Direction = System.Data.ParameterDirection.Output;

            SQLCommon.ExecuteStoredProcedure(commandText, ApplicationConfiguration.ERP_ConnectionString, ref parsSelect, out dt, out string strErr);

            // The zero passed in only set the parameter type to int; after the call each Value
            // holds what the procedure wrote back.
            PageCount = Convert.ToInt32(parsSelect[12].Value);
            ItemCount = Convert.ToInt32(parsSelect[13].Value);

            #endregion
        }

        #endregion
    }
}
