/*
 * Gives the MES SPC screens static, stateless access to engine quality-measurement data in the SQL
 * Server database named by ApplicationConfiguration.ERP_ConnectionString, which every method uses.
 * Most methods pack their arguments into a SqlParameter array and hand it to
 * SQLCommon.ExecuteStoredProcedure, while a few run an exec or select text through
 * SQLCommon.ExecuteDataTable. Paged lists come in two styles. Some build a WHERE string here, with
 * quotes doubled by EscapeSql, and pass it to sp_xt_pagesplit. Others send each filter value with
 * a boolean _ischeck flag to a dedicated procedure. Both styles read page and item counts back
 * from two output parameters found by their array position, and failure reaches callers as a false
 * return, a null table or fallback counts, depending on the method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataLinkMesWork;
using System.Data.OleDb;

namespace MES_SPC
{
    /// <summary>
    /// 质量数据查询
    /// </summary>
    public class QualityData
    {
        //转义拼接到SQL文本中的字符串
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so a value can sit inside a '...' literal in the
            // hand-built WHERE clauses; for example O'Neil becomes O''Neil. A null input stays
            // null, and since concatenating null into a string adds nothing, a checked filter
            // whose value is null yields an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
        //获取 所有发动机的到达离开时间
        public static void SelectArriveLeaveTime(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, string startTime, string endTime, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // Reads one page of the engine online-status table for a time window, newest 操作时间
            // first. The filter is assembled as SQL text here instead of being bound as
            // parameters, because sp_xt_pagesplit takes the whole condition through its single
            // @where argument, together with the table name, key column, column list and sort
            // text.
            bool result;
            string proc;
            string tbName = "测量数据发动机在线状态";
            string fieldKey = "ID";
            // The leading ID <> 0 term lets every optional filter below begin with and, without
            // checking whether a condition came before. startTime and endTime are embedded as
            // quoted text, so their format must be one the server can compare with 操作时间; both
            // bounds are inclusive.
            string where = " ID <> 0 and " + "操作时间 <= '" + EscapeSql(endTime) + "' and " + "操作时间 >= '" + EscapeSql(startTime) + "' ";
            // Each flag alone decides whether its value joins the clause; with EnginIDCheck true
            // and EnginID A'1, the text gains  and 发动机号 = 'A''1'. When the flag is false the value
            // is ignored, whatever it holds.
            if (EnginIDCheck == true)
            {
                where = where + " and 发动机号 = '" + EscapeSql(EnginID) + "'";
            }
            if (OPNameCheck == true)
            {
                where = where + " and 工位号 = '" + EscapeSql(OPName) + "'";
            }
            // An empty fieldShow is passed as is, so which columns come back is left to
            // sp_xt_pagesplit.
            string fieldShow = "";
            string fieldOrder = "操作时间 desc ";
            proc = "sp_xt_pagesplit";
            // The order of this array is fixed. The two count parameters must stay at positions 7
            // and 8, because they are marked and read back by index below. They are typed Int and
            // carry no input value.
            SqlParameter[] pr = 
            {
                new SqlParameter("@tbname",tbName),
                new SqlParameter("@fieldkey",fieldKey),
                new SqlParameter("@where", where),
                new SqlParameter("@fieldshow",fieldShow),
                new SqlParameter("@fieldOrder",fieldOrder),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",SqlDbType.Int, 32),
                new SqlParameter("@ItemCount",SqlDbType.Int, 32)
            };
            // Marking both count parameters as Output is what makes the procedure's values
            // readable from pr after the call.
            pr[7].Direction = ParameterDirection.Output;
            pr[8].Direction = ParameterDirection.Output;
            string errInfo;
            // pr is passed by ref, and the counts are read from whatever array pr refers to after
            // the call. dt is an out argument, so the call always assigns it, whatever the success
            // result.
            result = SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref pr, out dt, out errInfo);
            if (result)
            {
                // Both outputs are converted to text and parsed, so the procedure must set them to
                // numbers when it succeeds. For example, outputs of 3 and 57 give PageCount 3 and
                // ItemCount 57.
                PageCount = Convert.ToInt32(pr[7].Value.ToString());
                ItemCount = Convert.ToInt32(pr[8].Value.ToString());
            }
            else
            {
                // On failure the table is discarded and both counts fall back to 1, so a pager
                // bound to these outputs shows one page, not zero. A caller that must tell failure
                // from a one-row result has to test dt for null.
                dt = null;
                PageCount = 1;
                ItemCount = 1;
            }
        }
        //获取测量范围
        public static void SelectMeasureExtentForExcel(bool EngineTypeIDCheck, string EngineTypeID, bool LineTypeCheck, string LineType, bool OPName_Check, string OPName, bool measurePosition_Check, string measurePosition, bool measurePartName_Check, string measurePartName, out DataTable dt)
        {
            // Returns the full measurement-range list without paging, for export. Each of the five
            // filters travels as a value plus a boolean _ischeck flag. The procedure receives both
            // and decides how to apply them, so nothing is filtered on this side.
            string proc = "质量数据查询_测量范围_综合查询";
            SqlParameter[] para = 
            {
                new SqlParameter("@发动机型号代码_ischeck",EngineTypeIDCheck),
                new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@线体类型_ischeck",LineTypeCheck),
                new SqlParameter("@线体类型",LineType),
                new SqlParameter("@数据来源_ischeck",OPName_Check),
                new SqlParameter("@数据来源",OPName),
                new SqlParameter("@测量位置_ischeck",measurePosition_Check),
                new SqlParameter("@测量位置",measurePosition),
                new SqlParameter("@测量项目_ischeck",measurePartName_Check),
                new SqlParameter("@测量项目",measurePartName)
            };
            string errInfo;
            // dt, as set by SQLCommon, is the only result the caller receives from this method.
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //删除测量范围的数据
        public static bool DeleteMeasureExtent(string tagID)
        {
            // Removes one measurement-range row identified by tagID. The ID is bound as a string
            // parameter, not concatenated, so it needs no quoting. proc2 holds the connection
            // string, not a procedure name.
            string proc = "质量数据查询_测量范围_删除数据";
            string proc2 = ApplicationConfiguration.ERP_ConnectionString;
            string errInfo;
            SqlParameter[] para = 
            {
                new SqlParameter("@tagID",tagID)
            };
            // This ExecuteStoredProcedure overload returns no table, only a success flag, and that
            // flag becomes the return value.
            if (SQLCommon.ExecuteStoredProcedure(proc, proc2, ref para, out errInfo))
            {
                return true;
            }
            return false;
        }
        //更新测量范围的数据
        public static bool UpdateMeasureExtent(string engineType, string LineType, string OPName, string measurePartName, string measurePartContentName, string heoreticalValue, string upLimitValue, string downLimitValue)
        {
            // Updates a measurement range found by its descriptive fields (engine type, line type,
            // station, measurement position and item) and sets the theoretical value and both
            // limits. All three values are bound as strings, so this method checks neither that
            // they are numeric nor that the lower limit is below the upper one.
            string proc = "质量数据查询_测量范围_修改数据";
            string proc2 = ApplicationConfiguration.ERP_ConnectionString;
            string errInfo;
            SqlParameter[] para = 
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
            if (SQLCommon.ExecuteStoredProcedure(proc, proc2, ref para, out errInfo))
            {
                return true;
            }
            return false;
        }
        //根据主键修改
        public static bool UpdateMeasureExtent(int keyIndex, string heoreticalValue, string upLimitValue, string downLimitValue)
        {
            // This overload updates the same three values but finds the row by its integer key
            // 数值代码, the same key column the paged SelectMeasureExtent list uses. It calls a
            // different procedure from the field-based overload above.
            string proc = "基本数据_测量范围_修改";
            string proc2 = ApplicationConfiguration.ERP_ConnectionString;
            string errInfo;
            SqlParameter[] para = 
            {
               new SqlParameter("@数值代码",keyIndex),
                new SqlParameter("@理论值",heoreticalValue),
                new SqlParameter("@值上限",upLimitValue),
                new SqlParameter("@值下限",downLimitValue)
            };
            if (SQLCommon.ExecuteStoredProcedure(proc, proc2, ref para, out errInfo))
            {
                return true;
            }
            return false;
        }
        //插入新的测量范围的数据
        public static bool InsertMeasureExtent(string engineType, string LineType, string OPName, string measurePartName, string measurePartContentName, string heoreticalValue, string upLimitValue, string downLimitValue)
        {
            // Adds a measurement range with the same eight fields and @ names as the field-based
            // update; only the procedure called differs. What happens on a duplicate set of key
            // fields is decided by that procedure.
            string proc = "质量数据查询_测量范围_插入数据";
            string proc2 = ApplicationConfiguration.ERP_ConnectionString;
            string errInfo;
            SqlParameter[] para = 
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
            if (SQLCommon.ExecuteStoredProcedure(proc, proc2, ref para, out errInfo))
            {
                return true;
            }
            return false;
        }
        //获取机型号代码_简
        public static void GetEngineType_Data_Small(out DataTable dt)
        {
            string proc = "MES_基本变量_机型代码_查询";
            // ref needs a variable, so an empty array is declared even though the procedure takes
            // no arguments.
            SqlParameter[] para = 
            {
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取简化测量范围
        public static void SelectMeasureExtent_simple(string engineType, string OPName, out DataTable dt)
        {
            // A narrow lookup of measurement ranges for one engine type code and one station.
            // There are no _ischeck flags, so both values are always sent.
            string proc = "测量数据_测量范围_查询_简化";
            SqlParameter[] para = 
            {
                new SqlParameter("@发动机型号代码",engineType),
                new SqlParameter("@工位号",OPName)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取测量范围
        public static void SelectMeasureExtent(bool engineTypeCheck, string engineType, bool LineType_Check, string LineType, bool OPName_Check, string OPName, bool measurePosition_Check, string measurePosition, bool measurePartName_Check, string measurePartName, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // Pages the measurement-range view, ordered by engine type, station and position. Like
            // SelectArriveLeaveTime, it builds a WHERE string and calls sp_xt_pagesplit. Its key
            // column 数值代码 is also the key that the integer UpdateMeasureExtent overload takes.
            bool result;
            string proc;
            string tbName = "质量数据_测量范围_分页_视图";
            string fieldKey = "数值代码";
            // The base term 数值代码<>'' gives each optional filter something to follow, so every
            // filter can begin with and.
            string where = " 数值代码<>''";
            if (engineTypeCheck == true)
            {
                where = where + " and 发动机型号代码='" + EscapeSql(engineType) + "'";
            }
            // Filters are appended in a fixed order, each bringing its own and. For example, with
            // only LineType_Check and OPName_Check set, the clause becomes  数值代码<>'' and 线体类型='X'
            // and 工位号='Y'.
            if (LineType_Check == true)
            {
                where = where + " and 线体类型='" + EscapeSql(LineType) + "'";
            }
            if (OPName_Check == true)
            {
                where = where + " and 工位号='" + EscapeSql(OPName) + "'";
            }
            if (measurePosition_Check == true)
            {
                where = where + " and 测量位置='" + EscapeSql(measurePosition) + "' ";
            }
            if (measurePartName_Check == true)
            {
                where = where + "and 测量项目='" + EscapeSql(measurePartName) + "'";
            }
            string fieldShow = "";
            string fieldOrder = "发动机型号,工位号,测量位置";
            proc = "sp_xt_pagesplit";
            SqlParameter[] para = 
            {
                new SqlParameter("@tbname",tbName),
                new SqlParameter("@fieldkey",fieldKey),
                new SqlParameter("@where", where),
                new SqlParameter("@fieldshow",fieldShow),
                new SqlParameter("@fieldOrder",fieldOrder),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",SqlDbType.Int, 32),
                new SqlParameter("@ItemCount",SqlDbType.Int, 32)
            };
            // As in every sp_xt_pagesplit caller here, the outputs sit at indexes 7 and 8, and
            // these indexes must move with any change to the array.
            para[7].Direction = ParameterDirection.Output;
            para[8].Direction = ParameterDirection.Output;
            string errInfo;
            result = SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            if (result)
            {
                PageCount = Convert.ToInt32(para[7].Value.ToString());
                ItemCount = Convert.ToInt32(para[8].Value.ToString());
            }
            else
            {
                // Failure gives a null table and counts of 1, the same fallback as
                // SelectArriveLeaveTime, so both grids behave the same way when the call fails.
                dt = null;
                PageCount = 1;
                ItemCount = 1;
            }
        }
        //获取工位号
        public static bool GetOPNameLineType(string LineType, out DataTable tb)
        {
            // Lists the stations for one line type. This call uses the DataSet overload of
            // ExecuteStoredProcedure and returns only the first table. The procedure must
            // therefore return at least one result set when it succeeds, or Tables[0] throws.
            DataSet ds;
            string proc = "质量数据查询_工位号_线体类型";
            string proc2 = ApplicationConfiguration.ERP_ConnectionString;
            string errInfo;
            SqlParameter[] para = 
            {
                new SqlParameter("@线体类型",LineType)
            };
            if (SQLCommon.ExecuteStoredProcedure(proc, proc2, ref para, out ds, out errInfo))
            {
                tb = ds.Tables[0];
                return true;
            }
            // tb is set to null on failure so the out parameter is always assigned, and callers
            // can test either the bool or the table.
            tb = null;
            return false;
        }
        //获取线体类型
        public static bool GetLineType(string EngineTypeID, out DataTable tb)
        {
            // Uses the same DataSet pattern as GetOPNameLineType and returns the line types for
            // one body type, which is passed as @机体类型.
            DataSet ds;
            string proc = "质量数据查询_线体类型";
            string proc2 = ApplicationConfiguration.ERP_ConnectionString;
            string errInfo;
            SqlParameter[] para = 
            {
                new SqlParameter("@机体类型",EngineTypeID)
            };
            if (SQLCommon.ExecuteStoredProcedure(proc, proc2, ref para, out ds, out errInfo))
            {
                tb = ds.Tables[0];
                return true;
            }
            tb = null;
            return false;
        }
        //获取发动机基型
        public static bool GetBasicEngineType(out DataTable dt)
        {
            string errInfo;
            // Runs the parameterless procedure as an exec text through ExecuteDataTable, so no
            // parameter array is needed. The call's bool result is returned to the caller.
            string selStr = "exec MES_基本变量_基本机型_查询";
            string proc = ApplicationConfiguration.ERP_ConnectionString;
            return DataLinkMesWork.SQLCommon.ExecuteDataTable(selStr, proc, out dt, out errInfo);
        }
        //删除质量数据
        public static bool DeleteTagValue(string Id)
        {
            // Deletes one quality-data row by Id, which is passed as a string parameter; the
            // call's success flag is the return value.
            string proc = "质量数据查询_质量数据_删除数据";
            string proc2 = ApplicationConfiguration.ERP_ConnectionString;
            string errInfo;
            SqlParameter[] para = 
            {
                new SqlParameter("@Id",Id)
            };
            if (SQLCommon.ExecuteStoredProcedure(proc, proc2, ref para, out errInfo))
            {
                return true;
            }
            return false;
        }
        //插入新的质量数据
        public static bool InsertTagValue(string EngineTypeID, string OPName, string measurePartName, string measurePartContentName, string engineNum, string tagValue, string engineType)
        {
            string proc = "质量数据查询_质量数据_插入数据";
            string proc2 = ApplicationConfiguration.ERP_ConnectionString;
            string errInfo;
            // EngineTypeID goes to @发动机型号代码 and engineType to @发动机型号, while tagValue is sent as a
            // string to @测量值. The array lists the values in a different order from the method's
            // arguments, so pair each argument with its name, not its position.
            SqlParameter[] para = 
            {
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量位置",measurePartName),
                new SqlParameter("@测量项目",measurePartContentName),
                new SqlParameter("@发动机号",engineNum),
                new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@发动机型号",engineType),
                new SqlParameter("@测量值",tagValue)
            };
            if (SQLCommon.ExecuteStoredProcedure(proc, proc2, ref para, out errInfo))
            {
                return true;
            }
            return false;
        }
        //获取发动机型号
        public static void GetEngineTypeID(out DataTable dt)
        {
            // Fetches the engine model list through an exec text. dt is whatever ExecuteDataTable
            // set, and the call's bool result is not passed on.
            string selStr = "exec 质量数据查询_物料数据_发动机型号";
            string errInfo;
            DataLinkMesWork.SQLCommon.ExecuteDataTable(selStr, ApplicationConfiguration.ERP_ConnectionString, out dt, out errInfo);
        }
        //获取二维码
        public static void QRSelect(string startTime, string endTime, bool EngineTypeCheck, string EngineType, bool Opname_isCheck, string Opname, int typenum, out DataTable dt)
        {
            // The early null is replaced by the call's out argument. typenum goes as an int to
            // @分线总线, and the start and end times are sent as strings, not DateTime values.
            dt = null;
            string proc = "初始化二维码_查询";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号_ischeck",EngineTypeCheck),
                new SqlParameter("@发动机型号",EngineType),
                new SqlParameter("@工位号_ischeck",Opname_isCheck),
                new SqlParameter("@工位号",Opname),
                new SqlParameter("@分线总线",typenum)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取发动机号 不合格数据
        public static void GetEngineIDByTime_scrapt(DateTime startTime, DateTime endTime, out DataTable dt)
        {
            // The engine-number lookups below share one shape: a time window bound as DateTime
            // parameters and a single procedure call. They differ in the procedure they call and,
            // for the OK and NOK versions, in an order number.
            string proc = "质量数据查询_根据时间选择发动机号_不合格数据";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //根据时间获取发动机号 NOK
        public static void GetEngineIDByTime_scrapt_NOK(DateTime startTime, DateTime endTime, string order, out DataTable dt)
        {
            // Adds the order number as @订单号, bound as given, with no companion flag.
            string proc = "质量数据查询_根据时间选择发动机号_NOK";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@订单号",order)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //根据时间获取发动机号
        public static void GetEngineIDByTime(DateTime startTime, DateTime endTime, out DataTable dt)
        {
            // This version sends only the time window, with no order number and no pass or fail
            // split.
            string proc = "质量数据查询_根据时间选择发动机号";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //根据时间获取发动机号 OK
        public static void GetEngineIDByTime_OK(DateTime startTime, DateTime endTime, string order, out DataTable dt)
        {
            // Mirrors the NOK lookup with the same three parameters but calls the OK procedure.
            string proc = "质量数据查询_根据时间选择发动机号_OK";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@订单号",order)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //测量数据发动机号的到达离开时间
        public static void GetEngineIDByTime_EngineArriveLeaveTime(DateTime startTime, DateTime endTime, out DataTable dt)
        {
            // Sends only the time window, to the online-status procedure.
            string proc = "质量数据查询_根据时间选择发动机号_测量数据发动机在线状态";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        /// <summary>
        /// Gets the station list from a parameterless procedure run as an exec text. This lookup
        /// and the next two differ only in the procedure they call.
        /// </summary>
        public static void GetOpName(out DataTable dt)
        {
            string selStr = "exec 质量数据查询_工位号";
            string errInfo;
            DataLinkMesWork.SQLCommon.ExecuteDataTable(selStr, ApplicationConfiguration.ERP_ConnectionString, out dt, out errInfo);
        }

        //得到物料数据的工位（水平警示线）
        public static void GetOpName_Material(out DataTable dt)
        {
            string selStr = "exec 物料数据查询_工位号";
            string errInfo;
            DataLinkMesWork.SQLCommon.ExecuteDataTable(selStr, ApplicationConfiguration.ERP_ConnectionString, out dt, out errInfo);
        }
        //得到工位号（全部工位号）
        public static void GetOpNameAll(out DataTable dt)
        {
            string selStr = "exec 质量数据查询_工位号_全部工位";
            string errInfo;
            DataLinkMesWork.SQLCommon.ExecuteDataTable(selStr, ApplicationConfiguration.ERP_ConnectionString, out dt, out errInfo);
        }
        //获取测量项目
        public static void GetItemName(string opName, string shaftName, out DataTable dt)
        {
            // Gets the items for one station and one measurement position. Both are plain values
            // with no flags, so both are always sent.
            string proc = "质量数据查询_测量项目";
            SqlParameter[] para = 
            {
                new SqlParameter("@工位号",opName),
                new SqlParameter("@测量位置",shaftName)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取测量位置
        public static void GetShaftName(string opName, out DataTable dt)
        {
            // Gets the measurement positions for one station, sent without a flag.
            string proc = "质量数据查询_测量位置";
            SqlParameter[] para = 
            {
                new SqlParameter("@工位号",opName)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取合格数据
        public static void SelectGoodData(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // Pages the qualified-data view between two 生产日期 bounds through sp_xt_pagesplit, with
            // up to four optional filters. The key Id and the base term Id <> 0 play the same role
            // as in SelectArriveLeaveTime, and both date bounds are inclusive text literals.
            bool result;
            string proc;
            string tbName = "质量数据查询_合格数据_视图";
            string fieldKey = "Id";
            string where = " Id <> 0 and " + "生产日期 <= '" + EscapeSql(endTime) + "' and " + "生产日期 >= '" + EscapeSql(startTime) + "' ";
            if (EnginIDCheck == true)
            {
                where = where + " and 发动机号 = '" + EscapeSql(EnginID) + "'";
            }
            if (OPNameCheck == true)
            {
                where = where + " and 工位号 = '" + EscapeSql(OPName) + "'";
            }
            if (shaftNameCheck == true)
            {
                where = where + " and 测量位置 = '" + EscapeSql(shaftName) + "'";
            }
            if (itemNameCheck == true)
            {
                where = where + " and 测量项目 = '" + EscapeSql(itemName) + "'";
            }
            string fieldShow = "";
            // Sorts newest production date first, then by engine number, station, position and
            // item, so rows that share a 生产日期 are ordered by engine.
            string fieldOrder = "  生产日期 desc ,发动机号,工位号,测量位置,测量项目 ";
            proc = "sp_xt_pagesplit";
            SqlParameter[] para = 
            {
                new SqlParameter("@tbname",tbName),
                new SqlParameter("@fieldkey",fieldKey),
                new SqlParameter("@where", where),
                new SqlParameter("@fieldshow",fieldShow),
                new SqlParameter("@fieldOrder",fieldOrder),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",SqlDbType.Int, 32),
                new SqlParameter("@ItemCount",SqlDbType.Int, 32)
            };
            // The outputs are again at indexes 7 and 8 and are read only when the call succeeds.
            para[7].Direction = ParameterDirection.Output;
            para[8].Direction = ParameterDirection.Output;
            string errInfo;
            result = SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            if (result)
            {
                PageCount = Convert.ToInt32(para[7].Value.ToString());
                ItemCount = Convert.ToInt32(para[8].Value.ToString());
            }
            else
            {
                // Uses the same fallback as the other sp_xt_pagesplit pages: a null table and
                // counts of 1.
                dt = null;
                PageCount = 1;
                ItemCount = 1;
            }
        }
        //报表-用于绘趋势图
        public static void SelectGoodDataReport_TrendPictureBasic_baobiao(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool EngineTypeIDCheck, string EngineTypeID, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, out DataTable dt)
        {
            // A report version of the trend data that adds an engine-type-code filter, @机型代码. The
            // body sits in try, so a bad time string, which makes DateTime.Parse throw, yields a
            // null table instead of an exception.
            try
            {
                string proc = "质量数据查询_综合查询_绘趋势图_报表_bratatia";
                // Both times are parsed here and sent as DateTime, unlike the paged queries that
                // embed the strings. DateTime.Parse reads them with the current culture's formats.
                System.DateTime startTime_New = System.DateTime.Parse(startTime);
                System.DateTime endTime_New = System.DateTime.Parse(endTime);
                SqlParameter[] para = 
            {
                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                new SqlParameter("@发动机号",EnginID),
                new SqlParameter("@工位号_ischeck",OPNameCheck),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                new SqlParameter("@测量位置",shaftName),
                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                new SqlParameter("@测量项目",itemName),
                new SqlParameter("@开始时间",startTime_New),
                new SqlParameter("@结束时间",endTime_New),
                new SqlParameter("@机型代码_ischeck",EngineTypeIDCheck),
                new SqlParameter("@机型代码",EngineTypeID)
            };
                string errInfo;
                // Exceptions thrown during the call are caught by the same block, which also
                // leaves dt null.
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        //用于绘趋势图
        public static void SelectGoodDataReport_TrendPictureBasic(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, out DataTable dt)
        {
            try
            {
                // Returns trend data without the engine-type filter; its parsing and error
                // handling match the report version above.
                string proc = "质量数据查询_综合查询_绘趋势图";
                System.DateTime startTime_New = System.DateTime.Parse(startTime);
                System.DateTime endTime_New = System.DateTime.Parse(endTime);
                SqlParameter[] para = 
            {
                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                new SqlParameter("@发动机号",EnginID),
                new SqlParameter("@工位号_ischeck",OPNameCheck),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                new SqlParameter("@测量位置",shaftName),
                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                new SqlParameter("@测量项目",itemName),
                new SqlParameter("@开始时间",startTime_New),
                new SqlParameter("@结束时间",endTime_New)
            };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        //报表质量数据查询
        public static void SelectGoodDataReport(bool EnginetypeCheck, string Enginetype, bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, bool orderNumberCheck, string orderNumber, bool checkbox_SerialsNum, string SerialsNum, string startTime, string endTime, int isOK, bool Isuse, out DataTable dt)
        {
            try
            {
                // An unpaged report query with the widest filter set. Engine number, station,
                // position, item, order number, batch barcode and engine model each come with an
                // _ischeck flag, plus the time window, @合格标志 and @是否禁用.
                string proc = "质量数据查询_综合查询";

                System.DateTime startTime_New = System.DateTime.Parse(startTime);
                System.DateTime endTime_New = System.DateTime.Parse(endTime);
                // isOK is sent as its decimal text, so 1 becomes "1", while Isuse goes as a bool.
                // The array does not follow the argument order: the engine model pair comes last
                // here but first in the argument list.
                SqlParameter[] para = 
            {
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
                    new SqlParameter("@开始时间",startTime_New),
                    new SqlParameter("@结束时间",endTime_New),
                    new SqlParameter("@合格标志",isOK.ToString()),
                    new SqlParameter("@是否禁用",Isuse),
                    new SqlParameter("@发动机型号_ischeck",EnginetypeCheck),
                    new SqlParameter("@发动机型号",Enginetype)
            };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        //报表质量数据查询_数据备份
        public static void SelectGoodDataReport_DataBak(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int isOK, bool Isuse, out DataTable dt)
        {
            try
            {
                // Has the same shape as SelectGoodDataReport but calls the backup procedure and
                // has no order, batch or engine model filters.
                string proc = "质量数据查询_数据备份_综合查询";

                System.DateTime startTime_New = System.DateTime.Parse(startTime);
                System.DateTime endTime_New = System.DateTime.Parse(endTime);
                SqlParameter[] para = 
            {
                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                    new SqlParameter("@发动机号",EnginID),
                    new SqlParameter("@工位号_ischeck",OPNameCheck),
                    new SqlParameter("@工位号",OPName),
                    new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                    new SqlParameter("@测量位置",shaftName),
                    new SqlParameter("@测量项目_ischeck",itemNameCheck),
                    new SqlParameter("@测量项目",itemName),
                    new SqlParameter("@开始时间",startTime_New),
                    new SqlParameter("@结束时间",endTime_New),
                    new SqlParameter("@合格标志",isOK.ToString()),
                    new SqlParameter("@是否禁用",Isuse)
            };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        //获取合格数据_称重
        public static void SelectGoodData_weight_Report(bool EnginIDCheck, string EnginID, string startTime, string endTime, int isOK, out DataTable dt)
        {
            try
            {
                // Weighing report that sends only the engine number with its flag, the parsed time
                // window and the pass flag as text.
                string proc = "测量数据合格_变速器总成称重_报表";
                System.DateTime startTime_New = System.DateTime.Parse(startTime);
                System.DateTime endTime_New = System.DateTime.Parse(endTime);
                SqlParameter[] para = 
            {
                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                    new SqlParameter("@发动机号",EnginID),
                    new SqlParameter("@开始时间",startTime_New),
                    new SqlParameter("@结束时间",endTime_New),
                    new SqlParameter("@合格标志",isOK.ToString())
            };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        //报表合格数据_综合查询
        public static void SelectGoodDataReport_2(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool engineTypeIDCheck, int engineTypeID, bool itemNameCheck, string itemName, string startTime, string endTime, int isOK, out DataTable dt)
        {
            try
            {
                // An unpaged merged-view query. itemNameCheck and itemName are bound to the @测量位置
                // pair, engineTypeID goes as an int, and isOK goes as an int to @总合格标志 instead of
                // as text. The overload below omits isOK and calls a separate procedure.
                string proc = "测量数据合格_合并_视图_查询";
                System.DateTime startTime_New = System.DateTime.Parse(startTime);
                System.DateTime endTime_New = System.DateTime.Parse(endTime);
                SqlParameter[] para = 
            {
                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                new SqlParameter("@发动机号",EnginID),
                new SqlParameter("@工位号_ischeck",OPNameCheck),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@发动机型号代码_ischeck",engineTypeIDCheck),
                new SqlParameter("@发动机型号代码",engineTypeID),
                new SqlParameter("@测量位置_ischeck",itemNameCheck),
                new SqlParameter("@测量位置",itemName),
                new SqlParameter("@开始时间",startTime_New),
                new SqlParameter("@结束时间",endTime_New),
                new SqlParameter("@总合格标志",isOK)
            };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch
            {
                // Any failure, including a parse error on the time strings, ends here with dt set
                // to null.
                dt = null;
            }
        }
        //报表合格数据_不合格数据查询
        public static void SelectGoodDataReport_2(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool engineTypeIDCheck, int engineTypeID, bool itemNameCheck, string itemName, string startTime, string endTime, out DataTable dt)
        {
            try
            {
                // Takes the same parameters as the overload above minus the pass flag, so the two
                // overloads are told apart by the isOK argument alone.
                string proc = "测量数据合格_合并_视图_不合格数据_查询";
                System.DateTime startTime_New = System.DateTime.Parse(startTime);
                System.DateTime endTime_New = System.DateTime.Parse(endTime);
                SqlParameter[] para = 
                {
                    new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                    new SqlParameter("@发动机号",EnginID),
                    new SqlParameter("@工位号_ischeck",OPNameCheck),
                    new SqlParameter("@工位号",OPName),
                    new SqlParameter("@发动机型号代码_ischeck",engineTypeIDCheck),
                    new SqlParameter("@发动机型号代码",engineTypeID),
                    new SqlParameter("@测量位置_ischeck",itemNameCheck),
                    new SqlParameter("@测量位置",itemName),
                    new SqlParameter("@开始时间",startTime_New),
                    new SqlParameter("@结束时间",endTime_New)
                };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        //数据分组
        public static void SelectGoodDataReport_DataGroup_TrendPictureBasic(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, string EngineTypeID, bool EngineTypeIDCheck, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int k, int n, out DataTable dt)
        {
            try
            {
                // k and n are passed unchanged as ints to @k and @n, and the procedure decides
                // what they mean. The engine-type code pair is sent last, after k and n.
                string proc = "质量数据查询_综合查询_数据分组_绘趋势图";
                System.DateTime startTime_New;
                // TryParse is used here instead of Parse, so an unreadable time string never
                // reaches the catch. It leaves DateTime.MinValue, which is then sent as the bound.
                System.DateTime.TryParse(startTime, out startTime_New);
                System.DateTime endTime_New;
                System.DateTime.TryParse(endTime, out endTime_New);
                SqlParameter[] para = 
                {
                    new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                    new SqlParameter("@发动机号",EnginID),
                    new SqlParameter("@工位号_ischeck",OPNameCheck),
                    new SqlParameter("@工位号",OPName),
                    new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                    new SqlParameter("@测量位置",shaftName),
                    new SqlParameter("@测量项目_ischeck",itemNameCheck),
                    new SqlParameter("@测量项目",itemName),
                    new SqlParameter("@开始时间",startTime_New),
                    new SqlParameter("@结束时间",endTime_New),
                    new SqlParameter("@k",k),
                    new SqlParameter("@n",n),
                    new SqlParameter("@机型代码_ischeck",EngineTypeIDCheck),
                    new SqlParameter("@机型代码",EngineTypeID)
                };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        //报表质量数据 数据分组
        public static void SelectGoodDataReport_DataGroup(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, string EngineTypeID, bool EngineTypeIDCheck, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int k, int n, out DataTable dt)
        {
            try
            {
                // Uses the same fourteen parameters and TryParse handling as the trend version
                // above, but calls the non-trend procedure.
                string proc = "质量数据查询_综合查询_数据分组";
                System.DateTime startTime_New;
                System.DateTime.TryParse(startTime, out startTime_New);
                System.DateTime endTime_New;
                System.DateTime.TryParse(endTime, out endTime_New);
                SqlParameter[] para = 
                {
                    new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                    new SqlParameter("@发动机号",EnginID),
                    new SqlParameter("@工位号_ischeck",OPNameCheck),
                    new SqlParameter("@工位号",OPName),
                    new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                    new SqlParameter("@测量位置",shaftName),
                    new SqlParameter("@测量项目_ischeck",itemNameCheck),
                    new SqlParameter("@测量项目",itemName),
                    new SqlParameter("@开始时间",startTime_New),
                    new SqlParameter("@结束时间",endTime_New),
                    new SqlParameter("@k",k),
                    new SqlParameter("@n",n),
                    new SqlParameter("@机型代码_ischeck",EngineTypeIDCheck),
                    new SqlParameter("@机型代码",EngineTypeID)
                };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        /// <summary>
        /// This overload takes only a start time and calls a different procedure. The time goes
        /// through TryParse, so bad text is sent as DateTime.MinValue.
        /// </summary>
        public static void SelectGoodDataReport_DataGroup(string startTime, out DataTable dt)
        {
            try
            {
                string proc = "测量数据_个各工位工序能力_查询";

                System.DateTime startTime_New;
                System.DateTime.TryParse(startTime, out startTime_New);
                SqlParameter[] para = 
                {
                    new SqlParameter("@开始时间",startTime_New)
                };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        //获取不合格数据
        public static void SelectScraptData(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // Pages the unqualified-data view the same way SelectGoodData does, with the same four
            // filters and inclusive date bounds.
            bool result;
            string proc;
            string tbName = "质量数据查询_不合格数据_视图";
            string fieldKey = "Id";
            string where = " Id <> 0 and " + "生产日期 <= '" + EscapeSql(endTime) + "' and " + "生产日期 >= '" + EscapeSql(startTime) + "' ";
            if (EnginIDCheck == true)
            {
                where = where + " and 发动机号 = '" + EscapeSql(EnginID) + "'";
            }
            if (OPNameCheck == true)
            {
                where = where + " and 工位号 = '" + EscapeSql(OPName) + "'";
            }
            if (shaftNameCheck == true)
            {
                where = where + " and 测量位置 = '" + EscapeSql(shaftName) + "'";
            }
            if (itemNameCheck == true)
            {
                where = where + " and 测量项目 = '" + EscapeSql(itemName) + "'";
            }
            string fieldShow = "";
            // The sort has no date term, so pages are ordered by engine number, station, position
            // and item alone.
            string fieldOrder = "发动机号,工位号,测量位置,测量项目";
            proc = "sp_xt_pagesplit";
            SqlParameter[] para = 
            {
                new SqlParameter("@tbname",tbName),
                new SqlParameter("@fieldkey",fieldKey),
                new SqlParameter("@where", where),
                new SqlParameter("@fieldshow",fieldShow),
                new SqlParameter("@fieldOrder",fieldOrder),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",SqlDbType.Int, 32),
                new SqlParameter("@ItemCount",SqlDbType.Int, 32)
            };
            para[7].Direction = ParameterDirection.Output;
            para[8].Direction = ParameterDirection.Output;
            string errInfo;
            result = SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            if (result)
            {
                PageCount = Convert.ToInt32(para[7].Value.ToString());
                ItemCount = Convert.ToInt32(para[8].Value.ToString());
            }
            else
            {
                // Uses the same fallback as the other sp_xt_pagesplit pages: a null table and
                // counts of 1.
                dt = null;
                PageCount = 1;
                ItemCount = 1;
            }
        }
        //报表不合格数据
        public static void SelectScraptDataReport(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, string startTime, string endTime, out DataTable dt)
        {
            try
            {
                // The unpaged counterpart of SelectScraptData. It sends the filters with _ischeck
                // flags and parsed DateTime bounds instead of a WHERE string.
                string proc = "质量数据查询_综合查询_不合格数据";
                System.DateTime startTime_New = System.DateTime.Parse(startTime);
                System.DateTime endTime_New = System.DateTime.Parse(endTime);
                SqlParameter[] para = 
            {
                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                    new SqlParameter("@发动机号",EnginID),
                    new SqlParameter("@工位号_ischeck",OPNameCheck),
                    new SqlParameter("@工位号",OPName),
                    new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                    new SqlParameter("@测量位置",shaftName),
                    new SqlParameter("@测量项目_ischeck",itemNameCheck),
                    new SqlParameter("@测量项目",itemName),
                    new SqlParameter("@开始时间",startTime_New),
                    new SqlParameter("@结束时间",endTime_New)
            };
                string errInfo;
                SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            }
            catch { dt = null; }
        }
        /// <summary>
        /// An unpaged online-status report. Its flags use the suffix _check, not _ischeck, and the
        /// times go as strings. There is no try block, so anything thrown by the call reaches the
        /// caller.
        /// </summary>
        public static void SelectArriveLeaveTimeReport(bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, string startTime, string endTime, out DataTable dt)
        {
            string proc = "质量数据查询_测量数据发动机在线状态_报表";
            SqlParameter[] para = 
            {
                new SqlParameter("@发动机号_check",EnginIDCheck),
                new SqlParameter("@发动机号",EnginID),
                new SqlParameter("@工位号_check",OPNameCheck),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        /// <summary>
        /// Gets engine numbers per station for one time window, with an optional engine-type code
        /// and a pass flag sent as an int.
        /// </summary>
        public static void GetQualityDataEveryOpNameEngineID(DateTime startTime, DateTime endTime, bool EngineTypeIDCheck, int EngineTypeID, int isOK, out DataTable dt)
        {
            dt = null;
            string proc = "质量数据_发动机质量数据_各个工位_视图_发动机号_查询";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号代码_ischeck",EngineTypeIDCheck),
                new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@合格标志",isOK)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取质量数据的发动机号
        public static void GetQualityData_EngineID(DateTime startTime, DateTime endTime, bool EngineTypeIDCheck, int EngineTypeID, int isOK, out DataTable dt)
        {
            // Sends the same five parameters as the method above to the qualified-index procedure.
            dt = null;
            string proc = "测量数据合格索引_发动机号_查询";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号代码_ischeck",EngineTypeIDCheck),
                new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@合格标志",isOK)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取发动机订单号
        public static void GetEngineOrderNum(string typeSel, out DataTable dt)
        {
            // Builds a literal select for the distinct order numbers of one product model. typeSel
            // goes through EscapeSql because it is concatenated into the text, not bound.
            dt = null;
            string proc = "";
            string selStr = "select distinct 订单号 from 生产计划_派工订单 where 产品型号='" + EscapeSql(typeSel) + "'";
            // Here the variable named proc serves as the error-text out argument of
            // ExecuteDataTable.
            DataLinkMesWork.SQLCommon.ExecuteDataTable(selStr, ApplicationConfiguration.ERP_ConnectionString, out dt, out proc);
        }
        public static void GetEngineArriveLeave_OrderNum(string startTime, string endTime, out DataTable dt)
        {
            // Gets the order numbers in the online-status data between two times, which are sent
            // as strings.
            dt = null;
            string proc = "测量数据发动机在线状态_订单号_查询";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取质量数据的发动机号
        public static void GetQualityData_EngineID_Small(string startTime, string endTime, bool EngineTypeCheck, string EngineType, bool checkbox_opname, string opName, int typenum, out DataTable dt)
        {
            // Gets engine numbers by model text, not code, and by station, each with its flag.
            // typenum is sent as @分线总线, as in QRSelect.
            dt = null;
            string proc = "测量数据合格索引_发动机号_发动机型号_查询";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号_ischeck",EngineTypeCheck), new SqlParameter("@发动机型号",EngineType),
                new SqlParameter("@工位号_ischeck",checkbox_opname), new SqlParameter("@工位号",opName),
                new SqlParameter("@分线总线",typenum)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取在线状态的发动机号
        public static void GetCrossData_EngineID(string startTime, string endTime, bool orderNum_isCheck, string orderNum, out DataTable dt)
        {
            // Gets engine numbers from the online-status data, optionally limited to one order
            // number through its flag.
            dt = null;
            string proc = "测量数据发动机在线状态_发动机号_查询";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@订单号_ischeck",orderNum_isCheck),
                new SqlParameter("@订单号",orderNum)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取质量数据的发动机号  称重
        public static void GetQualityData_weight_EngineID_select(DateTime startTime, DateTime endTime, bool EngineTypeIDCheck, int EngineTypeID, int isOK, out DataTable dt)
        {
            // The weighing counterpart of GetQualityData_EngineID, with the same five parameters.
            dt = null;
            string proc = "测量数据合格_变速器总成称重_发动机号_查询";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号代码_ischeck",EngineTypeIDCheck),
                new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@合格标志",isOK)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
        //获取质量数据 分页全查询
        public static void GetQualityDataEveryOpNameDataListTable(string startTime, string endTime, bool EngineTypeIDCheck, int EngineTypeID, bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, int isOK, int PageCurrent, int PageSize, bool Isuse, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // A paged query through a dedicated procedure instead of sp_xt_pagesplit. The out
            // values are set to 0 first because C# forbids reading an out parameter before it is
            // assigned, and they are read when @PageCount and @ItemCount are built.
            dt = null;
            PageCount = 0;
            ItemCount = 0;
            // The brackets are T-SQL identifier quoting and are part of the name sent.
            string proc = "[质量数据_发动机质量数据_各个工位_视图_综合查询]";
            // Passing the int variables PageCount and ItemCount selects the SqlParameter(string,
            // object) constructor. A literal 0 in their place would convert to SqlDbType and pick
            // the type constructor, leaving the parameter with no value.
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号代码_ischeck",EngineTypeIDCheck),
                new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                new SqlParameter("@发动机号",EnginID),
                new SqlParameter("@工位号_ischeck",OPNameCheck),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量位置_ischeck",shaftNameCheck),
                new SqlParameter("@测量位置",shaftName),
                new SqlParameter("@测量项目_ischeck",itemNameCheck),
                new SqlParameter("@测量项目",itemName),
                new SqlParameter("@合格标志",isOK.ToString()),
                new SqlParameter("@Isuse",Isuse),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",PageCount),
                new SqlParameter("@ItemCount",ItemCount)
            };
            // The count outputs are the last two slots, at indexes 16 and 17, so adding a filter
            // before them shifts these indexes.
            para[16].Direction = ParameterDirection.Output;
            para[17].Direction = ParameterDirection.Output;
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            // Counts are read whether or not the call succeeded, with no fallback to 1, unlike the
            // sp_xt_pagesplit methods. Convert.ToInt32 on a null object gives 0.
            PageCount = Convert.ToInt32(para[16].Value);
            ItemCount = Convert.ToInt32(para[17].Value);
        }

        //获取质量数据 分页全查询
        public static void GetQualityDataEveryOpNameDataListTable_Small(string startTime, string endTime, bool EngineTypeIDCheck, string EngineType,
            bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName,
            bool orderNumberCheck, string orderNumber, bool checkbox_SerialsNum, string SerialsNum,
            int isOK, int PageCurrent, int PageSize, bool Isuse, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // Follows the same paged pattern, keyed by engine model text, with order-number and
            // batch-barcode filters added. Those extra filters push the outputs to indexes 20 and
            // 21.
            dt = null;
            PageCount = 0;
            ItemCount = 0;
            string proc = "[质量数据_发动机质量数据_各个工位_视图_发动机型号_综合查询]";
            SqlParameter[] para = 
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
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",PageCount),
                new SqlParameter("@ItemCount",ItemCount)
            };
            para[20].Direction = ParameterDirection.Output;
            para[21].Direction = ParameterDirection.Output;
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            // As in the method above, these counts are read regardless of the call's outcome.
            PageCount = Convert.ToInt32(para[20].Value);
            ItemCount = Convert.ToInt32(para[21].Value);
        }

        //获取质量数据 分页全查询(数据备份)
        public static void GetQualityDataEveryOpNameDataListTable_Small_DataBak(string startTime, string endTime, bool EngineTypeIDCheck, string EngineType, bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, int isOK, int PageCurrent, int PageSize, bool Isuse, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // The backup-data version of the model-keyed page. It has no order or batch filters,
            // so its outputs return to indexes 16 and 17.
            dt = null;
            PageCount = 0;
            ItemCount = 0;
            string proc = "[质量数据_发动机质量数据_各个工位_数据备份_视图_发动机型号_综合查询]";
            SqlParameter[] para = 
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
                new SqlParameter("@合格标志",isOK.ToString()),
                new SqlParameter("@Isuse",Isuse),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",PageCount),
                new SqlParameter("@ItemCount",ItemCount)
            };
            para[16].Direction = ParameterDirection.Output;
            para[17].Direction = ParameterDirection.Output;
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            PageCount = Convert.ToInt32(para[16].Value);
            ItemCount = Convert.ToInt32(para[17].Value);
        }
        //获取质量数据 分页全查询 (称重)
        public static void GetQualityData_weight_query(string startTime, string endTime, bool EngineTypeIDCheck, int EngineTypeID, bool EnginIDCheck, string EnginID, int isOK, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // Pages weighing records. With eleven parameters, the outputs are at indexes 9 and 10,
            // and isOK is sent as text.
            dt = null;
            PageCount = 0;
            ItemCount = 0;
            string proc = "[测量数据合格_变速器总成称重_查询]";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号代码_ischeck",EngineTypeIDCheck), new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@发动机号_ischeck",EnginIDCheck), new SqlParameter("@发动机号",EnginID),
                new SqlParameter("@合格标志",isOK.ToString()),
                new SqlParameter("@PageCurrent", PageCurrent), new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",PageCount),new SqlParameter("@ItemCount",ItemCount)
            };
            para[9].Direction = ParameterDirection.Output;
            para[10].Direction = ParameterDirection.Output;
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            PageCount = Convert.ToInt32(para[9].Value);
            ItemCount = Convert.ToInt32(para[10].Value);
        }

        //获取人工合格放行记录 分页查询
        public static void GetQualityData_OKGO_query(string startTime, string endTime, bool EnginIDCheck, string EnginID, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            // Pages manual-release records. The arguments named EnginIDCheck and EnginID are bound
            // to the @领班工号 pair, and the outputs sit at indexes 6 and 7.
            dt = null;
            PageCount = 0;
            ItemCount = 0;
            string proc = "[电子看板_发动机号_人工合格放行记录_查询]";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@领班工号_ischeck",EnginIDCheck),
                new SqlParameter("@领班工号",EnginID),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",PageCount),
                new SqlParameter("@ItemCount",ItemCount)
            };
            para[6].Direction = ParameterDirection.Output;
            para[7].Direction = ParameterDirection.Output;
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            PageCount = Convert.ToInt32(para[6].Value);
            ItemCount = Convert.ToInt32(para[7].Value);
        }

        public static void GetQualityDataEveryOpNameDataListTable_2(string startTime, string endTime, bool EngineTypeIDCheck, int EngineTypeID, bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool itemNameCheck, string itemName, int isOK, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            dt = null;
            PageCount = 0;
            ItemCount = 0;
            string proc = "[测量数据合格_合并_视图_查询_分页]";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号代码_ischeck",EngineTypeIDCheck),
                new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@发动机号_ischeck",EnginIDCheck),
                new SqlParameter("@发动机号",EnginID),
                new SqlParameter("@工位号_ischeck",OPNameCheck),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量位置_ischeck",itemNameCheck),
                new SqlParameter("@测量位置",itemName),
                new SqlParameter("@总合格标志",isOK),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",PageCount),
                new SqlParameter("@ItemCount",ItemCount)
            };
            para[13].Direction = ParameterDirection.Output;
            para[14].Direction = ParameterDirection.Output;
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            PageCount = Convert.ToInt32(para[13].Value);
            ItemCount = Convert.ToInt32(para[14].Value);
        }
        public static void GetQualityDataEveryOpNameDataListTable_Trend(string startTime, string endTime, bool EngineTypeIDCheck, string EngineTypeID, bool EnginIDCheck, string EnginID, bool OPNameCheck, string OPName, bool shaftNameCheck, string shaftName, bool itemNameCheck, string itemName, int isOK, int PageCurrent, int PageSize, out int PageCount, out int ItemCount, out DataTable dt)
        {
            dt = null;
            PageCount = 0;
            ItemCount = 0;
            string proc = "[质量数据_发动机质量数据_各个工位_视图_综合查询_趋势图_ALRITIA]";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@发动机型号代码_ischeck",EngineTypeIDCheck),
                new SqlParameter("@发动机型号代码",EngineTypeID),
                new SqlParameter("@工位号_ischeck",OPNameCheck),
                new SqlParameter("@工位号",OPName),
                new SqlParameter("@测量项目",itemName),
                new SqlParameter("@PageCurrent", PageCurrent),
                new SqlParameter("@PageSize",PageSize),
                new SqlParameter("@PageCount",PageCount),
                new SqlParameter("@ItemCount",ItemCount)
            };
            para[9].Direction = ParameterDirection.Output;
            para[10].Direction = ParameterDirection.Output;
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
            PageCount = Convert.ToInt32(para[9].Value);
            ItemCount = Convert.ToInt32(para[10].Value);
        }
        //获取质量数据的订单号
        public static void GetQualityData_orderNumber(string startTime, string endTime, int isOK, out DataTable dt)
        {
            // Gets order numbers from the qualified index between two string times, filtered by
            // the pass flag sent as an int.
            dt = null;
            string proc = "测量数据合格索引_订单号_查询";
            SqlParameter[] para = 
            {
                new SqlParameter("@开始时间",startTime),
                new SqlParameter("@结束时间",endTime),
                new SqlParameter("@合格标志",isOK)
            };
            string errInfo;
            SQLCommon.ExecuteStoredProcedure(proc, ApplicationConfiguration.ERP_ConnectionString, ref para, out dt, out errInfo);
        }
    }
}
