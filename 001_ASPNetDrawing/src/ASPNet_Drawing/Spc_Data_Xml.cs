/*
 * Turns statistical process control results into chart XML. Each public method either calls a
 * Spc_Data calculation (XR, XS, p, Cpk, BarCpk) or takes caller data directly (SPC_PL,
 * SPC_BarBase, SPC_Trend). It copies the values into point tables made by
 * ChangeTableToXML.CreateChartdataDataTable and describes each series in a header table made by
 * CreateChartdataislandDataTable. It then passes both to ChangeDateTableToXML and casts the result
 * to XmlDataDocument. The methods share no state, building fresh ChangeTableToXML instances and
 * tables on every call. Only SPC_PL, SPC_BarBase and SPC_Trend catch exceptions; they report
 * failure by returning false with a null document.
 */
using System;
using System.Drawing;
using System.Web;
using System.Xml;
namespace ASPNet_Drawing
{
    /// <summary>
    /// Holds only methods and no fields; every method except SPC_Trend is static, so SPC_Trend is
    /// the one that needs an instance to call.
    /// </summary>
    public class Spc_Data_Xml
    {
        /// <summary>
        /// 根据一个四维数组计算各项相关数据,生成均值图表和极差图表的XML
        /// </summary>
        /// <param name="X">需要计算的样本数据</param>
        /// <param name="n">每组样本的大小</param>
        /// <param name="xmlDocument_X">返回的均值图表的XML</param>
        /// <param name="xmlDocument_Y">返回的极差图表的XML</param>
        public static void XR(double[] X, int n, out XmlDataDocument xmlDocument_X, out XmlDataDocument xmlDocument_Y)
        {
            System.Data.DataRow dataRow; //定义一行数据
            // The series tables sit in a one-slot array because ChangeDateTableToXML is handed an
            // array of series tables; each control chart here carries exactly one series.
            System.Data.DataTable[] dataTable_X = new System.Data.DataTable[1];//本数据系列的数据
            System.Data.DataTable[] dataTable_Y = new System.Data.DataTable[1];//第二数据系列的数据
            dataTable_X[0] = new ChangeTableToXML().CreateChartdataDataTable();//产生一个表
            dataTable_Y[0] = new ChangeTableToXML().CreateChartdataDataTable();//产生一个表
            // Each chart gets its own header table, so the two documents are built from fully
            // separate tables and can be changed independently.
            System.Data.DataTable dataTable_chartdataislandDataTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();//生成一个标题表
            System.Data.DataTable dataTable_chartdataislandDataTable_Y = new ChangeTableToXML().CreateChartdataislandDataTable();//生成一个标题表
            // Spc_Data.XR does all the arithmetic. Its k field bounds the loop below, and CL_Xk
            // and CL_Rk are read for indexes 0 to k-1, so both arrays must hold at least k values.
            CSpc_Data_XR cSpc_Data_XR = Spc_Data.XR(X, n); //得到数据
            // Example: with k = 3 groups, each table gets three rows with x_Text 1, 2 and 3. The
            // mean chart gets the values from CL_Xk and the range chart gets the values from
            // CL_Rk, and every point is visible and red.
            for (int i = 0; i < cSpc_Data_XR.k; i++)
            {
                dataRow = dataTable_X[0].NewRow();//建立数据表中的一行
                // x_Text is the 1-based group number, not a value taken from the samples, so the x
                // axis always counts groups from 1.
                dataRow["x_Text"] = i + 1;
                dataRow["y"] = cSpc_Data_XR.CL_Xk[i];
                dataRow["visible"] = 1;
                dataRow["color"] = "Red";
                dataTable_X[0].Rows.Add(dataRow);

                dataRow = dataTable_Y[0].NewRow();//建立数据表中的一行
                dataRow["x_Text"] = i + 1;
                dataRow["y"] = cSpc_Data_XR.CL_Rk[i];
                dataRow["visible"] = 1;
                dataRow["color"] = "Red";
                dataTable_Y[0].Rows.Add(dataRow);
            }
            // One header row per chart carries the title plus the centre line and the upper and
            // lower limits. The per-group points above carry no limits of their own, so the limit
            // lines exist only in this row.
            dataRow = dataTable_chartdataislandDataTable_X.NewRow();//建立一个图标表中的数据
            dataRow["title"] = "均值控制图的数据";
            dataRow["shape"] = "3";
            dataRow["size"] = "12";
            dataRow["cl"] = cSpc_Data_XR.CL_X;
            dataRow["ucl"] = cSpc_Data_XR.UCL_X;
            dataRow["lcl"] = cSpc_Data_XR.LCL_X;

            dataTable_chartdataislandDataTable_X.Rows.Add(dataRow);//添加到标题表格中

            dataRow = dataTable_chartdataislandDataTable_Y.NewRow();//建立一个图标表中的数据
            dataRow["title"] = "极差控制图的数据";
            dataRow["shape"] = "3";
            dataRow["size"] = "12";
            dataRow["cl"] = cSpc_Data_XR.CL_R;
            dataRow["ucl"] = cSpc_Data_XR.UCL_R;
            dataRow["lcl"] = cSpc_Data_XR.LCL_R;
            dataTable_chartdataislandDataTable_Y.Rows.Add(dataRow);//添加到表格中
            // The cast is direct, so a non-null result of another type raises
            // InvalidCastException. Nothing in XR catches exceptions, so any failure here or in
            // Spc_Data.XR reaches the caller, and neither out document is assigned then.
            xmlDocument_X = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(dataTable_chartdataislandDataTable_X, dataTable_X);//生成XML
            xmlDocument_Y = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(dataTable_chartdataislandDataTable_Y, dataTable_Y);//生成XML
        }
        /// <summary>
        /// 根据一个四维数组计算各项相关数据,生成均值图表和标准差图表的XML
        /// </summary>
        /// <param name="X">需要计算的样本数据</param>
        /// <param name="n">每组样本的大小</param>
        /// <param name="xmlDocument_X">返回的均值图表的XML</param>
        /// <param name="xmlDocument_Y">返回的标准差图表的XML</param>
        public static void XS(double[] X, int n, out XmlDataDocument xmlDocument_X, out XmlDataDocument xmlDocument_Y)
        {
            System.Data.DataRow dataRow; //定义一行数据
            System.Data.DataTable[] dataTable_X = new System.Data.DataTable[1];//本数据系列的数据
            System.Data.DataTable[] dataTable_Y = new System.Data.DataTable[1];//第二数据系列的数据
            dataTable_X[0] = new ChangeTableToXML().CreateChartdataDataTable();//产生一个表
            dataTable_Y[0] = new ChangeTableToXML().CreateChartdataDataTable();//产生一个表
            System.Data.DataTable dataTable_chartdataislandDataTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();//生成一个标题表
            System.Data.DataTable dataTable_chartdataislandDataTable_Y = new ChangeTableToXML().CreateChartdataislandDataTable();//生成一个标题表
            // Same flow as XR, except that the second chart plots the per-group CL_Sk values from
            // Spc_Data.XS, and its header uses the S limits instead of range limits.
            CSpc_Data_XS cSpc_Data_XS = Spc_Data.XS(X, n); //得到数据
            // The loop is bounded by the k the calculation reports, so CL_Xk and CL_Sk must each
            // hold at least k entries.
            for (int i = 0; i < cSpc_Data_XS.k; i++)
            {
                dataRow = dataTable_X[0].NewRow();//建立数据表中的一行
                dataRow["x_Text"] = i + 1;
                dataRow["y"] = cSpc_Data_XS.CL_Xk[i];
                dataRow["visible"] = 1;
                dataRow["color"] = "Red";
                dataTable_X[0].Rows.Add(dataRow);

                dataRow = dataTable_Y[0].NewRow();//建立数据表中的一行
                dataRow["x_Text"] = i + 1;
                dataRow["y"] = cSpc_Data_XS.CL_Sk[i];
                dataRow["visible"] = 1;
                dataRow["color"] = "Red";
                dataTable_Y[0].Rows.Add(dataRow);
            }
            dataRow = dataTable_chartdataislandDataTable_X.NewRow();//建立一个图标表中的数据
            dataRow["title"] = "均值控制图的数据";
            dataRow["shape"] = "3";
            dataRow["size"] = "12";
            // The mean chart's centre line and limits come from the XS result object, not from an
            // earlier XR call; the two methods compute independently.
            dataRow["cl"] = cSpc_Data_XS.CL_X;
            dataRow["ucl"] = cSpc_Data_XS.UCL_X;
            dataRow["lcl"] = cSpc_Data_XS.LCL_X;

            dataTable_chartdataislandDataTable_X.Rows.Add(dataRow);//添加到标题表格中

            dataRow = dataTable_chartdataislandDataTable_Y.NewRow();//建立一个图标表中的数据
            dataRow["title"] = "标准差控制图的数据";
            dataRow["shape"] = "3";
            dataRow["size"] = "12";
            // The standard deviation chart's header takes CL_S, UCL_S and LCL_S, mirroring how XR
            // fills the range chart header.
            dataRow["cl"] = cSpc_Data_XS.CL_S;
            dataRow["ucl"] = cSpc_Data_XS.UCL_S;
            dataRow["lcl"] = cSpc_Data_XS.LCL_S;
            dataTable_chartdataislandDataTable_Y.Rows.Add(dataRow);//添加到表格中
            xmlDocument_X = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(dataTable_chartdataislandDataTable_X, dataTable_X);//生成XML
            xmlDocument_Y = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(dataTable_chartdataislandDataTable_Y, dataTable_Y);//生成XML
        }
        /// <summary>
        /// 生成p,np控制图的XML
        /// </summary>
        /// <param name="X">样本数据</param>
        /// <param name="n">样本数量(数组的维数)</param>
        /// <param name="k">分组数量</param>
        /// <param name="xmlDocument_X">返回的p控制图的XML</param>
        /// <param name="xmlDocument_Y">返回的np控制图的XML</param>
        public static void p(double[] X, int n, int k, out XmlDataDocument xmlDocument_X, out XmlDataDocument xmlDocument_Y)
        {
            System.Data.DataRow dataRow; //定义一行数据
            System.Data.DataTable[] dataTable_X = new System.Data.DataTable[1];//本数据系列的数据
            System.Data.DataTable[] dataTable_Y = new System.Data.DataTable[1];//第二数据系列的数据
            dataTable_X[0] = new ChangeTableToXML().CreateChartdataDataTable();//产生一个表
            dataTable_Y[0] = new ChangeTableToXML().CreateChartdataDataTable();//产生一个表
            System.Data.DataTable dataTable_chartdataislandDataTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();//生成一个标题表
            System.Data.DataTable dataTable_chartdataislandDataTable_Y = new ChangeTableToXML().CreateChartdataislandDataTable();//生成一个标题表
            // k is passed to Spc_Data.p, but the loop below is bounded by the k stored in the
            // result. The number of points therefore follows what the calculation reports rather
            // than the argument directly.
            CSpc_Data_p cSpc_Data_p = Spc_Data.p(X, n, k); //得到数据            
            for (int i = 0; i < cSpc_Data_p.k; i++)
            {
                dataRow = dataTable_X[0].NewRow();//建立数据表中的一行
                dataRow["x_Text"] = i + 1;
                // Point i of the first chart takes CL_pk[i] and point i of the second takes
                // CL_npk[i], so both arrays must hold at least the reported k entries.
                dataRow["y"] = cSpc_Data_p.CL_pk[i];
                dataRow["visible"] = 1;
                dataRow["color"] = "Red";
                dataTable_X[0].Rows.Add(dataRow);

                dataRow = dataTable_Y[0].NewRow();//建立数据表中的一行
                dataRow["x_Text"] = i + 1;
                dataRow["y"] = cSpc_Data_p.CL_npk[i];
                dataRow["visible"] = 1;
                dataRow["color"] = "Red";
                dataTable_Y[0].Rows.Add(dataRow);
            }
            dataRow = dataTable_chartdataislandDataTable_X.NewRow();//建立一个图标表中的数据
            dataRow["title"] = "p控制图的数据";
            dataRow["shape"] = "3";
            dataRow["size"] = "12";
            // For the p chart the centre line is the result's p value, and for the np chart below
            // it is np. Each chart's limits come from the matching UCL and LCL pair.
            dataRow["cl"] = cSpc_Data_p.p;
            dataRow["ucl"] = cSpc_Data_p.UCL_p;
            dataRow["lcl"] = cSpc_Data_p.LCL_p;
            dataTable_chartdataislandDataTable_X.Rows.Add(dataRow);//添加到标题表格中

            dataRow = dataTable_chartdataislandDataTable_Y.NewRow();//建立一个图标表中的数据
            dataRow["title"] = "np控制图的数据";
            dataRow["shape"] = "3";
            dataRow["size"] = "12";
            dataRow["cl"] = cSpc_Data_p.np;
            dataRow["ucl"] = cSpc_Data_p.UCL_np;
            dataRow["lcl"] = cSpc_Data_p.LCL_np;
            dataTable_chartdataislandDataTable_Y.Rows.Add(dataRow);//添加到标题表格中

            xmlDocument_X = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(dataTable_chartdataislandDataTable_X, dataTable_X);//生成XML
            xmlDocument_Y = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(dataTable_chartdataislandDataTable_Y, dataTable_Y);//生成XML
        }
        /// <summary>
        /// Cpk生成XML
        /// </summary>
        public static void Cpk(double[] X, int n, double ValueUp, double ValueDown, out XmlDataDocument xmlDocument)
        {
            // Only slots 0 to 5 receive tables below. Their order matches the six header rows
            // added later, so moving a series to another slot means moving its header row as well.
            System.Data.DataTable[] dataTable = new System.Data.DataTable[12];
            System.Data.DataRow dataRow;
            // The palette is used by role: 0 for the curve, 1 for both histograms, 2 for the upper
            // limit, 3 for the target and 4 for the lower limit. The upper and lower limits share
            // Brown. Color.Name writes the known colour name string into each row.
            Color[] color = new Color[5];
            color[0] = Color.BlueViolet;
            color[1] = Color.Yellow;
            color[2] = Color.Brown;
            color[3] = Color.DeepPink;
            color[4] = Color.Brown;
            CSpc_Data_Cpk cSpc_Data_Cpk = Spc_Data.Cpk(X, n, ValueUp, ValueDown);
            // A null result from Spc_Data.Cpk ends the method with a null document instead of an
            // exception, so callers must check xmlDocument before using it.
            if (cSpc_Data_Cpk == null)
            {
                xmlDocument = null;
                return;
            }
            dataTable[0] = new ChangeTableToXML().CreateChartdataDataTable();
            // Curve points pair NormalDistributionX[i] with NormalDistributionY[i], so the Y array
            // must be at least as long as the X array. Visible is left unset here, unlike in the
            // control charts.
            for (int i = 0; i < cSpc_Data_Cpk.NormalDistributionX.Length; i++)
            {
                dataRow = dataTable[0].NewRow();
                dataRow["x_Text"] = cSpc_Data_Cpk.NormalDistributionX[i];
                dataRow["y"] = cSpc_Data_Cpk.NormalDistributionY[i];
                dataRow["color"] = color[0].Name;
                dataTable[0].Rows.Add(dataRow);
            }
            // AcceptChanges commits the added rows, moving their RowState from Added to Unchanged
            // before the table is serialised.
            dataTable[0].AcceptChanges();

            dataTable[1] = new ChangeTableToXML().CreateChartdataDataTable();
            // Slots 1 and 5 share the x positions in Xk, using Yk and YkCount as the heights. Both
            // arrays are read for every index of Xk, so each must be at least as long as Xk.
            for (int i = 0; i < cSpc_Data_Cpk.Xk.Length; i++)
            {
                dataRow = dataTable[1].NewRow();
                dataRow["x_Text"] = cSpc_Data_Cpk.Xk[i];
                dataRow["y"] = cSpc_Data_Cpk.Yk[i];
                dataRow["color"] = color[1].Name;
                dataTable[1].Rows.Add(dataRow);
            }

            dataTable[5] = new ChangeTableToXML().CreateChartdataDataTable();
            for (int i = 0; i < cSpc_Data_Cpk.Xk.Length; i++)
            {
                dataRow = dataTable[5].NewRow();
                dataRow["x_Text"] = cSpc_Data_Cpk.Xk[i];
                dataRow["y"] = cSpc_Data_Cpk.YkCount[i];
                dataRow["color"] = color[1].Name;
                dataTable[5].Rows.Add(dataRow);
            }
            dataTable[5].AcceptChanges();

            // Each limit series is a single point at the limit's x value, with y 0, visible set to
            // "0" and a legend naming the line. The x values USL, SL and LSL come straight from
            // the Cpk result.
            dataTable[2] = new ChangeTableToXML().CreateChartdataDataTable();
            dataRow = dataTable[2].NewRow();
            dataRow["legend"] = "上控制限";
            dataRow["x_Text"] = cSpc_Data_Cpk.USL;
            dataRow["y"] = 0;
            dataRow["color"] = color[2].Name;
            dataRow["visible"] = "0";
            dataTable[2].Rows.Add(dataRow);
            dataTable[2].AcceptChanges();

            dataTable[3] = new ChangeTableToXML().CreateChartdataDataTable();
            dataRow = dataTable[3].NewRow();
            dataRow["legend"] = "目标值";
            dataRow["x_Text"] = cSpc_Data_Cpk.SL;
            dataRow["y"] = 0;
            dataRow["color"] = color[3].Name;
            dataRow["visible"] = "0";
            dataTable[3].Rows.Add(dataRow);
            dataTable[3].AcceptChanges();

            dataTable[4] = new ChangeTableToXML().CreateChartdataDataTable();
            dataRow = dataTable[4].NewRow();
            dataRow["legend"] = "下控制限";
            dataRow["x_Text"] = cSpc_Data_Cpk.LSL;
            dataRow["y"] = 0;
            dataRow["color"] = color[4].Name;
            dataRow["visible"] = "0";
            dataTable[4].Rows.Add(dataRow);
            dataTable[4].AcceptChanges();

            //生成表格Table*******************************************
            System.Data.DataTable chartdataislandDataTable = new ChangeTableToXML().CreateChartdataislandDataTable();
            // Six header rows follow in slot order 0 to 5: curve, frequency histogram, upper
            // limit, target, lower limit and group count histogram. Their shapes are "3", "1",
            // "6", "4", "5" and "1", passed as strings.
            dataRow = chartdataislandDataTable.NewRow();
            dataRow["title"] = "正态分布曲线";
            dataRow["shape"] = "3";
            dataRow["size"] = "12";
            chartdataislandDataTable.Rows.Add(dataRow);

            dataRow = chartdataislandDataTable.NewRow();
            dataRow["title"] = "频数直方图";
            dataRow["shape"] = "1";
            dataRow["size"] = "12";
            chartdataislandDataTable.Rows.Add(dataRow);

            dataRow = chartdataislandDataTable.NewRow();
            dataRow["title"] = "上控制限";
            dataRow["shape"] = "6";
            dataRow["size"] = "12";
            chartdataislandDataTable.Rows.Add(dataRow);

            dataRow = chartdataislandDataTable.NewRow();
            dataRow["title"] = "目标值";
            dataRow["shape"] = "4";
            dataRow["size"] = "12";
            chartdataislandDataTable.Rows.Add(dataRow);

            dataRow = chartdataislandDataTable.NewRow();
            dataRow["title"] = "下控制限";
            dataRow["shape"] = "5";
            dataRow["size"] = "12";
            chartdataislandDataTable.Rows.Add(dataRow);

            dataRow = chartdataislandDataTable.NewRow();
            dataRow["title"] = "组的数数量直方图";
            dataRow["shape"] = "1";
            dataRow["size"] = "12";
            chartdataislandDataTable.Rows.Add(dataRow);
            chartdataislandDataTable.AcceptChanges();
            // A single document holds all series. The header table and the slot array are
            // serialised together, so xmlDocument is assigned only after every table has been
            // filled.
            xmlDocument = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(chartdataislandDataTable, dataTable);
        }
        /// <summary>
        /// BarCpk生成xml
        /// </summary>
        public static void BarCpk(double[] X, out XmlDataDocument xmlDocument)
        {
            System.Data.DataTable[] dataTable = new System.Data.DataTable[12];
            System.Data.DataRow dataRow;
            Color[] color = new Color[5];
            color[0] = Color.BlueViolet;
            color[1] = Color.Yellow;
            color[2] = Color.Brown;
            color[3] = Color.DeepPink;
            color[4] = Color.Brown;
            // Spc_Data.BarCpk takes only the sample array. Its result is used without a null
            // check, so a null result would throw here rather than yield a null document.
            CSpc_Data_BarCpk cSpc_Data_Cpk = Spc_Data.BarCpk(X);

            // Slot 0 holds the Yk heights and slot 1 the YkCount heights at the same Xk positions,
            // both in colour 1. Their order matches the two header rows built below.
            dataTable[0] = new ChangeTableToXML().CreateChartdataDataTable();
            for (int i = 0; i < cSpc_Data_Cpk.Xk.Length; i++)
            {
                dataRow = dataTable[0].NewRow();
                dataRow["x_Text"] = cSpc_Data_Cpk.Xk[i];
                dataRow["y"] = cSpc_Data_Cpk.Yk[i];
                dataRow["color"] = color[1].Name;
                dataTable[0].Rows.Add(dataRow);
            }

            dataTable[1] = new ChangeTableToXML().CreateChartdataDataTable();
            for (int i = 0; i < cSpc_Data_Cpk.Xk.Length; i++)
            {
                dataRow = dataTable[1].NewRow();
                dataRow["x_Text"] = cSpc_Data_Cpk.Xk[i];
                dataRow["y"] = cSpc_Data_Cpk.YkCount[i];
                dataRow["color"] = color[1].Name;
                dataTable[1].Rows.Add(dataRow);
            }
            dataTable[1].AcceptChanges();



            //生成表格Table*******************************************
            System.Data.DataTable chartdataislandDataTable = new ChangeTableToXML().CreateChartdataislandDataTable();
            // The two header rows are added in slot order, both with shape "1", so both series
            // share the same shape code.
            dataRow = chartdataislandDataTable.NewRow();
            dataRow["title"] = "直方图";
            dataRow["shape"] = "1";
            dataRow["size"] = "12";
            chartdataislandDataTable.Rows.Add(dataRow);

            dataRow = chartdataislandDataTable.NewRow();
            dataRow["title"] = "频数直方图";
            dataRow["shape"] = "1";
            dataRow["size"] = "12";
            chartdataislandDataTable.Rows.Add(dataRow);

            chartdataislandDataTable.AcceptChanges();
            xmlDocument = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(chartdataislandDataTable, dataTable);
        }
        /// <summary>
        /// 生成排列图的xml
        /// </summary>
        /// <param name="Y">被标记的列</param>
        /// <param name="legend">标记名字</param>
        /// <param name="Out_XmlDataDocument_PL">返回的排列图的数据</param>
        public static bool SPC_PL(double[] Y, string[] legend, out XmlDataDocument Out_XmlDataDocument_PL)
        {
            // Any exception in the body is caught and turned into a false return with
            // Out_XmlDataDocument_PL set to null. Examples include a null array or a legend array
            // shorter than Y, which throws on legend[i].
            try
            {
                // A scratch table with typed X, Y and legend columns lets DataTable.Select sort by
                // the numeric Y column while keeping each legend attached to its value.
                System.Data.DataTable dataTable = new System.Data.DataTable();
                System.Data.DataColumn dataColumn1 = new System.Data.DataColumn("X", typeof(System.Int32));
                System.Data.DataColumn dataColumn2 = new System.Data.DataColumn("Y", typeof(System.Double));
                System.Data.DataColumn dataColumn3 = new System.Data.DataColumn("legend", typeof(System.String));
                dataTable.Columns.Add(dataColumn1);
                dataTable.Columns.Add(dataColumn2);
                dataTable.Columns.Add(dataColumn3);
                // X records each value's original 1-based position, but only the legend and Y
                // columns are read back after sorting.
                for (int i = 0; i < Y.Length; i++)
                {
                    System.Data.DataRow dataRow1 = dataTable.NewRow();
                    dataRow1["X"] = i + 1;
                    dataRow1["Y"] = Y[i];
                    dataRow1["legend"] = legend[i];
                    dataTable.Rows.Add(dataRow1);
                }
                //这是表明对dataTable里面的“Y列”进行降序排列
                System.Data.DataRow[] dataRowArray1 = dataTable.Select("", "Y DESC");

                ////////////////////////获得数据 柱形图 Column2D/////////////////////////////////////////
                System.Data.DataTable[] dataTableArray_bar = new System.Data.DataTable[1];//本数据系列的数据
                // One series only, so a one-slot array is passed on, as in the control chart
                // methods.
                dataTableArray_bar[0] = new ChangeTableToXML().CreateChartdataDataTable();//产生一个表

                GenerateColor temp_color = new GenerateColor();

                // Example: Y = {3, 7, 5} with legend {a, b, c} sorts to b, c, a, giving bars with
                // x_Text 1, 2, 3 and y "7", "5", "3". The colour comes from the sorted rank i, so
                // it follows position rather than legend.
                for (int i = 0; i < dataRowArray1.Length; i++)
                {
                    System.Data.DataRow dataRow1 = dataTableArray_bar[0].NewRow();//建立数据表中的一行
                    dataRow1["x_Text"] = i + 1;
                    dataRow1["legend"] = dataRowArray1[i]["legend"].ToString();
                    // y is written as the string form of the double, so the value reaches the
                    // chart table as text.
                    dataRow1["y"] = dataRowArray1[i]["Y"].ToString();
                    dataRow1["visible"] = 1;
                    dataRow1["color"] = temp_color.GetColor(i).Name;

                    dataTableArray_bar[0].Rows.Add(dataRow1);
                }

                //生成图表的标题,至少是一个                
                System.Data.DataTable chartdataislandDataTable = new ChangeTableToXML().CreateChartdataislandDataTable();//生成一个标题表

                // Only one header row is built, whatever the number of bars, because all bars
                // belong to the single series above.
                System.Data.DataRow dataRow_ti = chartdataislandDataTable.NewRow();//建立一个图标表中的数据
                dataRow_ti["title"] = "排列图的数据";
                dataRow_ti["shape"] = "3";
                dataRow_ti["size"] = "12";
                chartdataislandDataTable.Rows.Add(dataRow_ti);

                Out_XmlDataDocument_PL = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(chartdataislandDataTable, dataTableArray_bar);//生成XML
                return true;
            }
            catch
            {
                Out_XmlDataDocument_PL = null;
                return false;
            }
        }
        /// <summary>
        /// 生成柱形图的xml
        /// </summary>
        public static bool SPC_BarBase(double[] Y, string[] legend, out XmlDataDocument Out_XmlDataDocument_PL)
        {
            // Same steps as SPC_PL, with the same header title and the same catch behaviour. The
            // only difference is that the rows are not sorted, so bars keep the caller's order.
            try
            {
                System.Data.DataTable dataTable = new System.Data.DataTable();
                System.Data.DataColumn dataColumn1 = new System.Data.DataColumn("X", typeof(System.Int32));
                System.Data.DataColumn dataColumn2 = new System.Data.DataColumn("Y", typeof(System.Double));
                System.Data.DataColumn dataColumn3 = new System.Data.DataColumn("legend", typeof(System.String));
                dataTable.Columns.Add(dataColumn1);
                dataTable.Columns.Add(dataColumn2);
                dataTable.Columns.Add(dataColumn3);
                for (int i = 0; i < Y.Length; i++)
                {
                    System.Data.DataRow dataRow1 = dataTable.NewRow();
                    dataRow1["X"] = i + 1;
                    dataRow1["Y"] = Y[i];
                    dataRow1["legend"] = legend[i];
                    dataTable.Rows.Add(dataRow1);
                }
                // With no filter and no sort expression, Select returns every row; this table has
                // no primary key, so the rows come back in the order they were added.
                System.Data.DataRow[] dataRowArray1 = dataTable.Select();

                ////////////////////////获得数据 柱形图 Column2D/////////////////////////////////////////
                System.Data.DataTable[] dataTableArray_bar = new System.Data.DataTable[1];//本数据系列的数据
                dataTableArray_bar[0] = new ChangeTableToXML().CreateChartdataDataTable();//产生一个表

                GenerateColor temp_color = new GenerateColor();

                for (int i = 0; i < dataRowArray1.Length; i++)
                {
                    System.Data.DataRow dataRow1 = dataTableArray_bar[0].NewRow();//建立数据表中的一行
                    dataRow1["x_Text"] = i + 1;
                    dataRow1["legend"] = dataRowArray1[i]["legend"].ToString();
                    dataRow1["y"] = dataRowArray1[i]["Y"].ToString();
                    dataRow1["visible"] = 1;
                    // Colours again come from GenerateColor by bar index, so the bar at position i
                    // gets the same colour as in SPC_PL's rank i.
                    dataRow1["color"] = temp_color.GetColor(i).Name;

                    dataTableArray_bar[0].Rows.Add(dataRow1);
                }

                //生成图表的标题,至少是一个                
                System.Data.DataTable chartdataislandDataTable = new ChangeTableToXML().CreateChartdataislandDataTable();//生成一个标题表

                System.Data.DataRow dataRow_ti = chartdataislandDataTable.NewRow();//建立一个图标表中的数据
                dataRow_ti["title"] = "排列图的数据";
                dataRow_ti["shape"] = "3";
                dataRow_ti["size"] = "12";
                chartdataislandDataTable.Rows.Add(dataRow_ti);

                Out_XmlDataDocument_PL = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(chartdataislandDataTable, dataTableArray_bar);//生成XML
                return true;
            }
            catch
            {
                Out_XmlDataDocument_PL = null;
                return false;
            }
        }
        /// <summary>
        /// 生成 SPC_Trend.aspx.cs 的需要的XML数据,动画图切换数据的地方
        /// 采用趋势图:MSColumnLine3D
        /// </summary>
        /// <param name="dataTable">数据,有多少个系列</param>
        /// <param name="InDataName">数据名称</param>
        public bool SPC_Trend(System.Data.DataTable[] dataTable, string[] InDataName, out XmlDataDocument Out_XmlDataDocument_Trend)
        {
            // Every input table must have legend and Y columns. A missing column, a null array, a
            // null table or an InDataName shorter than dataTable throws inside the try, which
            // yields a false return and a null document.
            try
            {
                int length1 = dataTable.Length;
                System.Data.DataTable[] dataTableArray = new System.Data.DataTable[length1];
                GenerateColor temp_color = new GenerateColor();
                // One output series is built per input table. Every point of series j gets colour
                // GetColor(j), so colour tells series apart, unlike SPC_PL where it changes per
                // bar.
                for (int j = 0; j < length1; j++)
                {
                    dataTableArray[j] = new ChangeTableToXML().CreateChartdataDataTable();

                    int length2 = dataTable[j].Rows.Count;
                    for (int i = 0; i < length2; i++)
                    {
                        string tempString = dataTable[j].Rows[i]["legend"].ToString();
                        System.Data.DataRow dataRow1 = dataTableArray[j].NewRow();//建立数据表中的一行
                        // x_Text restarts at 1 in each series, so row i of every input table lands
                        // at the same x position regardless of any value in the table.
                        dataRow1["x_Text"] = i + 1;
                        dataRow1["legend"] = tempString;
                        // Y is read by column name and copied as text, so the input column may be
                        // of any type with a usable ToString.
                        dataRow1["y"] = dataTable[j].Rows[i]["Y"].ToString();
                        dataRow1["visible"] = 1;                        
                        dataRow1["color"] = temp_color.GetColor(j).Name;
                        dataTableArray[j].Rows.Add(dataRow1);
                    }
                    // Each finished series table is committed before the header rows are built.
                    dataTableArray[j].AcceptChanges();
                }

                //图表的标题,至少是一个
                System.Data.DataTable chartdataislandDataTable = new ChangeTableToXML().CreateChartdataislandDataTable();//生成一个标题表
                // tempint is the 1-based series number, used both for the default title and as the
                // shape code.
                int tempint = 0;
                for (int i = 0; i < length1; i++)
                {
                    tempint = i + 1;
                    System.Data.DataRow dataRow_ti = chartdataislandDataTable.NewRow();//建立一个图标表中的数据

                    // Example: with three tables and InDataName {"A", null, "C"}, the titles are
                    // A, 数据系列2 and C. A null InDataName gives 数据系列1 to 数据系列3.
                    if (InDataName != null)
                    {
                        if (InDataName[i] != null)
                        {
                            dataRow_ti["title"] = InDataName[i]; //数据系列的名字
                        }
                        else
                        {
                            dataRow_ti["title"] = "数据系列" + tempint.ToString();
                        }
                    }
                    else
                    {
                        dataRow_ti["title"] = "数据系列" + tempint.ToString();
                    }

                    // The shape is the series number as text, so series 1 gets "1" and series 4
                    // gets "4". The value keeps growing with the series count and does not wrap.
                    dataRow_ti["shape"] = tempint.ToString();
                    dataRow_ti["size"] = "12";
                    chartdataislandDataTable.Rows.Add(dataRow_ti);
                }
                chartdataislandDataTable.AcceptChanges();
                // The header table holds one row per series in the same order as dataTableArray,
                // and both go into one document.
                Out_XmlDataDocument_Trend = (XmlDataDocument)new ChangeTableToXML().ChangeDateTableToXML(chartdataislandDataTable, dataTableArray);//生成XML
                return true;
            }
            catch
            {
                Out_XmlDataDocument_Trend = null;
                return false;
            }
        }
    }
}
