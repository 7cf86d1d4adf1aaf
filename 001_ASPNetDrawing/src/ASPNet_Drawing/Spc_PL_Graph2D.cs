using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Diagnostics;
using System.Web.UI.WebControls;

namespace ASPNet_Drawing
{
    /// <summary>
    /// This draws the first island as 2D bars. In horizontal alignment it also draws a cumulative
    /// line with a dot and a percentage label at each point.
    /// </summary>
    public class Spc_PL_Graph2D : Spc_PL_Graph
    {
        // the color of the data bar's rim
        protected Color m_Spc_PL_DataLine_Color;

        // the width of the data bar's rim
        protected int m_Spc_PL_LineWidth;

        // the color of the trendline
        protected Color m_Spc_PL_TrendLine_Color;

        // the size of the trendline
        protected int m_Spc_PL_TrendLine_Size;

        // the color of the percentage text
        protected Color m_Spc_PL_ContentFontColor;

        // the font size of the percentage text
        protected int m_Spc_PL_ContentFontSize;

        // the color of the line dot
        protected Color m_Spc_PL_LineDot_Color;

        // the shape of the line dot
        protected int m_Spc_PL_LineDot_shape;

        // the size of the line dot
        protected int m_Spc_PL_LineDot_Size;


        public Spc_PL_Graph2D():base()
        {
            m_Spc_PL_DataLine_Color = Color.DarkBlue;
            m_Spc_PL_LineWidth = 2;
            m_Spc_PL_TrendLine_Color = Color.DarkBlue;
            m_Spc_PL_TrendLine_Size = 2;
            m_Spc_PL_ContentFontColor = Color.DarkBlue;
            m_Spc_PL_ContentFontSize = 12;
            m_Spc_PL_LineDot_Color = Color.DarkBlue;
            m_Spc_PL_LineDot_shape = 2;
            m_Spc_PL_LineDot_Size = 2;
            // The type is fixed as a 2D bar graph shown in the first quadrant. The colour and size
            // defaults hold until LoadAndSetGraph reads the settings.
            m_GraphType = Type.BarGraph2D;
            m_QuadrantToShow = QuadrantType.Quad1;
        }

        public Color Spc_PL_DataLine_Color
        {
            get { return m_Spc_PL_DataLine_Color; }
            set { m_Spc_PL_DataLine_Color = value; }
        }

        public int Spc_PL_LineWidth
        {
            get { return m_Spc_PL_LineWidth; }
            set { m_Spc_PL_LineWidth = value; }
        }

        public Color Spc_PL_TrendLine_Color
        {
            get { return m_Spc_PL_TrendLine_Color; }
            set { m_Spc_PL_TrendLine_Color = value; }
        }

        public int Spc_PL_TrendLine_Size
        {
            get { return m_Spc_PL_TrendLine_Size; }
            set { m_Spc_PL_TrendLine_Size = value; }
        }

        public Color Spc_PL_ContentFontColor
        {
            get { return m_Spc_PL_ContentFontColor; }
            set { m_Spc_PL_ContentFontColor = value; }
        }

        public int Spc_PL_ContentFontSize
        {
            get { return m_Spc_PL_ContentFontSize; }
            set { m_Spc_PL_ContentFontSize = value; }
        }

        public Color Spc_PL_LineDot_Color
        {
            get { return m_Spc_PL_LineDot_Color; }
            set { m_Spc_PL_LineDot_Color = value; }
        }

        public int Spc_PL_LineDot_shape
        {
            get { return m_Spc_PL_LineDot_shape; }
            set { m_Spc_PL_LineDot_shape = value; }
        }

        public int Spc_PL_LineDot_Size
        {
            get { return m_Spc_PL_LineDot_Size; }
            set { m_Spc_PL_LineDot_Size = value; }
        }

        /**********************************************************************

        Name: DrawData

        Purpose: This function will draw the data according to the graph alignment.

        Parameters: None

        Return: true - for success, false - for failure

        **********************************************************************/
        protected override bool DrawData()
        {
            bool bStatus = false;

            // calculate the direction in which ticker text is to be drawn along the
            // x axis in the orizontal alignment.
            // Shall be effective only in the horizontal alingment
            CalculateTickerTextDirection();

            if (GraphAlignment == Alignment.Vertical)
            {
                bStatus = DrawDataForVerticalAlignment();
            }
            else
            {
                bStatus = DrawDataForHorizontalAlignment();
            }

            return (bStatus);

        }


        /**********************************************************************

        Name: DrawDataForVerticalAlignment

        Purpose: This function will draw Island wise 2D vertical bars.

        Parameters: None

        Return: true - for success, false - for failure

        **********************************************************************/
        protected override bool DrawDataForVerticalAlignment()
        {
            // Only island 0 is drawn. An empty or null list, a failed setup step or any exception
            // is logged and reported as false.
            try
            {
                // here, we shall use only one island
                ArrayList pObjects = (ArrayList)m_obIslandList[0];

                if ((pObjects == null) || (pObjects.Count == 0))
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return (false);
                }

                // total numbers of data to be drawn
                int iTotalNumObj = pObjects.Count;

                // calculate the width of the each bar
                if (CalculateBarWidth(iTotalNumObj) == false)
                {
                    Trace.WriteLine("Failed to calculate bar width");
                    return (false);
                }

                // calculate the scale factor for the length of the each bar
                if (CalculateBarHeightScale() == false)
                {
                    Trace.WriteLine("Failed to calculate the scale factor");
                    return (false);
                }

                // This must succeed before the loop, which reads a colour for every index in
                // m_arrColors. m_LegendsList is indexed the same way.
                if (GenerateColorsFromColorText() == false)
                {
                    Trace.WriteLine("Failed to geenrate random color");
                    return (false);
                }

                // locator x axis position now
                PointF ptLeftTop = new PointF();
                ptLeftTop.X = m_ChartAxis.Origin.X;
                ptLeftTop.Y = m_ChartAxis.Origin.Y;

                // now iterate through the data list and get data and draw each bar with ticker
                double dHeight = 0;
                double dWidth = 0;
                // reduce the width, a little gap
                double dWidthExtra = (m_dEqualBarWidth - m_dDrawBarWidth);
                for (int i = 0; i < iTotalNumObj; i++)
                {
                    // get color at the index
                    Color aColor = (Color)m_arrColors[i];

                    // get brush of the color
                    SolidBrush aBrush = new SolidBrush(aColor);

                    // draw the bar
                    GraphDataObject pGraphObj = (GraphDataObject)pObjects[i];

                    // Null entries are skipped but still use up their slot, so later bars keep
                    // their positions.
                    if (pGraphObj != null)
                    {
                        // Bars stack upward from the origin in slots of m_dEqualBarWidth, and
                        // dWidthExtra moves each bar down so the gap falls at the top of its slot.
                        // With a slot of 30 and a bar of 24, bar 0 has its top at origin - 24 and
                        // its bottom on the origin.
                        ptLeftTop.Y = (float)(m_ChartAxis.Origin.Y - ((i + 1) * m_dEqualBarWidth) + dWidthExtra);
                        dWidth = m_dDrawBarWidth;
                        dHeight = pGraphObj.Y * m_dBarHeightScale;

                        // draw the bar
                        DrawBar(m_obGraphics,
                                (int)ptLeftTop.X,
                                (int)ptLeftTop.Y,
                                (float)dHeight,
                                (float)dWidth,
                                0,
                                aColor);

                        // draw the ticker after drawing bar

                        DrawChartTicker(m_obGraphics,
                                        ptLeftTop.X,
                                        ptLeftTop.Y,
                                        dHeight,
                                        dWidth,
                                        3,
                                        (string)m_LegendsList[i],
                                        m_TickerTextDirection, 
                                        GraphAlignment,
                                        m_TickColor);

                    }
                    aBrush.Dispose();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return (false);
            }
            return (true);
        }


        /**********************************************************************

        Name: DrawDataForHorizontalAlignment

        Purpose: This function will draw Island wise 2D horizontal bars.

        Parameters: None

        Return: true - for success, false - for failure

        **********************************************************************/
        protected override bool DrawDataForHorizontalAlignment()
        {
            // This uses the same setup and failure rules as the vertical method. Any exception in
            // the bar or line passes is logged and returns false.
            try
            {
                // here, we shall use only one island
                ArrayList pObjects = (ArrayList)m_obIslandList[0];

                if ((pObjects == null) || (pObjects.Count == 0))
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return (false);
                }

                // total numbers of data to be drawn
                int iTotalNumObj = pObjects.Count;

                // calculate the width of the each bar
                if (CalculateBarWidth(iTotalNumObj) == false)
                {
                    Trace.WriteLine("Failed to calculate bar width");
                    return (false);
                }

                // calculate the scale factor for the length of the each bar
                if (CalculateBarHeightScale() == false)
                {
                    Trace.WriteLine("Failed to calculate the scale factor");
                    return (false);
                }

                if (GenerateColorsFromColorText() == false)
                {
                    Trace.WriteLine("Failed to geenrate random color");
                    return (false);
                }

                // to carry each points of the polygon
                PointF[] polyPoint = new PointF[4];

                // this will be the height of the each bar
                int iHeight = 0;

                // this will be the width of the each bar
                int iWidth = 0;

                Brush aBrush = null;

                Color aColor;

                // now iterate through the data list and get data and draw each bar with ticker
                for (int i = 0; i < iTotalNumObj; i++)
                {
                    // get color at the index
                    aColor = (Color)m_arrColors[i];

                    // draw the bar
                    GraphDataObject pGraphObj = (GraphDataObject)pObjects[i];

                    if (pGraphObj != null)
                    {
                        // Bar heights are truncated to whole pixels before the polygon is built.
                        iHeight = (int)(pGraphObj.Y * m_dBarHeightScale);
                        iWidth = (int)m_dDrawBarWidth;

                        // constuct the polygon
                        // left top point of the bar
                        polyPoint[0].X = (float)((int)(m_ChartAxis.Origin.X + (i * m_dEqualBarWidth)));
                        polyPoint[0].Y = (float)m_ChartAxis.Origin.Y;

                        // right top point of the bar
                        polyPoint[1].X = polyPoint[0].X + iWidth;
                        polyPoint[1].Y = polyPoint[0].Y;

                        // right bottom point of the bar
                        polyPoint[2].X = polyPoint[1].X;
                        // GDI+ y grows downward, so subtracting the height raises the bar above
                        // the axis.
                        polyPoint[2].Y = polyPoint[1].Y - iHeight;

                        // left bottom point of the bar
                        polyPoint[3].X = polyPoint[0].X;
                        polyPoint[3].Y = polyPoint[2].Y;

                        // draw as solid bar
                        Rectangle aRect = new Rectangle();
                        aRect.X = (int)polyPoint[0].X;
                        aRect.Y = (int)polyPoint[0].Y;
                        aRect.Width = (int)m_dEqualBarWidth;
                        aRect.Height = iHeight;

                        if (UseGradientColors)
                        {
                            aBrush = GetLinearGradientBrush(aRect, aColor, 130, LinearGradientMode.Horizontal);
                        }
                        else
                        {
                            aBrush = new SolidBrush(aColor);
                        }

                        // fill the polygon
                        m_obGraphics.FillPolygon(aBrush, polyPoint);

                        // Draw the Line
                        Pen lPen = new Pen(m_Spc_PL_DataLine_Color, m_Spc_PL_LineWidth);
                        m_obGraphics.DrawPolygon(lPen, polyPoint);

                        // draw the ticker after drawing bar
                        if (m_LegendsList != null)
                        {
                            DrawChartTicker(m_obGraphics,
                                            polyPoint[0].X,
                                            polyPoint[0].Y,
                                            iWidth,
                                            iHeight,
                                            3,
                                            (string)m_LegendsList[i],
                                            m_TickerTextDirection,
                                            GraphAlignment,
                                            m_TickColor);

                            // After the last bar, one more ticker is drawn a full slot to the
                            // right, labelled with the Cl value of the first group title.
                            // m_GroupTitleList must then hold at least one entry. Overwriting
                            // polyPoint here is harmless because the loop ends.
                            if (i == (iTotalNumObj - 1))
                            {
                                //// draw TotalTitle
                                polyPoint[0].X = (float)((int)(m_ChartAxis.Origin.X + (iTotalNumObj * m_dEqualBarWidth)));
                                polyPoint[0].Y = (float)m_ChartAxis.Origin.Y;

                                GraphGroupDataObject aGroupObj = (GraphGroupDataObject)m_GroupTitleList[0];

                                DrawChartTicker(m_obGraphics,
                                                polyPoint[0].X,
                                                polyPoint[0].Y,
                                                iWidth,
                                                iHeight,
                                                3,
                                                aGroupObj.Cl.ToString(),
                                                m_TickerTextDirection,
                                                GraphAlignment,
                                                m_TickColor);

                            } // if

                        }
                        else
                        {
                            // no legend title available
                            DrawChartTicker(m_obGraphics, polyPoint[0].X, polyPoint[0].Y, iWidth, iHeight, 3, null, m_TickerTextDirection, GraphAlignment, m_TickColor);
                        }
                    }
                }

                aBrush.Dispose();


                // start drawing polynomial
                PointF polyStartPoint = new PointF();
                PointF polyEndPoint = new PointF();
                PointF polyLeftPoint = new PointF();

                double dPercentage = 0;

                string strDisplayString;

                SizeF LoadStrSize;

                // cal the scale
                double o_Portion1 = ((double)m_iMinYVal) / (MaxYValue - MinYValue);

                int o_Portion2 = (int)(m_iYAxisSpan * o_Portion1);

                // internal valuable for the loop
                double dSeriveYDifferVel = 0;
                // dSeriveYDifferVel is the running sum of the values up to and including the start
                // point, and dTotalYDifferVel adds the next value, so the line is cumulative. For
                // values 5, 3, 2 the points sit at 5, 8 and 10.
                double dTotalYDifferVel = 0;

                // Each pass draws the segment from point i to point i+1, so a single data object
                // gets no line, dots or labels at all.
                for (int i = 0; i < iTotalNumObj - 1; i++)
                {
                    // get color at the index
                    aColor = (Color)m_arrColors[i];

                    // get brush of the color
                    SolidBrush aBrush2 = new SolidBrush(aColor);

                    Pen LPen = new Pen(new SolidBrush(m_Spc_PL_TrendLine_Color), m_Spc_PL_TrendLine_Size);

                    GraphDataObject pGraphObj_start = (GraphDataObject)pObjects[i];
                    GraphDataObject pGraphObj_end = (GraphDataObject)pObjects[i + 1];

                    //calculate the Y axis value here
                    dSeriveYDifferVel += pGraphObj_start.Y;
                    dTotalYDifferVel = dSeriveYDifferVel + pGraphObj_end.Y;

                    // get the start & end point
                    if (pGraphObj_start != null && pGraphObj_end != null)
                    {
                        polyStartPoint.X = m_ChartAxis.Origin.X + (float)(pGraphObj_start.X * m_fXScale);
                        polyStartPoint.Y = m_ChartAxis.Origin.Y - (float)(dSeriveYDifferVel * m_fYScale) + o_Portion2;

                        polyEndPoint.X = m_ChartAxis.Origin.X + (float)(pGraphObj_end.X * m_fXScale);
                        polyEndPoint.Y = m_ChartAxis.Origin.Y - (float)(dTotalYDifferVel * m_fYScale) + o_Portion2;


                        // A segment is drawn only when both ends are visible. Dots follow each
                        // end's own flag, so an inner point is dotted twice, once as an end and
                        // once as the next start.
                        if (pGraphObj_start.Visible == 1 && pGraphObj_end.Visible == 1)
                        {
                            m_obGraphics.DrawLine(LPen, polyStartPoint, polyEndPoint);
                        }

                        // draw the first point
                        if (i == 0)
                        {
                            polyLeftPoint.X = (float)m_ChartAxis.Origin.X;
                            polyLeftPoint.Y = (float)m_ChartAxis.Origin.Y;
                            m_obGraphics.DrawLine(LPen, polyStartPoint, polyLeftPoint);
                        }

                        if (pGraphObj_start.Visible == 1)
                        {
                            DrawLineDot(m_Spc_PL_LineDot_shape, polyStartPoint.X, polyStartPoint.Y, m_Spc_PL_LineDot_Size, m_Spc_PL_LineDot_Color);
                        }

                        if (pGraphObj_end.Visible == 1)
                        {
                            DrawLineDot(m_Spc_PL_LineDot_shape, polyEndPoint.X, polyEndPoint.Y, m_Spc_PL_LineDot_Size, m_Spc_PL_LineDot_Color);
                        }

                        //-------------------------
                        // calculate the percentage of the cumulative Y axis value
                        dPercentage = ((dSeriveYDifferVel) * 100) / m_dMaxYValue;

                        // The "00.00" format pads to two integer digits and two decimals, so 5.5
                        // is shown as "05.50%".
                        strDisplayString = dPercentage.ToString("00.00") + "%";

                        LoadStrSize = new SizeF();
                        LoadStrSize = m_obGraphics.MeasureString(strDisplayString, m_ContentFont); //get the size of the displayed string


                        // This centres the label over the point and lifts it above the dot by the
                        // text height plus half the dot size. It reuses polyStartPoint, which is
                        // not read again in this iteration.
                        polyStartPoint.X = polyStartPoint.X  - (LoadStrSize.Width/2);
                        polyStartPoint.Y = polyStartPoint.Y - LoadStrSize.Height - m_Spc_PL_LineDot_Size/2f;

                        //-----------------------
                        m_obGraphics.DrawString(strDisplayString, m_ContentFont, new SolidBrush(m_ContentFontColor), polyStartPoint);                        
                    }
                    if(aBrush2 != null) aBrush2.Dispose();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return (false);
            }
            return (true);
        }



        /**********************************************************************

        Name: DrawAxisForVerticalAlignment

        Purpose: This function will draw X and Y axis for vertical graph.

        Parameters: None

        Return: true - for success, false - for failure

        **********************************************************************/
        protected override bool DrawAxisForVerticalAlignment()
        {
           
            Pen aPenAxis = null;
            Pen aPenGridLine = null;
            try
            {
                // draw ticker for the y axis
                if (m_iYTickSpacing > 0)
                {
                    // size of the string to be drawn
                    SizeF LoadStrSize;

                    string strDisplayString = "";

                    PointF ptTicker = new PointF();
                    PointF ptTicker2 = new PointF();

                    aPenGridLine = new Pen(m_GridColor);

                    // number of tickers across the x-axis
                    int iNumOfTicks = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);

                    // we should scale the x-axis value accordingly
                    float fXScale = ((m_iXAxisSpan) / (float)(m_iMaxYVal - m_iMinYVal));

                    // calculate the ticker points
                    for (int i = 0; i <= iNumOfTicks; i++)
                    {
                        ptTicker.X = m_ChartAxis.X1.X + (i * m_iYTickSpacing) * fXScale;
                        ptTicker2.X = ptTicker.X;

                        ptTicker.Y = m_ChartAxis.Y2.Y;
                        // The gridline runs from the x axis up by the full y span. Its end point
                        // is then reused for the short tick mark.
                        ptTicker2.Y = ptTicker.Y - m_iYAxisSpan;

                        if (m_bHasGridLines)
                        {
                            // draw vertical gridline for x-axis
                            m_obGraphics.DrawLine(aPenGridLine, ptTicker, ptTicker2);
                        }

                        // The tick mark hangs 3 pixels below the axis, and the label starts 2
                        // pixels below that, centred on the tick.
                        ptTicker2.Y = ptTicker.Y + 3;
                        // draw major ticker for x-axis
                        m_obGraphics.DrawLine(aPenGridLine, ptTicker, ptTicker2);

                        // draw the lable below each x-axis tick
                        strDisplayString = (m_iMinYVal + (i * m_iYTickSpacing)).ToString();
                        LoadStrSize = new SizeF();
                        LoadStrSize = m_obGraphics.MeasureString(strDisplayString, m_YTickFont);

                        ptTicker.X = ptTicker.X - (LoadStrSize.Width / 2);
                        ptTicker.Y = ptTicker.Y + 3 + 2;
                        m_obGraphics.DrawString(strDisplayString, m_YTickFont, new SolidBrush(m_TitleColor), ptTicker);

                    } // for
                } // if


                // draw X-Axis and Y-Axis
                aPenAxis = new Pen(new SolidBrush(Color.Black));
                m_obGraphics.DrawLine(aPenAxis, m_ChartAxis.X1, m_ChartAxis.X2);
                m_obGraphics.DrawLine(aPenAxis, m_ChartAxis.Y2, m_ChartAxis.Y1);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return (false);
            }
            finally
            {
                if (aPenAxis != null)
                {
                    aPenAxis.Dispose();
                }
            }

            return (true);
        }


        /**********************************************************************

        Name: LoadAndSetGraph

        Purpose: It will read configuration setting and set various configuration
                 parameters for this graph.

        Parameters: None

        Return: true - for success, false - for failure

        **********************************************************************/
        public override bool LoadAndSetGraph()
        {

            //get the Performance zone chart_configration parameters
            Spc_PL_RW_Chart_Config chart = new Spc_PL_RW_Chart_Config();

            // If the "Spc_PL" section cannot be read, nothing is changed and the constructor
            // defaults stay in force.
            if (chart.Read_PL_Setting("Spc_PL"))
            {

                // Each integer setting is applied only when it parses as an integer. Otherwise the
                // current value, at first the constructor default, is kept.
                if (BaseCompareValidator.CanConvert(chart.Spc_PL_width, ValidationDataType.Integer))
                {
                    Width = Int32.Parse(chart.Spc_PL_width);
                }

                if (BaseCompareValidator.CanConvert(chart.Spc_PL_height, ValidationDataType.Integer))
                {
                    Height = Int32.Parse(chart.Spc_PL_height);
                }

                // Title for the graph
                m_strTitle = chart.Spc_PL_title;

                // Y-Axislabel Num digit for the graph
                if (BaseCompareValidator.CanConvert(chart.Spc_PL_yaxislabelNumdigitLeft, ValidationDataType.Integer))
                {
                    m_YAxisLabelNumDigitLeft = Int32.Parse(chart.Spc_PL_yaxislabelNumdigitLeft);
                }

                // Y-Axislabel Num digit for the graph
                if (BaseCompareValidator.CanConvert(chart.Spc_PL_yaxislabelNumdigitRight, ValidationDataType.Integer))
                {
                    m_YAxisLabelNumDigitRight = Int32.Parse(chart.Spc_PL_yaxislabelNumdigitRight);
                }

                // the color of the data bar's rim
                m_Spc_PL_DataLine_Color = ColorTranslator.FromHtml(chart.Spc_PL_DataLine_Color);
                
                // the width of the data bar's rim                
                if (BaseCompareValidator.CanConvert(chart.Spc_PL_LineWidth, ValidationDataType.Integer))
                {
                    m_Spc_PL_LineWidth = Int32.Parse(chart.Spc_PL_LineWidth);
                }

                // the color of the line dot
                m_Spc_PL_LineDot_Color = ColorTranslator.FromHtml(chart.Spc_PL_LineDot_Color);

                // the shape of the line dot
                if (BaseCompareValidator.CanConvert(chart.Spc_PL_LineDot_shape, ValidationDataType.Integer))
                {
                    m_Spc_PL_LineDot_shape = Int32.Parse(chart.Spc_PL_LineDot_shape);
                }

                // the size of the line dot
                if (BaseCompareValidator.CanConvert(chart.Spc_PL_LineDot_Size, ValidationDataType.Integer))
                {
                    m_Spc_PL_LineDot_Size = Int32.Parse(chart.Spc_PL_LineDot_Size);
                }

                m_Spc_PL_TrendLine_Color = ColorTranslator.FromHtml(chart.Spc_PL_TrendLine_Color);

                //the size of the trendline
                if (BaseCompareValidator.CanConvert(chart.Spc_PL_TrendLine_Size, ValidationDataType.Integer))
                {
                    m_Spc_PL_TrendLine_Size = Int32.Parse(chart.Spc_PL_TrendLine_Size);
                }


                //the color of the percentage text
                m_ContentFontColor = ColorTranslator.FromHtml(chart.Spc_PL_ContentFontColor);

                // the font size of the percentage text
                if (BaseCompareValidator.CanConvert(chart.Spc_PL_ContentFontSize, ValidationDataType.Integer))
                {
                    // The content font is rebuilt only when the size parses. It is bold Arial
                    // measured in pixels.
                    m_ContentFontSize = Int32.Parse(chart.Spc_PL_ContentFontSize);
                    m_ContentFont = new Font("Arial", m_ContentFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                }

                return true;

            }

            return false;
        }

    }
}
