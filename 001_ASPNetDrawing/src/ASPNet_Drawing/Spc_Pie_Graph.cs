/*
 * Reads pie-chart data from an XML document and works out the layout for drawing a circular chart,
 * including its labelled spokes (tickers). ProcessChartData fills the island list, legends,
 * colours and value extremes that the base Graph uses later. DrawGraphAxis then runs span,
 * axis-location and label-location calculation in that order, and the axis here only places a
 * centre point with a horizontal and a vertical line through it. The two DrawChartTicker overloads
 * draw one spoke with its description and value, differing only in which fonts draw the text.
 */
using System;
using System.Web;
using System.Collections;
using System.Diagnostics;
using System.Xml;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ASPNet_Drawing
{
    // 圆形图旨在绘制圆形类型的图形, 诸如 2D 和 3D 的饼图。饼图的 X 轴被丢弃, 不显示
    public abstract class Spc_Pie_Graph : Graph
    {
        /// <summary>
        /// Side length of the square that bounds the circle, 150 by default; the code shown only
        /// stores it for use elsewhere.
        /// </summary>
        protected int m_iBoundingSquareSize;
        /// <summary>
        /// Distance a ticker spoke reaches beyond the circle's radius before it bends horizontally,
        /// 12 by default.
        /// </summary>
        protected float m_fRadialTickerBuffer;

        public Spc_Pie_Graph() : base()
        {
            // The defaults are set after the base constructor, so they replace anything Graph set
            // for these fields.
            m_iBoundingSquareSize   = 150;
            m_fRadialTickerBuffer   = 12;
            m_QuadrantToShow        = QuadrantType.Quad1234;
        }

        #region Public Properties
        public int BoundingSquareSize
        {
            get { return (m_iBoundingSquareSize); }
            set { m_iBoundingSquareSize = value; }
        }

        public float RadialTickerBuffer
        {
            get { return (m_fRadialTickerBuffer); }
            set { m_fRadialTickerBuffer = value; }
        }
        #endregion

        /// <summary>
        /// Returns false and writes a trace message when there is no document, when it has no
        /// chartdataisland nodes, or when any step throws. A missing x, y or color child, or a
        /// missing legend attribute, throws inside the try and also gives false. Fields filled
        /// before the failure keep their values.
        /// </summary>
        protected override bool ProcessChartData(bool StringData)
        {
            if (m_obGraphData == null)
            {
                Trace.WriteLine("Null XML document provided");
                return (false);
            }

            try
            {
                // This data requires atleast 1 number.
                // Create a list of all numbers and draw.
                XmlElement root = m_obGraphData.DocumentElement;
                // The path starts with //, so islands are found at any depth, not only directly
                // under the root.
                m_obDataIslandNodes = root.SelectNodes("//chartdataisland");
                m_iNumberOfDataIslands = m_obDataIslandNodes.Count;

                if (m_iNumberOfDataIslands == 0)
                {
                    Trace.WriteLine("There is no data in the xml document.");
                    return (false);
                }
                string strLegend = "";


                m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
                // Legends and colours are reset here, before the loop appends to them, so they
                // hold only this document's entries.
                InitializeLegendsCollection();
                InitializeColorsCollection();
                for (int i = 0; i < m_iNumberOfDataIslands; i++)
                {

                    XmlNode obDataIsland = m_obDataIslandNodes[i];
                    if (obDataIsland != null)
                    {
                        XmlNodeList obGraphData = obDataIsland.SelectNodes("chartdata");
                        if (obGraphData != null)
                        {
                            int DataCount = obGraphData.Count;

                            // The legend count comes from the first island that has data, because
                            // m_obIslandList is empty until then. For example, with islands of 4
                            // and 6 points, m_sLegendCount stays 4.
                            if (m_obIslandList.Count == 0) m_sLegendCount = (short)DataCount;

                            if (DataCount > 0)
                            {
                                ArrayList obDataList = new ArrayList(DataCount);
                                for (int x = 0; x < DataCount; x++)
                                {
                                    XmlNode obData = obGraphData[x];
                                    if (obData != null)
                                    {
                                        GraphDataObject obGraphDataObject = new GraphDataObject();
                                        obGraphDataObject.X = System.Convert.ToDouble(obData["x"].InnerText);
                                        obGraphDataObject.Y = System.Convert.ToDouble(obData["y"].InnerText);

                                        // Each point adds two legend entries: the text of the
                                        // legend attribute on its x element, then its y value.
                                        strLegend = obData["x"].Attributes["legend"].Value;
                                        AddLegendTextToCollection(strLegend);
                                        AddLegendTextToCollection(obGraphDataObject.Y);

                                        string strColor = obData["color"].InnerText;
                                        AddColorTextToCollection(strColor);

                                        // The running minima and maxima compare against whatever
                                        // the fields held before the call, so they cover every
                                        // island in the document.
                                        m_dMinXValue = (obGraphDataObject.X < m_dMinXValue)
                                            ? obGraphDataObject.X : m_dMinXValue;

                                        m_dMinYValue = (obGraphDataObject.Y < m_dMinYValue)
                                            ? obGraphDataObject.Y : m_dMinYValue;

                                        m_dMaxXValue = (obGraphDataObject.X > m_dMaxXValue)
                                            ? obGraphDataObject.X : m_dMaxXValue;

                                        m_dMaxYValue = (obGraphDataObject.Y > m_dMaxYValue)
                                            ? obGraphDataObject.Y : m_dMaxYValue;

                                        obDataList.Add(obGraphDataObject);

                                    }
                                }

                                // Each island becomes its own list of GraphDataObject items, and
                                // islands with no chartdata are skipped.
                                m_obIslandList.Add(obDataList);
                            }
                        }
                    }
                }
                // The legend box is sized from the first island's point count, not from the total
                // number of legends collected.
                if (HasLegends)
                    CalculateLegendsRectangle(m_sLegendCount);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// A pie always uses all four quadrants, whatever the data's signs.
        /// </summary>
        protected override bool CalculateQudarantToShow()
        {
            m_QuadrantToShow = QuadrantType.Quad1234;

            return (true);
        }

        /// <summary>
        /// Only the axis itself needs computing, so its result is passed straight back.
        /// </summary>
        protected override bool CalculateAxisLocation()
        {
            if (!CalculateAxis())
                return (false);

            return (true);
        }

        /// <summary>
        /// Puts the origin at the centre of the plotting area and runs the two axis lines through
        /// it, measured in pixels from the top-left corner.
        /// </summary>
        protected override bool CalculateAxis()
        {
            Point X1 = new Point();
            Point X2 = new Point();
            Point Y1 = new Point();
            Point Y2 = new Point();

            try
            {
                m_Origin = new Point();

                // Example: left padding 20 with an X span of 150 gives X = 95, and height 300,
                // bottom padding 30 and a Y span of 150 give Y = 300 - 30 - 75 = 195.
                m_Origin.X = (int)(m_iAxisPaddingLeft + (m_iXAxisSpan / 2f));
                m_Origin.Y = (int)(m_iHeight - m_iAxisPaddingBottom - (m_iYAxisSpan / 2f));

                // The X axis spans the full width at the origin's height, and the Y axis spans
                // from the top padding down by the Y span.
                X1.X = (int)(m_iAxisPaddingLeft);
                X2.X = (int)(X1.X + m_iXAxisSpan);
                X2.Y = X1.Y = m_Origin.Y;

                Y2.X = Y1.X = m_Origin.X;
                Y1.Y = m_iAxisPaddingTop;
                Y2.Y = (int)(Y1.Y + m_iYAxisSpan);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return (false);
            }

            // m_ChartAxis is assigned only after the try succeeds, so a failed calculation leaves
            // its previous values untouched.
            m_ChartAxis.Origin = m_Origin;
            m_ChartAxis.X1 = X1;
            m_ChartAxis.X2 = X2;
            m_ChartAxis.Y1 = Y1;
            m_ChartAxis.Y2 = Y2;

            return (true);
        }

        protected override bool DrawGraphAxis()
        {
            // Order matters: the location step needs the spans, and the label step needs the
            // location.
            if (!CalculateAxisSpan())   return (false);
            if (!CalculateAxisLocation()) return (false);
            if (!CalculateAxisLabelLocations()) return (false);

            return (true);
        }

        /// <summary>
        /// Draws a line from the circle's edge out along fAngle, a short horizontal elbow, and then
        /// the description text with the value text beneath it. Returns false if drawing throws.
        /// </summary>
        protected bool DrawChartTicker(System.Drawing.Graphics ob, System.Drawing.SolidBrush obBrush, System.Drawing.Pen obPen, Point ptCenter, float fRadius, float fRadialBuffer, float fAngle, string strData, string strTickerDesc, System.Drawing.Font TextFont)
        {
            float fDeltaX = 0;
            float fDeltaY = 0;
            float fAngleInRadian = 0;
            // The caller's smoothing mode is saved so the finally block can restore it, even after
            // an exception.
            SmoothingMode smoothingmode = ob.SmoothingMode;
            try
            {
                PointF ptExtremeEnd = new PointF();
                PointF ptTextStart = new PointF();
                PointF ptDataStart = new PointF();
                Point ptInnerEnd = new Point();
                Point ptOuterEnd = new Point();

                float fExtremeRadius = fRadius + fRadialBuffer;

                // Degrees are converted to radians. Because screen Y grows downward, positive
                // angles turn clockwise from the positive X direction, so 90 points straight down.
                fAngleInRadian = (float)((fAngle * System.Math.PI) / 180);

                // The inner end is cast to whole pixels, while the far end of the spoke keeps its
                // fractional position.
                ptInnerEnd.X = ptCenter.X + (int)(fRadius * System.Math.Cos(fAngleInRadian));
                ptInnerEnd.Y = ptCenter.Y + (int)(fRadius * System.Math.Sin(fAngleInRadian));

                fDeltaX = (float)(fExtremeRadius * System.Math.Cos(fAngleInRadian));
                fDeltaY = (float)(fExtremeRadius * System.Math.Sin(fAngleInRadian));

                ptExtremeEnd.X = ptCenter.X + fDeltaX;
                ptExtremeEnd.Y = ptCenter.Y + fDeltaY;

                SizeF obDataSize = ob.MeasureString(strData, m_TickerDataFont);
                SizeF obTextSize = ob.MeasureString(strTickerDesc, m_TickerDescFont);

                // Angles from 0 to 90 and from 270 upward put the label on the right, and all
                // others, including negative ones, put it on the left.
                if (((fAngle >= 0.0f) && (fAngle <= 90.0f))
                    || ((fAngle >= 0.0f) && (fAngle >= 270.0f)))
                {
                    // Example: centre (100,100), radius 50, buffer 12 and angle 0 give an inner
                    // end at (150,100), an extreme end at (162,100), an elbow to (166,100), and
                    // text starting at x 167.
                    ptOuterEnd.X = (int)(ptExtremeEnd.X + 4);
                    ptOuterEnd.Y = (int)ptExtremeEnd.Y;

                    ptTextStart.X = ptOuterEnd.X + 1;
                    ptTextStart.Y = ptOuterEnd.Y - obTextSize.Height;

                    // The value is centred horizontally under the description using the measured
                    // widths, and sits one text height lower, on the elbow line.
                    ptDataStart.X = ptTextStart.X + (float)((obTextSize.Width / 2.0f) - (obDataSize.Width / 2.0f));
                    ptDataStart.Y = ptTextStart.Y + obTextSize.Height;
                }
                else
                {
                    // On the left side the elbow turns outward by 4 pixels, and the description
                    // ends where the elbow ends.
                    ptOuterEnd.X = (int)(ptExtremeEnd.X - 4);
                    ptOuterEnd.Y = (int)ptExtremeEnd.Y;

                    ptTextStart.X = ptOuterEnd.X - obTextSize.Width;
                    ptTextStart.Y = ptOuterEnd.Y - obTextSize.Height;

                    ptDataStart.X = ptTextStart.X + (float)((obTextSize.Width / 2.0f) - (obDataSize.Width / 2.0f));
                    ptDataStart.Y = ptTextStart.Y + obTextSize.Height;
                }

                ob.SmoothingMode = SmoothingMode.HighQuality;

                // The two segments form a bent leader line: the radial spoke, then the horizontal
                // elbow.
                ob.DrawLine(obPen, ptInnerEnd, ptExtremeEnd);
                ob.DrawLine(obPen, ptExtremeEnd, ptOuterEnd);


                // TextFont draws both strings here, while the sizes used for placement came from
                // the ticker fonts.
                ob.DrawString(strTickerDesc, TextFont, obBrush, ptTextStart);
                ob.DrawString(strData, TextFont, obBrush, ptDataStart);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return (false);
            }
            finally
            {
                ob.SmoothingMode = smoothingmode;
            }

            return (true);
        }

        /// <summary>
        /// Works the same way as the overload above, but draws the description and the value with
        /// the ticker fonts that were also used to measure them.
        /// </summary>
        protected bool DrawChartTicker(System.Drawing.Graphics ob, System.Drawing.SolidBrush obBrush, System.Drawing.Pen obPen, Point ptCenter, float fRadius, float fRadialBuffer, float fAngle, string strData, string strTickerDesc)
        {
            float fDeltaX = 0;
            float fDeltaY = 0;
            float fAngleInRadian = 0;
            SmoothingMode smoothingmode = ob.SmoothingMode;
            try
            {
                PointF ptExtremeEnd = new PointF();
                PointF ptTextStart = new PointF();
                PointF ptDataStart = new PointF();
                Point ptInnerEnd = new Point();
                Point ptOuterEnd = new Point();

                float fExtremeRadius = fRadius + fRadialBuffer;

                fAngleInRadian = (float)((fAngle * System.Math.PI) / 180);

                ptInnerEnd.X = ptCenter.X + (int)(fRadius * System.Math.Cos(fAngleInRadian));
                ptInnerEnd.Y = ptCenter.Y + (int)(fRadius * System.Math.Sin(fAngleInRadian));

                fDeltaX = (float)(fExtremeRadius * System.Math.Cos(fAngleInRadian));
                fDeltaY = (float)(fExtremeRadius * System.Math.Sin(fAngleInRadian));

                ptExtremeEnd.X = ptCenter.X + fDeltaX;
                ptExtremeEnd.Y = ptCenter.Y + fDeltaY;

                SizeF obDataSize = ob.MeasureString(strData, m_TickerDataFont);
                SizeF obTextSize = ob.MeasureString(strTickerDesc, m_TickerDescFont);

                if (((fAngle >= 0.0f) && (fAngle <= 90.0f))
                    || ((fAngle >= 0.0f) && (fAngle >= 270.0f)))
                {
                    ptOuterEnd.X = (int)(ptExtremeEnd.X + 4);
                    ptOuterEnd.Y = (int)ptExtremeEnd.Y;

                    ptTextStart.X = ptOuterEnd.X + 1;
                    ptTextStart.Y = ptOuterEnd.Y - obTextSize.Height;

                    ptDataStart.X = ptTextStart.X + (float)((obTextSize.Width / 2.0f) - (obDataSize.Width / 2.0f));
                    ptDataStart.Y = ptTextStart.Y + obTextSize.Height;
                }
                else
                {
                    ptOuterEnd.X = (int)(ptExtremeEnd.X - 4);
                    ptOuterEnd.Y = (int)ptExtremeEnd.Y;

                    ptTextStart.X = ptOuterEnd.X - obTextSize.Width;
                    ptTextStart.Y = ptOuterEnd.Y - obTextSize.Height;

                    ptDataStart.X = ptTextStart.X + (float)((obTextSize.Width / 2.0f) - (obDataSize.Width / 2.0f));
                    ptDataStart.Y = ptTextStart.Y + obTextSize.Height;
                }

                ob.SmoothingMode = SmoothingMode.HighQuality;

                ob.DrawLine(obPen, ptInnerEnd, ptExtremeEnd);
                ob.DrawLine(obPen, ptExtremeEnd, ptOuterEnd);


                // The description uses m_TickerDescFont and the value uses m_TickerDataFont,
                // matching the measurements used to place them.
                ob.DrawString(strTickerDesc, m_TickerDescFont, obBrush, ptTextStart);
                ob.DrawString(strData, m_TickerDataFont, obBrush, ptDataStart);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return (false);
            }
            finally
            {
                ob.SmoothingMode = smoothingmode;
            }

            return (true);
        }
    }
}
