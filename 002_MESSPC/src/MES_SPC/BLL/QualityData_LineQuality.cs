/*
 * Wraps the quality-data stored procedures of a production-line database for the MES_SPC screens.
 * Each static method binds its arguments to SqlParameter objects and runs one procedure or exec
 * statement through SQLCommon against ApplicationConfiguration.ERP_ConnectionString. It then hands
 * back a DataTable, a success flag, or page totals. Most search filters come in pairs: a bool that
 * switches a condition on, and the value it compares against, sent to the procedures as '_ischeck'
 * and value parameters. Four paged searches instead build a WHERE text themselves, quoting values
 * through EscapeSqlLiteral, and pass it with table, key and sort order to the shared
 * sp_xt_pagesplit procedure. Besides searches there are list lookups and insert, update and delete
 * calls that report success as a bool.
 */
using DataLinkMesWork;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MES_SPC
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is kept between calls and the methods
    /// can be called in any order. Each method makes exactly one SQLCommon call, and reads the
    /// connection string from ApplicationConfiguration at the moment of that call.
    /// </summary>
    public class QualityData_LineQuality
    {
        /// <summary>
        /// 发动机到离站时间分页查询         --------------------------------------
        /// </summary>
        /// <param name="EnginIDCheck">发动机号checkbox 是否选择</param>
        /// <param name="EnginID">发动机号</param>
        /// <param name="OPNameCheck">工位    checkbox 是否选择</param>
        /// <param name="OPName">工位</param>
        /// <param name="PageCurrent"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageCount"></param>
        /// <param name="ItemCount"></param>
        /// <param name="dt"></param>
        public static void SelectArriveLeaveTime(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, string startTime, string endTime, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            bool result;
            string strProcName;
            // Name of the database object that the paging procedure reads, with ID given as the
            // key column in @fieldkey just below.
            string tbname = "测量数据发动机在线状态";
            string fieldkey = "ID";
            // Starts the filter with the time window, which is always applied; both bounds are
            // inclusive and are written as quoted text, so startTime and endTime must be in a form
            // the database can compare, such as 'yyyy-MM-dd HH:mm:ss'. The fixed first condition
            // ID <> 0 lets each optional clause below be appended beginning with ' and '.
            string where = " ID <> 0 and 操作时间 <= '" + EscapeSqlLiteral(endTime) + "' and 操作时间 >= '" + EscapeSqlLiteral(startTime) + "' ";
            // Each checkbox flag adds one equality clause; when the flag is false its value is
            // ignored entirely, even if non-empty. Values pass through EscapeSqlLiteral, so an
            // engine number A'1 is written as 'A''1'. With both flags on, the text ends with the
            // engine clause followed by the station clause.
            if (EnginIDCheck)
            {
                where = where + " and 发动机号 = '" + EscapeSqlLiteral(EnginID) + "'";
            }
            // Station filter, appended after the engine filter when both are on; the order of
            // clauses changes the text sent but not which rows match.
            if (OPNameCheck)
            {
                where = where + " and 工位号 = '" + EscapeSqlLiteral(OPName) + "'";
            }
            string fieldshow = "";
            // Newest operation time first, so page 1 holds the most recent station events.
            string fieldOrder = "操作时间 desc ";

            // sp_xt_pagesplit is shared by the four paged searches in this class. It receives the
            // object name, key column, WHERE text, column list, ORDER BY text and the requested
            // page, and its rows come back in dt with two totals as outputs.
            strProcName = "sp_xt_pagesplit";
            SqlParameter[] pars = new SqlParameter[9];
            pars[0] = new SqlParameter("@tbname", tbname);
            pars[1] = new SqlParameter("@fieldkey", fieldkey);
            pars[2] = new SqlParameter("@where", where);
            pars[3] = new SqlParameter("@fieldshow", fieldshow);
            pars[4] = new SqlParameter("@fieldOrder", fieldOrder);
            // PageCurrent and PageSize are passed on unchanged; this method does no range checking
            // of its own.
            pars[5] = new SqlParameter("@PageCurrent", PageCurrent);
            pars[6] = new SqlParameter("@PageSize", PageSize);
            // The two totals are declared as SqlDbType.Int and switched to Output below. Their
            // positions 7 and 8 are what the code reads back after the call, so the array order
            // must be kept when editing.
            pars[7] = new SqlParameter("@PageCount", SqlDbType.Int, 32);
            pars[8] = new SqlParameter("@ItemCount", SqlDbType.Int, 32);
            pars[7].Direction = ParameterDirection.Output;
            pars[8].Direction = ParameterDirection.Output;
            string strErr;
            // pars is passed by ref, and the outputs are read from pars[7] and pars[8] after the
            // call returns. The error text in strErr is not handed on, so the caller sees only the
            // table and totals.
            result = SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);
            if (result)
            {
                // Output values arrive as objects; ToString followed by Convert.ToInt32 turns them
                // into ints, so a Value of 12 yields PageCount 12.
                PageCount = Convert.ToInt32(pars[7].Value.ToString());
                ItemCount = Convert.ToInt32(pars[8].Value.ToString());
            }
            else
            {
                // On failure the caller gets no table and both totals set to 1 rather than 0, so a
                // page display built from them still has at least one page.
                dt = null;
                PageCount = 1;
                ItemCount = 1;
            }
        }
        /// <summary>
        /// 查询合格数据                  -----------------------------------
        /// </summary>
        /// <param name="EnginIDCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="OPName"></param>
        /// <param name="shaftNameCheck"></param>
        /// <param name="shaftName"></param>
        /// <param name="itemNameCheck"></param>
        /// <param name="itemName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="PageCurrent"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageCount"></param>
        /// <param name="ItemCount"></param>
        /// <param name="dt"></param>
        public static void GetQualityPartData(string startTime, string endTime, bool EngineTypeIDCheck, string EngineType, bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, bool orderNumberCheck, string orderNumber, bool checkbox_SerialsNum, string SerialsNum, int isOK, int PageCurrent, int PageSize, bool Isuse, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // Out parameters are assigned first; PageCount and ItemCount start at 0, and those
            // zeros are also the values the @PageCount and @ItemCount parameters are created with
            // below.
            dt = null;
            PageCount = 0;
            ItemCount = 0;
            // Unlike the sp_xt_pagesplit searches, this one hands every filter to a dedicated
            // procedure as typed parameters, so no WHERE text is built and no quoting is done
            // here.
            string strProcName = "[质量数据_发动机分线质量数据_综合查询]";

            // Each filter is a pair of an '_ischeck' bool and its value, and both are sent even
            // when the flag is false. isOK is sent as its decimal text, so 1 becomes "1"; Isuse
            // goes as a bool named @Isuse.
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号_ischeck",EngineTypeIDCheck),
                new SqlParameter("@发动机型号",EngineType),
                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                new SqlParameter("@发动机号",EnginID),
                new SqlParameter("@工位号_ischeck",OPNameCheck),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                new SqlParameter("@测量位置",shaftName),
                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                new SqlParameter("@测量项目",itemName),
                new SqlParameter("@订单号_ischeck",orderNumberCheck),
                new SqlParameter("@订单号",orderNumber),
                new SqlParameter("@批次条码_ischeck",checkbox_SerialsNum),
                new SqlParameter("@批次条码",SerialsNum),
                new SqlParameter("@合格标志",isOK.ToString()),
                new SqlParameter("@Isuse",Isuse),

                new SqlParameter("@PageCurrent",PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",PageCount),
                new SqlParameter("@ItemCount",ItemCount)
            };
            // Indexes 20 and 21 are @PageCount and @ItemCount, counting from @开始时间 at 0. Adding or
            // removing an entry earlier in the initializer shifts them and would mark the wrong
            // parameters as outputs.
            sqlParameters[20].Direction=ParameterDirection.Output;
            sqlParameters[21].Direction = ParameterDirection.Output;
            string strErr;
            // The bool returned by ExecuteStoredProcedure is not examined here; the totals below
            // are read whether or not the call succeeded.
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString,ref sqlParameters, out dt, out strErr);
            // Convert.ToInt32 is applied to the output Value object directly, so a returned 5
            // gives PageCount 5.
            PageCount = Convert.ToInt32(sqlParameters[20].Value);
            ItemCount = Convert.ToInt32(sqlParameters[21].Value);
        }
        /// <summary>
        /// 查询测量范围                      ------------------------------------
        /// </summary>
        /// <param name="measurePosition_Check"></param>
        /// <param name="measurePosition"></param>
        /// <param name="measurePartName_Check"></param>
        /// <param name="measurePartName"></param>
        /// <param name="dt"></param>
        public static void SelectMeasureExtentForExcel(bool EngineTypeIDCheck, string EngineTypeID, bool LineTypeCheck, string LineType, bool OPName_Check, string OPName, bool measurePosition_Check, string measurePosition, bool measurePartName_Check, string measurePartName, out DataTable dt)
        {
            // Returns the whole filtered measurement-range table in one result without paging,
            // using five flag/value pairs for engine model code, line type, data source, position
            // and item.
            string strProcName = "质量数据查询_测量范围_综合查询";
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@发动机型号代码_ischeck",EngineTypeIDCheck),
                new SqlParameter("@发动机型号代码",EngineTypeID),

                new SqlParameter("@线体类型_ischeck",LineTypeCheck),
                new SqlParameter("@线体类型",LineType),

                new SqlParameter("@数据来源_ischeck",OPName_Check), //工位号checkbox check
                new SqlParameter("@数据来源",OPName),   // 工位号combox

                new SqlParameter("@测量位置_ischeck",measurePosition_Check),    //轴 check
                new SqlParameter("@测量位置",measurePosition),  // 轴 combox

                new SqlParameter("@测量项目_ischeck",measurePartName_Check),  //测量位置 check 
                new SqlParameter("@测量项目",measurePartName),   //测量位置 combox
            };
            string strErr;
            // dt is whatever SQLCommon assigns; the success flag and error text of the call are
            // not used by this method.
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }
        /// <summary>
        /// 删除测量范围数据
        /// </summary>
        /// <param name="tagID"></param>
        /// <returns></returns>
        public static bool DeleteMeasureExtent(string tagID)
        {
            // Removes the measurement-range record identified by tagID; this overload of
            // ExecuteStoredProcedure returns only a flag and an error text, no table.
            string proc = "质量数据查询_测量范围_删除数据";

            string connStr = ApplicationConfiguration.ERP_ConnectionString;

            string err;

            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@tagID",tagID),
            };
            // The bool from SQLCommon is the method's only result; err is discarded, so callers
            // can tell success from failure but not why a call failed.
            bool commit = SQLCommon.ExecuteStoredProcedure(proc, connStr, ref sqlParameters, out err);
            // Maps commit straight to the return value: true when the procedure call succeeds,
            // false otherwise.
            if (commit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 修改测量范围数据
        /// </summary>
        /// <param name="heoreticalValue"></param>
        /// <param name="upLimitValue"></param>
        /// <param name="downLimitValue"></param>
        /// <returns></returns>
        public static bool UpdateMeasureExtent(string engineType, string LineType, string OPName, string measurePartName, string measurePartContentName, string heoreticalValue, string upLimitValue, string downLimitValue)
        {
            // Updates the theoretical value and both limits of the record matched by engine type,
            // line type, station, position and item. The three numeric values are sent as strings
            // and are not parsed or compared here, so an upper limit below the lower one is not
            // caught in this method.
            string proc = "质量数据查询_测量范围_修改数据";
            string connStr = ApplicationConfiguration.ERP_ConnectionString;
            string err;
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@机体类型",engineType),
                new SqlParameter("@线体类型",LineType),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量位置",measurePartName),
                new SqlParameter("@测量项目",measurePartContentName),
                new SqlParameter("@理论值",heoreticalValue),
                new SqlParameter("@值上限",upLimitValue),
                new SqlParameter("@值下限",downLimitValue)
            };
            // Returns the SQLCommon success flag unchanged; the error text is dropped as in the
            // other write methods.
            bool commit = SQLCommon.ExecuteStoredProcedure(proc, connStr, ref sqlParameters, out err);
            if (commit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 修改测量范围数据------基本数据
        /// </summary>
        /// <param name="keyIndex"></param>
        /// <param name="heoreticalValue"></param>
        /// <param name="upLimitValue"></param>
        /// <param name="downLimitValue"></param>
        /// <returns></returns>
        public static bool UpdateMeasureExtent(int keyIndex, string heoreticalValue, string upLimitValue, string downLimitValue)
        {
            // Overload for the basic-data screen: the row is picked by its numeric key @数值代码
            // instead of the five descriptive columns, and a different procedure is called.
            string proc = "基本数据_测量范围_修改";
            string connStr = ApplicationConfiguration.ERP_ConnectionString;
            string err;
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@数值代码",keyIndex),
                new SqlParameter("@理论值",heoreticalValue),
                new SqlParameter("@值上限",upLimitValue),
                new SqlParameter("@值下限",downLimitValue)
            };
            // Success flag returned as is, with the same true/false mapping as the descriptive
            // overload.
            bool commit = SQLCommon.ExecuteStoredProcedure(proc, connStr, ref sqlParameters, out err);
            if (commit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //发动机变量命名一定要细致到类似“曲轴_第一主轴颈宽度_accrossX”这种
        //机体类型要自己起别名
        /// <summary>
        /// 插入测量范围数据
        /// </summary>
        /// <param name="heoreticalValue"></param>
        /// <param name="upLimitValue"></param>
        /// <param name="downLimitValue"></param>
        /// <returns></returns>
        public static bool InsertMeasureExtent(string engineType, string LineType, string OPName, string measurePartName, string measurePartContentName, string heoreticalValue, string upLimitValue, string downLimitValue)
        {
            // Takes the same eight values as the descriptive UpdateMeasureExtent overload, in the
            // same order, but calls the insert procedure. Nothing here checks for an existing
            // record, so what happens on a duplicate is left to that procedure.
            string proc = "质量数据查询_测量范围_插入数据";
            string connStr = ApplicationConfiguration.ERP_ConnectionString;
            string err;
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@机体类型",engineType),
                new SqlParameter("@线体类型",LineType),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量位置",measurePartName),
                new SqlParameter("@测量项目",measurePartContentName),
                new SqlParameter("@理论值",heoreticalValue),
                new SqlParameter("@值上限",upLimitValue),
                new SqlParameter("@值下限",downLimitValue)
            };
            // true only when SQLCommon reports the insert call as successful.
            bool commit = SQLCommon.ExecuteStoredProcedure(proc, connStr, ref sqlParameters, out err);
            if (commit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取小机型 001F 001Y .....
        /// </summary>
        /// <param name="dt"></param>
        public static void GetEngineType_Data_Small(out DataTable dt)
        {
            // The procedure takes no parameters, so an empty parameter array is passed by ref.
            string strProcName = "MES_基本变量_机型代码_查询";
            SqlParameter[] sqlParameters = new SqlParameter[0];
            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }

        /// <summary>
        /// 查询测量范围,根据发动机型号、工位
        /// </summary>
        /// <param name="engineType"></param>
        /// <param name="OPName"></param>
        /// <param name="dt"></param>
        public static void SelectMeasureExtent_simple(string engineType, string OPName, out DataTable dt)
        {

            // Looks up ranges by engine type code and station only; there are no checkbox flags,
            // so both values are always sent.
            string proc = "测量数据_测量范围_查询_简化";
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@发动机型号代码",engineType),
                new SqlParameter("@工位号",OPName)
            };
            string err;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out err);
        }
        /// <summary>
        /// 测量范围表查询 分页
        /// </summary>
        /// <param name="measurePosition_Check"></param>
        /// <param name="measurePosition"></param>
        /// <param name="measurePartName_Check"></param>
        /// <param name="measurePartName"></param>
        /// <param name="PageCurrent"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageCount"></param>
        /// <param name="ItemCount"></param>
        /// <param name="dt"></param>
        public static void SelectMeasureExtent(bool engineTypeCheck, string engineType, bool LineType_Check, string LineType, bool OPName_Check, string OPName, bool measurePosition_Check, string measurePosition, bool measurePartName_Check, string measurePartName, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            bool result;
            string strProcName;
            // Pages over the measurement-range view, keyed by 数值代码.
            string tbname = "质量数据_测量范围_分页_视图";
            string fieldkey = "数值代码";
            // The base condition compares the key with an empty string literal. For example, with
            // engine type X and station OP10 checked, the final text is " 数值代码<>'' and 发动机型号代码='X'
            // and 工位号='OP10'".
            string where = " 数值代码<>''";
            if (engineTypeCheck)
            {
                where = where + " and 发动机型号代码='" + EscapeSqlLiteral(engineType) + "'";
            }
            if (LineType_Check)
            {
                where = where + " and 线体类型='" + EscapeSqlLiteral(LineType) + "'";
            }
            if (OPName_Check)
            {
                where = where + " and 工位号='" + EscapeSqlLiteral(OPName) + "'";
            }

            // Up to five optional clauses are appended in the fixed order engine type, line type,
            // station, position, item; each value goes through EscapeSqlLiteral before it is
            // placed between quotes.
            if (measurePosition_Check)
            {
                where = where + " and 测量位置='" + EscapeSqlLiteral(measurePosition) + "' ";
            }


            if (measurePartName_Check)
            {
                where = where + "and 测量项目='" + EscapeSqlLiteral(measurePartName) + "'";
            }
            string fieldshow = "";
            // Sorted by model, station and position with no direction given, which means
            // ascending, so the ranges of one station sit together on a page.
            string fieldOrder = "发动机型号,工位号,测量位置";

            // Same paging procedure and parameter layout as the other paged searches; outputs sit
            // at indexes 7 and 8.
            strProcName = "sp_xt_pagesplit";
            SqlParameter[] pars = new SqlParameter[9];
            pars[0] = new SqlParameter("@tbname", tbname);
            pars[1] = new SqlParameter("@fieldkey", fieldkey);
            pars[2] = new SqlParameter("@where", where);
            pars[3] = new SqlParameter("@fieldshow", fieldshow);
            pars[4] = new SqlParameter("@fieldOrder", fieldOrder);
            pars[5] = new SqlParameter("@PageCurrent", PageCurrent);
            pars[6] = new SqlParameter("@PageSize", PageSize);
            pars[7] = new SqlParameter("@PageCount", SqlDbType.Int, 32);
            pars[8] = new SqlParameter("@ItemCount", SqlDbType.Int, 32);
            pars[7].Direction = ParameterDirection.Output;
            pars[8].Direction = ParameterDirection.Output;
            string strErr;
            // Totals are read only when the call reports success.
            result = SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);
            if (result)
            {
                PageCount = Convert.ToInt32(pars[7].Value.ToString());
                ItemCount = Convert.ToInt32(pars[8].Value.ToString());
            }
            else
            {
                // Failure gives a null table and totals of 1, matching the other paged searches.
                dt = null;
                PageCount = 1;
                ItemCount = 1;
            }
        }
        /// <summary>
        /// 查询发动机工位
        /// </summary>
        /// <param name="tb"></param>
        /// <returns></returns>
        public static bool GetOPNameLineType(string LineType, out DataTable tb)
        {
            // Uses the DataSet overload of ExecuteStoredProcedure and returns only its first
            // table.
            DataSet ds;
            string key = "质量数据查询_工位号_线体类型";
            string connStr = ApplicationConfiguration.ERP_ConnectionString;

            string err;
            SqlParameter[] arSqlPara ={ new SqlParameter("@线体类型",LineType) };
            bool commit = SQLCommon.ExecuteStoredProcedure(key, connStr, ref arSqlPara, out ds, out err);
            if (commit)
            {
                // Reached only when the call reports success; Tables[0] is the first result set
                // the procedure produced.
                tb = ds.Tables[0];
                return true;
            }
            else
            {
                // On failure tb is null and false is returned, so callers need to test the bool
                // before using tb.
                tb = null;
                return false;
            }
        }
        /// <summary>
        /// 查询线体类型
        /// </summary>
        /// <param name="tb"></param>
        /// <returns></returns>
        public static bool GetLineType(string EngineTypeID, out DataTable tb)
        {
            // Same pattern as GetOPNameLineType, here listing line types for the engine type id
            // sent as @机体类型.
            DataSet ds;
            string key = "质量数据查询_线体类型";
            string connStr = ApplicationConfiguration.ERP_ConnectionString;

            string err;
            SqlParameter[] arSqlPara ={ new SqlParameter("@机体类型",EngineTypeID) };
            bool commit = SQLCommon.ExecuteStoredProcedure(key, connStr, ref arSqlPara, out ds, out err);
            if (commit)
            {
                tb = ds.Tables[0];
                return true;
            }
            else
            {
                tb = null;
                return false;
            }
        }
        /// <summary>
        /// 查询发动机基本机型
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool GetBasicEngineType(out DataTable dt)
        {
            // Runs an exec statement as plain text through ExecuteDataTable instead of the
            // stored-procedure overload; the return value is SQLCommon's success flag unchanged.
            string err;
            string sql = "exec MES_基本变量_基本机型_查询";
            string connStr = ApplicationConfiguration.ERP_ConnectionString;
            return SQLCommon.ExecuteDataTable(sql, connStr, out dt, out err);
        }
        /// <summary>
        /// 删除损坏的测量数据                         --------------------------------
        /// </summary>
        /// <param name="Id"></param>
        public static bool DeleteTagValue(string Id)
        {
            // Deletes one quality-data row by Id; the Id is passed as a string and bound as a
            // parameter, not written into SQL text.
            string proc = "质量数据查询_质量数据_删除数据";

            string connStr = ApplicationConfiguration.ERP_ConnectionString;

            string err;

            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@Id",Id),
            };
            // Only the success flag leaves this method; the error text stays local.
            bool commit = SQLCommon.ExecuteStoredProcedure(proc, connStr, ref sqlParameters, out err);
            if (commit)
            {
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 插入测量数据
        /// -------手动
        /// </summary>
        /// <param name="OPName"></param>
        /// <param name="measurePartName"></param>
        /// <param name="measurePartContentName"></param>
        /// <param name="engineNum"></param>
        /// <param name="tagValue"></param>
        /// <returns></returns>
        public static bool InsertTagValue(string EngineTypeID, string OPName, string measurePartName, string measurePartContentName, string engineNum, string tagValue, string engineType)
        {
            // Manual entry of one measured value. The array order differs from the method
            // signature, with EngineTypeID going to @发动机型号代码 and engineType to @发动机型号;
            // stored-procedure parameters are matched by name, so their order inside the array
            // does not matter.
            string proc = "质量数据查询_质量数据_插入数据";
            string connStr = ApplicationConfiguration.ERP_ConnectionString;
            string err;
            SqlParameter[] sqlParameters =
            {
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量位置",measurePartName),
                new SqlParameter("@测量项目",measurePartContentName),
                new SqlParameter("@发动机号",engineNum),
                new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@发动机型号",engineType),
                new SqlParameter("@测量值",tagValue)
            };
            // true when the insert call succeeds; the measured value is sent as text and not
            // validated here.
            bool commit = SQLCommon.ExecuteStoredProcedure(proc, connStr, ref sqlParameters, out err);
            if (commit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 查询发动机型号ID
        /// </summary>
        /// <param name="dt"></param>
        public static void GetEngineTypeID(out DataTable dt)
        {
            // Runs the exec text via ExecuteDataTable; the returned success flag is not used, so
            // dt is whatever SQLCommon assigns.
            string proc = "exec 质量数据查询_物料数据_发动机型号";
            string err;
            SQLCommon.ExecuteDataTable(proc, ApplicationConfiguration.ERP_ConnectionString, out dt, out err);
        }
        /// <summary>
        /// 初始化二维码——>返修_报工 的数据源
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="EngineTypeCheck"></param>
        /// <param name="EngineType"></param>
        /// <param name="dt"></param>
        public static void QRSelect(string startTime, string endTime, bool EngineTypeCheck, string EngineType, bool Opname_isCheck, string Opname, int typenum, out DataTable dt)
        {
            // dt is set before the call so the out parameter is assigned on every path; the call
            // below reassigns it.
            dt = null;
            // The date bounds are sent as strings here, not parsed to DateTime, so the database
            // reads their format.
            string strProcName = "初始化二维码_查询";
            // Engine type and station each come with an '_ischeck' flag; typenum is sent unchanged
            // as an int in @分线总线.
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号_ischeck",EngineTypeCheck),
                new SqlParameter("@发动机型号",EngineType),

                new SqlParameter("@工位号_ischeck",Opname_isCheck),
                new SqlParameter("@工位号",Opname),
                new SqlParameter("@分线总线",typenum)


            };
            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }
        /// <summary>
        /// 查询报废区不合格数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="dt"></param>
        public static void GetEngineIDByTime_scrapt(DateTime startTime, DateTime endTime, out DataTable dt)
        {
            // The bounds arrive as DateTime values and are bound directly, so no string parsing
            // happens in these time-range lookups.
            string strProcName = "质量数据查询_根据时间选择发动机号_不合格数据";
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime)
            };
            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }
        /// <summary>
        /// 查询报废区不合格数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="dt"></param>
        public static void GetEngineIDByTime_scrapt_NOK(DateTime startTime, DateTime endTime, string order, out DataTable dt)
        {
            // Same window as GetEngineIDByTime_scrapt plus an order number, which has no checkbox
            // flag and is always sent.
            string strProcName = "质量数据查询_根据时间选择发动机号_NOK";
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@订单号",order)
            };
            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }
        /// <summary>
        /// 查询针对发动机的不合格件
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="dt"></param>
        public static void GetEngineIDByTime(DateTime startTime, DateTime endTime, out DataTable dt)
        {
            // Time window only, with no further filter.
            string strProcName = "质量数据查询_根据时间选择发动机号";
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime)
            };
            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }
        /// <summary>
        /// 查询正常数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="dt"></param>
        public static void GetEngineIDByTime_OK(DateTime startTime, DateTime endTime, string order, out DataTable dt)
        {
            // Like GetEngineIDByTime_scrapt_NOK but calling the _OK procedure; the order number is
            // again always sent.
            string strProcName = "质量数据查询_根据时间选择发动机号_OK";

            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@订单号",order)
            };
            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }
        /// <summary>
        /// 查询测量数据表到离站时间
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="dt"></param>
        public static void GetEngineIDByTime_EngineArriveLeaveTime(DateTime startTime, DateTime endTime, out DataTable dt)
        {
            // Time window lookup against the procedure for engine online status, the same source
            // that SelectArriveLeaveTime pages over.
            string strProcName = "质量数据查询_根据时间选择发动机号_测量数据发动机在线状态";
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime)
            };
            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }
        /// <summary>
        /// 查询工位号
        /// </summary>
        /// <param name="dt"></param>
        public static void GetOpName(out DataTable dt)
        {
            // GetOpName, GetOpName_Material and GetOpNameAll differ only in the exec text; each
            // fills dt from a different procedure and returns no success flag.
            string strSql = "exec 质量数据查询_工位号";
            string strErr;
            SQLCommon.ExecuteDataTable(strSql, ApplicationConfiguration.ERP_ConnectionString, out dt, out strErr);
        }
        /// <summary>
        /// 查询工位号 
        /// </summary>
        /// <param name="dt"></param>
        public static void GetOpName_Material(out DataTable dt)
        {
            // Station list from the material-data procedure.
            string strSql = "exec 物料数据查询_工位号";
            string strErr;
            SQLCommon.ExecuteDataTable(strSql, ApplicationConfiguration.ERP_ConnectionString, out dt, out strErr);
        }
        /// <summary>
        /// 查询全部的工位
        /// </summary>
        /// <param name="dt"></param>
        public static void GetOpNameAll(out DataTable dt)
        {
            // Station list from the all-stations procedure.
            string strSql = "exec 质量数据查询_工位号_全部工位";
            string strErr;
            SQLCommon.ExecuteDataTable(strSql, ApplicationConfiguration.ERP_ConnectionString, out dt, out strErr);
        }
        /// <summary>
        /// 测量项目--
        /// </summary>
        /// <param name="opName"></param>
        /// <param name="shaftName"></param>
        /// <param name="dt"></param>
        public static void GetItemName(string opName, string shaftName, out DataTable dt)
        {
            // Filters items by both station and position; both are always sent, with no flag to
            // skip either.
            string strProcName = "质量数据查询_测量项目";
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@工位号",opName),
                new SqlParameter("@测量位置",shaftName)
            };
            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }
        /// <summary>
        /// 查询合格数据部位名
        /// </summary>
        /// <param name="opName"></param>
        /// <param name="dt"></param>
        public static void GetShaftName(string opName, out DataTable dt)
        {
            // Position list filtered by station only.
            string strProcName = "质量数据查询_测量位置";
            SqlParameter[] sqlParameters = new SqlParameter[]
            {
                new SqlParameter("@工位号",opName),
            };
            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref sqlParameters, out dt, out strErr);
        }
        /// <summary>
        /// 查询合格数据
        /// </summary>
        /// <param name="EnginIDCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="OPName"></param>
        /// <param name="shaftNameCheck"></param>
        /// <param name="shaftName"></param>
        /// <param name="itemNameCheck"></param>
        /// <param name="itemName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="PageCurrent"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageCount"></param>
        /// <param name="ItemCount"></param>
        /// <param name="dt"></param>
        public static void SelectGoodData(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            bool result;
            string strProcName;
            // Paged search over the pass-data view; built like SelectArriveLeaveTime, but with
            // 生产日期 as the time column and two more optional filters.
            string tbname = "质量数据查询_合格数据_视图";
            string fieldkey = "Id";
            // Both bounds are inclusive, so a row whose 生产日期 equals endTime is included; the
            // bounds are escaped like the filter values.
            string where = " Id <> 0 and 生产日期 <= '" + EscapeSqlLiteral(endTime) + "' and 生产日期 >= '" + EscapeSqlLiteral(startTime) + "' ";
            if (EnginIDCheck)
            {
                where = where + " and 发动机号 = '" + EscapeSqlLiteral(EnginID) + "'";
            }
            if (OPNameCheck)
            {
                where = where + " and 工位号 = '" + EscapeSqlLiteral(OPName) + "'";
            }
            if (shaftNameCheck)
            {
                where = where + " and 测量位置 = '" + EscapeSqlLiteral(shaftName) + "'";
            }
            // Four optional filters give 16 combinations; with all four on, the text is the date
            // range followed by engine, station, position and item clauses in that order.
            if (itemNameCheck)
            {
                where += " and 测量项目 = '" + EscapeSqlLiteral(itemName) + "'";
            }
            string fieldshow = "";
            // Newest production date first, then engine number, station, position and item
            // ascending, so the rows of one engine stay together within a date.
            string fieldOrder = "  生产日期 desc ,发动机号,工位号,测量位置,测量项目 ";

            strProcName = "sp_xt_pagesplit";
            SqlParameter[] pars = new SqlParameter[9];
            pars[0] = new SqlParameter("@tbname", tbname);
            pars[1] = new SqlParameter("@fieldkey", fieldkey);
            pars[2] = new SqlParameter("@where", where);
            pars[3] = new SqlParameter("@fieldshow", fieldshow);
            pars[4] = new SqlParameter("@fieldOrder", fieldOrder);
            pars[5] = new SqlParameter("@PageCurrent", PageCurrent);
            pars[6] = new SqlParameter("@PageSize", PageSize);
            pars[7] = new SqlParameter("@PageCount", SqlDbType.Int, 32);
            pars[8] = new SqlParameter("@ItemCount", SqlDbType.Int, 32);
            pars[7].Direction = ParameterDirection.Output;
            pars[8].Direction = ParameterDirection.Output;
            string strErr;
            // Outputs at indexes 7 and 8 are read only on success.
            result = SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);
            if (result)
            {
                PageCount = Convert.ToInt32(pars[7].Value.ToString());
                ItemCount = Convert.ToInt32(pars[8].Value.ToString());
            }
            else
            {
                // On failure: null table and totals of 1.
                dt = null;
                PageCount = 1;
                ItemCount = 1;
            }
        }

        /// <summary>
        /// 查询合格数据_report 绘趋势图   -------------------
        /// </summary>
        /// <param name="EnginIDCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="OPName"></param>
        /// <param name="shaftNameCheck"></param>
        /// <param name="shaftName"></param>
        /// <param name="itemNameCheck"></param>
        /// <param name="itemName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="dt"></param>
        public static void SelectGoodDataReport_TrendPictureBasic_baobiao(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool EngineTypeIDCheck, string EngineTypeID, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, out DataTable dt)
        {
            // The try covers the date parsing. DateTime.Parse throws on text it cannot read in the
            // current culture, and the catch then sets dt to null instead of letting the exception
            // out.
            try
            {
                string strProcName;
                strProcName = "质量数据查询_综合查询_绘趋势图_报表_bratatia";
                DateTime ConvertStartTime = DateTime.Parse(startTime);
                DateTime ConvertEndTime = DateTime.Parse(endTime);
                // Same filter pairs as SelectGoodDataReport_TrendPictureBasic, with a model-code
                // pair appended at the end; parameters bind by name, so where the new pair sits in
                // the array does not matter.
                SqlParameter[] pars ={
                                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                                new SqlParameter("@发动机号",EnginID),
                                new SqlParameter("@工位号_ischeck",OPNameCheck),
                                new SqlParameter("@工位号",OPName),
                                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                                new SqlParameter("@测量位置",shaftName),
                                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                                new SqlParameter("@测量项目",itemName),
                                new SqlParameter("@开始时间",ConvertStartTime),
                                new SqlParameter("@结束时间",ConvertEndTime),
                                new SqlParameter("@机型代码_ischeck",EngineTypeIDCheck),
                                new SqlParameter("@机型代码",EngineTypeID)
                         };
                string strErr;
                // dt comes from SQLCommon; its success flag is not checked.
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                // Any exception, whether from parsing or from the call, leaves dt null with no
                // error detail for the caller.
                dt = null;
            }
        }
        /// <summary>
        /// Trend-chart data without a model-code filter; otherwise the same flow as the _baobiao
        /// variant above, including a null dt on any exception.
        /// </summary>
        public static void SelectGoodDataReport_TrendPictureBasic(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, out DataTable dt)
        {
            try
            {
                string strProcName;
                strProcName = "质量数据查询_综合查询_绘趋势图";
                // Both strings are parsed before any parameter is built, so an unreadable endTime
                // stops the call even when startTime is valid.
                DateTime ConvertStartTime = DateTime.Parse(startTime);
                DateTime ConvertEndTime = DateTime.Parse(endTime);
                SqlParameter[] pars ={
                                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                                new SqlParameter("@发动机号",EnginID),
                                new SqlParameter("@工位号_ischeck",OPNameCheck),
                                new SqlParameter("@工位号",OPName),
                                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                                new SqlParameter("@测量位置",shaftName),
                                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                                new SqlParameter("@测量项目",itemName),
                                new SqlParameter("@开始时间",ConvertStartTime),
                                new SqlParameter("@结束时间",ConvertEndTime),
                         };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                dt = null;
            }
        }
        /// <summary>
        /// 查询报表  报战BK轴合格数据查询
        /// </summary>
        /// <param name="EnginIDCheck">发动机checkbox </param>
        /// <param name="EnginID">发动机号</param>
        /// <param name="OPNameCheck">工位checkbox </param>
        /// <param name="OPName">工位名</param>
        /// <param name="shaftNameCheck">部位名checkbox </param>
        /// <param name="shaftName">部位名</param>
        /// <param name="itemNameCheck">测量项目checkbox </param>
        /// <param name="itemName">测量项目名字</param>
        /// <param name="orderNumberCheck">订单号checkbox</param>
        /// <param name="orderNumber">订单号</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="isOK">数据是否为OK合格</param>
        /// <param name="Isuse">逻辑删除</param>
        /// <param name="dt">数据保存dt</param>
        public static void SelectGoodDataReport(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, bool orderNumberCheck, string orderNumber, string startTime, string endTime, int isOK, bool Isuse, out DataTable dt)
        {
            // Parsing and the call share one try block, so a bad date and a failing call both end
            // with dt null.
            try
            {
                string strProcName;
                strProcName = "质量数据查询_综合查询";
                //测量日期_开始 and 测量日期_结束
                DateTime ConvertStartTime = DateTime.Parse(startTime);
                DateTime ConvertEndTime = DateTime.Parse(endTime);
                // Fourteen parameters: five flag/value pairs, the two parsed bounds, the pass flag
                // as text and Isuse. Isuse goes to @是否禁用 here, whereas GetQualityPartData sends
                // its Isuse as @Isuse.
                SqlParameter[] pars ={
                                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                                new SqlParameter("@发动机号",EnginID),
                                new SqlParameter("@工位号_ischeck",OPNameCheck),
                                new SqlParameter("@工位号",OPName),
                                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                                new SqlParameter("@测量位置",shaftName),
                                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                                new SqlParameter("@测量项目",itemName),
                                new SqlParameter("@订单号_ischeck",orderNumberCheck),
                                new SqlParameter("@订单号",orderNumber),
                                new SqlParameter("@开始时间",ConvertStartTime),
                                new SqlParameter("@结束时间",ConvertEndTime),
                                new SqlParameter("@合格标志",isOK.ToString()),
                                new SqlParameter("@是否禁用",Isuse)
                         };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                // No exception leaves this method; a null dt is the only sign of failure.
                dt = null;
            }


        }
        /// <summary>
        /// Same inputs as SelectGoodDataReport without the order-number pair, run against the
        /// backup-data procedure.
        /// </summary>
        public static void SelectGoodDataReport_DataBak(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int isOK, bool Isuse, out DataTable dt)
        {
            try
            {
                string strProcName;
                strProcName = "质量数据查询_数据备份_综合查询";
                //测量日期_开始 and 测量日期_结束
                DateTime ConvertStartTime = DateTime.Parse(startTime);
                DateTime ConvertEndTime = DateTime.Parse(endTime);
                SqlParameter[] pars ={
                                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                                new SqlParameter("@发动机号",EnginID),
                                new SqlParameter("@工位号_ischeck",OPNameCheck),
                                new SqlParameter("@工位号",OPName),
                                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                                new SqlParameter("@测量位置",shaftName),
                                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                                new SqlParameter("@测量项目",itemName),
                                new SqlParameter("@开始时间",ConvertStartTime),
                                new SqlParameter("@结束时间",ConvertEndTime),
                                new SqlParameter("@合格标志",isOK.ToString()),
                                new SqlParameter("@是否禁用",Isuse)
                         };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                dt = null;
            }


        }
        /// <summary>
        /// Weighing report with only an engine-number filter, the date window and the pass flag;
        /// the flag is sent as text, as in the other report queries.
        /// </summary>
        public static void SelectGoodData_weight_Report(bool EnginIDCheck, string EnginID, string startTime, string endTime, int isOK, out DataTable dt)
        {
            try
            {
                string strProcName;

                strProcName = "测量数据合格_变速器总成称重_报表";
                //测量日期_开始 and 测量日期_结束
                DateTime ConvertStartTime = DateTime.Parse(startTime);
                DateTime ConvertEndTime = DateTime.Parse(endTime);
                SqlParameter[] pars ={
                                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                                new SqlParameter("@发动机号",EnginID),
                                new SqlParameter("@开始时间",ConvertStartTime),
                                new SqlParameter("@结束时间",ConvertEndTime),
                                new SqlParameter("@合格标志",isOK.ToString())
                         };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                dt = null;
            }
        }
        /// <summary>
        /// 测量数据   查询合并不同机型测量数据 ---车间报表需求       ------------------------------
        /// </summary>
        /// <param name="EnginIDCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="OPName"></param>
        /// <param name="engineTypeID"></param>
        /// <param name="itemNameCheck"></param>
        /// <param name="itemName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="isOK"></param>
        /// <param name="dt"></param>
        public static void SelectGoodDataReport_2(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool engineTypeIDCheck, int engineTypeID, bool itemNameCheck, string itemName, string startTime, string endTime, int isOK, out DataTable dt)
        {
            try
            {
                string strProcName;
                // Merged-view query across engine types, using the same parse-then-call pattern
                // inside a try.
                strProcName = "测量数据合格_合并_视图_查询";
                DateTime ConvertStartTime = DateTime.Parse(startTime);
                DateTime ConvertEndTime = DateTime.Parse(endTime);
                // itemNameCheck and itemName are bound to the @测量位置 pair, engineTypeID is an int,
                // and isOK goes as an int to @总合格标志 rather than as text.
                SqlParameter[] pars ={
                                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                                new SqlParameter("@发动机号",EnginID),
                                new SqlParameter("@工位号_ischeck",OPNameCheck),
                                new SqlParameter("@工位号",OPName),
                                new SqlParameter("@发动机型号代码_ischeck",engineTypeIDCheck),
                                new SqlParameter("@发动机型号代码",engineTypeID),
                                new SqlParameter("@测量位置_ischeck",itemNameCheck),
                                new SqlParameter("@测量位置",itemName),
                                new SqlParameter("@开始时间",ConvertStartTime),
                                new SqlParameter("@结束时间",ConvertEndTime),
                                new SqlParameter("@总合格标志",isOK)//不合格
                         };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                dt = null;
            }

        }
        /// <summary>
        /// 查询合格数据
        /// </summary>
        /// <param name="EnginetypeCheck"></param>
        /// <param name="Enginetype"></param>
        /// <param name="EnginIDCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="OPName"></param>
        /// <param name="shaftNameCheck"></param>
        /// <param name="shaftName"></param>
        /// <param name="itemNameCheck"></param>
        /// <param name="itemName"></param>
        /// <param name="orderNumberCheck"></param>
        /// <param name="orderNumber"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="isOK"></param>
        /// <param name="dt"></param>
        public static void SelectGoodDataPartReport(bool EnginetypeCheck, string Enginetype, bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, bool orderNumberCheck, string orderNumber, bool checkbox_SerialsNum, string SerialsNum, string startTime, string endTime, int isOK, bool Isuse, out DataTable dt)
        {
            try
            {
                string strProcName;
                // Export query for the sub-line data, with the same parse-then-call shape inside a
                // try.
                strProcName = "质量数据分线_导出";
                //测量日期_开始 and 测量日期_结束
                DateTime ConvertStartTime = DateTime.Parse(startTime);
                DateTime ConvertEndTime = DateTime.Parse(endTime);
                // Eighteen parameters: eight flag/value pairs including batch code and engine
                // model, the two parsed bounds, the pass flag as text and Isuse as @是否禁用; the
                // model pair placed last is fine because binding is by name.
                SqlParameter[] pars ={
                                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                                new SqlParameter("@发动机号",EnginID),
                                new SqlParameter("@工位号_ischeck",OPNameCheck),
                                new SqlParameter("@工位号",OPName),
                                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                                new SqlParameter("@测量位置",shaftName),
                                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                                new SqlParameter("@测量项目",itemName),
                                new SqlParameter("@订单号_ischeck",orderNumberCheck),
                                new SqlParameter("@订单号",orderNumber),
                                new SqlParameter("@批次条码_ischeck",checkbox_SerialsNum),
                                new SqlParameter("@批次条码",SerialsNum),
                                new SqlParameter("@开始时间",ConvertStartTime),
                                new SqlParameter("@结束时间",ConvertEndTime),
                                new SqlParameter("@合格标志",isOK.ToString()),
                                new SqlParameter("@是否禁用",Isuse),
                                new SqlParameter("@发动机型号_ischeck",EnginetypeCheck),
                                new SqlParameter("@发动机型号",Enginetype),


                         };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                dt = null;
            }
        }
        /// <summary>
        /// 不同机型只能查询一种的问题
        /// </summary>
        /// <param name="dt">返回</param>
        public static void SelectGoodDataReport_2(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool engineTypeIDCheck, int engineTypeID, bool itemNameCheck, string itemName, string startTime, string endTime, out DataTable dt)
        {
            // Overload without isOK, told apart only by the missing trailing int; it calls a
            // separate procedure instead of sending a pass flag.
            try
            {
                string strProcName;
                strProcName = "测量数据合格_合并_视图_不合格数据_查询";
                //测量日期_开始 and 测量日期_结束
                DateTime ConvertStartTime = DateTime.Parse(startTime);
                DateTime ConvertEndTime = DateTime.Parse(endTime);
                SqlParameter[] pars ={
                                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                                new SqlParameter("@发动机号",EnginID),
                                new SqlParameter("@工位号_ischeck",OPNameCheck),
                                new SqlParameter("@工位号",OPName),
                                new SqlParameter("@发动机型号代码_ischeck",engineTypeIDCheck),
                                new SqlParameter("@发动机型号代码",engineTypeID),
                                new SqlParameter("@测量位置_ischeck",itemNameCheck),
                                new SqlParameter("@测量位置",itemName),
                                new SqlParameter("@开始时间",ConvertStartTime),
                                new SqlParameter("@结束时间",ConvertEndTime)
                         };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                dt = null;
            }

        }
        /// <summary>
        /// 查询工序能力分析
        /// </summary>
        /// <param name="EnginIDCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="OPName"></param>
        /// <param name="shaftNameCheck"></param>
        /// <param name="shaftName"></param>
        /// <param name="itemNameCheck"></param>
        /// <param name="itemName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="k"></param>
        /// <param name="n"></param>
        /// <param name="dt"></param>
        public static void SelectGoodDataReport_DataGroup_TrendPictureBasic(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, string EngineTypeID, bool EngineTypeIDCheck, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int k, int n, out DataTable dt)
        {
            try
            {
                // Grouped trend data: k and n are passed through as ints, together with the usual
                // filter pairs and a model-code pair.
                string strProcName = "质量数据查询_综合查询_数据分组_绘趋势图";
                DateTime ConvertStartTime;
                // TryParse never throws; on unreadable text ConvertStartTime becomes
                // DateTime.MinValue and the call still goes ahead.
                DateTime.TryParse(startTime, out ConvertStartTime);
                DateTime ConvertEndTime;
                DateTime.TryParse(endTime, out ConvertEndTime);
                // Of the two bounds only @开始时间 is sent; k and n go unchanged into @k and @n.
                SqlParameter[] pars =
                {
                    new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                    new SqlParameter("@发动机号",EnginID),
                    new SqlParameter("@工位号_ischeck",OPNameCheck),
                    new SqlParameter("@工位号",OPName),
                    new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                    new SqlParameter("@测量位置",shaftName),
                    new SqlParameter("@测量项目_ischeck",itemNameCheck),
                    new SqlParameter("@测量项目",itemName),
                    new SqlParameter("@开始时间",ConvertStartTime),
                    new SqlParameter("@k",k),
                    new SqlParameter("@n",n),
                    new SqlParameter("@机型代码_ischeck",EngineTypeIDCheck),
                    new SqlParameter("@机型代码",EngineTypeID)
                };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                // Reached only by an exception from building parameters or from the call; parse
                // failures do not get here.
                dt = null;
            }

        }
        /// <summary>
        /// 发动机合格率均值
        /// </summary>
        /// <param name="EnginIDCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="OPName"></param>
        /// <param name="shaftNameCheck"></param>
        /// <param name="shaftName"></param>
        /// <param name="itemNameCheck"></param>
        /// <param name="itemName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="k"></param>
        /// <param name="n"></param>
        /// <param name="dt"></param>
        public static void SelectGoodDataReport_DataGroup(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, string EngineTypeID, bool EngineTypeIDCheck, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int k, int n, out DataTable dt)
        {
            try
            {
                // Same parameters as the _TrendPictureBasic grouping query above, sent to the
                // plain grouping procedure.
                string strProcName = "质量数据查询_综合查询_数据分组";
                DateTime ConvertStartTime;
                DateTime.TryParse(startTime, out ConvertStartTime);
                DateTime ConvertEndTime;
                DateTime.TryParse(endTime, out ConvertEndTime);
                // As above, only the start bound is sent, with k and n as ints.
                SqlParameter[] pars =
                {
                    new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                    new SqlParameter("@发动机号",EnginID),
                    new SqlParameter("@工位号_ischeck",OPNameCheck),
                    new SqlParameter("@工位号",OPName),
                    new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                    new SqlParameter("@测量位置",shaftName),
                    new SqlParameter("@测量项目_ischeck",itemNameCheck),
                    new SqlParameter("@测量项目",itemName),
                    new SqlParameter("@开始时间",ConvertStartTime),
                    new SqlParameter("@k",k),
                    new SqlParameter("@n",n),
                    new SqlParameter("@机型代码_ischeck",EngineTypeIDCheck),
                    new SqlParameter("@机型代码",EngineTypeID)
                };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                dt = null;
            }

        }
        /// <summary>
        /// 查询各个工位的工序能力
        /// </summary>
        /// <param name="dt"></param>
        public static void SelectGoodDataReport_DataGroup(string startTime, out DataTable dt)
        {
            try
            {
                // Per-station process-capability overview, filtered by a start time alone.
                string strProcName = "测量数据_个各工位工序能力_查询";
                DateTime ConvertStartTime;
                // An unreadable startTime leaves DateTime.MinValue, which is sent as is.
                DateTime.TryParse(startTime, out ConvertStartTime);
                SqlParameter[] pars =
                {
                    new SqlParameter("@开始时间",ConvertStartTime),
                };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);

            }
            catch
            {
                dt = null;
            }
        }
        /// <summary>
        /// 查询不合格数据
        /// </summary>
        /// <param name="EnginIDCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="OPName"></param>
        /// <param name="shaftNameCheck"></param>
        /// <param name="shaftName"></param>
        /// <param name="itemNameCheck"></param>
        /// <param name="itemName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="PageCurrent"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageCount"></param>
        /// <param name="ItemCount"></param>
        /// <param name="dt"></param>
        public static void SelectScraptData(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            bool result;
            string strProcName;
            // Paged search over the fail-data view, with the WHERE text built exactly as in
            // SelectGoodData.
            string tbname = "质量数据查询_不合格数据_视图";
            string fieldkey = "Id";
            string where = " Id <> 0 and 生产日期 <= '" + EscapeSqlLiteral(endTime) + "' and 生产日期 >= '" + EscapeSqlLiteral(startTime) + "' ";
            if (EnginIDCheck)
            {
                where = where + " and 发动机号 = '" + EscapeSqlLiteral(EnginID) + "'";
            }
            if (OPNameCheck)
            {
                where = where + " and 工位号 = '" + EscapeSqlLiteral(OPName) + "'";
            }
            if (shaftNameCheck)
            {
                where = where + " and 测量位置 = '" + EscapeSqlLiteral(shaftName) + "'";
            }
            if (itemNameCheck)
            {
                where += " and 测量项目 = '" + EscapeSqlLiteral(itemName) + "'";
            }
            string fieldshow = "";
            // Sorted by engine, station, position and item only, with no date key, unlike
            // SelectGoodData.
            string fieldOrder = "发动机号,工位号,测量位置,测量项目";

            strProcName = "sp_xt_pagesplit";
            SqlParameter[] pars = new SqlParameter[9];
            pars[0] = new SqlParameter("@tbname", tbname);
            pars[1] = new SqlParameter("@fieldkey", fieldkey);
            pars[2] = new SqlParameter("@where", where);
            pars[3] = new SqlParameter("@fieldshow", fieldshow);
            pars[4] = new SqlParameter("@fieldOrder", fieldOrder);
            pars[5] = new SqlParameter("@PageCurrent", PageCurrent);
            pars[6] = new SqlParameter("@PageSize", PageSize);
            pars[7] = new SqlParameter("@PageCount", SqlDbType.Int, 32);
            pars[8] = new SqlParameter("@ItemCount", SqlDbType.Int, 32);
            pars[7].Direction = ParameterDirection.Output;
            pars[8].Direction = ParameterDirection.Output;
            string strErr;
            // Totals are read from indexes 7 and 8 only when the call reports success.
            result = SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);
            if (result)
            {
                PageCount = Convert.ToInt32(pars[7].Value.ToString());
                ItemCount = Convert.ToInt32(pars[8].Value.ToString());
            }
            else
            {
                // Failure yields a null table and totals of 1.
                dt = null;
                PageCount = 1;
                ItemCount = 1;
            }
        }
        /// <summary>
        /// 查询不合格数据Report报表-----------------------
        /// </summary>
        /// <param name="EnginIDCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="OPName"></param>
        /// <param name="shaftNameCheck"></param>
        /// <param name="shaftName"></param>
        /// <param name="itemNameCheck"></param>
        /// <param name="itemName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="dt"></param>
        public static void SelectScraptDataReport(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, out DataTable dt)
        {
            try
            {
                string strProcName;
                // Unpaged fail-data report with the same four filter pairs and parsed date window
                // as the paged search.
                strProcName = "质量数据查询_综合查询_不合格数据";
                //测量日期_开始 and 测量日期_结束
                DateTime ConvertStartTime = DateTime.Parse(startTime);
                DateTime ConvertEndTime = DateTime.Parse(endTime);
                // Ten parameters: four flag/value pairs followed by the two DateTime bounds.
                SqlParameter[] pars ={
                                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                                new SqlParameter("@发动机号",EnginID),
                                new SqlParameter("@工位号_ischeck",OPNameCheck),
                                new SqlParameter("@工位号",OPName),
                                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                                new SqlParameter("@测量位置",shaftName),
                                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                                new SqlParameter("@测量项目",itemName),
                                new SqlParameter("@开始时间",ConvertStartTime),
                                new SqlParameter("@结束时间",ConvertEndTime)
                         };
                string strErr;
                SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);
            }
            catch
            {
                dt = null;
            }

        }
        /// <summary>
        /// 查询到离站数据Report
        /// </summary>
        /// <param name="EnginIDCheck"></param>
        /// <param name="OPNameCheck"></param>
        /// <param name="EnginID"></param>
        /// <param name="OPName"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="dt"></param>
        public static void SelectArriveLeaveTimeReport(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, string startTime, string endTime, out DataTable dt)
        {
            // Unpaged counterpart of SelectArriveLeaveTime. Its flags are named '_check' rather
            // than '_ischeck', and the time strings are sent as they are, without parsing and
            // without a try block.
            string strProcName;
            strProcName = "质量数据查询_测量数据发动机在线状态_报表";
            // A six-slot array filled by index; every slot must be set before the call, since an
            // unset entry would be null.
            SqlParameter[] pars = new SqlParameter[6];
            pars[0] = new SqlParameter("@发动机号_check", EnginIDCheck);
            pars[1] = new SqlParameter("@发动机号", EnginID);
            pars[2] = new SqlParameter("@工位号_check", OPNameCheck);
            pars[3] = new SqlParameter("@工位号", OPName);
            pars[4] = new SqlParameter("@开始时间", startTime);
            pars[5] = new SqlParameter("@结束时间", endTime);

            string strErr;
            SQLCommon.ExecuteStoredProcedure(strProcName, ApplicationConfiguration.ERP_ConnectionString, ref pars, out dt, out strErr);
        }

        /// <summary>
        /// Used by the four WHERE-building searches. It doubles each single quote so the value
        /// stays inside its quoted literal, turning O'Neil into O''Neil. Null stays null, and
        /// concatenating null adds nothing, so a checked filter with a null value produces =''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Only single quotes are changed; every other character passes through as is.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
