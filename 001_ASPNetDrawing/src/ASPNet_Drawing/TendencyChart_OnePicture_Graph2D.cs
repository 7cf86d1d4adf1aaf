/*
 * Draws one statistical control chart onto the base chart's graphics surface: a data line over a
 * series of points, with horizontal UCL, CL and LCL lines and their rounded value labels.
 * LoadAndSetGraph reads chart size, padding, colors, line width, dot style and digit counts from
 * the "Spc_TendencyChart_One" config section into fields that the constructor first fills with
 * defaults. DrawData reads the first point list in m_obIslandList and the first group object in
 * m_GroupTitleList. It maps each value to pixels with the base class's origin, scales and a
 * vertical offset, then draws the limit lines and labels, the segments and finally the dots.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.Web.UI.WebControls;

namespace ASPNet_Drawing
{
    /// <summary>
    /// Overrides only DrawData and LoadAndSetGraph; the axes, scales, graphics object and data
    /// lists it uses come from the base chart.
    /// </summary>
    public class TendencyChart_OnePicture_Graph2D : TendencyChart_OnePicture_Graph
    {
        /// <summary>
        /// Colors, widths and dot settings used by DrawData; LoadAndSetGraph may overwrite them
        /// from config.
        /// </summary>
        protected Color m_Spc_TendencyChart_One_DataLine_Color;
        protected Color m_Spc_TendencyChart_One_UCL_LCL_Color;
        protected Color m_Spc_TendencyChart_One_CL_Color;
        protected int m_Spc_TendencyChart_One_LineWidth;
        protected Color m_Spc_TendencyChart_One_LineDot_Color;
        protected int m_Spc_TendencyChart_One_LineDot_shape;
        protected int m_Spc_TendencyChart_One_LineDot_Size;
        protected int m_Spc_TendencyChart_One_X_Digits;  //X方向小数点的数量
        protected int m_Spc_TendencyChart_One_R_Digits;  //R方向小数点的数量
        /// <summary>
        /// Not set in the constructor and not read in DrawData; only LoadAndSetGraph assigns it.
        /// </summary>
        protected Color m_Spc_TendencyChart_One_BackgroundColor;

        /// <summary>
        /// Defaults keep the chart drawable when LoadAndSetGraph is never called or its config read
        /// fails.
        /// </summary>
        public TendencyChart_OnePicture_Graph2D()
        {
            m_Spc_TendencyChart_One_DataLine_Color = Color.DarkBlue;
            m_Spc_TendencyChart_One_UCL_LCL_Color = Color.DarkBlue;
            m_Spc_TendencyChart_One_CL_Color = Color.DarkBlue;
            m_Spc_TendencyChart_One_LineWidth = 2;
            m_Spc_TendencyChart_One_LineDot_Color = Color.DarkBlue;
            m_Spc_TendencyChart_One_LineDot_shape = 2;
            m_Spc_TendencyChart_One_LineDot_Size = 2;

            m_GraphType = Graph.Type.LineGraph2D;
            m_QuadrantToShow = QuadrantType.Quad1;

            // Both label precisions default to 3 decimal places.
            m_Spc_TendencyChart_One_X_Digits = 3;
            m_Spc_TendencyChart_One_R_Digits = 3;
        }

        #region Properties
        public Color Spc_TendencyChart_One_DataLine_Color
        {
            get { return m_Spc_TendencyChart_One_DataLine_Color; }
            set { m_Spc_TendencyChart_One_DataLine_Color = value; }
        }

        public Color Spc_TendencyChart_One_UCL_LCL_Color
        {
            get { return m_Spc_TendencyChart_One_UCL_LCL_Color; }
            set { m_Spc_TendencyChart_One_UCL_LCL_Color = value; }
        }

        public Color Spc_TendencyChart_One_CL_Color
        {
            get { return m_Spc_TendencyChart_One_CL_Color; }
            set { m_Spc_TendencyChart_One_CL_Color = value; }
        }

        public int Spc_TendencyChart_One_LineWidth
        {
            get { return m_Spc_TendencyChart_One_LineWidth; }
            set { m_Spc_TendencyChart_One_LineWidth = value; }
        }

        public Color Spc_TendencyChart_One_LineDot_Color
        {
            get { return m_Spc_TendencyChart_One_LineDot_Color; }
            set { m_Spc_TendencyChart_One_LineDot_Color = value; }
        }

        public int Spc_TendencyChart_One_LineDot_shape
        {
            get { return m_Spc_TendencyChart_One_LineDot_shape; }
            set { m_Spc_TendencyChart_One_LineDot_shape = value; }
        }

        public int Spc_TendencyChart_One_LineDot_Size
        {
            get { return m_Spc_TendencyChart_One_LineDot_Size; }
            set { m_Spc_TendencyChart_One_LineDot_Size = value; }
        }

        public int Spc_TendencyChart_One_X_Digits
        {
            get { return m_Spc_TendencyChart_One_X_Digits; }
            set { m_Spc_TendencyChart_One_X_Digits = value; }
        }

        public int Spc_TendencyChart_One_R_Digits
        {
            get { return m_Spc_TendencyChart_One_R_Digits; }
            set { m_Spc_TendencyChart_One_R_Digits = value; }
        }

        public Color Spc_TendencyChart_One_BackgroundColor
        {
            get { return m_Spc_TendencyChart_One_BackgroundColor; }
            set { m_Spc_TendencyChart_One_BackgroundColor = value; }
        }

        #endregion

        /// <summary>
        /// Returns false when there are no points, when color generation fails, or when anything
        /// throws, since the catch turns every exception into false. This covers an empty
        /// m_obIslandList or m_GroupTitleList and items of the wrong type.
        /// </summary>
        protected override bool DrawData()
        {
            try
            {
                CalculateTickerTextDirection();

                // Only the first series is plotted; the cast turns a wrong element type into an
                // exception, and the catch turns that into false.
                ArrayList obPointList = (ArrayList)m_obIslandList[0];
                if (obPointList == null || obPointList.Count == 0)
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return false;
                }

                if (!GenerateColorsFromColorText())
                {
                    Trace.WriteLine("Failed to geenrate ColorsFromColorText");
                    return false;
                }

                int iNumDataPoints = obPointList.Count;

                PointF ptUpper = new PointF();
                PointF ptLower = new PointF();

                // Offset in pixels added to every Y coordinate below, scaled from m_iMinYVal
                // against the axis span. Example: m_iMinYVal 10, MaxYValue 30, MinYValue 10 and
                // m_iYAxisSpan 200 give rate 0.5 and pianyi 100; the (int) cast drops any
                // fraction.
                double rateTemp = (double)m_iMinYVal / (double)(this.MaxYValue - this.MinYValue);
                int pianyi = (int)((m_iYAxisSpan * rateTemp));

                Pen penData = new Pen(new SolidBrush(m_Spc_TendencyChart_One_DataLine_Color));
                Pen penCL = new Pen(new SolidBrush(m_Spc_TendencyChart_One_CL_Color));
                Pen penUCL_LCL = new Pen(new SolidBrush(m_Spc_TendencyChart_One_UCL_LCL_Color));
                float fXMaxVal, fXMinVal;
                GraphDataObject data;
                // The X range is taken from the first and last list items, so the limit lines
                // match the data only when points are stored in X order.
                data = (GraphDataObject)obPointList[0];
                data = (GraphDataObject)obPointList[0];
                fXMinVal = (float)data.X;
                data = (GraphDataObject)obPointList[obPointList.Count - 1];
                fXMaxVal = (float)data.X;

                float fUCLVal, fRXCLVal, fLCLVal;
                // Limits come from the first group object only; its Ucl, Cl and Lcl are floats.
                GraphGroupDataObject graphobj = (GraphGroupDataObject)m_GroupTitleList[0];
                fUCLVal = graphobj.Ucl;
                fRXCLVal = graphobj.Cl;
                fLCLVal = graphobj.Lcl;
                PointF ptXbarUCL = new PointF();
                PointF ptXbarUCL_End = new PointF();
                PointF ptXbarCL = new PointF();
                PointF ptXbarCL_End = new PointF();
                PointF ptXbarLCL = new PointF();
                PointF ptXbarLCL_End = new PointF();
                // Each limit line starts half a tick spacing left of the first point. Example:
                // first X 1, scale 20, tick spacing 1 gives origin X + 20 - 10 = origin X + 10.
                ptXbarUCL.X = m_ChartAxis.Origin.X + (float)(fXMinVal * m_fXScale) - XTickSpacing * m_fXScale / 2;
                ptXbarUCL.Y = m_ChartAxis.Origin.Y - (float)(fUCLVal * m_fYScale) + pianyi;

                // Limit lines end exactly at the last point's X, where their labels are anchored.
                ptXbarUCL_End.X = m_ChartAxis.Origin.X + (float)(fXMaxVal * m_fXScale);
                ptXbarUCL_End.Y = m_ChartAxis.Origin.Y - (float)(fUCLVal * m_fYScale) + pianyi;


                ptXbarCL.X = m_ChartAxis.Origin.X + (float)(fXMinVal * m_fXScale) - XTickSpacing * m_fXScale / 2;
                ptXbarCL.Y = m_ChartAxis.Origin.Y - (float)(fRXCLVal * m_fYScale) + pianyi;

                ptXbarCL_End.X = m_ChartAxis.Origin.X + (float)(fXMaxVal * m_fXScale);
                ptXbarCL_End.Y = m_ChartAxis.Origin.Y - (float)(fRXCLVal * m_fYScale) + pianyi;


                ptXbarLCL.X = m_ChartAxis.Origin.X + (float)(fXMinVal * m_fXScale) - XTickSpacing * m_fXScale / 2;
                ptXbarLCL.Y = m_ChartAxis.Origin.Y - (float)(fLCLVal * m_fYScale) + pianyi;

                ptXbarLCL_End.X = m_ChartAxis.Origin.X + (float)(fXMaxVal * m_fXScale);
                ptXbarLCL_End.Y = m_ChartAxis.Origin.Y - (float)(fLCLVal * m_fYScale) + pianyi;

                m_obGraphics.DrawLine(penUCL_LCL, ptXbarUCL, ptXbarUCL_End);
                m_obGraphics.DrawLine(penCL, ptXbarCL, ptXbarCL_End);
                m_obGraphics.DrawLine(penUCL_LCL, ptXbarLCL, ptXbarLCL_End);
                string strUCLText = "UCL";
                SizeF szUclTextSize = m_obGraphics.MeasureString(strUCLText, m_YTickFont);
                // DrawString places text by its top-left corner. Lifting each anchor by half the
                // text height centers the label on its line.
                ptXbarUCL_End.Y -= szUclTextSize.Height / 2;
                ptXbarCL_End.Y -= szUclTextSize.Height / 2;
                ptXbarLCL_End.Y -= szUclTextSize.Height / 2;
                // An exact match with this title literal labels the limits with the X digit count;
                // any other title, null included, uses the R digit count.
                if (this.Title == "均值控制图")
                {
                    // The rounded value replaces fUCLVal, and fLCLVal is replaced the same way
                    // below. The later out-of-limit test compares points against these rounded
                    // limits: with 3 digits, a UCL of 12.3456 becomes 12.346, so a point at
                    // 12.3458 is not flagged.
                    fUCLVal = (float)Math.Round(fUCLVal, this.Spc_TendencyChart_One_X_Digits);
                    strUCLText = "UCL=" + fUCLVal.ToString();
                    m_obGraphics.DrawString(strUCLText, m_YTickFont, new SolidBrush(m_Spc_TendencyChart_One_UCL_LCL_Color), ptXbarUCL_End);
                    fRXCLVal = (float)Math.Round(fRXCLVal, this.Spc_TendencyChart_One_X_Digits);
                    strUCLText = "CL =" + fRXCLVal.ToString();
                    m_obGraphics.DrawString(strUCLText, m_YTickFont, new SolidBrush(m_Spc_TendencyChart_One_CL_Color), ptXbarCL_End);
                    fLCLVal = (float)Math.Round(fLCLVal, this.Spc_TendencyChart_One_X_Digits);
                    strUCLText = "LCL=" + fLCLVal.ToString();
                    m_obGraphics.DrawString(strUCLText, m_YTickFont, new SolidBrush(m_Spc_TendencyChart_One_UCL_LCL_Color), ptXbarLCL_End);
                }
                else
                {
                    fUCLVal = (float)Math.Round(fUCLVal, this.Spc_TendencyChart_One_R_Digits);
                    strUCLText = "UCL=" + fUCLVal.ToString();
                    m_obGraphics.DrawString(strUCLText, m_YTickFont, new SolidBrush(m_Spc_TendencyChart_One_UCL_LCL_Color), ptXbarUCL_End);
                    fRXCLVal = (float)Math.Round(fRXCLVal, this.Spc_TendencyChart_One_R_Digits);
                    strUCLText = "CL =" + fRXCLVal.ToString();
                    m_obGraphics.DrawString(strUCLText, m_YTickFont, new SolidBrush(m_Spc_TendencyChart_One_CL_Color), ptXbarCL_End);
                    fLCLVal = (float)Math.Round(fLCLVal, this.Spc_TendencyChart_One_R_Digits);
                    strUCLText = "LCL=" + fLCLVal.ToString();
                    m_obGraphics.DrawString(strUCLText, m_YTickFont, new SolidBrush(m_Spc_TendencyChart_One_UCL_LCL_Color), ptXbarLCL_End);
                }

                // The three pens made above have no width argument; only the limit lines use them.
                if (penData != null)
                    penData.Dispose();
                if (penCL != null)
                    penCL.Dispose();
                if (penUCL_LCL != null)
                    penUCL_LCL.Dispose();

                // Draws one segment per adjacent pair, so n points give n-1 segments and a single
                // point gives none.
                for (int i = 0; i < iNumDataPoints - 1; i++)
                {

                    // A new pen of the configured line width is made for each segment.
                    if (penData != null) penData.Dispose();
                    penData = new Pen(new SolidBrush(m_Spc_TendencyChart_One_DataLine_Color), m_Spc_TendencyChart_One_LineWidth);

                    GraphDataObject objPlot1 = (GraphDataObject)obPointList[i];
                    GraphDataObject objPlot2 = (GraphDataObject)obPointList[i + 1];
                    // Null entries are skipped; a null breaks both segments that touch it.
                    if (objPlot1 != null && objPlot2 != null)
                    {
                        //Translate them for processing
                        ptUpper.X = m_ChartAxis.Origin.X + (float)(objPlot1.X * m_fXScale);
                        ptUpper.Y = m_ChartAxis.Origin.Y - (float)(objPlot1.Y * m_fYScale) + pianyi;

                        ptLower.X = m_ChartAxis.Origin.X + (float)(objPlot2.X * m_fXScale);
                        ptLower.Y = m_ChartAxis.Origin.Y - (float)(objPlot2.Y * m_fYScale) + pianyi;

                        // A segment is drawn only when both ends have Visible equal to 1. A hidden
                        // point leaves a gap, but its neighbours stay on the same X positions.
                        if (objPlot1.Visible == 1 && objPlot2.Visible == 1)
                        {
                            m_obGraphics.DrawLine(penData, ptUpper, ptLower);
                        }


                    }
                }

                //Draw Point Shape
                for (int i = 0; i < iNumDataPoints; i++)
                {
                    // Dots are drawn after all lines so they sit on top of them.
                    GraphDataObject objPlot = (GraphDataObject)obPointList[i];
                    if (objPlot != null)
                    {
                        ptUpper.X = m_ChartAxis.Origin.X + (float)(objPlot.X * m_fXScale);
                        ptUpper.Y = m_ChartAxis.Origin.Y - (float)(objPlot.Y * m_fYScale) + pianyi;

                        if (objPlot.Visible == 1)
                        {
                            // Points strictly above the rounded UCL or strictly below the rounded
                            // LCL get a red dot. A point exactly on a limit uses the normal dot
                            // color.
                            if (fUCLVal < objPlot.Y || fLCLVal > objPlot.Y)
                            {
                                DrawLineDot(m_Spc_TendencyChart_One_LineDot_shape, ptUpper.X, ptUpper.Y,
                                        m_Spc_TendencyChart_One_LineDot_Size, Color.Red);
                            }
                            else
                            {
                                DrawLineDot(m_Spc_TendencyChart_One_LineDot_shape, ptUpper.X, ptUpper.Y,
                                        m_Spc_TendencyChart_One_LineDot_Size, this.Spc_TendencyChart_One_LineDot_Color);
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is traced; callers see just the false result.
                Trace.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false without changing anything when the config section cannot be read. On
        /// success it returns true even if some values were skipped.
        /// </summary>
        public override bool LoadAndSetGraph()
        {
            Spc_TendencyChart_One_RW_Chart_Config objChartConfig = new Spc_TendencyChart_One_RW_Chart_Config();
            // Reads the named section through a new config reader each call.
            if (objChartConfig.Read_TendencyChart_One_Setting("Spc_TendencyChart_One"))
            {
                // Each integer setting is applied only if the validator accepts its string as an
                // integer; otherwise the current value, such as a constructor default, is kept.
                if (BaseCompareValidator.CanConvert(objChartConfig.Spc_TendencyChart_One_width, ValidationDataType.Integer))
                {
                    this.Width = int.Parse(objChartConfig.Spc_TendencyChart_One_width);
                }
                if (BaseCompareValidator.CanConvert(objChartConfig.Spc_TendencyChart_One_height, ValidationDataType.Integer))
                {
                    this.Height = int.Parse(objChartConfig.Spc_TendencyChart_One_height);
                }
                if (BaseCompareValidator.CanConvert(objChartConfig.Spc_TendencyChart_One_paddingright, ValidationDataType.Integer))
                {
                    this.m_iAxisPaddingRight = int.Parse(objChartConfig.Spc_TendencyChart_One_paddingright);
                }
                if (BaseCompareValidator.CanConvert(objChartConfig.Spc_TendencyChart_One_yaxislabelNumdigitLeft, ValidationDataType.Integer))
                {
                    this.m_YAxisLabelNumDigitLeft = int.Parse(objChartConfig.Spc_TendencyChart_One_yaxislabelNumdigitLeft);
                }

                // Color strings are parsed without a CanConvert-style check. An exception from
                // ColorTranslator.FromHtml is not caught here and reaches the caller.
                m_Spc_TendencyChart_One_DataLine_Color = ColorTranslator.FromHtml(objChartConfig.Spc_TendencyChart_One_DataLine_Color);
                m_Spc_TendencyChart_One_UCL_LCL_Color = ColorTranslator.FromHtml(objChartConfig.Spc_TendencyChart_One_UCL_LCL_Color);
                m_Spc_TendencyChart_One_CL_Color = ColorTranslator.FromHtml(objChartConfig.Spc_TendencyChart_One_CL_Color);
                if (BaseCompareValidator.CanConvert(objChartConfig.Spc_TendencyChart_One_LineWidth, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_One_LineWidth = int.Parse(objChartConfig.Spc_TendencyChart_One_LineWidth);
                }
                m_Spc_TendencyChart_One_LineDot_Color = ColorTranslator.FromHtml(objChartConfig.Spc_TendencyChart_One_LineDot_Color);
                if (BaseCompareValidator.CanConvert(objChartConfig.Spc_TendencyChart_One_LineDot_shape, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_One_LineDot_shape = int.Parse(objChartConfig.Spc_TendencyChart_One_LineDot_shape);
                }
                if (BaseCompareValidator.CanConvert(objChartConfig.Spc_TendencyChart_One_LineDot_Size, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_One_LineDot_Size = int.Parse(objChartConfig.Spc_TendencyChart_One_LineDot_Size);
                }
                if (BaseCompareValidator.CanConvert(objChartConfig.Spc_TendencyChart_One_X_Digits, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_One_X_Digits = int.Parse(objChartConfig.Spc_TendencyChart_One_X_Digits);
                }
                if (BaseCompareValidator.CanConvert(objChartConfig.Spc_TendencyChart_One_R_Digits, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_One_R_Digits = int.Parse(objChartConfig.Spc_TendencyChart_One_R_Digits);
                }
                m_Spc_TendencyChart_One_DataLine_Color = ColorTranslator.FromHtml(objChartConfig.Spc_TendencyChart_One_DataLine_Color);
                // Stored for other code to use; nothing shown in this class reads it.
                m_Spc_TendencyChart_One_BackgroundColor = ColorTranslator.FromHtml(objChartConfig.Spc_TendencyChart_One_BackgroundColor);

                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
