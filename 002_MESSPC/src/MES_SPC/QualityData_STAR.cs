/*
 * Runs two quality-data stored procedures against ApplicationConfiguration.ERP_ConnectionString,
 * each returning rows through an out DataTable. SelectEngineArriveLeaveReport parses its times and
 * turns any exception into a null table, while Select_STAR sends its times as strings and lets
 * exceptions propagate.
 */
using DataLinkMesWork;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MES_SPC
{
    public class QualityData_STAR 
    {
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
                // Assigning dt in the catch satisfies the out rule. It also reports any failure,
                // including a DateTime.Parse error, as null.
                dt = null;
            }

        }

        /// <summary>
        /// The times are passed through as strings with no parsing here, so format checking is left
        /// to the server. Nothing in this method catches exceptions.
        /// </summary>
        public static void Select_STAR(string startTime, string endTime, bool OPNameCheck, string OPName, out DataTable dt)
        {
            dt = null;
            string StoreProceduresname = "[玉柴管理软件_计算STAR]";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@开始时间",startTime ),
                   new SqlParameter("@结束时间",endTime ),
                    new SqlParameter("@工位号_check",OPNameCheck),
                    new SqlParameter("@工位号", OPName)
            };
            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
        }
    }
}
