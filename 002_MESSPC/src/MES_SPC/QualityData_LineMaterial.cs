/*
 * Wraps several stored procedures run against the ERP connection string, each method building a
 * SqlParameter array from its arguments and handing back a DataTable. Optional filters arrive as a
 * bool flag beside the value it governs, and the procedure decides how the flag is used.
 * Select_material and Select_repair return one page and read page and item totals back from output
 * parameters located by array index. SelectMaterialReport returns an unpaged set, parses its times
 * first and yields null on any exception, while EngineSelect takes no parameters and reports
 * success as a bool. No state is shared, so calls are independent.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataLinkMesWork;

namespace MES_SPC
{
    /// <summary>
    /// No fields, so nothing is kept between calls.
    /// </summary>
    public class QualityData_LineMaterial // 物料数据分线
    {
        #region 查询语句_发动机号&Opname下拉菜单
        /// <summary>
        /// 查询语句_发动机号和Opname下拉菜单
        /// </summary>
        public static void OpnameSelect(string startTime,string endTime, bool EngineTypeCheck, string EngineType,bool Opname_isCheck,string Opname,out DataTable dt)
        {
            // Set first to satisfy the out contract; the call below must assign its own out table
            // into dt anyway.
            dt = null;
            #region 数据库调用

            // 存储过程名
            string commandText = "二维码反查询_发动机号";

            // 参数数组
            SqlParameter[] parsSelect = new SqlParameter[]
                    {
                        new SqlParameter("@开始时间",startTime ),
                        new SqlParameter("@结束时间",endTime ),
                        new SqlParameter("@发动机型号_ischeck",EngineTypeCheck ),
                        new SqlParameter("@发动机型号",EngineType ),     
                        new SqlParameter("@工位号_ischeck",Opname_isCheck),
                        new SqlParameter("@工位号",Opname) 
                    };

            // Start and end times go in as raw strings, so a malformed time is not caught here and
            // surfaces only through the call.
            SQLCommon.ExecuteStoredProcedure(commandText, ApplicationConfiguration.ERP_ConnectionString, ref parsSelect, out dt, out string strErr);
            #endregion
        }
        #endregion

        #region 查询语句_物料数据分线
        /// <summary>
        /// 查询语句_运行物料数据分线信息
        /// </summary>
        public static void Select_material(string startTime, string endTime, bool EnginetypeCheck, string Enginetype, bool EnginIDCheck, string EnginID, bool MaterialnameCheck, string Materialname, bool OPNameCheck, string OPName, bool checkbox_MaterialsBatchBarcode, string comboBox_MaterialsBatchBarcode, bool QRcodeCheck, string QRcode, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            dt = null;
            // These zeros also become the initial values of the @PageCount and @ItemCount
            // parameters below, which is what gives those parameters their int type before they
            // are turned into outputs.
            PageCount = 0;
            ItemCount = 0;

            #region 数据库调用
            // 存储过程名
            string commandText = "[物料数据分线_视图_查询]";

            // 参数数组
            SqlParameter[] parsSelect = new SqlParameter[]
                    {
                        new SqlParameter("@开始时间",startTime ),
                        new SqlParameter("@结束时间",endTime ),
                        new SqlParameter("@发动机型号_ischeck",EnginetypeCheck ),
                        new SqlParameter("@发动机型号",Enginetype ),
                        new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                        new SqlParameter("@发动机号",EnginID ),
                        new SqlParameter("@零件名称_ischeck",MaterialnameCheck ),
                        new SqlParameter("@零件名称",Materialname),
                        new SqlParameter("@工位号_ischeck",OPNameCheck ),
                        new SqlParameter("@工位号",OPName ),
                        new SqlParameter("@物料条码批次_ischeck",checkbox_MaterialsBatchBarcode ),
                        new SqlParameter("@物料条码批次",comboBox_MaterialsBatchBarcode ),
                        new SqlParameter("@二维码_ischeck",QRcodeCheck ),
                        new SqlParameter("@二维码",QRcode ),

                        new  SqlParameter("@PageCurrent",PageCurrent),
                        new  SqlParameter("@PageSize",PageSize),
                        new  SqlParameter("@PageCount",PageCount),
                        new  SqlParameter("@ItemCount",ItemCount)
                    };

            // Index 16 follows seven flag/value filter pairs (14 entries) plus @PageCurrent and
            // @PageSize, so it is @PageCount and 17 is @ItemCount; adding a filter pair would move
            // them to 18 and 19.
            parsSelect[16].Direction = System.Data.ParameterDirection.Output;
            parsSelect[17].Direction = System.Data.ParameterDirection.Output;

            SQLCommon.ExecuteStoredProcedure(commandText, ApplicationConfiguration.ERP_ConnectionString, ref parsSelect, out dt, out string strErr);

            // Read only after the call, since the procedure writes the totals back into these
            // parameter objects through the ref array.
            PageCount = Convert.ToInt32(parsSelect[16].Value);
            ItemCount = Convert.ToInt32(parsSelect[17].Value);
            #endregion
        }
        #endregion

        #region 查询语句_物料条码批次
        /// <summary>
        /// 查询语句_物料条码批次
        /// </summary>
        public static void GetMaterial_BarcodeBatchMaterials(string startTime, string endTime, string opname, out DataTable dt)
        {
            dt = null;
            #region 数据库调用

            // 存储过程名
            string commandText = "物料数据分线_视图_物料条码批次号_查询";

            // 参数数组
            SqlParameter[] parsSelect = new SqlParameter[]
                    {
                        new SqlParameter("@开始时间",startTime ),
                        new SqlParameter("@结束时间",endTime ),  
                        new SqlParameter("@工位号",opname)
                    };

            // No check flag exists here, so the station value is always sent along with the time
            // window.
            SQLCommon.ExecuteStoredProcedure(commandText, ApplicationConfiguration.ERP_ConnectionString, ref parsSelect, out dt, out string strErr);
            #endregion
        }
        #endregion

        #region 查询语句_获取线首Id查询_发动机号
        /// <summary>
        /// 查询语句_获取线首Id查询_发动机号
        /// </summary>
        public static bool EngineSelect(out DataTable tb)
        {
            #region 数据库调用
            // 存储过程名
            string commandText = "线首Id查询_发动机号";
            //连接字符串
            string SQLConn = ApplicationConfiguration.ERP_ConnectionString;
            //参数数据集
            DataSet ds;

            //获取线首Id查询_发动机号的数据集
            bool flag = SQLCommon.ExecuteStoredProcedure(commandText, SQLConn, out ds, out string strErr);

            // The flag from the parameterless overload decides the outcome; on success only the
            // first table of the returned DataSet is handed out.
            if (flag)
            {
                // Tables[0] assumes the procedure returned at least one result set whenever the
                // call reports success.
                tb = ds.Tables[0];
                return true;
            }
            else
            {
                // On failure the error text in strErr is not passed on, so callers have only the
                // false return and a null table.
                tb = null;
                return false;
            }
            #endregion
        }
        #endregion

        #region 查询语句_测量数据合格索引详细信息查询简化版
        /// <summary>
        /// 查询语句_测量数据合格索引信息查询
        /// </summary>
        public static void GetQualityData_EngineID_Small(string startTime, string endTime, bool EngineTypeCheck, string EngineType,bool checkbox_opname,string opName, int typenum,out DataTable dt)
        {
            dt = null;
            #region 数据库调用

            // 存储过程名
            string commandText = "测量数据合格索引_发动机号_发动机型号_查询";

            // 参数数组
            SqlParameter[] parsSelect = new SqlParameter[]
                    {
                        new SqlParameter("@开始时间",startTime ),
                        new SqlParameter("@结束时间",endTime ),
                        new SqlParameter("@发动机型号_ischeck",EngineTypeCheck ),
                        new SqlParameter("@发动机型号",EngineType ),
                        new SqlParameter("@工位号_ischeck",checkbox_opname),
                        new SqlParameter("@工位号",opName),
                        new SqlParameter("@分线总线",typenum)
                    };

            // typenum is sent as a plain number with no paired flag; its meaning is set by the
            // procedure.
            SQLCommon.ExecuteStoredProcedure(commandText, ApplicationConfiguration.ERP_ConnectionString, ref parsSelect, out dt, out string strErr);
            #endregion
        }
        #endregion

        #region 导出报表_物料/控制器数据分线查询
        /// <summary>
        ///  导出报表_物料/控制器数据分线查询
        /// </summary>
        public static void SelectMaterialReport(bool EnginIDCheck, string EnginID, bool EnginTypeCheck, string EnginType, bool MaterialnameCheck, string Materialname, bool OPNameCheck, string OPName, bool checkbox_MaterialsBatchBarcode, string comboBox_MaterialsBatchBarcode, bool QRcodeCheck, string QRcode, string startTime, string endTime, out DataTable dt)
        {
            // Any exception, including a parse failure, ends in the catch, which returns a null
            // table instead of throwing.
            try
            {
                #region 数据库调用
                // 存储过程名
                string commandText = "物料数据分线查询_报表";
                // 参数数组

                DateTime sTime = DateTime.Parse(startTime);
                // Parsing here sends typed DateTime values and rejects unreadable text like "abc"
                // with a FormatException before any database work.
                DateTime eTime = DateTime.Parse(endTime);

                // Unlike Select_material, the time range comes last and there are no paging or
                // output entries, so no index lookups follow.
                SqlParameter[] parsSelect = new SqlParameter[]
                    {
                        new SqlParameter("@发动机号_ischeck", EnginIDCheck),
                        new SqlParameter("@发动机号",EnginID ),
                        new SqlParameter("@发动机型号_ischeck",EnginTypeCheck ),
                        new SqlParameter("@发动机型号",EnginType ),
                        new SqlParameter("@零件名称_ischeck",MaterialnameCheck ),
                        new SqlParameter("@零件名称",Materialname),
                        new SqlParameter("@工位号_ischeck",OPNameCheck ),
                        new SqlParameter("@工位号",OPName ),
                        new SqlParameter("@物料条码批次_ischeck",checkbox_MaterialsBatchBarcode ),
                        new SqlParameter("@物料条码批次",comboBox_MaterialsBatchBarcode ),
                        new SqlParameter("@二维码_ischeck",QRcodeCheck ),
                        new SqlParameter("@二维码",QRcode ),
                        new SqlParameter("@开始时间",sTime),
                        new SqlParameter("@结束时间",eTime)
                    };

                SQLCommon.ExecuteStoredProcedure(commandText, ApplicationConfiguration.ERP_ConnectionString, ref parsSelect, out dt, out string strErr);
                #endregion
            }
            catch
            {
                // A null dt tells the caller the export failed with an exception.
                dt = null;

            }
        }
        #endregion

        #region 查询语句_质量数据合格索引详细信息查询
        /// <summary>
        /// 查询语句_质量数据合格索引信息查询
        /// </summary>
        public static void Select_repair(string startTime, string endTime, int radio_isgoodbad, bool checkbox_engineid, string engine,
            int PageCurrent, int PageSize, bool Isuse,out int PageCount, out int ItemCount, out DataTable dt)
        {
            // All three outs are set up front; the two zeros double as the initial values of the
            // output parameters.
            dt = null;
            PageCount = 0;
            ItemCount = 0;
            #region 数据库调用

            // 存储过程名
            string commandText = "二维码反查询_质量数据";

            // 参数数组
            SqlParameter[] parsSelect = new SqlParameter[]
                    {
                        new SqlParameter("@开始时间",startTime ),
                        new SqlParameter("@结束时间",endTime ),
                        new SqlParameter("@合格标志",radio_isgoodbad),
                        new SqlParameter("@发动机号_ischeck",checkbox_engineid ),
                        new SqlParameter("@发动机号",engine ),
                         new SqlParameter("@PageCurrent",PageCurrent),
                        new SqlParameter("@PageSize",PageSize),
                        new SqlParameter("@PageCount",PageCount),
                        new SqlParameter("@ItemCount",ItemCount)
                    };

            // Indices 7 and 8 follow five filter entries and the two paging inputs; they must stay
            // aligned with the array order above.
            parsSelect[7].Direction = System.Data.ParameterDirection.Output;
            parsSelect[8].Direction = System.Data.ParameterDirection.Output;

            SQLCommon.ExecuteStoredProcedure(commandText, ApplicationConfiguration.ERP_ConnectionString, ref parsSelect, out dt, out string strErr);

            // Both totals come solely from the procedure's output; PageCurrent and PageSize are
            // only inputs and are not used in C# to compute them.
            PageCount = Convert.ToInt32(parsSelect[7].Value);
            ItemCount = Convert.ToInt32(parsSelect[8].Value);
            #endregion
        }
        #endregion
    }
}
