/*
 * Wraps three stored-procedure calls that return rows through an out DataTable. The first is an
 * unpaged query by time window and optional engine number. The second is a paged query on a
 * separate procedure that also returns page and row counts. The third is a copy of
 * SelectEngineArriveLeaveReport from QualityData_STAR with the same procedure and parameters. Only
 * that report method catches exceptions; the other two let failures reach the caller.
 */
using DataLinkMesWork;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MES_SPC
{
    public class QualityData_repair
    {
        /// <summary>
        /// Sends the times as strings and the engine filter as the checkbox_engineid flag with its
        /// engineid value. No exception is caught here.
        /// </summary>
        public static void Select_repairreport(string startTime, string endTime, bool checkbox_engineid, string engineid,
         out DataTable dt)
        {
            dt = null;

            string StoreProceduresname = "电子看板_发动机号_工件流转过程表_查询";
            SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@开始时间",startTime ),
                   new SqlParameter("@结束时间",endTime ),
                    new SqlParameter("@发动机号_ischeck",checkbox_engineid),
                    new SqlParameter("@发动机号",engineid)
              };

            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
        }

        /// <summary>
        /// Uses the same procedure, parameters and null-on-exception handling as
        /// QualityData_STAR.SelectEngineArriveLeaveReport. A change to that procedure's parameters
        /// has to be made in both classes.
        /// </summary>
        public static void SelectEngineArriveLeaveReport(bool EnginIDCheck, string EnginID,
            bool OPNameCheck, string OPName, bool OPNameCheckN, string OPNameN,
            bool orderNum_isCheck, string orderNum, string startTime, string endTime, out DataTable dt)
        {
            try
            {
                string StoreProceduresname = "[质量数据查询_测量数据发动机在线状态_报表_NEW]";

                DateTime StartTime = DateTime.Parse(startTime);
                DateTime EndTime = DateTime.Parse(endTime);

                SqlParameter[] parameters = new SqlParameter[]{
              new SqlParameter("@发动机号_check",EnginIDCheck ),
                   new SqlParameter("@发动机号",EnginID ),
                    new SqlParameter("@工位号_check", OPNameCheck),
                     new SqlParameter("@工位号", OPName),
                    new SqlParameter("@工位号N_ischeck", OPNameCheckN),
                     new SqlParameter("@工位号N", OPNameN),
                        new SqlParameter("@订单号_ischeck",orderNum_isCheck ),
                    new SqlParameter("@订单号", orderNum),
                   new SqlParameter("@开始时间",StartTime ),
                   new SqlParameter("@结束时间",EndTime )
              };

                string errorinfo;
                SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
            }
            catch
            {
                dt = null;
            }

        }

        public static void Select_repair(string startTime, string endTime,bool OPNameCheck, string OPName,
            int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            dt = null;
            // Zeroed first because they supply the initial values of the output parameters below,
            // and an out parameter cannot be read before it is assigned.
            PageCount = 0;
            ItemCount = 0;
            string StoreProceduresname = "电子看板_发动机号_工件流转过程表_查询分页";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@开始时间",startTime ),
                  new SqlParameter("@结束时间",endTime ),
                    new SqlParameter("@发动机号_ischeck",OPNameCheck),
                    new SqlParameter("@发动机号", OPName),
                    new SqlParameter("@PageCurrent",PageCurrent),
                    new SqlParameter("@PageSize",PageSize ),
                    new SqlParameter("@PageCount",PageCount ),
                    new SqlParameter("@ItemCount",ItemCount)
            };
            // Indices 6 and 7 are @PageCount and @ItemCount, the last two of the eight entries.
            // Adding a parameter earlier in the array shifts them, so these indices must change
            // with it.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
            // Read back from the parameter objects after the call. A DBNull output makes
            // Convert.ToInt32 throw InvalidCastException, which is not caught here.
            PageCount = Convert.ToInt32(parameters[6].Value);
            ItemCount = Convert.ToInt32(parameters[7].Value);
        }





    }
}
