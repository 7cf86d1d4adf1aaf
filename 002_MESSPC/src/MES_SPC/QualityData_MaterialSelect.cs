/*
 * Builds parameter arrays for a group of material-traceability stored procedures and runs each one
 * through SQLCommon.ExecuteStoredProcedure against ApplicationConfiguration.ERP_ConnectionString.
 * Each method hands its rows back through an out DataTable. Most filters travel as a pair: a bool
 * *_ischeck flag and its value, both always sent, so the caller picks the active filters without
 * changing the parameter list. Overloads that share a name send smaller or larger parameter sets
 * to the same procedure. The two Select_material overloads also page the result and read page and
 * row counts back from output parameters. Every method is static and the class keeps no state, so
 * calls need no particular order.
 */
using DataLinkMesWork;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace MES_SPC
{
    public class QualityData_MaterialSelect
    {
        /// <summary>
        /// Shorter report overload, with only the EnginID, OPName and batch-barcode flag/value
        /// pairs plus the time window. It parses the times to DateTime here, and any parse or
        /// execution exception is caught and reported only as a null dt.
        /// </summary>
        public static void SelectMaterialReport(bool EnginIDCheck,string EnginID,
            bool OPNameCheck, string OPName, bool checkbox_MaterialsBatchBarcode,string comboBox_MaterialsBatchBarcode,
           string startTime, string endTime, out DataTable dt)
        {
            try
            {
                string StoreProceduresname = "物料数据查询_报表";

                // DateTime.Parse uses the current culture and throws on null or text it cannot
                // read. Inside this try, that ends in dt = null rather than an exception reaching
                // the caller.
                DateTime StartTime = DateTime.Parse(startTime);
                DateTime EndTime = DateTime.Parse(endTime);

                // SqlParameter infers the SQL type from each value, so the flags go as bit and the
                // parsed times as datetime. The names must match the procedure's declared
                // parameter names exactly.
                SqlParameter[] parameters = new SqlParameter[]{
              new SqlParameter("@发动机号_ischeck",EnginIDCheck ),
                   new SqlParameter("@发动机号",EnginID ),
                    new SqlParameter("@工位号_ischeck", OPNameCheck),
                     new SqlParameter("@工位号", OPName),
                     new SqlParameter("@物料条码批次_ischeck",checkbox_MaterialsBatchBarcode ),
                     new SqlParameter("@物料条码批次",comboBox_MaterialsBatchBarcode ),
                   new SqlParameter("@开始时间",StartTime ),
                   new SqlParameter("@结束时间",EndTime )
              };

                string errorinfo;
                // parameters is passed by ref because the helper's signature requires it. dt is
                // taken directly from the helper's out argument.
                SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
            }
            catch
            {
                // An out parameter must be assigned on every path, so the catch sets it. Callers
                // should test dt for null before binding it to a grid.
                dt = null;
            }


        }

        /// <summary>
        /// Looks up part names for one EngineType and opName. There is no try block, so any
        /// exception from ExecuteStoredProcedure reaches the caller.
        /// </summary>
        public static void GetQualityData_MaterialnameSelect(string EngineType,string opName,out DataTable dt)
        {
            dt = null;
            string StoreProceduresname = "电子看板装配零件_零件名称_初始化查询";

            SqlParameter[] parameters = new SqlParameter[]{
                   new SqlParameter("@发动机型号",EngineType),
                    new SqlParameter("@工位号",opName)
              };

            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
        }
        /// <summary>
        /// Lists batch barcodes for one station within a time window. Unlike the report methods,
        /// the times are sent as strings, so SqlParameter types them as text and any conversion to
        /// a date is left to the server.
        /// </summary>
        public static void GetMaterial_BarcodeBatchMaterials(string startTime,string endTime,string opname, out DataTable dt)
        {
            dt = null;
            string StoreProceduresname = "物料数据_视图_物料条码批次号_查询";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@开始时间",startTime),
                 new SqlParameter("@结束时间",endTime),
                  new SqlParameter("@工位号",opname )
            };
            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
        }
        /// <summary>
        /// Fuller report overload on the same procedure as the shorter SelectMaterialReport. It
        /// adds EnginType, Materialname and QRcode flag/value pairs and keeps the same
        /// parse-then-catch handling that leaves dt null on any failure.
        /// </summary>
        public static void SelectMaterialReport(bool EnginIDCheck, string EnginID,
            bool EnginTypeCheck, string EnginType, bool MaterialnameCheck, string Materialname, bool OPNameCheck, string OPName,
            bool checkbox_MaterialsBatchBarcode, string comboBox_MaterialsBatchBarcode, bool QRcodeCheck, string QRcode,
           string startTime, string endTime, out DataTable dt)
        {
            try
            {
                string StoreProceduresname = "物料数据查询_报表";

                DateTime StartTime = DateTime.Parse(startTime);
                DateTime EndTime = DateTime.Parse(endTime);

                // Fourteen entries: six flag/value pairs followed by the two parsed times. A
                // filter added to the procedure needs both its flag and its value added here.
                SqlParameter[] parameters = new SqlParameter[]{
              new SqlParameter("@发动机号_ischeck",EnginIDCheck ),
                       new SqlParameter("@发动机号",EnginID ),
                        new SqlParameter("@发动机型号_ischeck", EnginTypeCheck),
                         new SqlParameter("@发动机型号", EnginType),
                         new SqlParameter("@零件名称_ischeck",MaterialnameCheck ),
                         new SqlParameter("@零件名称",Materialname ),
                        new SqlParameter("@工位号_ischeck",OPNameCheck ),
                         new SqlParameter("@工位号", OPName),
                         new SqlParameter("@物料条码批次_ischeck",checkbox_MaterialsBatchBarcode ),
                         new SqlParameter("@物料条码批次",comboBox_MaterialsBatchBarcode ),
                         new SqlParameter("@二维码_ischeck",QRcodeCheck ),
                    new SqlParameter("@二维码", QRcode),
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

        public static void Select_material(string startTime,
                      string endTime,
                      bool EnginetypeCheck,
                       string Enginetype,
                      bool EnginIDCheck,
                       string EnginID,
                      bool MaterialnameCheck,
                       string Materialname,
                      bool OPNameCheck,
                       string OPName,
                      bool checkbox_MaterialsBatchBarcode,
                       string comboBox_MaterialsBatchBarcode,
                      bool QRcodeCheck,
                       string QRcode,
                      int PageCurrent,
                       int PageSize,
                      out int PageCount,
                      out int ItemCount,
                      out DataTable dt)
        {
            string StoreProceduresname;

            dt = null;
            // The out ints are zeroed first because their values are read below as the initial
            // values of the @PageCount and @ItemCount parameters. C# does not allow reading an out
            // parameter before it is assigned.
            PageCount = 0;
            ItemCount = 0;
            // The square brackets are part of the name string and act as SQL Server identifier
            // delimiters.
            StoreProceduresname = "[物料数据_视图_查询]";
            SqlParameter[] parameters = new SqlParameter[] {
                  new SqlParameter("@开始时间",startTime ),
                  new SqlParameter("@结束时间",endTime ),
                   new SqlParameter("@发动机型号_ischeck",EnginetypeCheck ),
                    new SqlParameter("@发动机型号",Enginetype ),
                   new SqlParameter("@发动机号_ischeck",EnginIDCheck ),
                    new SqlParameter("@发动机号", EnginID),
                   new SqlParameter("@零件名称_ischeck",MaterialnameCheck ),
                    new SqlParameter("@零件名称", Materialname),
                    new SqlParameter("@工位号_ischeck",OPNameCheck ),
                    new SqlParameter("@工位号", OPName),
                    new SqlParameter("@物料条码批次_ischeck",checkbox_MaterialsBatchBarcode ),
                    new SqlParameter("@物料条码批次", comboBox_MaterialsBatchBarcode),
                     new SqlParameter("@二维码_ischeck",QRcodeCheck ),
                    new SqlParameter("@二维码",QRcode ),
                    new SqlParameter("@PageCurrent",PageCurrent ),
                    new SqlParameter("@PageSize",PageSize ),
                    new SqlParameter("@PageCount",PageCount ),
                    new SqlParameter("@ItemCount",ItemCount)
            };
            // Indices 16 and 17 are the @PageCount and @ItemCount entries, the last two of the
            // eighteen above. Inserting or removing a parameter before them shifts these positions
            // and would mark the wrong parameters as outputs.
            parameters[16].Direction = ParameterDirection.Output;
            parameters[17].Direction = ParameterDirection.Output;
            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
            // The values are read back from the same SqlParameter objects after the call.
            // Convert.ToInt32 gives 0 for a null Value but throws InvalidCastException for DBNull,
            // and nothing here catches it.
            PageCount = Convert.ToInt32(parameters[16].Value);
            ItemCount = Convert.ToInt32(parameters[17].Value);
        }

        /// <summary>
        /// Shorter paged overload on the same procedure. It sends only the EnginID, OPName and
        /// batch-barcode pairs plus paging, twelve parameters in all.
        /// </summary>
        public static void Select_material(string startTime,
                      string endTime,
                      bool EnginIDCheck,
                       string EnginID,
                      bool OPNameCheck,
                       string OPName,
                      bool checkbox_MaterialsBatchBarcode,
                       string comboBox_MaterialsBatchBarcode,
                      int PageCurrent,
                       int PageSize,
                      out int PageCount,
                      out int ItemCount,
                      out DataTable dt)
        {
            string StoreProceduresname;

            dt = null;
            PageCount = 0;
            ItemCount = 0;
            StoreProceduresname = "[物料数据_视图_查询]";
            SqlParameter[] parameters = new SqlParameter[] {
                  new SqlParameter("@开始时间",startTime ),
                  new SqlParameter("@结束时间",endTime ),
                   new SqlParameter("@发动机号_ischeck",EnginIDCheck ),
                    new SqlParameter("@发动机号", EnginID),
                    new SqlParameter("@工位号_ischeck",OPNameCheck ),
                    new SqlParameter("@工位号", OPName),
                    new SqlParameter("@物料条码批次_ischeck",checkbox_MaterialsBatchBarcode ),
                    new SqlParameter("@物料条码批次", comboBox_MaterialsBatchBarcode),
                    new SqlParameter("@PageCurrent",PageCurrent ),
                    new SqlParameter("@PageSize",PageSize ),
                    new SqlParameter("@PageCount",PageCount ),
                    new SqlParameter("@ItemCount",ItemCount)
            };
            // Here the output entries sit at indices 10 and 11, not at 16 and 17 as in the fuller
            // overload. Each overload must keep its own indices in step with its own array.
            parameters[10].Direction = ParameterDirection.Output;
            parameters[11].Direction = ParameterDirection.Output;
            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
            PageCount = Convert.ToInt32(parameters[10].Value);
            ItemCount = Convert.ToInt32(parameters[11].Value);
        }

        public static void GetMaterial_BarcodeBatchMaterials(string startTime, string endTime, out DataTable dt)
        {
            dt = null;
            string StoreProceduresname = "物料数据_视图_物料条码批次号_查询";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@开始时间",startTime),
                 new SqlParameter("@结束时间",endTime )
            };
            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
        }



        /// <summary>
        /// Unpaged query on a separate procedure, filtered by time window plus OPName and
        /// batch-barcode flag/value pairs. The times are sent as strings, and exceptions are not
        /// caught.
        /// </summary>
        public static void SubLineSelect_material(string startTime,string endTime,bool OPNameCheck,string OPName,
            bool checkbox_MaterialsBatchBarcode, string comboBox_MaterialsBatchBarcode,out DataTable dt)
        {
            dt = null;
            string StoreProceduresname = "MES_装配数据_零部件追溯_分线数据_备份数据_查询";
            SqlParameter[] parameters = new SqlParameter[] {
                  new SqlParameter("@开始时间",startTime),
                   new SqlParameter("@结束时间",endTime ),
                    new SqlParameter("@工位号_ischeck",OPNameCheck ),
                    new SqlParameter("@工位号", OPName),
                    new SqlParameter("@物料条码批次_ischeck",checkbox_MaterialsBatchBarcode ),
                    new SqlParameter("@物料条码批次",comboBox_MaterialsBatchBarcode )
            };
            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
        }
        /// <summary>
        /// Time-window batch-barcode lookup that uses its own procedure, distinct from the one
        /// behind GetMaterial_BarcodeBatchMaterials.
        /// </summary>
        public static void GetMaterial_SublineBarcodeBatchMaterials(string startTime, string endTime, out DataTable dt)
        {
            dt = null;
            string StoreProceduresname = "MES_装配数据_零部件追溯_分线数据_备份数据_物料条码批次号_查询";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@开始时间",startTime),
                 new SqlParameter("@结束时间",endTime )
            };
            string errorinfo;
            SQLCommon.ExecuteStoredProcedure(StoreProceduresname, ApplicationConfiguration.ERP_ConnectionString, ref parameters, out dt, out errorinfo);
        }

    }
}
