/*
 * Draws an SPC NP chart. It parses chart data islands from an XML document into lists of points,
 * derives rounded Y axis limits and a rounded tick spacing, positions the axes for the chosen
 * quadrant, and draws labels, optional grid lines, tick marks and the axis frame. ProcessChartData
 * fills m_obIslandList and the raw min/max values, and SetDrawSystemValue turns those into the
 * axis limits that the scale and tick code reads. DrawGraphAxis then computes spans, scales and
 * axis points in a fixed order before drawing. X positions are point indexes in the first island,
 * and that island's legends label the X ticks.
 */
using System;
using System.Collections;
using System.Xml;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace ASPNet_Drawing
{
    public class Spc_NP_Graph : Graph
    {
        //Summary
        //      Setting graph SPC NP
        //

        #region Constructors

        public Spc_NP_Graph()
            : base()
        {
            // Scales start at 1 until DrawGraphAxis computes them. X ticks are one unit apart,
            // giving one tick per data point.
            m_fXScale = 1.0f;
            m_fYScale = 1.0f;
            m_fThicknessRatio = 0.02f;
            m_iXTickSpacing = 1;
            // Starting the Y minimum at 1e+99 lets the first parsed value replace it.
            m_dMinYValue = 1e+99;

            // Grid drawing is on in general but both direction flags are off, so no grid lines
            // appear until a flag is set.
            HasGridLines = true;
            HasLegends = false;

            HasGridLinesHorizontal = false;
            HasGridLinesVertical = false;
        }
        #endregion

        #region Protected functions

        /// <summary>
        /// Pixels per X unit, the span divided by the X range: a span of 500 over range 0..25 gives
        /// 20. The division is in float, so an empty range yields infinity instead of an exception.
        /// </summary>
        protected bool CalculateXScale()
        {
            try
            {
                m_fXScale = this.m_iXAxisSpan / (float)(m_iMaxXVal - m_iMinXVal);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same calculation for Y: a span of 300 over range 2..12 gives 30 pixels per unit.
        /// </summary>
        protected bool CalculateYScale()
        {
            try
            {
                m_fYScale = this.m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads every chartdataisland element anywhere in the document. Each island's title,
        /// shape, size, ucl, cl and lcl attributes become a group title entry, and its chartdata
        /// children become GraphDataObject points. A missing attribute or child element throws, and
        /// the catch returns false.
        /// </summary>
        protected override bool ProcessChartData(bool StringData)
        {
            //Summary:get puls search by xpath from xml file
            if (m_obGraphData == null)
            {
                Trace.WriteLine("Null XML document provided");
                return false;
            }
            else
            {
                try
                {
                    #region Function variable

                    string szLegend;
                    int GraphShape;
                    float rajsize;
                    float rUCL, rUOL, rLCL;
                    #endregion

                    #region Process XML data

                    XmlElement xmlElement = m_obGraphData.DocumentElement;
                    m_obDataIslandNodes = xmlElement.SelectNodes("//chartdataisland");
                    // An empty document fails here; the legend count equals the number of islands.
                    m_iNumberOfDataIslands = m_obDataIslandNodes.Count;

                    m_sLegendCount = (short)m_iNumberOfDataIslands;

                    if (m_iNumberOfDataIslands == 0)
                    {
                        Trace.WriteLine("There is no data in the xml document.");
                        return false;
                    }

                    m_obIslandList = new ArrayList(m_iNumberOfDataIslands);


                    this.InitializeGroupTitleCollection();

                    for (int i = 0; i < m_iNumberOfDataIslands; i++)
                    {
                        XmlNode xmlElement1 = m_obDataIslandNodes[i];

                        szLegend = xmlElement1.Attributes["title"].InnerText;
                        GraphShape = int.Parse(xmlElement1.Attributes["shape"].InnerText);
                        rajsize = float.Parse(xmlElement1.Attributes["size"].InnerText);
                        rUCL = float.Parse(xmlElement1.Attributes["ucl"].InnerText);
                        rUOL = float.Parse(xmlElement1.Attributes["cl"].InnerText);
                        rLCL = float.Parse(xmlElement1.Attributes["lcl"].InnerText);

                        AddGroupTitleToCollection(szLegend, GraphShape, rajsize, rUCL, rUOL, rLCL);

                        if (xmlElement1 != null)
                        {
                            XmlNodeList xmlNodeList = xmlElement1.SelectNodes("chartdata");

                            if (xmlNodeList != null)
                            {
                                int iNumberOfDataLoaded = xmlNodeList.Count;

                                this.InitializeColorsCollection();

                                if (iNumberOfDataLoaded > 0)
                                {
                                    ArrayList colGraphData = new ArrayList(iNumberOfDataLoaded);

                                    for (int j = 0; j < iNumberOfDataLoaded; ++j)
                                    {
                                        XmlNode xmlChartDataNode = xmlNodeList[j];

                                        if (xmlChartDataNode != null)
                                        {
                                            #region Loop data from Xml file

                                            GraphDataObject dataObject = new GraphDataObject();
                                            // x and y are child elements; legend and visible are
                                            // attributes on the x element, and color is its own
                                            // element.
                                            dataObject.X = Convert.ToDouble(xmlChartDataNode["x"].InnerText);
                                            dataObject.Y = Convert.ToDouble(xmlChartDataNode["y"].InnerText);
                                            dataObject.Legend = xmlChartDataNode["x"].Attributes["legend"].Value;
                                            dataObject.Color = xmlChartDataNode["color"].InnerText;
                                            dataObject.Visible = Convert.ToInt32(xmlChartDataNode["x"].Attributes["visible"].Value);

                                            AddColorTextToCollection(dataObject.Color);

                                            // Min and max are tracked across all islands together,
                                            // not per island.
                                            m_dMinXValue = ((dataObject.X < m_dMinXValue) ? dataObject.X : m_dMinXValue);
                                            m_dMinYValue = ((dataObject.Y < m_dMinYValue) ? dataObject.Y : m_dMinYValue);
                                            m_dMaxXValue = ((dataObject.X > m_dMaxXValue) ? dataObject.X : m_dMaxXValue);
                                            m_dMaxYValue = ((dataObject.Y > m_dMaxYValue) ? dataObject.Y : m_dMaxYValue);

                                            colGraphData.Add((object)dataObject);
                                            #endregion
                                        }
                                    }
                                    // Only islands with at least one point are added, so an empty
                                    // island shifts every later island down one index in
                                    // m_obIslandList.
                                    m_obIslandList.Add((object)colGraphData);
                                }
                            }

                            // Widens the Y range to include this island's lcl and ucl, so the
                            // control limits fit on the plot.
                            m_dMinYValue = rLCL < m_dMinYValue ? rLCL : m_dMinYValue;
                            m_dMaxYValue = rUCL > m_dMaxYValue ? rUCL : m_dMaxYValue;
                        }
                    }
                    #endregion
                }
                catch (Exception exception)
                {
                    Trace.WriteLine(exception.Message);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Order matters here. The scales divide the spans, the axis location uses the spans and Y
        /// limits, and lines and labels need the axis points. The first failing step stops the
        /// rest.
        /// </summary>
        protected override bool DrawGraphAxis()
        {
            if (!this.CalculateAxisSpan())
            {
                return false;
            }

            if (!this.CalculateXScale())
            {
                return false;
            }

            if (!this.CalculateYScale())
            {
                return false;
            }

            if (!this.CalculateAxisLocation())
            {
                return false;
            }

            if (!this.CalculateAxisLabelLocations())
            {
                return false;
            }

            if (!this.DrawAxisLines())
            {
                return false;
            }

            if (!this.DrawAxisLabels())
            {
                return false;
            }
            return true;
        }




        protected override bool DrawAxisLines()
        {
            Pen pen = null;
            Pen pen1 = null;

            pen = new Pen(m_TickColor);
            pen1 = new Pen(m_GridColor);
            try
            {

                // x and y axis 
                Point point;

                // Grid lines and all axis labels are drawn only when grid lines are enabled and
                // the Y tick spacing is positive; the positive check guards the tick-count
                // division.
                if (m_bHasGridLines && m_iYTickSpacing > 0)
                {
                    SizeF textSize;
                    string szNumber = "";

                    PointF tickPointStart = new PointF();
                    PointF tickPointEnd = new PointF();

                    // Tick count is the truncated number of spacings in the range, and the loops
                    // run inclusive: Y 2..12 with spacing 1 gives 10 intervals and 11 labels.
                    Int32 iNumberOfTicks = (Int32)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
                    Int32 iNumberOfTicks1 = (Int32)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);

                    #region Drawing Gridline
                    for (Int32 j = 0; j <= iNumberOfTicks; j++)
                    {
                        // Draw the ticks
                        tickPointStart.X = m_ChartAxis.X1.X;
                        tickPointEnd.X = tickPointStart.X + m_iXAxisSpan;
                        // In the first-quadrant layout Y2 is the bottom of the Y axis, so each
                        // step moves up by spacing times scale.
                        tickPointStart.Y = m_ChartAxis.Y2.Y - (j * m_iYTickSpacing * m_fYScale);


                        tickPointEnd.Y = tickPointStart.Y;

                        // HasGridLinesVertical gates these lines, which run across the plot at
                        // each Y tick.
                        if (HasGridLinesVertical)
                        {
                            m_obGraphics.DrawLine(pen1, tickPointStart, tickPointEnd);
                        }
                        double tm = (double.Parse(m_iYTickSpacing.ToString()));
                        // Labels use the en-US number format with m_YAxisLabelNumDigitLeft
                        // decimals, so output does not change with the server culture. Each label
                        // is placed left of the axis by its text width plus 2 pixels.
                        NumberFormatInfo provider = new CultureInfo("en-US", false).NumberFormat;
                        provider.NumberDecimalDigits = this.m_YAxisLabelNumDigitLeft;
                        szNumber = (m_iMinYVal + j * tm).ToString("N", provider);

                        textSize = m_obGraphics.MeasureString(szNumber, m_YAxisLabelFont);

                        tickPointStart.X = tickPointStart.X - (textSize.Width + 2);

                        m_obGraphics.DrawString(szNumber, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), tickPointStart);
                    }

                    // Tick k shows the legend of point k−1 in the first island. That island needs
                    // at least as many points as there are X ticks, or the index throws and the
                    // catch returns false.
                    ArrayList m_ArrayIsland = (ArrayList)m_obIslandList[0];

                    // May switch the X labels to diagonal when legends are too wide for one tick
                    // slot.
                    CalculateTickerTextDirection(m_ArrayIsland);
                    for (Int32 k = 1; k <= iNumberOfTicks1; k++)
                    {

                        tickPointStart.X = m_ChartAxis.Y2.X + k * m_iXTickSpacing * m_fXScale;
                        tickPointStart.Y = m_ChartAxis.Y2.Y;

                        tickPointEnd.X = tickPointStart.X;
                        tickPointEnd.Y = m_ChartAxis.Y1.Y;

                        // HasGridLinesHorizontal gates these lines, which run up the plot at each
                        // X tick.
                        if (HasGridLinesHorizontal)
                        {
                            m_obGraphics.DrawLine(pen1, tickPointStart, tickPointEnd);
                        }

                        GraphDataObject m_Object = (GraphDataObject)m_ArrayIsland[k - 1];
                        szNumber = m_Object.Legend;
                        switch (m_TickerTextDirection)
                        {
                            case TextDirectionType.Horizontal:
                                DrawHorizontalTickerText(m_obGraphics, szNumber, tickPointStart, this.m_XAxisLabelFont, this.m_XAxisLabelColor, Alignment.Horizontal);
                                break;
                            case TextDirectionType.Diagonal:
                                DrawDiagonalTickerText(m_obGraphics, szNumber, tickPointStart, this.m_XAxisLabelFont, this.m_XAxisLabelColor, Alignment.Horizontal);
                                break;
                        }
                    }


                    #endregion
                }



                #region Draw Axis Line
                // Tick marks are 3 pixels long and drawn outward, left of the Y axis and below the
                // X axis. The X loop starts at 0, so the origin also gets a mark.
                if (m_iYTickSpacing > 0)
                {
                    PointF tickPointStart = new PointF();
                    PointF tickPointEnd = new PointF();
                    Int32 iNumberOfTicks = (Int32)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
                    Int32 iNumberOfTicks1 = (Int32)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);

                    for (Int32 j = 0; j <= iNumberOfTicks; j++)
                    {
                        // Draw the ticks
                        tickPointStart.X = m_ChartAxis.X1.X;
                        tickPointEnd.X = tickPointStart.X - 3;
                        tickPointStart.Y = m_ChartAxis.Y2.Y - (j * m_iYTickSpacing * m_fYScale);
                        tickPointEnd.Y = tickPointStart.Y;
                        m_obGraphics.DrawLine(pen, tickPointStart, tickPointEnd);
                    }
                    for (Int32 k = 0; k <= iNumberOfTicks1; k++)
                    {
                        // Draw the ticks
                        tickPointStart.X = m_ChartAxis.Y2.X + k * m_iXTickSpacing * m_fXScale;
                        tickPointStart.Y = m_ChartAxis.Y2.Y;
                        tickPointEnd.X = tickPointStart.X;
                        tickPointEnd.Y = tickPointStart.Y + 3;

                        m_obGraphics.DrawLine(pen, tickPointStart, tickPointEnd);

                    }
                }

                // Frame lines: the X axis from X1 to X2, a top edge from (X2.X, Y1.Y) back to Y1,
                // and the Y axis from Y2 to Y1.
                point = new Point();
                point.X = m_ChartAxis.X2.X;
                point.Y = m_ChartAxis.Y1.Y;
                m_obGraphics.DrawLine(pen, m_ChartAxis.X1, m_ChartAxis.X2);
                m_obGraphics.DrawLine(pen, point, m_ChartAxis.Y1);
                m_obGraphics.DrawLine(pen, m_ChartAxis.Y2, m_ChartAxis.Y1);

                #endregion
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
                return false;
            }
            finally
            {
                // Pens are disposed in finally, on both success and failure.
                if (pen != null)
                {
                    pen.Dispose();
                }
                if (pen1 != null)
                {
                    pen1.Dispose();
                }
            }
            return true;
        }

        protected override bool CalculateAxisLocation()
        {
            return this.CalculateAxis();
        }

        /// <summary>
        /// Sets the origin and the end points X1 (Right), X2 (Left), Y1 (Up) and Y2 (Down) from the
        /// paddings and spans for the chosen quadrant. A quadrant value with no case leaves the
        /// origin and all points at (0, 0).
        /// </summary>
        protected override bool CalculateAxis()
        {
            //Function CalculateAxis
            //Summary
            //     Calculating the position of chart
            //
            try
            {
                Point Right;
                Point Left;
                Point Up;
                Point Down;



                int offset = 0;

                Right = new Point();
                Left = new Point();
                Up = new Point();
                Down = new Point();
                m_Origin = new Point();

                // Offset is the Y span times the share of m_iMinYVal in the MaxYValue−MinYValue
                // range, and only Quad14 uses it. With m_iMinYVal −2, a range of 10 and a span of
                // 300, the offset is −60, which lifts the origin 60 pixels.
                double r_s1 = (double)this.m_iMinYVal / (double)(this.MaxYValue - this.MinYValue);
                offset = (int)(this.m_iYAxisSpan * r_s1);

                switch (m_QuadrantToShow)
                {
                    // Origin at bottom-left; the X axis runs right by the X span and the Y axis up
                    // to the top padding.
                    case QuadrantType.Quad1:
                        m_Origin.X = this.m_iAxisPaddingLeft;
                        m_Origin.Y = m_iHeight - this.m_iAxisPaddingBottom;

                        Right.X = Down.X = Up.X = m_Origin.X;
                        Right.Y = Down.Y = m_Origin.Y;

                        Left.X = (int)(Right.X + this.m_iXAxisSpan);
                        Left.Y = Right.Y;
                        Up.Y = this.m_iAxisPaddingTop;
                        break;

                    case QuadrantType.Quad2:

                        m_Origin.X = (int)(this.m_iAxisPaddingLeft + this.m_iXAxisSpan);
                        m_Origin.Y = m_iHeight - this.m_iAxisPaddingBottom;

                        Right.X = m_iAxisPaddingLeft;
                        Right.Y = Left.Y = Down.Y = m_Origin.Y;
                        Left.X = Up.X = Down.X = m_Origin.X;
                        Up.Y = this.m_iAxisPaddingTop;
                        break;

                    case QuadrantType.Quad3:

                        m_Origin.X = (int)(this.m_iAxisPaddingLeft + this.m_iXAxisSpan);
                        m_Origin.Y = m_iAxisPaddingTop;

                        Right.X = m_iAxisPaddingLeft;
                        Right.Y = Left.Y = Up.Y = m_Origin.Y;
                        Left.X = Up.X = Down.X = m_Origin.X;

                        Down.Y = (int)(Up.Y + this.m_iYAxisSpan);
                        break;

                    case QuadrantType.Quad4:

                        m_Origin.X = m_iAxisPaddingLeft;
                        m_Origin.Y = m_iAxisPaddingTop;

                        Right.X = Up.X = Down.X = m_Origin.X;
                        Right.Y = Up.Y = Left.Y = m_Origin.Y;

                        Left.X = (int)(Right.X + this.m_iXAxisSpan);
                        Down.Y = (int)(Up.Y + this.m_iYAxisSpan);
                        break;

                    case QuadrantType.Quad12:

                        // Origin is centred horizontally at the bottom, so the X axis extends both
                        // ways from it.
                        m_Origin.X = (int)(this.m_iAxisPaddingLeft + this.m_iXAxisSpan / 2f);
                        m_Origin.Y = m_iHeight - this.m_iAxisPaddingBottom;

                        Right.X = m_iAxisPaddingLeft;

                        Right.Y = Down.Y = Left.Y = m_Origin.Y;
                        Left.X = (int)(Right.X + this.m_iXAxisSpan);
                        Down.X = Up.X = m_Origin.X;
                        Up.Y = this.m_iAxisPaddingTop;

                        break;

                    case QuadrantType.Quad23:

                        m_Origin.X = (int)(this.m_iAxisPaddingLeft + this.m_iXAxisSpan);
                        m_Origin.Y = (int)(this.m_iHeight - this.m_iAxisPaddingBottom - (this.m_iYAxisSpan / 2f));
                        Right.X = m_iAxisPaddingLeft;
                        Right.Y = Left.Y = m_Origin.Y;

                        Left.X = Up.X = Down.X = m_Origin.X;
                        Up.Y = this.m_iAxisPaddingTop;
                        Down.Y = (int)(Up.Y + this.m_iYAxisSpan);
                        break;

                    case QuadrantType.Quad34:

                        m_Origin.X = (int)(this.m_iAxisPaddingLeft + this.m_iXAxisSpan / 2f);
                        m_Origin.Y = m_iAxisPaddingTop;

                        Right.X = m_iAxisPaddingLeft;

                        Right.Y = Left.Y = Up.Y = m_Origin.Y;
                        Up.X = Down.X = m_Origin.X;

                        Left.X = (int)(Right.X + this.m_iXAxisSpan);
                        Down.Y = (int)(Up.Y + this.m_iYAxisSpan);
                        break;

                    case QuadrantType.Quad14:

                        m_Origin.X = m_iAxisPaddingLeft;
                        m_Origin.Y = m_iHeight - this.m_iAxisPaddingBottom + offset;

                        Right.X = Up.X = Down.X = m_Origin.X;
                        Right.Y = Left.Y = m_Origin.Y;

                        Left.X = (int)(Right.X + this.m_iXAxisSpan);
                        Up.Y = this.m_iAxisPaddingTop;
                        Down.Y = (int)(Up.Y + this.m_iYAxisSpan);
                        break;

                    case QuadrantType.Quad1234:

                        m_Origin.X = (int)(this.m_iAxisPaddingLeft + this.m_iXAxisSpan / 2f);
                        m_Origin.Y = (int)(this.m_iHeight - this.m_iAxisPaddingBottom - (this.m_iYAxisSpan / 2f));

                        Right.X = m_iAxisPaddingLeft;
                        Left.X = (int)(Right.X + this.m_iXAxisSpan);
                        Right.Y = Left.Y = m_Origin.Y;
                        Up.X = Down.X = m_Origin.X;
                        Up.Y = this.m_iAxisPaddingTop;
                        Down.Y = (int)(Up.Y + this.m_iYAxisSpan);

                        break;
                }

                this.m_ChartAxis.Origin = this.m_Origin;
                this.m_ChartAxis.X1 = Right;
                this.m_ChartAxis.X2 = Left;
                this.m_ChartAxis.Y1 = Up;
                this.m_ChartAxis.Y2 = Down;
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
                return false;
            }
            return true;
        }

        protected override void SetDrawSystemValue()
        {
            // Set Minimum and Maximum value for Y;
            this.SetYTickSpacing();
            // Rounds the max to the nearest tick and adds one more tick; the min drops one tick
            // and truncates toward zero. With max 11.3, min 3.4 and spacing 1: (int)11.8 + 1 = 12,
            // and (int)2.4 = 2.
            this.m_iMaxYVal = (((int)((this.m_dMaxYValue / this.m_iYTickSpacing) + 0.5) + 1) * this.m_iYTickSpacing);
            this.m_iMinYVal = (int)(this.m_dMinYValue - this.m_iYTickSpacing);

            // Set Minimum and Maximum value for X;
            this.m_dMinXValue = 0;
            this.m_dMaxXValue = 0;
            // X runs from 0 to the number of points in the first island, one unit per point.
            ArrayList m_ArrayIsland = (ArrayList)m_obIslandList[0];
            this.m_dMaxXValue = m_ArrayIsland.Count;
            this.m_iMaxXVal = (float)m_dMaxXValue;
        }

        protected override void SetYTickSpacing()
        {
            // Aims for about eight intervals across the data range. A zero range uses 1, so the
            // rounding step gets a positive value.
            double r_m = ((this.m_dMaxYValue - this.m_dMinYValue) / 8);
            if (r_m == 0) r_m = 1;
            this.m_iYTickSpacing = this.GetYTickSpacing(r_m);
        }

        /// <summary>
        /// Rounds a value to 1, 2, 5 or 10 times its power of ten using its "E" text: the first
        /// three characters give the mantissa and the last four the exponent. For 0.9875 the text
        /// is 9.875000E-001, the mantissa 9.8 becomes 10, and 10 × 10^−1 gives 1. A mantissa of 9.9
        /// or more keeps its parsed value.
        /// </summary>
        protected override float GetYTickSpacing(double d_value)
        {
            string l_value = d_value.ToString("E");
            double dNumber;
            string szlenght, szPhanMu;
            Int32 Lenght = l_value.Length;
            Int32 approximate = 4;
            szlenght = l_value.Substring(0, 3);
            szPhanMu = l_value.Substring(Lenght - approximate, approximate);
            dNumber = double.Parse(szlenght);
            if (dNumber >= 1.0 & dNumber < 1.5)
            {
                dNumber = 1.0;
            }
            if (dNumber >= 1.5 & dNumber < 3.5)
            {
                dNumber = 2.0;
            }
            if (dNumber >= 3.5 & dNumber < 6.5)
            {
                dNumber = 5.0;
            }
            if (dNumber >= 6.5 & dNumber < 9.9)
            {
                dNumber = 10.0;
            }
            dNumber = dNumber * Math.Pow(10.0, double.Parse(szPhanMu));
            return (float)dNumber;
        }

        /// <summary>
        /// Keeps the widest legend in m_fMaxLegendTextWidth, which is not reset here and so only
        /// grows. If it exceeds 90% of one tick's pixel width, the labels switch to diagonal (tick
        /// spacing 1 at scale 20 gives an 18-pixel limit). Nothing here switches them back to
        /// horizontal.
        /// </summary>
        protected void CalculateTickerTextDirection(ArrayList dataList)
        {
            SizeF textSize;
            GraphDataObject dataObject;

            for (int i = 0; i < dataList.Count; i++)
            {
                dataObject = (GraphDataObject)dataList[i];
                textSize = m_obGraphics.MeasureString(dataObject.Legend, this.LegendFont);

                if (textSize.Width > m_fMaxLegendTextWidth)
                {
                    m_fMaxLegendTextWidth = textSize.Width;
                }
            }
            if (m_fMaxLegendTextWidth > m_iXTickSpacing * m_fXScale * 0.9f)
            {
                m_TickerTextDirection = TextDirectionType.Diagonal;
            }
        }

        #endregion
        #region Class Variables

        /// <summary>
        /// Pixels per data unit on X and Y, set by CalculateXScale and CalculateYScale and read
        /// when placing ticks and labels.
        /// </summary>
        protected float m_fXScale;
        protected float m_fYScale;
        protected float m_fThicknessRatio;
        #endregion
    }
}
