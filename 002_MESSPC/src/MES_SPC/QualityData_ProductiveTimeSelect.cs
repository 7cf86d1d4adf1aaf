/*
 * Runs a report procedure and a query procedure that take the same four parameters: an orderNum
 * flag/value pair and a start and end time parsed to DateTime. Neither method catches exceptions,
 * so an unreadable time string or a failing call reaches the caller.
 */
using DataLinkMesWork;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace MES_SPC
{
    public class QualityData_ProductiveTimeSelect
    {
     


        /// <summary>
        /// Parsing happens before the parameter array is built, so a bad startTime or endTime
        /// throws FormatException before any database work is done.
        /// </summary>
        public static void Select_ProductiveTimeReport(string startTime, string endTime,
              bool orderNum_isCheck, string orderNum, out DataTable dt)
        {
            dt = null;

            //开工时间、结束时间
            string StoreProceduresname = "质量数据查询_测量数据发动机在线状态_作业时间_报表";
            DateTime StartTime = DateTime.Parse(startTime);
            DateTime EndTime = DateTime.Parse(endTime);

            SqlParameter[] parameters = new SqlParameter[]{
                   new SqlParameter("@订单号_ischeck",orderNum_isCheck),
                   new SqlParameter("@订单号",orderNum),
                   new SqlParameter("@开始时间",StartTime ),
                   new SqlParameter("@结束时间",EndTime )
              };

            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
        }

        /// <summary>
        /// Has the same parameters as Select_ProductiveTimeReport, and only the procedure name
        /// differs. A change to the filter set has to be made in both methods.
        /// </summary>
        public static void Select_ProductiveTime(string startTime, string endTime,bool orderNum_isCheck, string orderNum, out DataTable dt)
        {
            dt = null;
           
            //开工时间、结束时间
            string StoreProceduresname = "质量数据查询_测量数据发动机在线状态_作业时间_查询";
         
                DateTime StartTime = DateTime.Parse(startTime);
                DateTime EndTime = DateTime.Parse(endTime);

                SqlParameter[] parameters = new SqlParameter[]{
                   new SqlParameter("@订单号_ischeck",orderNum_isCheck),
                   new SqlParameter("@订单号",orderNum),
                   new SqlParameter("@开始时间",StartTime ),
                   new SqlParameter("@结束时间",EndTime )
              };

            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
        }

    }
}
