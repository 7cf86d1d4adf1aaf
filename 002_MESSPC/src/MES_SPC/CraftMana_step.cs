/*
 * Wraps stored procedures for the station and step-content screens, each method running one named
 * procedure through SQLCommon.ExecuteStoredProcedure against
 * ApplicationConfiguration.ERP_ConnectionString. The read methods pick an overload that fills a
 * DataSet and hand back its first table through an out parameter, or null on failure. The write
 * methods (save image, add, edit, delete) use the overload without a DataSet and return only
 * success. Each call builds its own parameters and reads the static connection string, so the
 * methods share no other state and need no call order.
 */
using System.Data;
using System.Data.SqlClient;
using DataLinkMesWork;

namespace MES_SPC
{
    /// <summary>
    /// 对话框查询类
    /// </summary>
    public class CraftMana_step
    {
        /// <summary>
        ///  保存图片
        /// </summary>
        /// <param name="opName">工位号</param>
        /// <param name="engineTypeID">产品型号代码</param>
        /// <param name="pic">图片</param>
        /// <param name="filetype">文件类型</param>
        /// <returns></returns>
        public static bool SaveImageFile(string opName, string engineTypeID,byte[] pic,string filetype)
        {
            //调用SQL操作类的方式
            string strCommProc = "电子看板_工位名称与产品型号产品图片_保存图片";
            // The static field was filled from AppSettings when ApplicationConfiguration was first
            // used, so a missing ConnectionString key arrives here as null.
            string strSQL = ApplicationConfiguration.ERP_ConnectionString;
            string strError;

            // Names must match the procedure's declared parameters; each type is inferred from the
            // .NET value, so pic goes as binary and filetype as text.
            SqlParameter[] insert_Para =
            {
                    new SqlParameter("@工位号",opName),
                    new SqlParameter("@产品型号代码",engineTypeID),
                    new SqlParameter("@产品图片",pic),
                    new SqlParameter("@图片类型",filetype)
                   
            };
            // The error text from the helper is dropped, so a caller learns only that the save
            // failed, not why.
            if (SQLCommon.ExecuteStoredProcedure(strCommProc, strSQL, ref insert_Para, out strError))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///  工步查询
        /// </summary>
        /// <param name="opName">工位号</param>
        /// <param name="engineTypeID">产品型号代码</param>
        /// <param name="num">工步号</param>
        /// <returns></returns>
        public static bool CraftNumSelect(string opName, string engineTypeID, int num,out System.Data.DataTable tb)
        {
            //调用SQL操作类的方式
            string procName = "电子看板_工序内容_查询_工步号";
            string WorkTableConnection = ApplicationConfiguration.ERP_ConnectionString;
            
            DataSet WorkSchedul;
            string str;


            // The step number goes in as an int here, while Crafteidt and Craftadd pass it as a
            // string.
            SqlParameter[] select_Para =
            {
                    new SqlParameter("@工位号",opName),
                    new SqlParameter("@产品型号代码",engineTypeID),
                    new SqlParameter("@工步号",num)
            };


            // The array is passed by ref, so the helper may change or replace it; nothing here
            // reads it afterwards.
            bool res = SQLCommon.ExecuteStoredProcedure(procName, WorkTableConnection, ref select_Para, out WorkSchedul, out str);
            if (res)
            {
                // Only the first result set is used and any later ones are ignored; Tables[0]
                // throws if the procedure returned no table at all.
                tb= WorkSchedul.Tables[0];
                return true;
            }
            else
            {
                // tb is null whenever the bool is false, so callers must test the return value
                // before touching the table.
                tb = null;
                return false;
            }
        }

        /// <summary>
        /// 选择主线工位
        /// </summary>
        /// <param name="tb">datatable</param>
        /// <returns></returns>
        public static bool mainOpnameSelect(out System.Data.DataTable tb)
        {
            //调用SQL操作类的方式
            string procName = "MES_计划BOM_工位与名称_总装线工位查询";
            string WorkTableConnection = ApplicationConfiguration.ERP_ConnectionString;
            DataSet WorkSchedul;
            string str;
            // This overload takes no parameter array, since the station list query needs no input.
            bool res = SQLCommon.ExecuteStoredProcedure(procName, WorkTableConnection, out WorkSchedul, out str);
            if (res)
            {
                // As in CraftNumSelect, only the first table is returned and at least one must be
                // present.
                tb = WorkSchedul.Tables[0];
                return true;
            }
            else
            {
                tb = null;
                return false;
            }
        }

        /// <summary>
        /// 选择所有工位
        /// </summary>
        /// <param name="tb">datatable</param>
        /// <returns></returns>
        public static bool OpnameSelect(out System.Data.DataTable tb)
        {
            //调用SQL操作类的方式
            string procName = "MES_计划BOM_工位与名称_查询";
            string WorkTableConnection = ApplicationConfiguration.ERP_ConnectionString;
            DataSet WorkSchedul;
            string str;
            // Same pattern as mainOpnameSelect, with a different procedure name.
            bool res = SQLCommon.ExecuteStoredProcedure(procName, WorkTableConnection, out WorkSchedul, out str);
            if (res)
            {
                tb = WorkSchedul.Tables[0];
                return true;
            }
            else
            {
                tb = null;
                return false;
            }
        }

        /// <summary>
        /// 选择机型代码
        /// </summary>
        /// <param name="tb">datatable</param>
        /// <returns></returns>
        public static bool enginetypeSelect(out System.Data.DataTable tb)
        {
            //调用SQL操作类的方式
            string procName = "MES_基本变量_机型代码_查询";
            string WorkTableConnection = ApplicationConfiguration.ERP_ConnectionString;
            DataSet WorkSchedul;
            string str;
            // Same no-parameter query pattern as the two station lookups above.
            bool res = SQLCommon.ExecuteStoredProcedure(procName, WorkTableConnection, out WorkSchedul, out str);
            if (res)
            {
                tb = WorkSchedul.Tables[0];
                return true;
            }
            else
            {
                tb = null;
                return false;
            }
        }

        /// <summary>
        /// 查询工步
        /// </summary>
        /// <param name="opName">工位号</param>
        /// <param name="engineTypeID">发动机型号</param>
        /// <returns></returns>
        public static bool CraftSelect(string opName, string engineTypeID, out System.Data.DataTable tb)
        {
            //调用SQL操作类的方式
            string procName = "电子看板_工序内容_查询_要点理由SQ";
            string WorkTableConnection = ApplicationConfiguration.ERP_ConnectionString;
            DataSet WorkSchedul;
            string str;
            // The engine type argument goes under @发动机型号 here, not @产品型号代码 as in the other
            // methods, because the name has to match this procedure's own parameter.
            SqlParameter[] select_Para =
            {
                    new SqlParameter("@工位号",opName),
                    new SqlParameter("@发动机型号",engineTypeID)
            };

            bool res = SQLCommon.ExecuteStoredProcedure(procName, WorkTableConnection, ref select_Para, out WorkSchedul, out str);
            if (res)
            {
                // The rows come back as the procedure returns them; no sorting or filtering is
                // done on the client.
                tb = WorkSchedul.Tables[0];
                return true;
            }
            else
            {
                tb = null;
                return false;
            }
        }

        /// <summary>
        /// 修改工步操作
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="num">工步号</param>
        /// <param name="context">操作内容</param>
        /// <returns></returns>
        public static bool Crafteidt(string id, string num, string context)
        {
            //调用SQL操作类的方式
            string strCommProc = "电子看板_工序内容_修改_要点理由YC";
            string strSQL = ApplicationConfiguration.ERP_ConnectionString;
            string strError;

            // The edit is keyed only by @ID, so the row's station and product type cannot be
            // changed here; id and num both travel as strings.
            SqlParameter[] insert_Para =
            {
                    new SqlParameter("@ID",id),
                    new SqlParameter("@工步号",num),
                    new SqlParameter("@操作内容",context)
            };
            // strError is discarded, so a failure gives the caller false and no message.
            if (SQLCommon.ExecuteStoredProcedure(strCommProc, strSQL, ref insert_Para, out strError))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 添加工步操作
        /// </summary>
        /// <param name="num">工步号</param>
        /// <param name="context">操作内容</param>
        /// <param name="opname">工位号</param>
        /// <param name="engineTypeID">产品型号代码</param>
        /// <returns></returns>
        public static bool Craftadd(string num, string context, string opname, string engineTypeID)
        {
            //调用SQL操作类的方式
            string strCommProc = "电子看板_工序内容_增加";
            string strSQL = ApplicationConfiguration.ERP_ConnectionString;
            string strError;

            // An added row has no ID supplied; it is described by station, product type, step
            // number and content, and any ID is left to the procedure.
            SqlParameter[] insert_Para =
            {
                    new SqlParameter("@工位号",opname),
                    new SqlParameter("@产品型号代码",engineTypeID),
                    new SqlParameter("@工步号",num),
                    new SqlParameter("@操作内容",context)
            };
            // The helper's bool is passed straight back to the caller.
            if (SQLCommon.ExecuteStoredProcedure(strCommProc, strSQL, ref insert_Para, out strError))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除工步操作
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public static bool craftdelete(string id)
        {
            //调用SQL操作类的方式
            string strCommProc = "电子看板_工序内容_删除";
            string strSQL = ApplicationConfiguration.ERP_ConnectionString;
            DataSet ua;
            string strError;

            // Deletion needs only the row's ID, which callers would take from the ID values in
            // rows returned by CraftSelect or CraftNumSelect.
            SqlParameter[] insert_Para =
            {
                    new SqlParameter("@ID",id),
            };
            // Uses the same no-DataSet overload as the other writes, so nothing the procedure
            // returns reaches the caller beyond success.
            if (SQLCommon.ExecuteStoredProcedure(strCommProc, strSQL, ref insert_Para, out strError))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
