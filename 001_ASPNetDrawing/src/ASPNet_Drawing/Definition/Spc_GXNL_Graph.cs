/*
 * Turns an XML document of data islands into a dual-Y-axis chart of points and bars with a boxed
 * plot area, tick labels on three sides and a vertical legend. ProcessChartData reads every
 * chartdataisland into a list of GraphDataObject points. It tracks the X range over all islands,
 * the left Y range from island 0, the right Y range from islands 1 and 5, and the bar X range from
 * island 1. SetDrawSystemValue turns those ranges into tick spacings and rounded axis maxima.
 * DrawGraphAxis then derives pixel scales from the axis spans and draws the ticks, labels and
 * frame. All steps share state through the inherited fields, so the data must be processed and the
 * axis values set before any scale or drawing step uses them.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using System.Web;

namespace ASPNet_Drawing
{
    /// <summary>
    /// 工序能力分析图
    /// </summary>
    public class Spc_GXNL_Graph : Graph
    {

        /// <summary>
        /// Pixels per X data unit: axis span divided by the rounded X range, set by
        /// CalculateXScale. Until then it is 1.0.
        /// </summary>
        protected float m_fXScale;
        protected float m_fYScale;
        /// <summary>
        /// Pixels per unit on the right Y axis, which carries the range collected from islands 1
        /// and 5. The left axis uses m_fYScale.
        /// </summary>
        protected float m_fYScaleRight;
        protected float m_fThicknessRatio;
        protected Alignment m_GraphAlignment;


        /// <summary>
        /// CalculateBarWidth sets both widths to the same value and resets both to zero when it
        /// fails.
        /// </summary>
        protected double m_dEqualBarWidth;
        protected double m_dDrawBarWidth;
        /// <summary>
        /// Pixels per bar-height unit, chosen by GraphAlignment in CalculateBarHeightScale.
        /// </summary>
        protected double m_dBarHeightScale;
        protected double m_dBarHeightScaleRight;


        protected int m_iTotalBarCount;

        

        /// <summary>
        /// Scales start at 1.0 so nothing divides by zero before the real values are computed. The
        /// legend is placed vertically on the right, and X tick labels start horizontal until
        /// CalculateTickerTextDirection measures them.
        /// </summary>
        public Spc_GXNL_Graph()
            : base()
        {
            m_fXScale = 1.0f;
            m_fYScale = 1.0f;
            m_fYScaleRight = 1.0f;
            m_fThicknessRatio = 0.02f;

            m_iXTickSpacing = 1;

            m_TickerTextDirection = TextDirectionType.Horizontal;
            this.LegendAlignment = LegendAlignmentType.Vertical;

            m_dEqualBarWidth = 0;
            m_iTotalBarCount = 0;
            m_GraphAlignment = Alignment.Horizontal;

            m_LegendOutsidePosition = OutsidePositionType.Right;
            m_LegendAlignment = LegendAlignmentType.Vertical;
        }




        /// <summary>
        /// Selects the formulas in CalculateBarHeightScale and CalculateBarWidth. Horizontal, the
        /// default, sizes bar heights from the Y span and bar widths from the X scale. Vertical
        /// swaps the spans.
        /// </summary>
        public Alignment GraphAlignment
        {
            get
            {
                return this.m_GraphAlignment;
            }
            set
            {
                this.m_GraphAlignment = value;
            }
        }

        /// <summary>
        /// Returns false only when the division throws, and then leaves the previous scale in
        /// place.
        /// </summary>
        protected bool CalculateXScale()
        {
            try
            {
                // Example: a 500 px span over a rounded range of 10 to 60 gives 500 / 50 = 10 px
                // per unit.
                this.m_fXScale = (float)this.m_iXAxisSpan / (float)(this.m_iMaxXVal - this.m_iMinXVal);
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Calculate y-Scale for the graph
        /// </summary>
        /// <returns></returns>
        protected bool CalculateYScale()
        {
            try
            {
                // Uses the left-axis range, so SetDrawSystemValue must already have set
                // m_iMaxYVal. With a 400 px span over 0 to 40 this gives 10 px per unit.
                this.m_fYScale = (float)this.m_iYAxisSpan / (float)(this.m_iMaxYVal - this.m_iMinYVal);
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        protected bool CalculateYScaleRight()
        {
            try
            {
                // The right axis shares the vertical pixel span of the left axis but has its own
                // range. A 400 px span over 0 to 20 gives 20 px per count.
                this.m_fYScaleRight = (float)this.m_iYAxisSpan / (float)(this.m_iMaxYValRight - this.m_iMinYValRight);
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Process the document node to get X-Y data required for the plot
        /// </summary>
        /// <param name="StringData"></param>
        /// <returns></returns>
        protected override bool ProcessChartData(bool StringData)
        {
            // Returns false for a missing document, a document without islands, or any exception
            // while reading. Points read before an exception stay in the lists.
            if (this.m_obGraphData == null)
            {
                Trace.WriteLine("Null XML document provided");
                return false;
            }
            else
            {
                string title;
                int shape;
                float size;
                XmlElement obDocumentElement;
                string sColorText = "";
                try
                {
                    // The descendant query matches chartdataisland elements at any depth. Each
                    // island becomes one legend entry, so the legend count equals the island
                    // count.
                    obDocumentElement = m_obGraphData.DocumentElement;
                    this.m_obDataIslandNodes = obDocumentElement.SelectNodes("//chartdataisland");
                    this.m_iNumberOfDataIslands = this.m_obDataIslandNodes.Count;
                    this.m_sLegendCount = (short)this.m_iNumberOfDataIslands;
                    if (this.m_iNumberOfDataIslands == 0)
                    {
                        Trace.WriteLine("There is no data in the xml document.");
                        return false;
                    }

                    // Holds one ArrayList of GraphDataObject per island that has points, in
                    // document order.
                    this.m_obIslandList = new ArrayList(this.m_iNumberOfDataIslands);
                    InitializeGroupTitleCollection();

                    for (int iIslandCounter = 0; iIslandCounter < this.m_iNumberOfDataIslands; iIslandCounter++)
                    {
                        // The legend text collection is initialised once and then filled only from
                        // the points of island 0.
                        XmlNode obDataNode = (XmlNode)this.m_obDataIslandNodes[iIslandCounter];
                        if (iIslandCounter == 0)
                        {
                            this.InitializeLegendsCollection();
                        }

                        // The title, shape and size attributes are required. A missing attribute
                        // throws here and makes the whole call return false.
                        title = obDataNode.Attributes["title"].InnerText;
                        shape = int.Parse(obDataNode.Attributes["shape"].InnerText);
                        size = float.Parse(obDataNode.Attributes["size"].InnerText);
                        AddGroupTitleToCollection(title, shape, size);


                        if (obDataNode != null)
                        {
                            // Each chartdata child must contain x, y and color elements, and the x
                            // element must carry visible and legend attributes.
                            XmlNodeList obIslandDataNodes = obDataNode.SelectNodes("chartdata");
                            if (obIslandDataNodes != null)
                            {
                                int iIslandDataNodes = obIslandDataNodes.Count;
                                // Runs for every island before that island's points add their
                                // colour texts.
                                this.InitializeColorsCollection();
                                if (iIslandDataNodes > 0)
                                {
                                    // An island with no chartdata children adds a group title but
                                    // no entry to m_obIslandList. The title list and island list
                                    // share indexes only when every island has points.
                                    ArrayList DataList = new ArrayList(iIslandDataNodes);
                                    for (int iDataPointsCounter = 0; iDataPointsCounter < iIslandDataNodes; iDataPointsCounter++)
                                    {
                                        XmlNode obDataPointNode = (XmlNode)obIslandDataNodes[iDataPointsCounter];
                                        if (obDataPointNode != null)
                                        {
                                            GraphDataObject graphData = new GraphDataObject();
                                            graphData.X = System.Convert.ToDouble(obDataPointNode["x"].InnerText);
                                            graphData.Y = System.Convert.ToDouble(obDataPointNode["y"].InnerText);
                                            graphData.Visible = System.Convert.ToInt32(obDataPointNode["x"].Attributes["visible"].Value);
                                            graphData.Legend = obDataPointNode["x"].Attributes["legend"].Value;
                                            sColorText = obDataPointNode["color"].InnerText;
                                            graphData.Color = sColorText;
                                            if (iIslandCounter == 0)
                                            {
                                                this.AddLegendTextToCollection(graphData.Legend);
                                            }

                                            this.AddColorTextToCollection(sColorText);

                                            // The X range spans every island. The comparisons
                                            // start from whatever values the min and max fields
                                            // already hold, since they are not reset here.
                                            this.m_dMinXValue = (graphData.X < this.m_dMinXValue) ? graphData.X : this.m_dMinXValue;
                                            this.m_dMaxXValue = (graphData.X > this.m_dMaxXValue) ? graphData.X : this.m_dMaxXValue;

                                            // Only island 0 feeds the left Y axis, so values from
                                            // other islands can fall outside its range.
                                            if (iIslandCounter == 0)
                                            {
                                                this.m_dMinYValue = (graphData.Y < this.m_dMinYValue) ? graphData.Y : this.m_dMinYValue;
                                                this.m_dMaxYValue = (graphData.Y > this.m_dMaxYValue) ? graphData.Y : this.m_dMaxYValue;
                                            }

                                            //直方图有两条轴线时
                                            if (iIslandCounter == 1)
                                            {
                                                // Island 1 feeds the right Y axis and also fixes the
                                                // X extent of the bars that CalculateBarWidth uses.
                                                this.m_dMinYValueRight = (graphData.Y < this.m_dMinYValueRight) ? graphData.Y : this.m_dMinYValueRight;
                                                this.m_dMaxYValueRight = (graphData.Y > this.m_dMaxYValueRight) ? graphData.Y : this.m_dMaxYValueRight;

                                                this.MinBarXValue = (graphData.X < this.MinBarXValue) ? graphData.X : this.MinBarXValue;
                                                this.MaxBarXValue = (graphData.X > this.MaxBarXValue) ? graphData.X : this.MaxBarXValue;

                                            }

                                            // Island index 5 also widens the right-axis range.
                                            // Islands 2 to 4 and above 5 affect only the X range.
                                            if (iIslandCounter == 5) //施密特组数多时，CMK与Cpk使用下拉列表显示（目前固定为5）
                                            {
                                                this.m_dMinYValueRight = (graphData.Y < this.m_dMinYValueRight) ? graphData.Y : this.m_dMinYValueRight;
                                                this.m_dMaxYValueRight = (graphData.Y > this.m_dMaxYValueRight) ? graphData.Y : this.m_dMaxYValueRight;
                                            }

                                            DataList.Add(graphData);
                                        }
                                    }

                                    // Added after the loop, so the island's list is complete
                                    // before it becomes visible to the drawing code.
                                    this.m_obIslandList.Add(DataList);
                                }
                            }
                        }
                    }
                    // Measuring must come first: the rectangle calculation reads the maximum text
                    // height and the marker size set by
                    // ReSetLegendValueForCalculateLegendsRectangle.
                    if (HasLegends)
                    {
                        ReSetLegendValueForCalculateLegendsRectangle();
                        CalculateLegendsRectangleForDrawLegends(m_sLegendCount);
                    }
                }
                catch (System.Exception e)
                {
                    Trace.WriteLine(e.Message);
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Each step depends on the one before: the scales need the axis spans, and the tick and
        /// label positions need the scales and axis location. The first step that returns false
        /// stops all later drawing.
        /// </summary>
        protected override bool DrawGraphAxis()
        {
            if (!CalculateAxisSpan())
            {
                return false;
            }

            if (!CalculateXScale())
            {
                return false;
            }
            if (!CalculateYScale())
            {
                return false;
            }
            if (!CalculateYScaleRight())
            {
                return false;
            }

            if (!CalculateAxisLocation())
            {
                return false;
            }

            if (!CalculateAxisLabelLocations())
            {
                return false;
            }
            if (!DrawAxisLines())
            {
                return false;
            }

            if (!DrawAxisLabels())
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// If the label is too long to show on the x axis,
        /// it will be drawn diagonally
        /// </summary>
        protected override void CalculateTickerTextDirection()
        {
            // Example: range 12.3 to 50 with spacing 5 gives (50 - 12.3) / 5 = 7.54, truncated to
            // 7. Labels are measured for ticks 0 through 7, that is 12.3 up to 47.3.
            int iXTickCount = (int)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);
            string sXValue;
            SizeF measureedSize = new SizeF();
            ArrayList obKeyValues = (ArrayList)m_obIslandList[0];
            for (int i = 0; i <= iXTickCount; i++)
            {
                //Calculate label
                sXValue = (m_iMinXVal + i * m_iXTickSpacing).ToString();
                //Measure the length
                measureedSize = m_obGraphics.MeasureString(sXValue, m_YAxisLabelFont);
                // A label wider than 90% of its tick slot switches all labels to diagonal. With
                // spacing 5 and 10 px per unit the limit is 45 px. Nothing here sets the direction
                // back to horizontal.
                if (measureedSize.Width > m_iXTickSpacing * this.m_fXScale * 0.9f) { this.m_TickerTextDirection = TextDirectionType.Diagonal; }
            }
        }
        /// <summary>
        /// Draw the axis
        /// </summary>
        /// <returns></returns>
        protected override bool DrawAxisLines()
        {
            // Tick marks and labels are drawn only when the left Y spacing is positive. The frame
            // lines further down are drawn in every case.
            Pen TickPen = null;
            Pen BrushAxis = null;
            try
            {
                //画坐标轴刻度
                if (this.m_iYTickSpacing > 0)
                {
                    PointF pt;
                    pt = new PointF();
                    PointF ptTick;
                    ptTick = new PointF();
                    BrushAxis = new Pen(this.m_TickColor);
                    // Tick counts are truncated quotients, so the last tick never goes past the
                    // rounded axis maximum.
                    int iYTickCount = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
                    //for right yscale
                    int iYTickCountRight = (int)((m_iMaxYValRight - m_iMinYValRight) / (float)m_iYTickSpacingRight);
                    //for xscale
                    int iXTickCount = (int)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);
                    string sYValue = "";
                    SizeF size;
                    // Must run before the X labels below, because it sets m_TickerTextDirection,
                    // which selects how those labels are drawn.
                    CalculateTickerTextDirection();
                    for (int i = 0; i <= iYTickCount; i++)
                    {
                        //draw yscale lines
                        pt.X = this.m_ChartAxis.X1.X;
                        // Ticks go upward from the bottom edge. Example: bottom at 400, spacing 5
                        // and 8 px per unit put tick 2 at 400 - 2 * 5 * 8 = 320.
                        pt.Y = this.m_ChartAxis.Y2.Y - (i) * m_iYTickSpacing * this.m_fYScale;
                        //draw yscale tick
                        ptTick.X = pt.X - 3;
                        ptTick.Y = pt.Y;
                        m_obGraphics.DrawLine(BrushAxis, pt, ptTick);
                        // The tick value is computed in double from the spacing's string form. The
                        // labels are minimum plus i times spacing.
                        double dbTempYValue = double.Parse(this.m_iYTickSpacing.ToString());
                        //设置Y轴下标值小数位数
                        NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;//小数点四舍五入
                        nfi.NumberDecimalDigits = this.m_YAxisLabelNumDigitLeft;
                        sYValue = (this.m_iMinYVal + (i) * dbTempYValue).ToString("N", nfi);

                        size = this.m_obGraphics.MeasureString(sYValue, this.m_YAxisLabelFont);

                        //draw yscale text
                        pt.X = pt.X - (size.Width + 2);
                        // The label ends 2 px left of the axis and sits one font height above the
                        // tick.
                        pt.Y = pt.Y - m_YAxisLabelFont.Height;

                        this.m_obGraphics.DrawString(sYValue, this.m_YAxisLabelFont, new SolidBrush(this.m_YAxisLabelColor), pt);

                        // The left axis title is drawn once, on the top tick, half the top padding
                        // above the plot's top edge.
                        if (i == iYTickCount)
                        {
                            pt.Y = this.m_ChartAxis.Y1.Y - m_iAxisPaddingTop / 2f - m_YAxisLabelFont.Height;
                            this.m_obGraphics.DrawString("频率%", m_YAxisTitleLabelFont, new SolidBrush(this.m_YAxisLabelColor), pt);
                        }
                    }

                    //draw yscale for right
                    for (int i = 0; i <= iYTickCountRight; i++)
                    {
                        //draw yscale lines
                        pt.X = this.m_ChartAxis.X2.X;
                        // Right-axis ticks use their own spacing and scale but start from the same
                        // bottom edge as the left axis.
                        pt.Y = this.m_ChartAxis.Y2.Y - (i) * m_iYTickSpacingRight * this.m_fYScaleRight;
                        //draw yscale tick
                        ptTick.X = pt.X + 3;
                        // The tick points 3 px outward to the right, and the label begins 2 px
                        // right of the axis.
                        ptTick.Y = pt.Y;
                        m_obGraphics.DrawLine(BrushAxis, pt, ptTick);
                        double dbTempYValue = double.Parse(this.m_iYTickSpacingRight.ToString());
                        //设置Y轴下标值小数位数
                        NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;//小数点四舍五入
                        nfi.NumberDecimalDigits = this.m_YAxisLabelNumDigitRight;
                        sYValue = (this.m_iMinYVal + (i) * dbTempYValue).ToString("N", nfi);
                        size = this.m_obGraphics.MeasureString(sYValue, this.m_YAxisLabelFont);
                        //draw yscale text
                        pt.X = pt.X + 2;
                        pt.Y = pt.Y - m_YAxisLabelFont.Height;
                        this.m_obGraphics.DrawString(sYValue, this.m_YAxisLabelFont, new SolidBrush(this.m_YAxisLabelColor), pt);


                        // The right axis title is shifted left by half its measured width, so it
                        // sits roughly centred over the right axis.
                        if (i == iYTickCountRight)
                        {
                            size = m_obGraphics.MeasureString("频数n", this.m_YAxisLabelFont);
                            pt.X = pt.X - size.Width / 2;
                            pt.Y = this.m_ChartAxis.Y1.Y - m_iAxisPaddingTop / 2f - m_YAxisLabelFont.Height;
                            this.m_obGraphics.DrawString("频数n", m_YAxisTitleLabelFont, new SolidBrush(this.m_YAxisLabelColor), pt);
                        }
                    }


                    //xscale
                    ArrayList obKeyValues = (ArrayList)m_obIslandList[0];
                    // X ticks start at the plot's left edge and step by spacing times X scale.
                    // Labels start at the unrounded data minimum, so they need not be multiples of
                    // the spacing.
                    for (int i = 0; i <= iXTickCount; i++)
                    {
                        //draw xscale tick
                        pt.X = this.m_ChartAxis.Y2.X + i * m_iXTickSpacing * this.m_fXScale;
                        pt.Y = this.m_ChartAxis.Y2.Y; ptTick.X = pt.X; ptTick.Y = pt.Y + 3;
                        m_obGraphics.DrawLine(BrushAxis, pt, ptTick);

                        NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;//小数点四舍五入
                        nfi.NumberDecimalDigits = this.m_XAxisLabelNumDigit;
                        // The digit count comes from SetXTickSpacing. A spacing of 0.05 gives two
                        // decimals.
                        sYValue = (this.m_iMinXVal + (i) * m_iXTickSpacing).ToString("N", nfi);
                        size = this.m_obGraphics.MeasureString(sYValue, this.m_YAxisLabelFont);
                        // Both renderers anchor the label at the lower end of the 3 px tick. Any
                        // other direction value draws no label.
                        switch (m_TickerTextDirection)
                        {
                            case TextDirectionType.Horizontal:
                                this.DrawHorizontalTickerText(this.m_obGraphics, sYValue, ptTick, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
                                break;
                            case TextDirectionType.Diagonal:
                                this.DrawDiagonalTickerText(this.m_obGraphics, sYValue, ptTick, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
                                break;
                        }

                    }
                }
                //****************************************************************************
                TickPen = new Pen(new SolidBrush(m_TickColor));
                
                //画坐标轴线           
                //  |   
                //  |_________
                m_obGraphics.DrawLine(TickPen, m_ChartAxis.X1, m_ChartAxis.X2);
                // The first two lines form the left and bottom axes. The next two add the top and
                // right edges so the plot area is closed into a box.
                m_obGraphics.DrawLine(TickPen, m_ChartAxis.Y2, m_ChartAxis.Y1);
                //   ___________
                //  |          |
                Point ptCorner;
                ptCorner = new Point();
                // This corner is the top-right point: the right axis's X and the left axis's top
                // Y.
                ptCorner.X = m_ChartAxis.X2.X; ptCorner.Y = m_ChartAxis.Y1.Y;
                m_obGraphics.DrawLine(TickPen, m_ChartAxis.Y1, ptCorner);
                m_obGraphics.DrawLine(TickPen, m_ChartAxis.X2, ptCorner);
                
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
            finally
            {
                // Only this pen is released in the finally block.
                if (TickPen != null)
                {
                    TickPen.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// Centres a tick label on a point. Any exception is traced and swallowed, so that label is
        /// simply missing.
        /// </summary>
        protected override void DrawHorizontalTickerText(System.Drawing.Graphics obGraphics, string strText,
            System.Drawing.PointF pt, System.Drawing.Font font, System.Drawing.Color color, Alignment align)
        {
            StringFormat format = null;
            float fLength = 0;
            try
            {
                SizeF size = obGraphics.MeasureString(strText, font);
                fLength = size.Width;

                // Horizontal alignment centres the text under the point. Example: a 30 px label at
                // X 100 is drawn from X 85.
                if (align == Alignment.Horizontal)
                {
                    pt.X -= (float)(fLength / 2);
                    // Clamped at zero so a label at the left edge starts at the image edge and
                    // does not begin off-canvas.
                    if (pt.X < 0) { pt.X = 0; }
                }
                else
                {
                    // The other alignment draws right-to-left and centres the text vertically on
                    // the point.
                    format =new StringFormat();
                    format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                    pt.Y -= size.Height / 2;
                }
                if (format == null)
                {
                    obGraphics.DrawString(strText, font, new SolidBrush(color), pt);
                }
                else
                {
                    obGraphics.DrawString(strText, font, new SolidBrush(color), pt, format);
                }
                
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// Draws a tick label rotated around the tick point. The Graphics state is restored
        /// afterwards whether or not drawing succeeds.
        /// </summary>
        protected override void DrawDiagonalTickerText(System.Drawing.Graphics obGraphics, string strText,
           System.Drawing.PointF pt, System.Drawing.Font font, System.Drawing.Color color, Alignment align)
        {
            GraphicsContainer container = null;
            StringFormat format = null;
            try
            {
                SizeF size = obGraphics.MeasureString(strText, font);
                // The container scopes the translation, rotation and text hint below. EndContainer
                // undoes them so later drawing uses the original coordinate system.
                container = obGraphics.BeginContainer();
                if (align == Alignment.Horizontal)
                {
                    // With Y pointing down, a positive 45-degree rotation slants the text down and
                    // to the right from the tick.
                    obGraphics.TranslateTransform(pt.X, pt.Y);
                    obGraphics.RotateTransform(45);
                }
                else
                {
                    format = new StringFormat();
                    format.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                    obGraphics.TranslateTransform(pt.X - 3, pt.Y -  size.Height / 2);
                    obGraphics.RotateTransform(-45);
                }
                // Set inside the container, so it applies only to this label.
                obGraphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                if (format == null)
                {
                    // Coordinates are now relative to the tick point. The -2 offset starts the
                    // text slightly left of the tick.
                    obGraphics.DrawString(strText, font, new SolidBrush(color), new Point(-2, 0));
                }
                else
                {
                    obGraphics.DrawString(strText, font, new SolidBrush(color), new Point(-2, 0), format);
                }
                
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            finally
            {
                // Guards the case where BeginContainer itself threw.
                if (container != null)
                {
                    obGraphics.EndContainer(container);
                }
            }
        }
        /// <summary>
        /// Axis placement is left entirely to the inherited CalculateAxis.
        /// </summary>
        protected override bool CalculateAxisLocation()
        {
            if (!CalculateAxis())
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Chooses the legend layout from LegendAlignment. The constructor sets it to Vertical.
        /// </summary>
        protected override bool DrawLegends()
        {
            switch (this.LegendAlignment)
            {
                case LegendAlignmentType.Horizontal:
                    return this.DrawHorizontalLegends();

                case LegendAlignmentType.Vertical:
                    return this.DrawVerticalLegends();
            }
            // Reached only for an alignment value with no case above. The legend is then not
            // drawn, and false is returned.
            return false;
        }
        /// <summary>
        /// 计算图例显示总高度，宽度
        /// </summary>
        /// <param name="nLegendCount"></param>
        private void CalculateLegendsRectangleForDrawLegends(short nLegendCount)
        {
            // Measures the legend box and, unless a fixed origin is requested, reserves room for
            // it at the right side of the chart.
            float fLegendRectangleHeight = 0;
            // The row height grows to at least the tallest measured title, so text cannot overlap
            // between rows.
            if (m_fMaxLegendTextHeight > m_sLegendHeight)
            {
                m_sLegendHeight = (short)m_fMaxLegendTextHeight;
            }
            // Example: 3 legends with 12 px rows and 4 px spacing give 3 * 12 + 3 * 4 + 2 = 50 px.
            fLegendRectangleHeight += nLegendCount * m_sLegendHeight;
            fLegendRectangleHeight += nLegendCount * m_sVertcalLegendSpacing;
            fLegendRectangleHeight += 2 * 1;

            // Width is marker + gap + widest title. Legend values add a gap and their widest
            // width. Four more pixels go to borders.
            float fLegendRectangleWidth = m_sLegendWidth;
            fLegendRectangleWidth += m_sLegendTextSpacing;
            fLegendRectangleWidth += m_fMaxLegendTextWidth;
            // The value column is included only when legend values are present, matching the
            // column DrawVerticalLegends draws.
            if (HasLegendsTextValue)
            {
                fLegendRectangleWidth += m_sLegendTextSpacing;
                fLegendRectangleWidth += m_fMaxLegendTextValueWidth;
            }
            fLegendRectangleWidth += 2 * 1;
            fLegendRectangleWidth += 2 * 1;
            // With an explicit origin the box is placed there and the plot padding stays the same.
            if (m_LegendPoistion == LegendPositionType.InputPositionChart)
            {
                m_LegendRectangle.X = m_LegendOrigin.X;
                m_LegendRectangle.Y = m_LegendOrigin.Y;
            }
            else
            {
                // The padding is added to, not assigned, so each call grows the right margin. The
                // box is flush with the right edge minus 5 px and aligned with the top of the
                // plot.
                m_iAxisPaddingRight += (int)fLegendRectangleWidth + 10;
                m_LegendRectangle.X = (int)(this.Width - 5 - fLegendRectangleWidth);

                m_LegendRectangle.Y = m_iAxisPaddingTop;
            }
            // Width and height are truncated to whole pixels.
            m_LegendRectangle.Width = (int)fLegendRectangleWidth;
            m_LegendRectangle.Height = (int)fLegendRectangleHeight;
        }
        /// <summary>
        /// 计算图例实际尺寸及高度，宽度,为计算图例显示总高度，宽度提供依据
        /// </summary>
        private void ReSetLegendValueForCalculateLegendsRectangle()
        {
            // Without a Graphics object nothing is measured, and the previous maxima stay in
            // place.
            if (this.m_obGraphics != null)
            {
                try
                {
                    if (m_GroupTitleList == null)
                    {
                        return;
                    }
                    SizeF size;
                    string LegendText;
                    // Measures group titles, not legend texts, because the vertical legend draws
                    // group titles.
                    int count = m_GroupTitleList.Count;
                    m_fMaxLegendTextWidth = 0;
                    m_fMaxLegendTextHeight = 0;
                    m_fTotalLegendTextWidth = 0;
                    // All three maxima are reset above, so each call measures from scratch.
                    for (int i = 0; i < count; i++)
                    {
                        GraphGroupDataObject GroupTitleDataList = (GraphGroupDataObject)m_GroupTitleList[i];
                        LegendText = GroupTitleDataList.Title;
                        size = this.m_obGraphics.MeasureString(LegendText, this.LegendFont);
                        if (size.Width > m_fMaxLegendTextWidth)
                        {
                            m_fMaxLegendTextWidth = size.Width;
                        }
                        if (size.Height > m_fMaxLegendTextHeight)
                        {
                            m_fMaxLegendTextHeight = size.Height;
                        }
                        m_fTotalLegendTextWidth += size.Width;
                        // The running average divides by the legend-text count, not the title
                        // count. After the loop it holds the total over that count.
                        m_fAvgLegendTextWidth = m_fTotalLegendTextWidth / this.m_LegendsList.Count;
                        // Overwritten on every pass, so the last group's size sets the marker
                        // height. The marker width is twice that: size 8 gives 16 px.
                        m_sLegendHeight = (short)GroupTitleDataList.Size;
                        m_sLegendWidth = (short)(m_sLegendHeight * 2);
                    }
                }
                catch (System.Exception e)
                {
                    Trace.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Draws one row per island: a shape marker, its group title, and an optional value column.
        /// It relies on the rectangle and sizes computed during data processing.
        /// </summary>
        protected override bool DrawVerticalLegends()
        {
            //右侧的图例，显示为垂直排列
            Pen LegendPen = null;
            SolidBrush LegendBackgroundBrush = null;
            SolidBrush TextBrush = null;
            try
            {
                LegendBackgroundBrush = new SolidBrush(this.BackgroundColor);
                LegendPen = new Pen(new SolidBrush(Color.Black));
                TextBrush = new SolidBrush(this.m_LegendColor);
                m_obGraphics.DrawRectangle(LegendPen, this.m_LegendRectangle);
                //设置背景色
                m_obGraphics.FillRectangle(LegendBackgroundBrush, this.m_LegendRectangle);
                PointF pt;
                pt = new PointF();
                PointF ptText;
                ptText = new PointF();
                // X is the centre of the marker column: 2 px border plus half the marker width.
                int X = this.m_LegendRectangle.X + 2 + m_sLegendWidth / 2;
                // Title text begins one marker width plus spacing right of the marker's left edge.
                pt.X = X + m_sLegendWidth + m_sLegendTextSpacing - m_sLegendWidth / 2;
                // The value column begins after the widest title plus one more gap, so values line
                // up across rows.
                ptText.X = X + m_sLegendWidth + m_sLegendTextSpacing + m_sLegendTextSpacing + m_fMaxLegendTextWidth;
                // Example: box top 30 with 12 px rows puts the first marker centre at 30 + 2 + 6 =
                // 38. With 4 px spacing the next rows are at 54 and 70.
                int Y = this.m_LegendRectangle.Y + 2 + this.m_sLegendHeight / 2;
                int iShapeHeightCenterPoint = 0;

                for (short i = 0; i < this.m_sLegendCount; i++)
                {
                    // Marker centre and text top differ by half a row, so the text sits level with
                    // the marker.
                    iShapeHeightCenterPoint = Y + i * (this.m_sLegendHeight + this.m_sVertcalLegendSpacing);
                    pt.Y = Y + i * (this.m_sLegendHeight + this.m_sVertcalLegendSpacing) - this.m_sLegendHeight / 2;
                    ptText.Y = Y + i * (this.m_sLegendHeight + this.m_sVertcalLegendSpacing) - this.m_sLegendHeight / 2;
                    // Titles and islands are read with the same index, so each island list must be
                    // non-empty and line up with its title.
                    GraphGroupDataObject GroupTitleDataList = (GraphGroupDataObject)m_GroupTitleList[(int)i];
                    ArrayList islandData = (ArrayList)this.m_obIslandList[(int)i];

                    // The marker colour is the first point's colour text of that island, read as a
                    // named colour.
                    DrawLineDotLegend(GroupTitleDataList.Shape, X, iShapeHeightCenterPoint, GroupTitleDataList.Size, Color.FromName(((GraphDataObject)islandData[0]).Color));


                    //画图例文字
                    this.m_obGraphics.DrawString(GroupTitleDataList.Title, this.m_LegendFont, TextBrush, pt);
                    //画图例显示文字
                    if (HasLegendsTextValue)
                    {
                        // Needs one value string per legend row whenever legend values are shown.
                        this.m_obGraphics.DrawString(m_LegendsTextValueList[(int)i], this.m_LegendFont, TextBrush, ptText);
                    }
                }

            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
            finally
            {
                if (LegendPen != null)
                {
                    LegendPen.Dispose();
                }
                if (LegendBackgroundBrush != null)
                {
                    LegendBackgroundBrush.Dispose();
                }
                if (TextBrush != null)
                {
                    TextBrush.Dispose();
                }
            }
            return true;
        }
        /// <summary>
        /// Lays legend texts left to right on a single line. It draws only the texts and leaves a
        /// blank marker slot before each one.
        /// </summary>
        protected override bool DrawHorizontalLegends()
        {
            Pen LegendPen = null;
            SolidBrush LegendBackgroundBrush = null;
            SolidBrush TextBrush = null;
            try
            {
                LegendBackgroundBrush = new SolidBrush(this.BackgroundColor);
                LegendPen = new Pen(new SolidBrush(Color.Black));
                TextBrush = new SolidBrush(this.m_LegendColor);
                m_obGraphics.DrawRectangle(LegendPen, this.m_LegendRectangle);
                //设置背景色
                m_obGraphics.FillRectangle(LegendBackgroundBrush, this.m_LegendRectangle);
                PointF pt;
                pt = new PointF();
                // X tracks the left edge of each entry's marker slot, starting at the box's left
                // edge.
                int X = this.m_LegendRectangle.X;
                pt.X = this.m_LegendRectangle.X;
                int Y = this.m_LegendRectangle.Y + 2;
                for (short i = 0; i < this.m_sLegendCount; i++)
                {
                    // Each later entry moves past the previous text width and a gap, then past one
                    // marker width and another gap.
                    if (i > 0)
                    {
                        // m_arrLegendTextWidth needs a width for each entry except the last.
                        X += ((int)((float)(this.m_arrLegendTextWidth[i - 1])) + (int)m_sLegendTextSpacing);
                        X = X + (this.m_sLegendWidth + m_sLegendTextSpacing);
                    }
                    pt.Y = Y;
                    pt.X = X;
                    // Text starts after the marker slot. Example: slot at 100, spacing 4 and width
                    // 16 puts the text at 120.
                    pt.X += m_sLegendTextSpacing + this.m_sLegendWidth;
                    this.m_obGraphics.DrawString(m_LegendsList[i], this.m_LegendFont, TextBrush, pt);
                }
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
            finally
            {
                if (LegendPen != null)
                {
                    LegendPen.Dispose();
                }
                if (LegendBackgroundBrush != null)
                {
                    LegendBackgroundBrush.Dispose();
                }
                if (TextBrush != null)
                {
                    TextBrush.Dispose();
                }
            }
            return true;

        }

        /// <summary>
        /// Vertical alignment maps the data Y range onto the X span. Horizontal maps the right-axis
        /// range onto the Y span. Example: 400 px over 0 to 20 gives 20 px per count.
        /// </summary>
        protected virtual bool CalculateBarHeightScale()
        {
            if (this.GraphAlignment == Alignment.Vertical)
            {
                this.m_dBarHeightScale = (double)this.m_iXAxisSpan / (double)(this.MaxYValue - this.MinYValue);
            }
            else
            {
                this.m_dBarHeightScale = (double)this.m_iYAxisSpan / (double)(this.m_iMaxYValRight - this.m_iMinYValRight);
            }

            return true;
        }


        /// <summary>
        /// Divides the available length evenly among barCount bars.
        /// </summary>
        protected virtual bool CalculateBarWidth(int barCount)
        {
            try
            {
                double barWidth;
                if (this.GraphAlignment == Alignment.Vertical)
                {
                    // Vertical bars share the Y axis span equally.
                    this.m_dEqualBarWidth = this.m_dDrawBarWidth = barWidth = this.m_iYAxisSpan / barCount;
                }
                else
                {
                    // Horizontal bars share the pixel width of the island-1 X range. Example: 10
                    // to 30 at 10 px per unit over 8 bars gives 200 / 8 = 25 px.
                    this.m_dEqualBarWidth = this.m_dDrawBarWidth = barWidth = (this.MaxBarXValue - this.MinBarXValue) * this.m_fXScale / barCount;
                }
            }
            catch (System.Exception e)
            {
                // On failure both widths become zero, so callers never keep a stale width.
                m_dDrawBarWidth = 0;
                m_dEqualBarWidth = 0;
                Trace.WriteLine(e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 计算X轴，Y轴1，Y轴2 的刻度间隔及最大值
        /// </summary>
        protected override void SetDrawSystemValue()
        {
            // Each spacing must be set before its axis maximum, because the maxima are whole
            // multiples of the spacings. m_iMinYVal and m_iMinYValRight are not assigned here.
            SetYTickSpacing();

            SetXTickSpacing();
            //           (    不规整的数   /  间隔值            +   0.5 )  + 1 * 间隔值
            m_iMaxYVal = (((int)(m_dMaxYValue / m_iYTickSpacing + 0.5)) + 1) * m_iYTickSpacing;

            // The right spacing is set before the right maximum at the end. The X values in
            // between use only the X spacing.
            SetYTickSpacingRight();

            // The X minimum is the raw data minimum, not rounded to the spacing.
            m_iMinXVal = (float)m_dMinXValue;

            // The value is rounded to the nearest spacing step, then one step is added. Example:
            // max 47.3 with spacing 5 gives 47.3 / 5 + 0.5 = 9.96, truncated to 9, then (9 + 1) *
            // 5 = 50. Max Y 38 with spacing 5 gives 45.
            m_iMaxXVal = (((int)(m_dMaxXValue / m_iXTickSpacing + 0.5)) + 1) * m_iXTickSpacing;

            //后面算法会取到m_iYTickSpacingRight作为间隔值
            m_iMaxYValRight = (((int)(m_dMaxYValueRight / (float)m_iYTickSpacingRight + 0.5)) + 1) * m_iYTickSpacingRight;
        }

        protected override void SetYTickSpacing()
        {
            // A tenth of the data range is the target interval that GetYTickSpacing turns into the
            // left-axis spacing.
            double dbTemp = (m_dMaxYValue - m_dMinYValue) / 10;
            m_iYTickSpacing = GetYTickSpacing(dbTemp);
        }

        protected override void SetYTickSpacingRight()
        {
            // Same rule for the right axis, using the range from islands 1 and 5.
            double dbTemp = (m_dMaxYValueRight - m_dMinYValueRight) / 10;
            m_iYTickSpacingRight = GetYTickSpacing(dbTemp);
        }

        protected override void SetXTickSpacing()
        {
            // The X axis uses the same spacing helper as the Y axes.
            double dbTemp = (m_dMaxXValue - m_dMinXValue) / 10;
            m_iXTickSpacing = GetYTickSpacing(dbTemp);
            // Decimal places are just enough to show the spacing. 0.05 gives ceil(1.301 - 0.001) =
            // 2, 0.1 gives 1, and 5 gives 0. The 0.001 stops a power of ten like 0.1 from gaining
            // an extra digit through floating-point error.
            m_XAxisLabelNumDigit = Math.Max(0, (int)Math.Ceiling(-Math.Log10(m_iXTickSpacing) - 0.001));
        }
    }
}
