/*
 * Draws a combined SPC chart on top of the base graph class. Bars come from the second data
 * island, a smoothed curve from the first, and three vertical limit lines from the first point of
 * islands two to four. Colours, line width and a digit count get defaults in the constructor, and
 * LoadAndSetGraph can replace them from a configuration section. DrawData depends on state
 * prepared earlier in the base class: the island lists, group titles, axis origin, scales and
 * min/max values. It must therefore run after data processing and axis calculation, and it reports
 * any failure by tracing and returning false.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Collections;
using System.Diagnostics;
namespace ASPNet_Drawing
{
    public class Spc_GXNL_Graph2D : Spc_GXNL_Graph
    {
        //Summary
        //       Make the setting for control graph
        //

        #region Constructors

        public Spc_GXNL_Graph2D()
            : base()
        {
            // All four drawing colours start as blue and share that colour until LoadAndSetGraph
            // or the property setters change them.
            this.m_Spc_GXNL_UCL_LCL_Color = Color.Blue;
            this.m_Spc_GXNL_CL_Color = Color.Blue;
            this.m_Spc_GXNL_Curve_Color = Color.Blue;
            this.m_Spc_GXNL_GXNL_Color = Color.Blue;
            m_Spc_GXNL_LineWidth = 2;
            m_Spc_GXNL_ParamDigits = 4;

            // Selects the 2D line graph type and the first-quadrant layout for the base class to
            // use.
            this.m_GraphType = ASPNet_Drawing.Graph.Type.LineGraph2D;
            this.m_QuadrantToShow = QuadrantType.Quad1;
        }

        public Color Spc_GXNL_UCL_LCL_Color
        {
            get { return this.m_Spc_GXNL_UCL_LCL_Color; }
            set { this.m_Spc_GXNL_UCL_LCL_Color = value; }
        }

        public Color Spc_GXNL_CL_Color
        {
            get { return this.m_Spc_GXNL_CL_Color; }
            set { this.m_Spc_GXNL_CL_Color = value; }
        }

        public Color Spc_GXNL_Curve_Color
        {
            get { return this.m_Spc_GXNL_Curve_Color; }
            set { this.m_Spc_GXNL_Curve_Color = value; }
        }
        /// <summary>
        /// Bar fill colour. DrawData fills every bar with it, and LoadAndSetGraph loads it from the
        /// Bar_Color setting.
        /// </summary>
        public Color Spc_GXNL_GXNL_Color
        {
            get { return this.m_Spc_GXNL_GXNL_Color; }
            set { this.m_Spc_GXNL_GXNL_Color = value; }
        }

        /// <summary>
        /// Pen width in pixels for bar outlines, the curve and the limit lines.
        /// </summary>
        public int Spc_GXNL_LineWidth
        {
            get { return this.m_Spc_GXNL_LineWidth; }
            set { this.m_Spc_GXNL_LineWidth = value; }
        }

        /// <summary>
        /// Number of parameter digits, default 4, replaced from configuration only when the setting
        /// parses as an integer.
        /// </summary>
        public int Spc_GXNL_ParamDigits
        {
            get { return this.m_Spc_GXNL_ParamDigits; }
            set { this.m_Spc_GXNL_ParamDigits = value; }
        }
        #endregion

        #region IChart implementations

        /// <summary>
        /// Draws bars first, then the curve, then the limit lines, so later layers paint over
        /// earlier ones. Island 0 supplies curve points, island 1 the bars, and islands 2, 3 and 4
        /// one point each for the UCL, CL and LCL lines. With fewer than five islands an index
        /// fails, and the catch turns that into a false return.
        /// </summary>
        protected override bool DrawData()
        {
            #region Drawing variable

            string szLegend = null;

            int GraphShape = 0;
            float updardownrange = 0;
            Color dataColor = Color.Blue;
            Pen dataPen = null;


            #endregion

            #region Drawing Main Function
            try
            {
                Int32 NumberOfDatalist = 0;
                Int32 Num_Data_YBar = 0;
                Int32 Num_Data_YLine = 0;

                // Twelve slots hold the islands by position; more than twelve islands throws
                // inside the loop and also ends in a false return.
                ArrayList[] arlArrayOfData = new ArrayList[12];
                PointF pfOldPoint = new PointF();
                PointF pfSpcPoint = new PointF();
                PointF[] pfLinePoints;
                RectangleF rfRect = new RectangleF();
                SolidBrush PointBrush;
                PointF[] colPoints;
                int YBarHeight;
                int YBarWidth;


                #region Loop for generate data list from XML data

                // Copies each island's list into its slot and regenerates colours from the colour
                // text on every pass; a colour failure stops drawing.
                for (int i = 0; i < m_iNumberOfDataIslands; i++)
                {
                    XmlNode xmlElement = m_obDataIslandNodes[i];


                    GraphGroupDataObject gb = (GraphGroupDataObject)m_GroupTitleList[i];
                    szLegend = gb.Title;
                    GraphShape = gb.Shape;
                    updardownrange = gb.Size;


                    arlArrayOfData[i] = (ArrayList)m_obIslandList[i];

                    if (arlArrayOfData == null)
                    {
                        Trace.WriteLine("There is no data list present in the array.");
                        return false;
                    }

                    if (!this.GenerateColorsFromColorText())
                    {
                        Trace.WriteLine("Failed to geenrate ColorsFromColorText");
                        return false;
                    }

                }

                #endregion

                Num_Data_YLine = arlArrayOfData[0].Count;
                Num_Data_YBar = arlArrayOfData[1].Count;
                pfOldPoint = new PointF();
                pfSpcPoint = new PointF();
                colPoints = new PointF[Num_Data_YLine];
                rfRect = new RectangleF();
                rfRect.Height = (float)(this.m_iYAxisSpan * 0.02);
                rfRect.Width = (float)(this.m_iYAxisSpan * 0.02);
                PointBrush = new SolidBrush(Color.Red);


                #region Calculating BarWidth
                // Bar width and height scale must be computed before any bar geometry, because the
                // bar loop reads m_dDrawBarWidth, m_dEqualBarWidth and m_dBarHeightScale.
                if (!this.CalculateBarWidth(Num_Data_YBar))
                {
                    Trace.WriteLine("Failed to calculate bar width");
                    return false;
                }
                #endregion

                #region Calculating BarHeightScale
                if (!this.CalculateBarHeightScale())
                {
                    Trace.WriteLine("Failed to calculate the scale factor");
                    return false;
                }

                #endregion
                pfLinePoints = new PointF[4];
                YBarHeight = 0;
                YBarWidth = 0;

                #region Drawing Bar Code


                for (int j = 0; j < Num_Data_YBar; j++)
                {
                    System.Drawing.Brush brush = null;



                    GraphDataObject dataObject2 = (GraphDataObject)arlArrayOfData[1][j];
                    dataColor = m_Spc_GXNL_GXNL_Color;

                    if (dataObject2 != null)
                    {

                        // Bar height in pixels is the value times the scale, truncated: Y 10 with
                        // a scale of 3.5 gives 35.
                        YBarHeight = (int)(dataObject2.Y * this.m_dBarHeightScale);
                        YBarWidth = (int)this.m_dDrawBarWidth;

                        // Bars start at MinBarXValue mapped through the X scale and step one equal
                        // slot per index, ignoring each bar's own X. With origin 50, an offset of
                        // 2 units, X scale 20 and slot 30, bar 3 starts at 50 + 40 + 90 = 180.
                        pfLinePoints[0].X = (int)(this.m_ChartAxis.Origin.X + (this.MinBarXValue - this.MinXValue) * this.m_fXScale + j * this.m_dEqualBarWidth);
                        pfLinePoints[0].Y = this.m_ChartAxis.Origin.Y;


                        pfLinePoints[1].X = pfLinePoints[0].X + YBarWidth;
                        pfLinePoints[1].Y = pfLinePoints[0].Y;

                        pfLinePoints[2].X = pfLinePoints[1].X;
                        // Screen Y grows downward, so the top corners subtract the height from the
                        // origin line: origin Y 400 and height 35 put the top at 365.
                        pfLinePoints[2].Y = pfLinePoints[1].Y - YBarHeight;

                        pfLinePoints[3].X = pfLinePoints[0].X;
                        pfLinePoints[3].Y = pfLinePoints[2].Y;

                        Rectangle rectValue = new Rectangle();
                        rectValue.X = (int)(pfLinePoints[0].X);
                        rectValue.Y = (int)(pfLinePoints[0].Y);
                        rectValue.Width = (int)this.m_dEqualBarWidth;
                        rectValue.Height = YBarHeight;

                        brush = new SolidBrush(dataColor);


                        // Fills first and then outlines in black, so the outline stays visible
                        // over the fill.
                        m_obGraphics.FillPolygon(brush, pfLinePoints);

                        Pen pen = new Pen(Color.Black, (float)m_Spc_GXNL_LineWidth);
                        m_obGraphics.DrawPolygon(pen, pfLinePoints);
                    }

                }


                #endregion

                #region Drawing Curve Code

                for (int k = 0; k < Num_Data_YLine; k++)
                {
                    GraphDataObject dataObject1 = (GraphDataObject)arlArrayOfData[0][k];

                    dataColor = m_Spc_GXNL_Curve_Color;
                    // Builds a new pen for each point and disposes the previous one first; the
                    // last pen survives the loop for DrawCurve.
                    if (dataPen != null) dataPen.Dispose();
                    dataPen = new Pen((Brush)new SolidBrush(dataColor), (float)m_Spc_GXNL_LineWidth);

                    if (dataObject1 != null)
                    {
                        // Maps data to pixels. X is offset from MinXValue and scaled; Y is scaled
                        // from zero and subtracted because screen Y grows downward.
                        pfOldPoint.X = this.m_ChartAxis.Origin.X + (float)((dataObject1.X - this.MinXValue) * this.m_fXScale);
                        pfOldPoint.Y = this.m_ChartAxis.Origin.Y - (float)(dataObject1.Y * this.m_fYScale);

                        colPoints[k] = pfOldPoint;

                    }


                }
                // DrawCurve draws a cardinal spline through the points in index order, so the line
                // is smoothed rather than a straight polyline.
                m_obGraphics.DrawCurve(dataPen, colPoints);

                #endregion

                #region Drawing UCL,CL,LCL Code

                // Uses only the first entry of islands 2 to 4. Its X sets where a vertical line
                // runs from value 0 up to MaxYValue; islands 2 and 4 use the UCL/LCL colour and
                // island 3 the CL colour.
                for (int k = 2; k < 5; k++)
                {
                    GraphDataObject dataObject1 = (GraphDataObject)arlArrayOfData[k][0];
                    if (dataObject1 != null)
                    {
                        if (k == 2 || k == 4)
                        {
                            dataColor = m_Spc_GXNL_UCL_LCL_Color;
                        }
                        if (k == 3)
                        {
                            dataColor = m_Spc_GXNL_CL_Color;
                        }
                        if (dataPen != null) dataPen.Dispose();
                        dataPen = new Pen((Brush)new SolidBrush(dataColor), (float)m_Spc_GXNL_LineWidth);

                        pfOldPoint.X = this.m_ChartAxis.Origin.X + (float)((dataObject1.X - this.MinXValue) * this.m_fXScale);
                        pfOldPoint.Y = this.m_ChartAxis.Origin.Y - (float)(0.0f * this.m_fYScale);

                        pfSpcPoint.X = this.m_ChartAxis.Origin.X + (float)((dataObject1.X - this.MinXValue) * this.m_fXScale);
                        pfSpcPoint.Y = this.m_ChartAxis.Origin.Y - (float)(this.MaxYValue * this.m_fYScale);

                        m_obGraphics.DrawLine(dataPen, pfOldPoint, pfSpcPoint);


                    }

                }

                // Disposes the pen left from the final limit line.
                if (dataPen != null) dataPen.Dispose();
                #endregion

                PointBrush.Dispose();

            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
            #endregion

            return true;
        }
        #endregion
        #region Function LoadAndSetGraph
        /// <summary>
        /// Reads the "Spc_GXNL" section and returns false without changing any field when it cannot
        /// be read. Colours go through ColorTranslator.FromHtml, which accepts HTML hex or named
        /// colours. Parsing exceptions are not caught in this method.
        /// </summary>
        public override bool LoadAndSetGraph()
        {
            //Summary
            //      Load setting graph from inin file
            Spc_GXNL_RW_Chart_Config m_Spc_GXNL_Config = new Spc_GXNL_RW_Chart_Config();

            if (m_Spc_GXNL_Config.Read_GXNL_Setting("Spc_GXNL"))
            {

                this.m_Spc_GXNL_UCL_LCL_Color = System.Drawing.ColorTranslator.FromHtml(m_Spc_GXNL_Config.Spc_GXNL_UCL_LCL_Color);
                this.m_Spc_GXNL_CL_Color = System.Drawing.ColorTranslator.FromHtml(m_Spc_GXNL_Config.Spc_GXNL_CL_Color);
                this.m_Spc_GXNL_Curve_Color = System.Drawing.ColorTranslator.FromHtml(m_Spc_GXNL_Config.Spc_GXNL_Curve_Color);
                this.m_Spc_GXNL_GXNL_Color = System.Drawing.ColorTranslator.FromHtml(m_Spc_GXNL_Config.Spc_GXNL_Bar_Color);

                // Line width and digits are replaced only when the text validates as an integer,
                // so bad settings keep the constructor defaults or earlier values.
                if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(m_Spc_GXNL_Config.Spc_GXNL_LineWidth, System.Web.UI.WebControls.ValidationDataType.Integer))
                {
                    m_Spc_GXNL_LineWidth = int.Parse(m_Spc_GXNL_Config.Spc_GXNL_LineWidth);
                }
                if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(m_Spc_GXNL_Config.Spc_GXNL_ParamDigits, System.Web.UI.WebControls.ValidationDataType.Integer))
                {
                    m_Spc_GXNL_ParamDigits = int.Parse(m_Spc_GXNL_Config.Spc_GXNL_ParamDigits);
                }

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region Class Variables

        /// <summary>
        /// Backing fields for the properties; they are protected so derived graphs can read them.
        /// </summary>
        protected Color m_Spc_GXNL_UCL_LCL_Color;
        protected Color m_Spc_GXNL_CL_Color;
        protected Color m_Spc_GXNL_Curve_Color;
        protected Color m_Spc_GXNL_GXNL_Color;
        protected int m_Spc_GXNL_LineWidth;
        protected int m_Spc_GXNL_ParamDigits;
        #endregion
    }
}
