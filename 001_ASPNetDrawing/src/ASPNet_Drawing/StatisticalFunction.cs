/*
 * Turns rows of a DataTable into chart data for an XML-driven chart engine. Each public method
 * reads the numeric column at InStatisticalDataColumnCount; some also read the column before it
 * (labels) or after it (counts). It computes the chart's statistics and fills one "chartdata"
 * table per series, with x_Text, y, visible, color and legend columns. It also fills one
 * "chartdataisland" settings row per series (title, shape, size, cl, ucl, lcl), and both go to
 * ChangeTableToXML.ChangeDateTableToXML. A constructor or the caller sets the shared input fields
 * first: single-series methods use InStatisticalDataTable, and SPC_Trend uses
 * InStatisticalSumDataTable with InDataName. Each public method traps exceptions and reports
 * failure as false with null outputs.
 */
using System;
using System.Data;
using System.Xml;
using System.Drawing;

namespace ASPNet_Drawing
{
    /// <summary>
    /// The input fields are public and are read by every chart method, so they must be set before a
    /// call. After the parameterless constructor they are null and zero. A single-table method then
    /// fails on InStatisticalDataTable.Rows, lands in its catch and returns false; GXNL_Analysis
    /// tests for null first and returns false.
    /// </summary>
    public class StatisticalFunction
    {
        /*声明数据表格，用于存放统计数据*/
        /*用于存放统一统计的数据*/
        public DataTable InStatisticalDataTable;
        /*用于存放多组数据统计数据*/
        public DataTable[] InStatisticalSumDataTable;
        /*表示统计数据在数据表格中的列的位置，从0开始*/
        public int InStatisticalDataColumnCount;
        /////////////////////波浪图专用////////////////////
        /*用于存放多组数据统计的名称*/
        public string[] InDataName;

        /*无参构造函数*/
        public StatisticalFunction()
        { 
        }
        /*单组数据情况下的构造函数*/
        public StatisticalFunction(DataTable InTable, int DataColumnCount)
        {
            // The column index is zero-based and names the numeric data column. SPC_H, SPC_Pie,
            // SPC_PL and SPC_Trend also read index-1 as the label, so the index must be at least 1
            // for them. SPC_P and SPC_NP also read index+1.
            InStatisticalDataTable = InTable;
            InStatisticalDataColumnCount = DataColumnCount;
        }

        /*多组数据情况下的构造函数*/
        public StatisticalFunction(DataTable[] InTable, int DataColumnCount)
        {
            // This form feeds SPC_Trend, which draws one series per table. InDataName stays null
            // here, so SPC_Trend titles the series "数据系列1", "数据系列2" and so on.
            InStatisticalSumDataTable = InTable;
            InStatisticalDataColumnCount = DataColumnCount;
        }
        
        /////////////////////波浪图专用////////////////////
        /*多组数据情况下的构造函数*/
        public StatisticalFunction(DataTable[] InTable, int DataColumnCount,string[] DataName)
        {
            // InDataName[k] titles series k in SPC_Trend, and a null entry falls back to the
            // numbered default. If the array is shorter than InTable, indexing it throws inside
            // SPC_Trend, which then returns false.
            InStatisticalSumDataTable = InTable;
            InStatisticalDataColumnCount = DataColumnCount;
            InDataName = DataName;
        }
        
        ///<summary>
        ///<para>功能：控制图-均值极差控制图</para>
        ///</summary>
        ///<param name="Group_Count">组数设置</param>
        ///<param name="X_Didts">X轴精度</param>
        ///<param name="R_Didts">R轴精度</param>
        ///<param name="Up_Paramert">上控制限</param>
        ///<param name="Down_Paramert">下控制限</param>
        ///<param name="Out_XmlDataDocument_X">均值图表数据XML形式返回值</param>
        ///<param name="Out_XmlDataDocument_R">极差图表数据XML形式返回值</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks></remarks>
        public bool SPC_XR(int Group_Count, int X_Didts, int R_Didts, double Up_Paramert, double Down_Paramert, out XmlDataDocument Out_XmlDataDocument_X, out XmlDataDocument Out_XmlDataDocument_R)
        {
            // The table is split into consecutive subgroups of Group_Count rows, in row order.
            // There are DataCount / Group_Count (integer division) subgroups, and rows left over
            // are ignored. For example, 10 rows with Group_Count 4 give groups of rows 0-3 and
            // 4-7, and rows 8 and 9 are dropped.
            try
            {
                // A subgroup needs at least two values for a range, and the parameter lookup below
                // uses row Group_Count - 2, which would be negative for 1 or less.
                if (Group_Count < 2)
                {
                    Out_XmlDataDocument_X = null;
                    Out_XmlDataDocument_R = null;
                    return false;
                }
                // Capping changes both the subgroup size used for grouping and the parameter row,
                // which is at most 23. A request for 30 therefore groups by 25 rows.
                if (Group_Count > 25)
                {
                    Group_Count = 25;
                }

                /*统计X数据表格中总数据点数*/
                int DataCount = InStatisticalDataTable.Rows.Count;

                /*分组将第InStatisticalDataColumnCount列的数据把它放入
                    数组x[InStatisticalDataTable.Rows.Count/Group_Count][Group_Count]中,
                    再把x[DataCount/Group_Count][Group_Count]求和后以Group_Count*/
                double TemInformation = 0;
                /*临时数据*/
                double Max = 0;
                double Min = 0;
                double Ave = 0;
                double sum_ave = 0;
                double sum_R = 0;
                double UCL = 0;
                double LCL = 0;
                double CL_R = 0;
                double UCL_R = 0;
                double LCL_R = 0;

                // ChangeDateTableToXML takes an array of series tables, so each single-series
                // chart wraps its one table in a one-element array.
                DataTable[] ChartInfoTable_X = new DataTable[1];
                DataTable[] ChartInfoTable_R = new DataTable[1];
                ChartInfoTable_X[0] = new ChangeTableToXML().CreateChartdataDataTable();
                ChartInfoTable_R[0] = new ChangeTableToXML().CreateChartdataDataTable();

                DataRow NewDataRow;
                /*分组算法*/
                for (int i = 0; i < DataCount / Group_Count; i++)
                {
                    TemInformation = 0;
                    // Max and Min are seeded from the first value of the subgroup rather than 0.
                    // Otherwise a group of all-positive values would keep Min at 0. The inner loop
                    // revisits that value at j = 0, which leaves both unchanged.
                    Max = double.Parse(InStatisticalDataTable.Rows[i * Group_Count][InStatisticalDataColumnCount].ToString());
                    Min = double.Parse(InStatisticalDataTable.Rows[i * Group_Count][InStatisticalDataColumnCount].ToString());
                    for (int j = 0; j < Group_Count; j++)
                    {
                        // Each cell is parsed from its ToString text. An empty cell (DBNull gives
                        // "") or non-numeric text makes double.Parse throw, and the catch turns
                        // that into a false return.
                        TemInformation = TemInformation + double.Parse(InStatisticalDataTable.Rows[i * Group_Count+j][InStatisticalDataColumnCount].ToString());
                        Max = Max < double.Parse(InStatisticalDataTable.Rows[i * Group_Count + j][InStatisticalDataColumnCount].ToString()) ? double.Parse(InStatisticalDataTable.Rows[i * Group_Count + j][InStatisticalDataColumnCount].ToString()) : Max;
                        Min = Min > double.Parse(InStatisticalDataTable.Rows[i * Group_Count + j][InStatisticalDataColumnCount].ToString()) ? double.Parse(InStatisticalDataTable.Rows[i * Group_Count + j][InStatisticalDataColumnCount].ToString()) : Min;
                    }
                    // Worked example: the subgroup 1, 3, 2, 6 with Group_Count 4 gives a mean of
                    // 12 / 4 = 3 and a range of 6 - 1 = 5.
                    TemInformation = TemInformation / Group_Count;
                    double temp_Double = Max - Min;
                    /*计算i组和x均值平均值*/
                    sum_ave = sum_ave + TemInformation;
                    // The running totals take the unrounded mean and range. Rounding to X_Didts
                    // and R_Didts below affects only the plotted points, not the centre lines.
                    sum_R = sum_R + temp_Double;


                    /*将均值和极差数据保存到数据表格中*/
                    TemInformation = Math.Round(TemInformation, X_Didts);
                    // x_Text is the 1-based subgroup number, and y is stored as text in both
                    // series. Every point is made visible and red.
                    NewDataRow = ChartInfoTable_X[0].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["y"] = TemInformation.ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = "Red";
                    ChartInfoTable_X[0].Rows.Add(NewDataRow);
                    // The range series is rounded with its own precision, R_Didts, independent of
                    // the mean series.
                    temp_Double = Math.Round(temp_Double, R_Didts);
                    NewDataRow = ChartInfoTable_R[0].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["y"] = temp_Double.ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = "Red";
                    ChartInfoTable_R[0].Rows.Add(NewDataRow);
                }
                // AcceptChanges commits the added rows as Unchanged before the tables are
                // converted.
                ChartInfoTable_X[0].AcceptChanges();
                ChartInfoTable_R[0].AcceptChanges();

                /*读取X-R图需要的参数*/
                Xml_Spc_Param TemXml_Spc_Param = new Xml_Spc_Param();

                // The parameter table is indexed by position, so Group_Count 2 reads row 0 and
                // Group_Count 25 reads row 23. The cast expects the A2, D4 and D3 cells to be
                // boxed doubles; any other stored type makes the cast throw and the method return
                // false.
                double TemA2 = (double)TemXml_Spc_Param.Tables["ChartParameter"].Rows[Group_Count - 2]["A2"];
                double TemD4 = (double)TemXml_Spc_Param.Tables["ChartParameter"].Rows[Group_Count - 2]["D4"];
                double TemD3 = (double)TemXml_Spc_Param.Tables["ChartParameter"].Rows[Group_Count - 2]["D3"];

                /*计算均值图和全距图上下控制限*/
                Ave = Math.Round(sum_ave / (DataCount / Group_Count), X_Didts);
                // Max is reused here to hold the average range. With fewer rows than Group_Count
                // the divisor is 0 and no subgroup was summed, so this is a double 0/0 and yields
                // NaN rather than throwing. The method then returns true with NaN limits.
                Max = Math.Round(sum_R / (DataCount / Group_Count), R_Didts);

                // The limits use the already rounded grand mean and average range. For example, a
                // mean of 10, an average range of 4 and an A2 of 0.5 give UCL 12 and LCL 8.
                UCL = Math.Round(Ave + TemA2 * Max, X_Didts);
                LCL = Math.Round(Ave - TemA2 * Max, X_Didts);
                // Caller-supplied limits replace the computed mean-chart limits only when the two
                // values differ. Passing an equal pair, such as 0 and 0, keeps the computed ones.
                if (Up_Paramert != Down_Paramert)
                {
                    UCL = Up_Paramert;
                    LCL = Down_Paramert;
                }
                // The range-chart limits come only from D4 and D3 times the average range, and the
                // override above never touches them.
                UCL_R = Math.Round(TemD4 * Max, R_Didts);
                LCL_R = Math.Round(TemD3 * Max, R_Didts);


                // Each chart gets one settings row, whose cl, ucl and lcl hold the centre line and
                // limits as text beside the constant title, shape and size.
                DataTable ChartSetTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();
                NewDataRow = ChartSetTable_X.NewRow();
                NewDataRow["title"] = "均值控制图的数据";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                NewDataRow["cl"] = Ave.ToString();
                NewDataRow["ucl"] = UCL.ToString();
                NewDataRow["lcl"] = LCL.ToString();
                ChartSetTable_X.Rows.Add(NewDataRow);

                DataTable ChartSetTable_R = new ChangeTableToXML().CreateChartdataislandDataTable();
                NewDataRow = ChartSetTable_R.NewRow();
                NewDataRow["title"] = "极差控制图的数据";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                NewDataRow["cl"] = Max.ToString();
                NewDataRow["ucl"] = UCL_R.ToString();
                NewDataRow["lcl"] = LCL_R.ToString();
                ChartSetTable_R.Rows.Add(NewDataRow);

                // The mean chart and the range chart become two separate XML documents, each
                // pairing one settings table with its one series.
                Out_XmlDataDocument_X = new ChangeTableToXML().ChangeDateTableToXML(ChartSetTable_X, ChartInfoTable_X);
                Out_XmlDataDocument_R = new ChangeTableToXML().ChangeDateTableToXML(ChartSetTable_R, ChartInfoTable_R);

                return true;
            }
            catch(Exception e)
            {
                // Any failure, including parse errors, a short parameter table or a bad cast,
                // clears both outputs and reports false.
                String str = e.ToString();
                Out_XmlDataDocument_X = null;
                Out_XmlDataDocument_R = null;
                return false;
            }
        }

        ///<summary>
        ///<para>功能：控制图-均值标准差控制图</para>
        ///</summary>
        ///<param name="Group_Count">组数设置</param>
        ///<param name="X_Didts">X轴精度</param>
        ///<param name="S_Didts">S轴精度</param>
        ///<param name="Up_Paramert">上控制限</param>
        ///<param name="Down_Paramert">下控制限</param>
        ///<param name="Out_XmlDataDocument_X">均值图表数据XML形式返回值</param>
        ///<param name="Out_XmlDataDocument_R">标准差图表数据XML形式返回值</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks></remarks>
        public bool SPC_XS(int Group_Count, int X_Didts, int S_Didts, double Up_Paramert, double Down_Paramert, out XmlDataDocument Out_XmlDataDocument_X, out XmlDataDocument Out_XmlDataDocument_R)
        {
            // Grouping matches SPC_XR: consecutive runs of Group_Count rows, with leftover rows
            // ignored. Here each subgroup yields a mean and a sample standard deviation, which
            // divides by Group_Count - 1.
            try
            {
                // Besides the parameter row index, this guard keeps the Group_Count - 1 divisor of
                // the standard deviation above zero.
                if (Group_Count < 2)
                {
                    Out_XmlDataDocument_X = null;
                    Out_XmlDataDocument_R = null;
                    return false;
                }
                // The cap limits both the subgroup size and the parameter row index, which is at
                // most 23.
                if (Group_Count > 25)
                {
                    Group_Count = 25;
                }

                /*统计X数据表格中总数据点数*/
                int DataCount = InStatisticalDataTable.Rows.Count;

                /*分组将第InStatisticalDataColumnCount列的数据把它放入
                    数组x[InStatisticalDataTable.Rows.Count/Group_Count][Group_Count]中,
                    再把x[DataCount/Group_Count][Group_Count]求和后以Group_Count*/
                double TemInformation = 0;/*存放每组的平均值*/
                double TemInformation_1 = 0;/*存放每组的离差平方*/
                double TemInformation_2 = 0;/*存放每组的离差平方和*/
                double CL_X_Sum = 0;
                double CL_S_Sum = 0;
                double CL_X = 0;
                double UCL = 0;
                double LCL = 0;
                double CL_S = 0;
                double UCL_S = 0;
                double LCL_S = 0;

                // Despite the _R name, this table carries the standard-deviation series.
                DataTable[] ChartInfoTable_X = new DataTable[1];
                DataTable[] ChartInfoTable_R = new DataTable[1];
                ChartInfoTable_X[0] = new ChangeTableToXML().CreateChartdataDataTable();
                ChartInfoTable_R[0] = new ChangeTableToXML().CreateChartdataDataTable();

                DataRow NewDataRow;
                /*分组算法*/
                for (int i = 0; i < DataCount / Group_Count; i++)
                {
                    /*计算每组平均值*/
                    TemInformation = 0;
                    // The mean is computed in a first pass because the second pass needs it to
                    // measure each value's deviation.
                    for (int j = 0; j < Group_Count; j++)
                    {
                        TemInformation = TemInformation + double.Parse(InStatisticalDataTable.Rows[i * Group_Count + j][InStatisticalDataColumnCount].ToString());
                    }
                    TemInformation = TemInformation / Group_Count;

                    /*计算每组标准差*/
                    TemInformation_1 = 0;
                    TemInformation_2 = 0;
                    for (int j = 0; j < Group_Count; j++)
                    {
                        TemInformation_1 = double.Parse(InStatisticalDataTable.Rows[i * Group_Count + j][InStatisticalDataColumnCount].ToString());
                        TemInformation_1 = TemInformation_1 - TemInformation;
                        TemInformation_1 = TemInformation_1 * TemInformation_1;
                        TemInformation_2 = TemInformation_2 + TemInformation_1;
                    }
                    // Worked example: the subgroup 2, 4, 6 has mean 4 and squared deviations 4 + 0
                    // + 4 = 8. Dividing by 3 - 1 gives 4, and the square root gives 2.
                    TemInformation_2 = Math.Pow(TemInformation_2 / (Group_Count - 1), 0.5);

                    /*计算所有组的平均值和总标准差*/
                    CL_X_Sum = CL_X_Sum + TemInformation;
                    // As in SPC_XR, the totals receive unrounded values; only the plotted points
                    // are rounded.
                    CL_S_Sum = CL_S_Sum + TemInformation_2;

                    /*将均值和标准差数据保存到数据表格中*/
                    TemInformation = Math.Round(TemInformation, X_Didts);
                    NewDataRow = ChartInfoTable_X[0].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["y"] = TemInformation.ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = "Red";
                    ChartInfoTable_X[0].Rows.Add(NewDataRow);
                    // The standard deviation is rounded to S_Didts only after it has been added to
                    // CL_S_Sum.
                    TemInformation_2 = Math.Round(TemInformation_2, S_Didts);
                    NewDataRow = ChartInfoTable_R[0].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["y"] = TemInformation_2.ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = "Red";
                    ChartInfoTable_R[0].Rows.Add(NewDataRow);
                }
                ChartInfoTable_X[0].AcceptChanges();
                ChartInfoTable_R[0].AcceptChanges();

                /*读取X-S图需要的参数*/
                Xml_Spc_Param TemXml_Spc_Param = new Xml_Spc_Param();

                // Row Group_Count - 2 of the same parameter table supplies A3, B3 and B4, which
                // must be stored as doubles for the casts to succeed.
                double TemA3 = (double)TemXml_Spc_Param.Tables["ChartParameter"].Rows[Group_Count - 2]["A3"];
                double TemB3 = (double)TemXml_Spc_Param.Tables["ChartParameter"].Rows[Group_Count - 2]["B3"];
                double TemB4 = (double)TemXml_Spc_Param.Tables["ChartParameter"].Rows[Group_Count - 2]["B4"];

                /*计算均值图和标准差图上下控制限*/
                CL_X = Math.Round(CL_X_Sum / (DataCount / Group_Count), X_Didts);
                // CL_S is the mean of the subgroup standard deviations. It drives both the
                // mean-chart limits and the standard-deviation chart's centre and limits.
                CL_S = Math.Round(CL_S_Sum / (DataCount / Group_Count), S_Didts);

                // For example, with CL_X 10, CL_S 2 and an A3 of 1.5, the limits are 13 and 7,
                // each rounded to X_Didts.
                UCL = Math.Round(CL_X + TemA3 * CL_S, X_Didts);
                LCL = Math.Round(CL_X - TemA3 * CL_S, X_Didts);
                // As in SPC_XR, distinct caller limits replace only the mean-chart limits.
                if (Up_Paramert != Down_Paramert)
                {
                    UCL = Up_Paramert;
                    LCL = Down_Paramert;
                }
                // The standard-deviation limits scale CL_S by B4 and B3 and are never overridden.
                UCL_S = Math.Round(TemB4 * CL_S, S_Didts);
                LCL_S = Math.Round(TemB3 * CL_S, S_Didts);


                DataTable ChartSetTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();
                NewDataRow = ChartSetTable_X.NewRow();
                NewDataRow["title"] = "均值控制图的数据";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                NewDataRow["cl"] = CL_X.ToString();
                NewDataRow["ucl"] = UCL.ToString();
                NewDataRow["lcl"] = LCL.ToString();
                ChartSetTable_X.Rows.Add(NewDataRow);

                DataTable ChartSetTable_R = new ChangeTableToXML().CreateChartdataislandDataTable();
                NewDataRow = ChartSetTable_R.NewRow();
                NewDataRow["title"] = "标准偏差控制图的数据";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                NewDataRow["cl"] = CL_S.ToString();
                NewDataRow["ucl"] = UCL_S.ToString();
                NewDataRow["lcl"] = LCL_S.ToString();
                ChartSetTable_R.Rows.Add(NewDataRow);

                // The mean-chart document and the standard-deviation document are built
                // separately, each from one settings row and one series.
                Out_XmlDataDocument_X = new ChangeTableToXML().ChangeDateTableToXML(ChartSetTable_X, ChartInfoTable_X);
                Out_XmlDataDocument_R = new ChangeTableToXML().ChangeDateTableToXML(ChartSetTable_R, ChartInfoTable_R);

                return true;
            }
            catch
            {
                // Both outputs are cleared on any exception so callers can rely on null with
                // false.
                Out_XmlDataDocument_X = null;
                Out_XmlDataDocument_R = null;
                return false;
            }
        }

        ///<summary>
        ///<para>功能：控制图-不合格品率控制图</para>
        ///</summary>
        ///<param name="Out_XmlDataDocument_P">不合格品率控制图的数据</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks></remarks>
        public bool SPC_P(out XmlDataDocument Out_XmlDataDocument_P)
        {
            // Each row is one sample. Column c (InStatisticalDataColumnCount) is read as the
            // denominator and column c+1 as the numerator of that row's ratio. The overall ratio
            // is the sum of column c+1 divided by the sum of column c. Every row is its own point,
            // with no grouping.
            try
            {
                /*统计表格数据总组数*/
                int DataCount = InStatisticalDataTable.Rows.Count;
                double TemInformation_Array = 0;
                double TemInformation_Sum_All = 0;
                double TemInformation_Sum = 0;
                double UCL = 0;
                double LCL = 0;
                double Average_Num = 0;

                // Three series in fixed order: table 0 holds the per-point upper limits, table 1
                // the ratios and table 2 the per-point lower limits. The settings rows below
                // follow the same order.
                DataTable[] TempTable_Array = new DataTable[3];
                TempTable_Array[0] = new ChangeTableToXML().CreateChartdataDataTable();
                TempTable_Array[1] = new ChangeTableToXML().CreateChartdataDataTable();
                TempTable_Array[2] = new ChangeTableToXML().CreateChartdataDataTable();

                DataRow NewDataRow;
                
                /*求所有组员的平均值和合格品数的平均值*/
                for (int i = 0; i < DataCount; i++)
                {
                    // First pass: the totals of both columns over all rows, needed before any
                    // point's limits can be computed.
                    TemInformation_Sum = TemInformation_Sum + double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString());
                    TemInformation_Sum_All = TemInformation_Sum_All + double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount + 1].ToString());
                }
                // Worked example: rows (100, 5) and (200, 8) give 13 / 300, or about 0.0433.
                Average_Num = TemInformation_Sum_All / TemInformation_Sum;

                /*分组算法*/
                for (int i = 0; i < DataCount; i++)
                {
                    // Each row's sums are reset, so the variables hold only that row's denominator
                    // and numerator.
                    TemInformation_Sum_All = 0;
                    TemInformation_Array = 0;
                    UCL = 0;
                    LCL = 0;
                    TemInformation_Sum_All = TemInformation_Sum_All + double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString());
                    TemInformation_Array = TemInformation_Array + double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount + 1].ToString());
                    // This row's ratio: 5 / 100 = 0.05 for the first example row. A zero
                    // denominator gives an infinite or NaN value from double division rather than
                    // an exception.
                    TemInformation_Array = TemInformation_Array / TemInformation_Sum_All;
                    // The limits depend on each row's own denominator, so they vary from point to
                    // point. For the first example row, sqrt(0.0433 × 0.9567 / 100) is about
                    // 0.0204, so UCL is about 0.0433 + 0.0611 = 0.1044.
                    UCL = Average_Num + 3 * Math.Pow(Average_Num * (1 - Average_Num) / TemInformation_Sum_All, 0.5);
                    LCL = Average_Num - 3 * Math.Pow(Average_Num * (1 - Average_Num) / TemInformation_Sum_All, 0.5);
                    // For the example row the lower limit is negative (about -0.0178), so it is
                    // clamped to 0.
                    if (LCL < 0)
                    {
                        LCL = 0;
                    }
                    ////将数据保存到数据表格中


                    NewDataRow = TempTable_Array[0].NewRow();
                    // All three series share the 1-based row number as x, so the limits and the
                    // ratio line up point by point.
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["y"] = UCL.ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = "Red";
                    TempTable_Array[0].Rows.Add(NewDataRow);

                    NewDataRow = TempTable_Array[1].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["y"] = TemInformation_Array.ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = "Red";
                    TempTable_Array[1].Rows.Add(NewDataRow);

                    NewDataRow = TempTable_Array[2].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["y"] = LCL.ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = "Red";
                    TempTable_Array[2].Rows.Add(NewDataRow);
                }
                // Each of the three series tables is committed before conversion.
                TempTable_Array[0].AcceptChanges();
                TempTable_Array[1].AcceptChanges();
                TempTable_Array[2].AcceptChanges();

                // Each settings row carries only the overall ratio in cl. The limits travel as
                // their own series, because they differ per point, so ucl and lcl are left unset.
                DataTable ChartSet = new ChangeTableToXML().CreateChartdataislandDataTable();

                NewDataRow = ChartSet.NewRow();
                NewDataRow["title"] = "不合格品率控制图的上控制限";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                NewDataRow["cl"] = Average_Num.ToString();
                ChartSet.Rows.Add(NewDataRow);

                NewDataRow = ChartSet.NewRow();
                NewDataRow["title"] = "不合格品率控制图的数据系列";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                NewDataRow["cl"] = Average_Num.ToString();
                ChartSet.Rows.Add(NewDataRow);

                NewDataRow = ChartSet.NewRow();
                NewDataRow["title"] = "不合格品率控制图的下控制限";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                NewDataRow["cl"] = Average_Num.ToString();
                ChartSet.Rows.Add(NewDataRow);

                // The settings table and the three series become one XML document.
                Out_XmlDataDocument_P = new ChangeTableToXML().ChangeDateTableToXML(ChartSet, TempTable_Array);

            }
            catch
            {
                // Any exception, including a missing c+1 column or an unparsable cell, yields null
                // and false.
                Out_XmlDataDocument_P = null;
                return false;
            }
            return true;
        }
        
        ///<summary>
        ///<para>功能：控制图-不合格品数控制图</para>
        ///</summary>
        ///<param name="Out_XmlDataDocument_NP">不合格品数控制图的数据</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks></remarks>
        public bool SPC_NP(out XmlDataDocument Out_XmlDataDocument_NP)
        {
            // Column c is read as each row's sample size and column c+1 as its count. Only the
            // counts are plotted, one point per row. The centre line is the average count per row,
            // and the limits use the overall proportion of counts to sample sizes.
            try
            {
                /*统计X数据表格中总数据点数*/
                int DataCount = InStatisticalDataTable.Rows.Count;
                double TemInformation_1 = 0;
                double TemInformation_2 = 0;
                double TemInformation_Sum_All = 0;
                double TemInformation_Sum = 0;
                double UCL = 0;
                double LCL = 0;
                double CL = 0;
                double Sum_X = 0;

                DataTable[] TempTable = new DataTable[1];
                TempTable[0] = new ChangeTableToXML().CreateChartdataDataTable();

                DataRow NewDataRow;

                /*求所有组员的平均值和合格品数的平均值*/
                for (int i = 0; i < DataCount; i++)
                {
                    // Both cells are parsed from text, so an empty or non-numeric cell throws and
                    // the method returns false.
                    TemInformation_1 = double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString());
                    TemInformation_2 = double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount + 1].ToString());
                    TemInformation_Sum_All = TemInformation_Sum_All + TemInformation_1;
                    TemInformation_Sum = TemInformation_Sum + TemInformation_2;
                    ////将数据保存到数据表格中


                    NewDataRow = TempTable[0].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    // The plotted y is the raw column c+1 value, not a ratio.
                    NewDataRow["y"] = TemInformation_2.ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = "Red";
                    TempTable[0].Rows.Add(NewDataRow);
                }
                // The series is committed before the limits are derived from the totals gathered
                // in the same loop.
                TempTable[0].AcceptChanges();

                /*求P平均*/
                Sum_X = TemInformation_Sum / TemInformation_Sum_All;
                /*计算NP图上下控制限*/

                CL = TemInformation_Sum / DataCount;
                // Worked example: rows (50, 2) and (50, 4) give a proportion of 6 / 100 = 0.06 and
                // CL = 6 / 2 = 3. sqrt(3 × 0.94) is about 1.679, so UCL is about 8.04 and LCL
                // about -2.04.
                UCL = CL + 3 * Math.Pow(CL * (1 - Sum_X), 0.5);
                LCL = CL - 3 * Math.Pow(CL * (1 - Sum_X), 0.5);
                // Negative lower limits, like the -2.04 in the example, are clamped to 0.
                if (LCL < 0)
                {
                    LCL = 0;
                }

                // One settings row carries CL, UCL and LCL as text for the single series.
                DataTable ChartSet = new ChangeTableToXML().CreateChartdataislandDataTable();

                NewDataRow = ChartSet.NewRow();
                NewDataRow["title"] = "不合格品数控制图的数据";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                NewDataRow["cl"] = CL.ToString();
                NewDataRow["ucl"] = UCL.ToString();
                NewDataRow["lcl"] = LCL.ToString();
                ChartSet.Rows.Add(NewDataRow);

                // The one settings row and one series form the output document.
                Out_XmlDataDocument_NP = new ChangeTableToXML().ChangeDateTableToXML(ChartSet, TempTable);

            }
            catch
            {
                Out_XmlDataDocument_NP = null;
                return false;
            }
            return true;
        }
        
        ///<summary>
        ///<para>功能：水平分析</para>
        ///</summary>
        ///<param name="Out_XmlDataDocument_H">水平分析的数据</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks>目前功能：没有实现对每组数据的判断。它囊括了统计数据量字段选取的权限，但是并未定义数据统计的标准数量（即不落后20点统计与不落后30点统计数据都在这里统计）</remarks>
        public bool SPC_H(out XmlDataDocument Out_XmlDataDocument_H)
        {
            // Passes the table through as a labelled series: column c-1 is each point's legend and
            // column c its y. The y text is copied without parsing, so non-numeric values are not
            // rejected here.
            try
            {
                /*统计X数据表格中总数据点数*/
                int DataCount = InStatisticalDataTable.Rows.Count;
                string name_X = "";
                string Information_Y = "";
                DataTable[] ChartInfoTable_X = new DataTable[1];
                ChartInfoTable_X[0] = new ChangeTableToXML().CreateChartdataDataTable();

                // GetColor(i) is called with the row index, giving each point its own colour.
                GenerateColor TemGenerateColor = new GenerateColor();
                DataRow NewDataRow;
                for (int i = 0; i < DataCount; i++)
                {
                    // The label column is c-1, so InStatisticalDataColumnCount 0 makes this index
                    // -1, which throws and returns false.
                    name_X = InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount - 1].ToString();
                    Information_Y = InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString();
                    
                    ////将数据保存到数据表格中
                    NewDataRow = ChartInfoTable_X[0].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["legend"] = name_X;
                    NewDataRow["y"] = Information_Y;
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = TemGenerateColor.GetColor(i).Name;
                    ChartInfoTable_X[0].Rows.Add(NewDataRow);
                }


                DataTable ChartSetTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();
                NewDataRow = ChartSetTable_X.NewRow();
                NewDataRow["title"] = "水平分析图的数据";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                // The settings row has no cl, ucl or lcl, because this chart has no centre line or
                // limits.
                ChartSetTable_X.Rows.Add(NewDataRow);

                Out_XmlDataDocument_H = new ChangeTableToXML().ChangeDateTableToXML(ChartSetTable_X, ChartInfoTable_X);
            }
            catch
            {
                Out_XmlDataDocument_H = null;
                return false;
            }

            return true;
        }
        
        ///<summary>
        ///<para>功能：饼图</para>
        ///</summary>
        ///<param name="Out_XmlDataDocument_Pie">饼图的数据</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks></remarks>
        public bool SPC_Pie(out XmlDataDocument Out_XmlDataDocument_Pie)
        {
            // Converts column c into percentage shares of its total, labelled by column c-1, with
            // one colour per slice.
            try
            {
                /*统计X数据表格中总数据点数*/
                int DataCount = InStatisticalDataTable.Rows.Count;
                string name_X = "";
                double Information_Y = 0;
                double Temp_Y = 0;
                DataTable[] ChartInfoTable_X = new DataTable[1];
                ChartInfoTable_X[0] = new ChangeTableToXML().CreateChartdataDataTable();

                DataRow NewDataRow;
                for (int i = 0; i < DataCount; i++)
                {
                    // A first pass totals the column, because each share needs the total before
                    // any slice is written.
                    Temp_Y = Temp_Y + double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString());
                }
                GenerateColor TemGenerateColor = new GenerateColor();
                for (int i = 0; i < DataCount; i++)
                {
                    name_X = InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount-1].ToString();
                    Information_Y = double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString());
                    // For example, values 1 and 3 give a total of 4 and shares of 25 and 75. A
                    // zero total makes this a double division by zero, giving NaN or infinity
                    // instead of an exception.
                    Information_Y = 100 * (Information_Y / Temp_Y);
                    ////将数据保存到数据表格中
                    NewDataRow = ChartInfoTable_X[0].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["legend"] = name_X;
                    // The "00.00" format pads to two integer digits and two decimals, so 5 becomes
                    // "05.00" and 25 becomes "25.00".
                    NewDataRow["y"] = Information_Y.ToString("00.00");
                    NewDataRow["visible"] = 1;
                    // Colours follow the row index, so slice i is always given GetColor(i)
                    // regardless of its value.
                    NewDataRow["color"] = TemGenerateColor.GetColor(i).Name;
                    ChartInfoTable_X[0].Rows.Add(NewDataRow);
                }


                DataTable ChartSetTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();
                NewDataRow = ChartSetTable_X.NewRow();
                NewDataRow["title"] = "饼图的数据";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                ChartSetTable_X.Rows.Add(NewDataRow);

                Out_XmlDataDocument_Pie = new ChangeTableToXML().ChangeDateTableToXML(ChartSetTable_X, ChartInfoTable_X);
            }
            catch
            {
                Out_XmlDataDocument_Pie = null;
                return false;
            }

            return true;
        }
        
        ///<summary>
        ///<para>功能：直方图</para>
        ///</summary>
        ///<param name="Out_XmlDataDocument_Bar">直方图的数据</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks></remarks>
        public bool SPC_Bar(out XmlDataDocument Out_XmlDataDocument_Bar)
        {
            // Builds a frequency histogram of column c. It derives a bin count from the row count,
            // splits [Min, Max] into equal-width bins, counts the values in each, and emits one
            // bar per bin, labelled with its lower edge.
            try { 
                /*统计X数据表格中总数据点数*/
                int DataCount = InStatisticalDataTable.Rows.Count;

                int TemGroupCount = 8;
                // The "000000" format rounds to a whole number before int.Parse. For 100 rows,
                // 3.32 × 2 = 6.64 becomes 7, giving 8 bins; 1 row gives 0 and 1 bin. With no rows
                // the logarithm is negative infinity, whose text int.Parse rejects, so the catch
                // returns false.
                double dd = 3.32 * Math.Log10(double.Parse(InStatisticalDataTable.Rows.Count.ToString()));
                TemGroupCount = 1 + int.Parse(dd.ToString("000000"));

                double Max = 0;
                double Min = 0;

                // The boolean result is not checked. It could only be false for an empty table,
                // which already failed at the bin count above.
                ReturnMaxAndMin(InStatisticalDataColumnCount, InStatisticalDataTable, out Max, out Min);

                int[] TemInfoArray = new int[TemGroupCount];



                /*分组算法，形成每组数组*/
                for (int i = 0; i < InStatisticalDataTable.Rows.Count; i++)
                {
                    for (int j = 0; j < TemGroupCount; j++)
                    {
                        // Bin j spans [Min + j·w, Min + (j+1)·w] with both ends inclusive, and
                        // break keeps a value in the first bin it fits. With Min 0, Max 16 and 8
                        // bins, w is 2, so 4 goes to bin 1, not bin 2. If Max equals Min, every
                        // value lands in bin 0.
                        if (Min + Math.Abs(j * (Max - Min) / TemGroupCount) <= double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString()) && double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString()) <= Min + Math.Abs((j + 1) * (Max - Min) / TemGroupCount))
                        {
                            TemInfoArray[j]++;
                            break;
                        }
                    }
                }

                DataTable[] ChartInfoTable_X = new DataTable[1];
                ChartInfoTable_X[0] = new ChangeTableToXML().CreateChartdataDataTable();

                DataRow NewDataRow;
                GenerateColor TemGenerateColor = new GenerateColor();
                /*放入数据表格*/
                for (int i = 0; i < TemGroupCount; i++)
                {
                    // The legend is each bin's lower edge, computed with the same formula as the
                    // counting test: 0, 2, 4, … in the example above.
                    double Dispart = Min + i * (Max - Min) / TemGroupCount;
                    NewDataRow = ChartInfoTable_X[0].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    NewDataRow["legend"] = Dispart.ToString();
                    NewDataRow["y"] = TemInfoArray[i].ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = TemGenerateColor.GetColor(i).Name;
                    ChartInfoTable_X[0].Rows.Add(NewDataRow);
                }


                DataTable ChartSetTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();
                NewDataRow = ChartSetTable_X.NewRow();
                NewDataRow["title"] = "直方图的数据";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                // The settings row's cl carries the data maximum found by ReturnMaxAndMin.
                NewDataRow["cl"] = Max.ToString();
                ChartSetTable_X.Rows.Add(NewDataRow);

                Out_XmlDataDocument_Bar = new ChangeTableToXML().ChangeDateTableToXML(ChartSetTable_X, ChartInfoTable_X);

            }
            catch
            {
                Out_XmlDataDocument_Bar = null;
                return false;
            }
            return true;
        }
        
        ///<summary>
        ///<para>功能：排列图</para>
        ///</summary>
        ///<param name="Out_XmlDataDocument_PL">排列图的数据</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks>目前功能：只能实现根据从大到小的权值排列图表，数据可根据外部参数定义图表数据列的列数</remarks>
        public bool SPC_PL(out XmlDataDocument Out_XmlDataDocument_PL) 
        {
            try
            {
                // Plots the rows in descending order of column c, with column c-1 as each bar's
                // legend and a colour per position.
                int count = InStatisticalDataTable.Rows.Count;

                // Sort builds a "<column name> DESC" expression for DataTable.Select. The order
                // therefore follows the column's data type: a string-typed column sorts as text,
                // so "9" comes before "10".
                DataRow[] DR = Sort(ref InStatisticalDataTable, InStatisticalDataColumnCount);

                DataTable[] ChartInfoTable_X = new DataTable[1];
                ChartInfoTable_X[0] = new ChangeTableToXML().CreateChartdataDataTable();

                DataRow NewDataRow;
                GenerateColor TemGenerateColor = new GenerateColor();
                /*放入数据表格*/
                for (int i = 0; i < count; i++)
                {
                    NewDataRow = ChartInfoTable_X[0].NewRow();
                    NewDataRow["x_Text"] = i + 1;
                    // The legend and value come from the sorted rows, while x_Text is the position
                    // after sorting, so bar 1 is always the largest.
                    NewDataRow["legend"] = DR[i][InStatisticalDataColumnCount-1].ToString();
                    NewDataRow["y"] = DR[i][InStatisticalDataColumnCount].ToString();
                    NewDataRow["visible"] = 1;
                    NewDataRow["color"] = TemGenerateColor.GetColor(i).Name;
                    ChartInfoTable_X[0].Rows.Add(NewDataRow);
                }


                DataTable ChartSetTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();
                NewDataRow = ChartSetTable_X.NewRow();
                NewDataRow["title"] = "排列图的数据";
                NewDataRow["shape"] = "3";
                NewDataRow["size"] = "12";
                ChartSetTable_X.Rows.Add(NewDataRow);

                Out_XmlDataDocument_PL = new ChangeTableToXML().ChangeDateTableToXML(ChartSetTable_X, ChartInfoTable_X);

            }
            catch
            {
                Out_XmlDataDocument_PL = null;
                return false;
            }
            return true;
        }
        
        ///<summary>
        ///<para>功能：波浪图</para>
        ///</summary>
        ///<param name="Out_XmlDataDocument_Trend">波浪图的数据</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks>目前功能：要求输入的每组数据有同样数量的字段数以及能对数据统计集合实现X字段的名称统一标准，同时还可以自定义每组数据的名称</remarks>
        public bool SPC_Trend(out XmlDataDocument Out_XmlDataDocument_Trend) 
        {
            try
            {
                // Each input table becomes one line series. Points are numbered 1..n within their
                // table, with column c-1 as the legend and column c as y. Each series gets a
                // settings row whose title comes from InDataName or a numbered default.
                int count = InStatisticalSumDataTable.Length;

                DataTable[] ChartInfoTable_X = new DataTable[count];
                DataRow NewDataRow;

                int count_2;
                string X_name;
                GenerateColor TemGenerateColor = new GenerateColor();

                for (int i = 0; i < count; i++)
                {
                    // Every series gets its own chartdata table, in the same order as
                    // InStatisticalSumDataTable, so series k pairs with settings row k.
                    ChartInfoTable_X[i] = new ChangeTableToXML().CreateChartdataDataTable();
                    count_2 = InStatisticalSumDataTable[i].Rows.Count;
                    for (int j = 0; j < count_2; j++)
                    {
                        // The label column is c-1, so each input table must have at least c+1
                        // columns or this index throws and the method returns false.
                        X_name = InStatisticalSumDataTable[i].Rows[j][InStatisticalDataColumnCount-1].ToString();
                        NewDataRow = ChartInfoTable_X[i].NewRow();
                        NewDataRow["x_Text"] = j + 1;
                        NewDataRow["legend"] = X_name;
                        NewDataRow["y"] = InStatisticalSumDataTable[i].Rows[j][InStatisticalDataColumnCount].ToString();
                        NewDataRow["visible"] = 1;
                        // The colour is chosen by series index i, not by point, so all points of
                        // one series share a colour.
                        NewDataRow["color"] = TemGenerateColor.GetColor(i).Name;
                        ChartInfoTable_X[i].Rows.Add(NewDataRow);
                    }
                    ////将数据保存到数据表格中
                    ChartInfoTable_X[i].AcceptChanges();
                }

                DataTable ChartSetTable_X = new ChangeTableToXML().CreateChartdataislandDataTable();

                int ids = 0;
                // The k loop runs over the same count as the series loop, keeping settings rows
                // aligned with series tables.
                for (int k = 0; k < count; k++)
                {
                    ids = k + 1;
                    NewDataRow = ChartSetTable_X.NewRow();
                    // A null InDataName and a null entry both fall back to "数据系列" plus the 1-based
                    // series number.
                    if (InDataName != null)
                    {
                        if (InDataName[k] != null)
                        {
                            NewDataRow["title"] = InDataName[k];
                        }
                        else
                        {
                            NewDataRow["title"] = "数据系列" + ids.ToString();
                        }
                    }
                    else
                    {
                        NewDataRow["title"] = "数据系列" + ids.ToString();
                    }
                    // The shape is the 1-based series number as text, so each series gets a
                    // different shape value.
                    NewDataRow["shape"] = ids.ToString();
                    NewDataRow["size"] = "12";
                    ChartSetTable_X.Rows.Add(NewDataRow);
                }
                // The settings rows are committed before conversion, just as each series table was
                // above.
                ChartSetTable_X.AcceptChanges();

                Out_XmlDataDocument_Trend = new ChangeTableToXML().ChangeDateTableToXML(ChartSetTable_X, ChartInfoTable_X);

            }
            catch
            {
                Out_XmlDataDocument_Trend = null;
                return false;
            }
            return true;
        }

        #region 公生统计工具
        /// <summary>
        /// <para>方法：公共取统计范围值</para>
        /// </summary>
        /// <param name="DataColumnCount">数据表格列序号</param>
        /// <param name="InDataTable">数据表格数据</param>
        /// <param name="Max">统计最大值</param>
        /// <param name="Min">统计最小值</param>
        /// <returns>是否实现统计最大值与最小值的布尔值</returns>
        /// <remarks></remarks>
        private bool ReturnMaxAndMin(int DataColumnCount, DataTable InDataTable, out double Max, out double Min)
        {
            // For a null or empty table, both outputs are set to 0 and false is returned.
            // Otherwise the first row seeds both extremes.
            if (InDataTable != null && InDataTable.Rows.Count > 0)
            {
                Min = double.Parse(InDataTable.Rows[0][DataColumnCount].ToString());
                Max = double.Parse(InDataTable.Rows[0][DataColumnCount].ToString());
                // The loop starts at row 0 again, which is harmless because that value already
                // equals both seeds. Any unparsable cell throws to the caller.
                for (int i = 0; i < InDataTable.Rows.Count; i++)
                {
                    double TemDouble = double.Parse(InDataTable.Rows[i][DataColumnCount].ToString());
                    Min = TemDouble < Min ? TemDouble : Min;
                    Max = TemDouble > Max ? TemDouble : Max;
                }
                return true;
            }
            else
            {
                // Out parameters must be assigned on every path, so the failure path reports 0 for
                // both values.
                Min = 0;
                Max = 0;
                return false;
            }

        }

        /// <summary>
        /// <para>方法：范围内最值判定</para>
        /// </summary>
        /// <param name="startColumnCount">数据表格列序号</param>
        /// <param name="InmyDataArray">绘图数据字符数组</param>
        /// <param name="shuLastMax">最大数据值</param>
        /// <param name="shuLastMin">最小数据值</param>
        /// <remarks></remarks>
        private void ReturnMaxAndMin(int startColumnCount, string[,] InmyDataArray, out double shuLastMax, out double shuLastMin)
        {
            // Scans every row, but only columns from startColumnCount to the last, for the largest
            // and smallest parsed values.
            string[,] myDataArray = InmyDataArray;

            int zrow;
            int zcol;

            zrow = myDataArray.GetUpperBound(0);
            zcol = myDataArray.GetUpperBound(1);

            // GetUpperBound gives the last index, so adding 1 turns it into a count for the < loop
            // tests. A 3 × 4 array gives 3 and 4.
            zrow++;
            zcol++;

            shuLastMax = 0;
            shuLastMin = 0;

            for (int iRow = 0; iRow < zrow; iRow++)
            {
                for (int iCol = startColumnCount; iCol < zcol; iCol++)
                {
                    // The first cell visited, [0, startColumnCount], seeds both extremes. If
                    // startColumnCount is past the last column, nothing is visited and both stay
                    // 0.
                    if (iRow == 0 && iCol == startColumnCount)
                    {
                        shuLastMax = double.Parse(myDataArray[iRow, iCol].ToString());
                        shuLastMin = double.Parse(myDataArray[iRow, iCol].ToString());
                    }
                    else
                    {
                        if (shuLastMax < double.Parse(myDataArray[iRow, iCol].ToString()))
                        {
                            shuLastMax = double.Parse(myDataArray[iRow, iCol].ToString());
                        }
                        if (shuLastMin > double.Parse(myDataArray[iRow, iCol].ToString()))
                        {
                            shuLastMin = double.Parse(myDataArray[iRow, iCol].ToString());
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// <para>方法：数组排序</para>
        /// </summary>
        /// <param name="list">整型数组</param>
        /// <remarks></remarks>
        private void Sort(int[] list)
        {
            int i, j, tmp;
            bool flag = false;
            // This is an ascending bubble sort that stops early. flag starts false so the first
            // pass runs. Each pass sets flag to true, and any swap sets it back to false; a pass
            // with no swaps ends the sort.
            for (j = 1; j < list.Length && (!flag); j++)
            {
                flag = true;
                for (i = 0; i < (list.Length - j); i++)
                {
                    // Each pass moves the largest remaining value to the end, which is why the
                    // inner bound shrinks by j. For example, [3, 1, 2] becomes [1, 2, 3] in pass
                    // 1, and pass 2 makes no swap and stops.
                    if (list[i] > list[i + 1])
                    {
                        flag = false;
                        tmp = list[i];
                        list[i] = list[i + 1];
                        list[i + 1] = tmp;
                    }
                }
            }
        }

        /// <summary>
        /// <para>方法：数据行降序排序</para>
        /// </summary>
        /// <param name="NeedSortedDataTable">需要进行排序的数据集</param>
        /// <param name="column">提供排序依据的数据列的列序号</param>
        /// <returns>排序之后的数据行</returns>
        /// <remarks></remarks>
        private DataRow[] Sort(ref DataTable NeedSortedDataTable,int column)
        {
            // The column is addressed by name inside a Select sort expression, so the ordering is
            // done by DataTable, using the column's own type.
            string strSort = NeedSortedDataTable.Columns[column].ColumnName + " DESC";
            // A null filter selects all current rows. The table itself is not reordered; only the
            // returned array is.
            DataRow[] drr = NeedSortedDataTable.Select(null, strSort);
            return drr;
        }

        /// <summary>
        /// <para>方法：临时最大值选取法</para>
        /// </summary>
        /// <param name="intempDouble">需要选取最值的双精度数组</param>
        /// <returns>数组中的最大数据</returns>
        /// <remarks></remarks>
        private double functionMax(double[] intempDouble)
        {
            // An empty array returns 0, because the loop never runs.
            double functionreturn_temp = 0;

            for (int Number = 0; Number < intempDouble.Length; Number++)
            {
                // The first element seeds the maximum, so all-negative arrays return their true
                // maximum rather than 0.
                if (Number == 0)
                {
                    functionreturn_temp = intempDouble[Number];
                }
                else
                {
                    if (functionreturn_temp < intempDouble[Number])
                    {
                        functionreturn_temp = intempDouble[Number];
                    }
                }
            }
            return functionreturn_temp;
        }
        #endregion

        #region GXNL极限状态图
        #region 过程能力分析系统输出数据
        ///<summary>
        ///<para>功能：过程能力分析系统输出数据（极限状态图）</para>
        ///</summary>
        ///<param name="UP_Param">上标准范围</param>
        ///<param name="Down_Param">下标准范围</param>
        ///<param name="ParamDigits">精度</param>
        ///<param name="Out_XmlDataDocument">绘图数据XML输出结果</param>
        ///<param name="Out_ParamList">生成的统计数值</param>
        ///<returns>是否生成图表数据成功的布尔值</returns>
        ///<remarks></remarks>
        public bool GXNL_Analysis(double UP_Param, double Down_Param, int ParamDigits, out XmlDataDocument Out_XmlDataDocument, out string[] Out_ParamList)
        {

            #region 隔行扫描统计过程
            //注释: 存放全部统计数据
            //分析过程：ParamList[0]=数据平均值Average;
            //          ParamList[1]=数据范围极差Range;
            //          ParamList[2]=数据标准差（群部）Stdev;
            //          ParamList[3]=数据最大数值Maximum;
            //          ParamList[4]=数据最小数值Minimum;
            //          ParamList[5]=过程能力指数Cp=（上标准USL-下标准LSL）/（6*标准差Stdev）;
            //          ParamList[6]=过程能力指数Cpk=(1-K)*Cp;即（1-K）*过程能力指数Cp;
            //          ParamList[7]=上规格值USL;
            //          ParamList[8]=下规格值LSL;
            //          ParamList[9]=缺省值;
            //          ParamList[10]=缺省值;
            //          ParamList[11]=缺省值;
            #endregion

            #region 过程能力系数分析
            //--读写过程
            try
            {
                // Requires a non-empty input table and an upper specification above the lower one.
                // Otherwise it falls through to return false with both outputs null.
                if (this.InStatisticalDataTable != null && this.InStatisticalDataTable.Rows.Count > 0 && UP_Param > Down_Param)
                {
                    //生成统计Out_XmlDataDocument, Out_ParamList

                    //*******使用变量***********
                    string[] ParamList = new string[12];
                    double Temfloat = 0;
                    //*******使用变量***********


                    ParamList[0] = "0";
                    ParamList[1] = "0";
                    ParamList[2] = "0";
                    ParamList[3] = "0";
                    ParamList[4] = "0";
                    ParamList[5] = "0";
                    ParamList[6] = "0";
                    ParamList[7] = "0";
                    ParamList[8] = "0";
                    ParamList[9] = "0";
                    ParamList[10] = "0";
                    ParamList[11] = "0";

                    // The same array object is assigned again before the success return, so the
                    // values written below reach the caller.
                    Out_ParamList = ParamList;

                    Out_XmlDataDocument = new XmlDataDocument();

                    //--生成图表内容

                    #region 三种XML数据格式的生成安排
                    ///XmlDataDocument 数据内容存放结构
                    ///--数据部分一：ischart
                    ///--数据部分二：chartdata
                    ///--数据部分三：chartinfo

                    ///DataTable 数据内容存放结构
                    ///--数据部分一：TemDataTable（ischart）
                    ///--数据部分二：DataTable[]（chartdata链）
                    ///--数据部分三：DataRow（chartinfo）

                    //--绘制图像效果
                    //--正态分布效果的绘制--频数直方图正态分布曲线

                    //--采用二维数组形式储存数据，一共有五个数据链（按顺序排列）
                    //--数据链0-正态分布组
                    //--数据链1-频数直方图
                    //--数据链2-控制上限　一定具有两个坐标点(控制上限,0)
                    //--数据链3-目标值　　一定具有两个坐标点(控制目标值,0)
                    //--数据链4-控制下限　一定具有两个坐标点(控制下限,0)

                    //--对应引擎显示链（按顺序排列）
                    //--grp_normal(正态分布效果的绘制)
                    //--grp_mean(频数直方图的绘制)
                    //--grp_upper(控制上限)
                    //--grp_target(控制目标值)
                    //--grp_lower(控制下限)
                    #endregion

                    #region 数据链颜色设置
                    System.Drawing.Color[] MyColor = new System.Drawing.Color[5];
                    // The five colours are indexed by series number 0-4: curve, histogram, upper
                    // limit, target and lower limit.
                    MyColor[0] = System.Drawing.Color.BlueViolet;
                    MyColor[1] = System.Drawing.Color.Yellow;
                    MyColor[2] = System.Drawing.Color.Brown;
                    MyColor[3] = System.Drawing.Color.DeepPink;
                    MyColor[4] = System.Drawing.Color.Brown;
                    #endregion

                    #region 统计分布组绘图二维数组设置

                    //--计算统计分布组情况
                    int Grp_Datas = 8;

                    // The bin count uses the same rounding as SPC_Bar: 100 rows give 6.64, which
                    // rounds to 7, so 8 bins.
                    Double temGpr = 3.32 * Math.Log10(double.Parse(InStatisticalDataTable.Rows.Count.ToString()));
                    Grp_Datas = 1 + int.Parse(temGpr.ToString("000000"));

                    #region 数值分布组区域确定
                    Double TemGprDataMax = 0;
                    Double TemGprDataMin = 0;

                    //--通过默认数据集的DataTable绘图数据列计算本次处理对象上限
                    //--由于本方法特征要求具有统一性。
                    ReturnMaxAndMin(this.InStatisticalDataColumnCount, InStatisticalDataTable, out TemGprDataMax, out TemGprDataMin);

                    //--分组数据控制
                    Temfloat = Math.Round(TemGprDataMax, ParamDigits);
                    // Slots 3, 4 and 1 receive the maximum, minimum and range, each rounded to
                    // ParamDigits.
                    ParamList[3] = Temfloat.ToString();
                    Temfloat = Math.Round(TemGprDataMin, ParamDigits);
                    ParamList[4] = Temfloat.ToString();
                    temGpr = TemGprDataMax - TemGprDataMin;
                    Temfloat = Math.Round(temGpr, ParamDigits);
                    ParamList[1] = Temfloat.ToString();

                    //---存储统计结果
                    int[] TemInt = new int[Grp_Datas];

                    // The binning is identical to SPC_Bar: inclusive edges, and each value goes to
                    // the first bin that contains it.
                    for (int iRow = 0; iRow < InStatisticalDataTable.Rows.Count; iRow++)
                    {
                        for (int iCol = 0; iCol < Grp_Datas; iCol++)
                        {
                            if (TemGprDataMin + Math.Abs(iCol * (TemGprDataMax - TemGprDataMin) / Grp_Datas) <= double.Parse(InStatisticalDataTable.Rows[iRow][InStatisticalDataColumnCount].ToString()) && double.Parse(InStatisticalDataTable.Rows[iRow][InStatisticalDataColumnCount].ToString()) <= TemGprDataMin + Math.Abs((iCol + 1) * (TemGprDataMax - TemGprDataMin) / Grp_Datas))
                            {
                                TemInt[iCol] = TemInt[iCol] + 1;
                                break;
                            }
                        }
                    }

                    // The total of the bin counts is the divisor for the bin fractions. It equals
                    // the row count whenever every value fits a bin.
                    int TemTotalDatas = 0;
                    for (int i = 0; i < TemInt.Length; i++)
                    {
                        TemTotalDatas = TemTotalDatas + TemInt[i];
                    }
                    #endregion

                    #region 计算数据链特征信息
                    Double TemDouble2 = (TemGprDataMax + TemGprDataMin) / 2;
                    Double TemDouble3 = 0;
                    for (int i = 0; i < InStatisticalDataTable.Rows.Count; i++)
                    {
                        TemDouble3 = TemDouble3 + double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString());
                    }
                    // The arithmetic mean of column c over all rows. It is later used as the
                    // target x position and the curve's centre.
                    Double TemDouble4 = TemDouble3 / InStatisticalDataTable.Rows.Count;
                    #endregion

                    //-----------分组完毕-----------


                    //--开始装入DataTable[0]
                    string[,] TemstrArray = new string[2, Grp_Datas];
                    // Nine points for the bell curve, matching the nine sigma offsets computed
                    // below.
                    string[,] TemstrArray2 = new string[2, 9];

                    // The upper specification, the mean and the lower specification are cast to
                    // float, so their text in the limit series carries single precision.
                    float[] TemArray = new float[3];
                    TemArray[0] = (float)UP_Param;
                    TemArray[1] = (float)TemDouble4;
                    TemArray[2] = (float)Down_Param;

                    double[] TemArray2 = new double[Grp_Datas];
                    //--频数直方图数据
                    for (int iRow = 0; iRow < Grp_Datas; iRow++)
                    {
                        // As in SPC_Bar, each histogram point's x is its bin's lower edge and its
                        // y is the bin count.
                        double TemDispart = TemGprDataMin + iRow * (TemGprDataMax - TemGprDataMin) / Grp_Datas;
                        TemstrArray[0, iRow] = TemDispart.ToString();
                        TemstrArray[1, iRow] = TemInt[iRow].ToString();
                    }

                    double[] TemDouble5 = new double[InStatisticalDataTable.Rows.Count];
                    for (int i = 0; i < InStatisticalDataTable.Rows.Count; i++)
                    {
                        if (InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString() != "")
                        {
                            TemDouble5[i] = double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString());
                        }
                        else
                        {
                            TemDouble5[i] = 0;
                        }
                    }
                    //--计算平均值
                    Temfloat = Math.Round(TemDouble4, ParamDigits);
                    // Slot 0 receives the mean, rounded to ParamDigits.
                    ParamList[0] = Temfloat.ToString();

                    //--计算标准偏差Stdev
                    Double TemCaoDouble = 0;
                    Double pow2 = 0;
                    for (int i = 0; i < InStatisticalDataTable.Rows.Count; i++)
                    {
                        pow2 = pow2 + Math.Pow(double.Parse(InStatisticalDataTable.Rows[i][InStatisticalDataColumnCount].ToString()) - TemDouble4, 2);
                    }

                    // The standard deviation divides by the row count, not by n-1. For example,
                    // values 4, 6 and 8 give a mean of 6 and (4 + 0 + 4) / 3, about 2.667, so
                    // about 1.633.
                    TemCaoDouble = Math.Sqrt(pow2 / InStatisticalDataTable.Rows.Count);

                    Temfloat = Math.Round(TemCaoDouble, ParamDigits);
                    ParamList[2] = Temfloat.ToString();

                    //--计算过程能力指数Cp=（上标准USL-下标准LSL）/（6*标准差Stdev）
                    Double TemCp = (UP_Param - Down_Param) / (6 * TemCaoDouble);
                    // Worked example: USL 10, LSL 0 and a standard deviation of 1 give Cp = 10 /
                    // 6, about 1.667. A zero deviation makes this infinity, not an exception.
                    Temfloat = Math.Round(TemCp, ParamDigits);
                    ParamList[5] = Temfloat.ToString();

                    //--计算过程能力指数Cpk=(1-K)*Cp;
                    //--其中：K=|规格中心值-产品质量(特性值)平均值|*2/(上标准值-下标准值);
                    Double TemK = Math.Abs((TemDouble4 - (UP_Param + Down_Param) / 2)) * 2 / (UP_Param - Down_Param);
                    // With a mean of 6 in the same example, K = |6 − 5| × 2 / 10 = 0.2, so Cpk is
                    // 0.8 × 1.667, about 1.333. A mean outside the limits makes K exceed 1 and Cpk
                    // negative.
                    Double TemCpk = (1 - TemK) * TemCp;
                    Temfloat = Math.Round(TemCpk, ParamDigits);
                    ParamList[6] = Temfloat.ToString();

                    Temfloat = Math.Round(UP_Param, ParamDigits);
                    ParamList[7] = Temfloat.ToString();

                    Temfloat = Math.Round(Down_Param, ParamDigits);
                    ParamList[8] = Temfloat.ToString();

                    #region 正态分布数值计算
                    //--计算正态分布数组：平均值±0、0.5、1、2、3倍标准差共9个点
                    Double TemRange = TemGprDataMax - TemGprDataMin;
                    Double sigma = TemCaoDouble;

                    Single[] TemSingleArray = new Single[9];
                    Single[] TemSingleArray2 = new Single[9];

                    // The curve's x positions are the mean at 0, ±0.5, ±1, ±2 and ±3 standard
                    // deviations, ordered from left to right.
                    TemSingleArray[0] = (Single)(TemDouble4 - 3 * sigma);
                    TemSingleArray[1] = (Single)(TemDouble4 - 2 * sigma);
                    TemSingleArray[2] = (Single)(TemDouble4 - 1 * sigma);
                    TemSingleArray[3] = (Single)(TemDouble4 - 0.5 * sigma);
                    TemSingleArray[4] = (Single)(TemDouble4 + 0 * sigma);
                    TemSingleArray[5] = (Single)(TemDouble4 + 0.5 * sigma);
                    TemSingleArray[6] = (Single)(TemDouble4 + 1 * sigma);
                    TemSingleArray[7] = (Single)(TemDouble4 + 2 * sigma);
                    TemSingleArray[8] = (Single)(TemDouble4 + 3 * sigma);

                    Double[] Xiaou = new double[Grp_Datas];

                    for (int i = 0; i < Grp_Datas; i++)
                    {
                        // Each bin's share of all binned values. The cast to double keeps this
                        // from being integer division.
                        Xiaou[i] = (double)TemInt[i] / TemTotalDatas;
                    }
                    // The curve's peak height is the largest bin share, so the curve is drawn on
                    // the same scale as the tallest bar.
                    Double total = functionMax(Xiaou);

                    // Each height is the peak times exp(-k²/2) for the matching offset k: 3 gives
                    // exp(-4.5), 2 gives exp(-2), 1 gives exp(-0.5) and 0.5 gives exp(-0.125). The
                    // result is symmetric about index 4.
                    TemSingleArray2[0] = (Single)(total * Math.Exp(-4.5));
                    TemSingleArray2[1] = (Single)(total * Math.Exp(-2));
                    TemSingleArray2[2] = (Single)(total * Math.Exp(-0.5));
                    TemSingleArray2[3] = (Single)(total * Math.Exp(-0.125));

                    TemSingleArray2[4] = (Single)(total);
                    TemSingleArray2[5] = (Single)(total * Math.Exp(-0.125));

                    TemSingleArray2[6] = (Single)(total * Math.Exp(-0.5));
                    TemSingleArray2[7] = (Single)(total * Math.Exp(-2));
                    TemSingleArray2[8] = (Single)(total * Math.Exp(-4.5));

                    for (int iCol = 0; iCol < TemSingleArray.Length; iCol++)
                    {

                        //--获取正态分布数据
                        TemstrArray2[0, iCol] = TemSingleArray[iCol].ToString();
                        TemstrArray2[1, iCol] = TemSingleArray2[iCol].ToString();
                    }
                    #endregion

                    DataTable[] MyDataTable = new System.Data.DataTable[12];
                    MyDataTable[0] = new ChangeTableToXML().CreateChartdataDataTable();
                    // Series 0 is the bell curve: nine points, with x and y taken from the two
                    // rows of the 2 × 9 string array.
                    for (int i = 0; i < TemstrArray2.GetUpperBound(1) + 1; i++)
                    {
                        DataRow dr = MyDataTable[0].NewRow();
                        dr["x_Text"] = TemstrArray2[0, i].ToString();
                        dr["y"] = TemstrArray2[1, i].ToString();
                        dr["color"] = MyColor[0].Name;
                        MyDataTable[0].Rows.Add(dr);
                    }
                    MyDataTable[0].AcceptChanges();

                    MyDataTable[1] = new ChangeTableToXML().CreateChartdataDataTable();
                    // Series 1 is the histogram, with one point per bin taken from the 2 ×
                    // Grp_Datas array.
                    for (int i = 0; i < TemstrArray.GetUpperBound(1) + 1; i++)
                    {
                        DataRow dr = MyDataTable[1].NewRow();
                        dr["x_Text"] = TemstrArray[0, i].ToString();
                        dr["y"] = TemstrArray[1, i].ToString();
                        dr["color"] = MyColor[1].Name;
                        MyDataTable[1].Rows.Add(dr);
                    }
                    MyDataTable[1].AcceptChanges();

                    MyDataTable[2] = new ChangeTableToXML().CreateChartdataDataTable();
                    // Each limit series is a single point at (limit, 0) with visible "0" and its
                    // own legend. The upper limit uses UP_Param.
                    DataRow drUpper = MyDataTable[2].NewRow();
                    drUpper["legend"] = "上控制限";
                    drUpper["x_Text"] = TemArray[0].ToString();
                    drUpper["y"] = 0;
                    drUpper["color"] = MyColor[2].Name;
                    drUpper["visible"] = "0";
                    MyDataTable[2].Rows.Add(drUpper);
                    MyDataTable[2].AcceptChanges();

                    MyDataTable[3] = new ChangeTableToXML().CreateChartdataDataTable();
                    DataRow drTarget = MyDataTable[3].NewRow();
                    drTarget["legend"] = "目标值";
                    // The target marker sits at the data mean, not at the midpoint of the
                    // specification limits.
                    drTarget["x_Text"] = TemArray[1].ToString();
                    drTarget["y"] = 0;
                    drTarget["color"] = MyColor[3].Name;
                    drTarget["visible"] = "0";
                    MyDataTable[3].Rows.Add(drTarget);
                    MyDataTable[3].AcceptChanges();

                    MyDataTable[4] = new ChangeTableToXML().CreateChartdataDataTable();
                    DataRow drLower = MyDataTable[4].NewRow();
                    drLower["legend"] = "下控制限";
                    drLower["x_Text"] = TemArray[2].ToString();
                    drLower["y"] = 0;
                    drLower["color"] = MyColor[4].Name;
                    drLower["visible"] = "0";
                    MyDataTable[4].Rows.Add(drLower);
                    MyDataTable[4].AcceptChanges();

                    //--生成一个meta标签
                    DataTable TemDataTable = new ChangeTableToXML().CreateChartdataislandDataTable();

                    // The five settings rows are added in the same order as series 0-4: curve,
                    // histogram, upper limit, target, lower limit. Settings and series pair by
                    // position.
                    DataRow drT1 = TemDataTable.NewRow();
                    drT1["title"] = "正态分布曲线";
                    drT1["shape"] = "3";
                    drT1["size"] = "12";

                    DataRow drT2 = TemDataTable.NewRow();
                    drT2["title"] = "频数直方图";
                    drT2["shape"] = "1";
                    drT2["size"] = "12";

                    DataRow drT3 = TemDataTable.NewRow();
                    drT3["title"] = "上控制限";
                    drT3["shape"] = "6";
                    drT3["size"] = "12";

                    DataRow drT4 = TemDataTable.NewRow();
                    drT4["title"] = "目标值";
                    drT4["shape"] = "4";
                    drT4["size"] = "12";

                    DataRow drT5 = TemDataTable.NewRow();
                    drT5["title"] = "下控制限";
                    drT5["shape"] = "5";
                    drT5["size"] = "12";

                    TemDataTable.Rows.Add(drT1);
                    TemDataTable.Rows.Add(drT2);
                    TemDataTable.Rows.Add(drT3);
                    TemDataTable.Rows.Add(drT4);
                    TemDataTable.Rows.Add(drT5);
                    TemDataTable.AcceptChanges();

                    //--生成最终情况
                    Out_XmlDataDocument = new ChangeTableToXML().ChangeDateTableToXML(TemDataTable, MyDataTable);
                    // On success both outputs are set: the XML for the chart and the twelve
                    // statistics as rounded text.
                    Out_ParamList = ParamList;
                    return true;
                    #endregion
                }
                // Reached when the precondition fails, meaning a null or empty table or UP_Param
                // not above Down_Param.
                Out_XmlDataDocument = null;
                Out_ParamList = null;
                return false;
            }
            catch
            {
                // Any parse error or other exception in the analysis clears both outputs and
                // returns false.
                Out_XmlDataDocument = null;
                Out_ParamList = null;
                return false;
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
