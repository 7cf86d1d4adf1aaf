/*
 * Builds SPC chart images from raw sample data and returns them as Bitmap objects. Most methods
 * get chart data as XmlDataDocument objects from Spc_Data_Xml; DrawTrendChart gets it from
 * StatisticalFunction. The data is handed to a graph object by calling LoadAndSetGraph, then
 * SetGraphData, then DrawGraph, and the picture is read from its m_obBitmap field. The X-R, X-S
 * and p/np methods share Spc_XR_Graph2D for that step. Many methods then stack one or two chart
 * bitmaps above a statistics table from SPC_DrawTable on a new canvas, dispose the parts and
 * return the merged image. The caller owns whatever bitmap comes back.
 */
using System.Xml;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using ASPNet_Drawing.Table;

namespace ASPNet_Drawing
{
    /// <summary>
    /// All members are static except DrawTrendChart, which needs an instance of this class to be
    /// called.
    /// </summary>
    public class Spc_Draw
    {
        #region XR图

        # region Graph2D

        /// <summary>
        /// 画图，画指定的图形！
        /// </summary>
        /// <param name="Title">标题</param>
        /// <param name="XAxisLabel">X轴的坐标</param>
        /// <param name="YAxisLabel">Y轴的坐标</param>
        /// <param name="xmlDocument">XML文档</param>
        public static Bitmap Spc_XR_Graph2D(string Title, string XAxisLabel, string YAxisLabel, XmlDataDocument xmlDocument)
        {
            // This shared helper renders the X-R, X-S, p and np charts, so its sizing decides the
            // layout of every merged image built from it.
            Spc_XR_Graph2D graph = new Spc_XR_Graph2D();
            graph.HasXAxisLabel = true;
            graph.HasYAxisLabel = true;
            // The size is adjusted only after LoadAndSetGraph has run, so the halving works from
            // the height that call leaves. For example, 600 pixels become 300, which lets two
            // charts stack into a canvas twice one chart's height.
            graph.LoadAndSetGraph();
            graph.Width = graph.Width;
            graph.Height = graph.Height / 2;
            // The data, title and axis labels are all assigned before DrawGraph, which produces
            // the image that is read back below.
            graph.SetGraphData(xmlDocument);
            graph.Title = Title;
            graph.XAxisLabel = XAxisLabel;
            graph.YAxisLabel = YAxisLabel;
            graph.DrawGraph(ImageFormat.Jpeg); // 画图！

            // The graph object's bitmap is handed out as is. Callers that merge images dispose it
            // once they have copied its pixels.
            return graph.m_obBitmap;
        }   // end function

        # endregion   // Graph2D

        #region XR

        /// <summary>
        /// 绘制X-R均值控制图（X图）。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="LSL">规范下(下规溢)限。</param>
        /// <param name="USL">规范上(上规格)限。</param>
        /// <returns></returns>
        public static Bitmap DrawXRChart_X(double[] X, int n, double LSL, double USL)
        {
            //生成XML文件流
            XmlDataDocument xmlDocument_X, xmlDocument_R;
            // One call computes both the subgroup-mean and range documents from the raw values,
            // with n values per subgroup; only the mean document is drawn here.
            Spc_Data_Xml.XR(X, n, out xmlDocument_X, out xmlDocument_R);

            string Title = "X-R均值控制图（X图）";
            string XAxisLabel = "数 据 组";
            string YAxisLabel = "均    值";
            Bitmap bitmap = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_X);
            // The table is computed from the raw values and the specification limits, not from the
            // XML documents.
            Bitmap bitmapTable = SPC_DrawTable.Spc_Table_XR(X, n, LSL, USL);

            //保存图片
            Bitmap bitmapMerge = new Bitmap(bitmap.Size.Width, bitmap.Size.Height + bitmapTable.Size.Height);
            // The canvas is as tall as the chart plus the table, for example 300 + 200 = 500
            // pixels, and as wide as the chart.
            Graphics gr = Graphics.FromImage(bitmapMerge);
            gr.DrawImage(bitmap, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
            // The table is placed directly under the chart and drawn at the chart's width, so a
            // table of a different width is scaled horizontally to fit.
            gr.DrawImage(bitmapTable, 0, bitmap.Size.Height, bitmap.Size.Width, bitmapTable.Size.Height);

            // DrawImage has already copied the pixels onto bitmapMerge, so the source images can
            // be released here without affecting the result.
            if (bitmap != null)
                bitmap.Dispose();
            if (bitmapTable != null)
                bitmapTable.Dispose();

            // The caller receives a new bitmap and is responsible for disposing it.
            return bitmapMerge;
        }

        /// <summary>
        /// 绘制X-R极差控制图（R图）。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="LSL">规范下(下规溢)限。</param>
        /// <param name="USL">规范上(上规格)限。</param>
        /// <returns></returns>
        public static Bitmap DrawXRChart_R(double[] X, int n, double LSL, double USL)
        {
            //生成XML文件流
            XmlDataDocument xmlDocument_X, xmlDocument_R;
            // The same XR call as for the mean chart is made, but only the range document is used.
            Spc_Data_Xml.XR(X, n, out xmlDocument_X, out xmlDocument_R);

            string Title = "X-R极差控制图（R图）";
            string XAxisLabel = "数 据 组";
            string YAxisLabel = "极    差";
            Bitmap bitmap = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_R);
            // This is the same table as on the X chart, so both images show identical statistics
            // below their charts.
            Bitmap bitmapTable = SPC_DrawTable.Spc_Table_XR(X, n, LSL, USL); ;

            //保存图片
            Bitmap bitmapMerge = new Bitmap(bitmap.Size.Width, bitmap.Size.Height + bitmapTable.Size.Height);
            Graphics gr = Graphics.FromImage(bitmapMerge);
            gr.DrawImage(bitmap, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
            gr.DrawImage(bitmapTable, 0, bitmap.Size.Height, bitmap.Size.Width, bitmapTable.Size.Height);

            if (bitmap != null)
                bitmap.Dispose();
            if (bitmapTable != null)
                bitmapTable.Dispose();

            return bitmapMerge;
        }

        /// <summary>
        /// 绘制X-R均值极差控制图。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="LSL">规范下(下规溢)限。</param>
        /// <param name="USL">规范上(上规格)限。</param>
        /// <returns></returns>
        public static Bitmap DrawXRChart(double[] X, int n, double LSL, double USL)
        {
            //生成XML文件流
            XmlDataDocument xmlDocument_X, xmlDocument_R;
            Spc_Data_Xml.XR(X, n, out xmlDocument_X, out xmlDocument_R);

            // Only the upper chart carries this title. The lower chart gets an empty one, so the
            // combined image shows a single heading.
            string Title = "X-R均值极差控制图";
            string XAxisLabel = "数 据 组";
            string YAxisLabel = "均    值";
            Bitmap bitmap_X = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_X);

            Title = "";
            XAxisLabel = "数 据 组";
            YAxisLabel = "极    差";
            Bitmap bitmap_R = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_R);

            //保存图片
            Bitmap bitmapMerge = new Bitmap(bitmap_R.Size.Width, bitmap_R.Size.Height * 2);
            Graphics gr = Graphics.FromImage(bitmapMerge);
            gr.DrawImage(bitmap_X, 0, 0, bitmap_X.Size.Width, bitmap_X.Size.Height);
            // The range chart starts at the height of one chart, so it sits directly under the
            // mean chart.
            gr.DrawImage(bitmap_R, 0, bitmap_R.Size.Height, bitmap_R.Size.Width, bitmap_R.Size.Height);


            if (bitmap_X != null)
                bitmap_X.Dispose();
            if (bitmap_R != null)
                bitmap_R.Dispose();

            return bitmapMerge;
        }

        #endregion // XR


        #region XS

        /// <summary>
        /// 绘制X-S均值标准差控制图(X图)。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="LSL">规范下(下规溢)限。</param>
        /// <param name="USL">规范上(上规格)限。</param>
        /// <returns></returns>
        public static Bitmap DrawXSChart_X(double[] X, int n, double LSL, double USL)
        {
            //生成XML文件流
            XmlDataDocument xmlDocument_X, xmlDocument_S;
            // XS yields a subgroup-mean document and a standard-deviation document from the same
            // values and subgroup size.
            Spc_Data_Xml.XS(X, n, out xmlDocument_X, out xmlDocument_S);

            string Title = "X-S均值控制图（X图）";
            string XAxisLabel = "数 据 组";
            string YAxisLabel = "均    值";
            Bitmap bitmap = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_X);

            // The X-S table is used here, not the X-R one, so the statistics match the
            // standard-deviation method.
            Bitmap bitmapTable = SPC_DrawTable.Spc_Table_XS(X, n, LSL, USL);

            //保存图片
            Bitmap bitmapMerge = new Bitmap(bitmap.Size.Width, bitmap.Size.Height + bitmapTable.Size.Height);
            Graphics gr = Graphics.FromImage(bitmapMerge);
            gr.DrawImage(bitmap, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
            gr.DrawImage(bitmapTable, 0, bitmap.Size.Height, bitmap.Size.Width, bitmapTable.Size.Height);

            if (bitmap != null)
                bitmap.Dispose();
            if (bitmapTable != null)
                bitmapTable.Dispose();

            return bitmapMerge;
        }

        /// <summary>
        /// 绘制X-S标准差控制图(S图)。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="LSL">规范下(下规溢)限。</param>
        /// <param name="USL">规范上(上规格)限。</param>
        /// <returns></returns>
        public static Bitmap DrawXSChart_S(double[] X, int n, double LSL, double USL)
        {
            //生成XML文件流
            XmlDataDocument xmlDocument_X, xmlDocument_S;
            // Only the standard-deviation document from this call is drawn; the mean document is
            // discarded.
            Spc_Data_Xml.XS(X, n, out xmlDocument_X, out xmlDocument_S);

            string Title = "X-S标准差控制图（S图）";
            string XAxisLabel = "数 据 组";
            string YAxisLabel = "标 准 差";
            Bitmap bitmap = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_S);

            Bitmap bitmapTable = SPC_DrawTable.Spc_Table_XS(X, n, LSL, USL);

            //保存图片
            Bitmap bitmapMerge = new Bitmap(bitmap.Size.Width, bitmap.Size.Height + bitmapTable.Size.Height);
            Graphics gr = Graphics.FromImage(bitmapMerge);
            gr.DrawImage(bitmap, 0, 0, bitmap.Size.Width, bitmap.Size.Height);
            gr.DrawImage(bitmapTable, 0, bitmap.Size.Height, bitmap.Size.Width, bitmapTable.Size.Height);

            if (bitmap != null)
                bitmap.Dispose();
            if (bitmapTable != null)
                bitmapTable.Dispose();

            return bitmapMerge;
        }

        /// <summary>
        /// 绘制X-S均值标准差控制图。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="LSL">规范下(下规溢)限。</param>
        /// <param name="USL">规范上(上规格)限。</param>
        /// <returns></returns>
        public static Bitmap DrawXSChart(double[] X, int n, double LSL, double USL)
        {
            //生成XML文件流
            XmlDataDocument xmlDocument_X, xmlDocument_S;
            // The layout is the same as in DrawXRChart, with the standard-deviation chart in the
            // lower half and no table.
            Spc_Data_Xml.XS(X, n, out xmlDocument_X, out xmlDocument_S);

            string Title = "X-S均值标准差控制图";
            string XAxisLabel = "数 据 组";
            string YAxisLabel = "均    值";
            Bitmap bitmap_X = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_X);

            // An empty title keeps the heading only on the mean chart at the top.
            Title = "";
            XAxisLabel = "数 据 组";
            YAxisLabel = "标 准 差";
            Bitmap bitmap_S = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_S);

            //保存图片
            Bitmap bitmapMerge = new Bitmap(bitmap_S.Size.Width, bitmap_S.Size.Height * 2);
            Graphics gr = Graphics.FromImage(bitmapMerge);
            gr.DrawImage(bitmap_X, 0, 0, bitmap_X.Size.Width, bitmap_X.Size.Height);
            gr.DrawImage(bitmap_S, 0, bitmap_S.Size.Height, bitmap_S.Size.Width, bitmap_S.Size.Height);


            if (bitmap_X != null)
                bitmap_X.Dispose();
            if (bitmap_S != null)
                bitmap_S.Dispose();

            return bitmapMerge;
        }

        #endregion   // XS


        #region Cpk

        /// <summary>
        /// 绘制工序能力（Cpk）图。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="m_GXNL_UpParam">规范上(上规格)限。</param>
        /// <param name="m_GXNL_DownParam">规范下(下规溢)限。</param>
        /// <returns></returns>
        public static Bitmap DrawCpkChart(double[] X, int n, double m_GXNL_UpParam, double m_GXNL_DownParam)
        {
            XmlDataDocument xmlDocument;
            Spc_GXNL_Graph2D graph = new Spc_GXNL_Graph2D();// 直方图

            // This graph hides the Y-axis label, and its X-axis label is set before
            // LoadAndSetGraph, whereas Spc_XR_Graph2D sets labels after it.
            Spc_GXNL_Graph2D graphGXNL = new Spc_GXNL_Graph2D();  // 正态分布曲线!
            graphGXNL.HasXAxisLabel = true;
            graphGXNL.HasYAxisLabel = false;
            graphGXNL.XAxisLabel = "数据分组情况";
            graphGXNL.LoadAndSetGraph();

            // The upper limit is passed before the lower one, matching this method's parameter
            // order, which is the reverse of the LSL/USL order used by the other methods.
            Spc_Data_Xml.Cpk(X, n, m_GXNL_UpParam, m_GXNL_DownParam, out xmlDocument);
            // A null document makes the method return null, so callers must check for null before
            // using the image. No table is merged onto this chart.
            if (xmlDocument == null)
                return null;
            else
            {
                graphGXNL.SetGraphData(xmlDocument);
                graphGXNL.DrawGraph(ImageFormat.Jpeg);

                return graphGXNL.m_obBitmap;
            }
        }


        /// <summary>
        /// 绘制直条CPK图
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        public static Bitmap DrawBarCpkChart(double[] X, int n)
        {
            XmlDataDocument xmlDocument;
            Spc_BarCpk_Graph2D graph = new Spc_BarCpk_Graph2D();// 直方图

            // The Y-axis label is turned off and the X-axis label is set before LoadAndSetGraph,
            // as in the Cpk chart.
            Spc_BarCpk_Graph2D graphBar = new Spc_BarCpk_Graph2D();  // 直方图情况
            graphBar.HasXAxisLabel = true;
            graphBar.HasYAxisLabel = false;
            graphBar.XAxisLabel = "数据分组情况";
            graphBar.LoadAndSetGraph();

            // Only the raw values go into the chart data; n is used only for the table.
            Spc_Data_Xml.BarCpk(X, out xmlDocument);
            graphBar.SetGraphData(xmlDocument);
            graphBar.DrawGraph(ImageFormat.Jpeg);

            Bitmap bitmap1 = graphBar.m_obBitmap;
            Bitmap bitmapTable = SPC_DrawTable.Spc_Table_BarCpk(X, n);

            // The canvas takes the table's width, not the chart's, and its height is the chart
            // plus the table.
            Bitmap bitmapMerge = new Bitmap(bitmapTable.Size.Width, bitmap1.Size.Height + bitmapTable.Size.Height);
            Graphics gr = Graphics.FromImage(bitmapMerge);
            // The canvas is cleared to white so that any area the chart does not cover shows white
            // instead of an uninitialised background.
            gr.Clear(Color.White);
            // The chart is offset 200 pixels from the left edge. For example, a 600-pixel chart on
            // a 1000-pixel table spans x = 200 to 800.
            gr.DrawImage(bitmap1, 200, 0, bitmap1.Size.Width, bitmap1.Size.Height);
            gr.DrawImage(bitmapTable, 0, bitmap1.Size.Height, bitmapTable.Size.Width, bitmapTable.Size.Height);

            // The Graphics object is released before the source bitmaps, since drawing on the
            // canvas is finished.
            gr.Dispose();
            if (bitmap1 != null)
                bitmap1.Dispose();
            if (bitmapTable != null)
                bitmapTable.Dispose();

            return bitmapMerge;
        }

        #endregion   // Cpk


        #region P图

        /// <summary>
        /// 以不良品数(P图)。
        /// </summary>
        /// <param name="Y">数据值。</param>
        /// <param name="legend">不同水平的名称。</param>
        public static Bitmap DrawPLChart(double[] Y, string[] legend)
        {
            XmlDataDocument xmlDocument;

            // A single chart is returned with no table. The Y-axis label is disabled and the X
            // label is set before LoadAndSetGraph.
            Spc_PL_Graph2D graph = new Spc_PL_Graph2D();  // 直方图情况
            graph.HasXAxisLabel = true;
            graph.HasYAxisLabel = false;
            graph.XAxisLabel = "数  据  组";
            graph.LoadAndSetGraph();

            // The legend names are passed together with the values, so the chart data can label
            // each level.
            Spc_Data_Xml.SPC_PL(Y, legend, out xmlDocument);
            graph.SetGraphData(xmlDocument);
            graph.DrawGraph(ImageFormat.Jpeg);

            return graph.m_obBitmap;
        }

        /// <summary>
        /// 以不良总数(柏拉图)。
        /// </summary>
        /// <param name="Y">数据值。</param>
        /// <param name="legend">不同水平的名称。</param>
        public static Bitmap DrawBarBaseChart(double[] Y, string[] legend)
        {
            XmlDataDocument xmlDocument;

            // This follows the same sequence as DrawPLChart, but uses the BarBase graph and data
            // builder.
            Spc_BarBase_Graph2D graph = new Spc_BarBase_Graph2D();  // 直方图情况
            graph.HasXAxisLabel = true;
            graph.HasYAxisLabel = false;
            graph.XAxisLabel = "数  据  组";
            graph.LoadAndSetGraph();

            // The values and legend names go to SPC_BarBase to build the chart data, and the chart
            // bitmap is returned directly.
            Spc_Data_Xml.SPC_BarBase(Y, legend, out xmlDocument);
            graph.SetGraphData(xmlDocument);
            graph.DrawGraph(ImageFormat.Jpeg);

            return graph.m_obBitmap;
        }

        #endregion   // P图

        #region NP图

        /// <summary>
        /// 以不良率(P图)。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="k">抽检组数。</param>
        public static Bitmap DrawNPChart(double[] X, int n, int k)
        {
            XmlDataDocument xmlDocument_p, xmlDocument_np;
            // The call produces both the proportion (p) and count (np) documents from the values,
            // the subgroup size n and the group count k.
            Spc_Data_Xml.p(X, n, k, out xmlDocument_p, out xmlDocument_np);

            string Title = "p控制图";
            string XAxisLabel = "数 据 组";
            string YAxisLabel = "不合格品百分数";
            Bitmap p_bitmap = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_p);

            Title = "np控制图";
            XAxisLabel = "数 据 组";
            YAxisLabel = "不合格品数";
            Bitmap np_bitmap = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_np);
            Bitmap bitmapTable = SPC_DrawTable.Spc_Table_PNP(X, n, k);

            //保存图片
            Bitmap bitmapMerge = new Bitmap(np_bitmap.Size.Width, np_bitmap.Size.Height * 2 + bitmapTable.Size.Height);
            Graphics gr = Graphics.FromImage(bitmapMerge);
            gr.DrawImage(p_bitmap, 0, 0, p_bitmap.Size.Width, p_bitmap.Size.Height);
            gr.DrawImage(np_bitmap, 0, np_bitmap.Size.Height, np_bitmap.Size.Width, np_bitmap.Size.Height);
            // The table starts below both charts, at y equal to the sum of their heights, and is
            // stretched to the chart width.
            gr.DrawImage(bitmapTable, 0, p_bitmap.Size.Height + np_bitmap.Size.Height, np_bitmap.Size.Width, bitmapTable.Size.Height);

            if (p_bitmap != null)
                p_bitmap.Dispose();
            if (np_bitmap != null)
                np_bitmap.Dispose();
            if (bitmapTable != null)
                bitmapTable.Dispose();

            return bitmapMerge;
        }


        /// <summary>
        /// 以不良率(P图)。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="k">抽检组数。</param>
        public static Bitmap DrawNPChart_p(double[] X, int n, int k)
        {
            XmlDataDocument xmlDocument_p, xmlDocument_np;
            // Both documents are computed, but only the p document is drawn.
            Spc_Data_Xml.p(X, n, k, out xmlDocument_p, out xmlDocument_np);

            string Title = "p控制图";
            string XAxisLabel = "数 据 组";
            string YAxisLabel = "不合格品百分数";
            Bitmap p_bitmap = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_p);

            // This is the same p/np table used by the combined chart, placed under the single p
            // chart.
            Bitmap bitmapTable = SPC_DrawTable.Spc_Table_PNP(X, n, k);

            //保存图片
            Bitmap bitmapMerge = new Bitmap(p_bitmap.Size.Width, p_bitmap.Size.Height + bitmapTable.Size.Height);
            Graphics gr = Graphics.FromImage(bitmapMerge);
            gr.DrawImage(p_bitmap, 0, 0, p_bitmap.Size.Width, p_bitmap.Size.Height);
            gr.DrawImage(bitmapTable, 0, p_bitmap.Size.Height, p_bitmap.Size.Width, bitmapTable.Size.Height);

            if (p_bitmap != null)
                p_bitmap.Dispose();
            if (bitmapTable != null)
                bitmapTable.Dispose();

            return bitmapMerge;
        }

        /// <summary>
        /// 以不良数(NP图)。
        /// </summary>
        /// <param name="X">数据值。</param>
        /// <param name="n">每组抽检数。</param>
        /// <param name="k">抽检组数。</param>
        public static Bitmap DrawNPChart_np(double[] X, int n, int k)
        {
            XmlDataDocument xmlDocument_p, xmlDocument_np;
            // Both documents are computed, but only the np document is drawn.
            Spc_Data_Xml.p(X, n, k, out xmlDocument_p, out xmlDocument_np);

            string Title = "np不合格数控制图";
            string XAxisLabel = "数 据 组";
            string YAxisLabel = "不合格品数";
            Bitmap np_bitmap = Spc_XR_Graph2D(Title, XAxisLabel, YAxisLabel, xmlDocument_np);

            // The shared p/np table goes under the np chart, as it does under the p chart.
            Bitmap bitmapTable = SPC_DrawTable.Spc_Table_PNP(X, n, k);

            //保存图片
            Bitmap bitmapMerge = new Bitmap(np_bitmap.Size.Width, np_bitmap.Size.Height + bitmapTable.Size.Height);
            Graphics gr = Graphics.FromImage(bitmapMerge);
            gr.DrawImage(np_bitmap, 0, 0, np_bitmap.Size.Width, np_bitmap.Size.Height);
            gr.DrawImage(bitmapTable, 0, np_bitmap.Size.Height, np_bitmap.Size.Width, bitmapTable.Size.Height);

            if (np_bitmap != null)
                np_bitmap.Dispose();
            if (bitmapTable != null)
                bitmapTable.Dispose();

            return bitmapMerge;
        }

        #endregion   // NP


        #region Trend


        /// <summary>
        /// This is the only instance method here, and the only chart that enables both axis labels
        /// and a legend outside Spc_XR_Graph2D.
        /// </summary>
        public Bitmap DrawTrendChart(DataTable[] mytable, string[] trendName)
        {
            Spc_Trend_Graph2D graph = new Spc_Trend_Graph2D();
            graph.HasXAxisLabel = true;
            graph.HasYAxisLabel = true;
            graph.XAxisLabel = "数  据  组";
            graph.YAxisLabel = "参  考  值";

            graph.LoadAndSetGraph();
            // The tables and trend names are handed to StatisticalFunction, which builds the trend
            // data; the resulting document comes back through SPC_Trend.
            StatisticalFunction statisticalFunction = new StatisticalFunction(mytable, 2, trendName);
            XmlDataDocument xmlDoc;
            statisticalFunction.SPC_Trend(out xmlDoc);
            //**制作图例(折线图专用)***********
            graph.HasLegends = true;
            // Legends are switched on before SetGraphData and DrawGraph, so both calls run with
            // the legend setting in place.
            graph.SetGraphData(xmlDoc);
            graph.DrawGraph(ImageFormat.Jpeg);

            return graph.m_obBitmap;
        }


        #endregion

        #endregion



    }
}
