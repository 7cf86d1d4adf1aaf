/*
 * Draws a control chart for one data series over the inherited axes. It draws three horizontal
 * limit lines (upper, center and lower) taken from the first group entry, labels each with its
 * rounded value, joins the data points into a polyline and marks each visible point, in red when
 * it falls outside the limits. The style fields start with the constructor defaults, and
 * LoadAndSetGraph can replace them from a named settings section. Every pixel position comes from
 * the inherited axis origin, the X and Y scale factors and one Y offset derived from the minimum Y
 * value.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.Web.UI.WebControls;

namespace ASPNet_Drawing
{
    public class Spc_XR_Graph2D : Spc_XR_Graph
    {

        /// <summary>
        /// Only the data line pen gets m_Spc_XR_LineWidth; the center and limit pens are built
        /// without a width, so they are one pixel wide.
        /// </summary>
        protected Color m_Spc_XR_DataLine_Color;
        protected Color m_Spc_XR_UCL_LCL_Color;
        protected Color m_Spc_XR_CL_Color;
        protected int m_Spc_XR_LineWidth;

        protected Color m_Spc_XR_LineDot_Color;
        /// <summary>
        /// Passed unchanged as the first argument of DrawLineDot, which alone gives it meaning.
        /// </summary>
        protected int m_Spc_XR_LineDot_shape;
        protected int m_Spc_XR_LineDot_Size;

        /// <summary>
        /// Decimal places for rounding the limit labels. The X count applies when Title matches the
        /// literal tested in DrawData, and the R count applies to any other title. Math.Round
        /// accepts only 0 to 15 here, and anything else throws inside DrawData's try, so the method
        /// returns false.
        /// </summary>
        protected int m_Spc_XR_X_Digits;
        protected int m_Spc_XR_R_Digits;
        /// <summary>
        /// Defaults apply until LoadAndSetGraph overwrites them. Any setting it cannot parse keeps
        /// the value set here.
        /// </summary>
        public Spc_XR_Graph2D()
        {
           
            m_Spc_XR_DataLine_Color = Color.DarkBlue;
            m_Spc_XR_UCL_LCL_Color = Color.DarkBlue;
            m_Spc_XR_CL_Color = Color.DarkBlue;
            m_Spc_XR_LineWidth = 2;
            m_Spc_XR_LineDot_Color = Color.DarkBlue;
            m_Spc_XR_LineDot_shape = 2;
            m_Spc_XR_LineDot_Size = 2;
            m_GraphType = Type.LineGraph2D;

            m_QuadrantToShow = QuadrantType.Quad1;

            m_Spc_XR_X_Digits = 3;
            m_Spc_XR_R_Digits = 3;
        }

        public Color Spc_XR_DataLine_Color
        {
            get
            {
                return m_Spc_XR_DataLine_Color;
            }
            set
            {
                m_Spc_XR_DataLine_Color = value;
            }
        }

        public Color Spc_XR_UCL_LCL_Color
        {
            get
            {
                return m_Spc_XR_UCL_LCL_Color;
            }
            set
            {
                m_Spc_XR_UCL_LCL_Color = value;
            }
        }
        public Color Spc_XR_CL_Color
        {
            get
            {
                return m_Spc_XR_CL_Color;
            }
            set
            {
                m_Spc_XR_CL_Color = value;
            }
        }

        public int Spc_XR_LineWidth
        {
            get
            {
                return m_Spc_XR_LineWidth;
            }
            set
            {
                m_Spc_XR_LineWidth = value;
            }
        }

        public Color Spc_XR_LineDot_Color
        {
            get
            {
                return m_Spc_XR_LineDot_Color;
            }
            set
            {
                m_Spc_XR_LineDot_Color = value;
            }
        }

        public int Spc_XR_LineDot_shape
        {
            get
            {
                return m_Spc_XR_LineDot_shape;
            }
            set
            {
                m_Spc_XR_LineDot_shape = value;
            }
        }

        public int Spc_XR_LineDot_Size
        {
            get
            {
                return m_Spc_XR_LineDot_Size;
            }
            set
            {
                m_Spc_XR_LineDot_Size = value;
            }
        }

        public int Spc_XR_X_Digits
        {
            get
            {
                return m_Spc_XR_X_Digits;
            }
            set
            {
                m_Spc_XR_X_Digits = value;
            }
        }
        public int Spc_XR_R_Digits
        {
            get
            {
                return m_Spc_XR_R_Digits;
            }
            set
            {
                m_Spc_XR_R_Digits = value;
            }
        }

        /// <summary>
        /// Draw the actual graph data
        /// </summary>
        /// <returns>True if success, false if failure</returns>
        protected override Boolean DrawData()
        {
            try
            {
                // Runs before any drawing. If it throws, the catch below turns that into a false
                // result.
                CalculateTickerTextDirection();
                //创建一个有数据的列表
                ArrayList obGraphList = (ArrayList)m_obIslandList[0];

                // A null or empty first series stops drawing with false. An empty m_obIslandList
                // throws on the index above and also ends as false.
                if (obGraphList == null || obGraphList.Count == 0)
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return false;
                }
                else
                {
                    if (!GenerateColorsFromColorText())
                    {
                        Trace.WriteLine("Failed to geenrate ColorsFromColorText");
                        return false;
                    }

                    int iDataCount = obGraphList.Count;

                    //First and second point to connect the graph
                    PointF Point1 = new PointF();
                    PointF Point2 = new PointF();

                    // Shifts every Y pixel by the share of the Y range that the minimum takes up.
                    // For example, m_iMinYVal = -10 with a range of -10 to 40 gives -10/50 = -0.2,
                    // and with m_iYAxisSpan = 200 that adds -40 pixels to each Y.
                    double dPercetageToOffset = ((double)m_iMinYVal / (double)(MaxYValue - MinYValue));
                    int iOffSetToAdd = (int)(m_iYAxisSpan * dPercetageToOffset);

                    // PenDataLine is disposed before any use and rebuilt with the configured width
                    // inside the segment loop. The other two pens draw only the three limit lines.
                    Pen PenDataLine = new Pen(new SolidBrush(m_Spc_XR_DataLine_Color));
                    Pen PenCL = new Pen(new SolidBrush(m_Spc_XR_CL_Color));
                    Pen PenUCL_LCL = new Pen(new SolidBrush(m_Spc_XR_UCL_LCL_Color));
                    float fCountStart = 0,
                         fCountEnd = 0;
                    GraphDataObject g;
                    // The first and last entries give the horizontal extent of the limit lines, in
                    // list order. A null entry here throws and the method returns false.
                    g = (GraphDataObject)(obGraphList[0]);
                    fCountStart = (float)(g.X);
                    g = (GraphDataObject)(obGraphList[obGraphList.Count - 1]);
                    fCountEnd = (float)(g.X);
                    float fUCL, fCL, fLCL;
                    // All three limits come from the first group title entry only.
                    GraphGroupDataObject gg = (GraphGroupDataObject)(m_GroupTitleList[0]);
                    fUCL = gg.Ucl;
                    fCL = gg.Cl;
                    fLCL = gg.Lcl;
                    //画线设置
                    PointF UCL_Point1 = new PointF(),
                        UCL_Point2 = new PointF(),
                        CL_Point1 = new PointF(),
                        CL_Point2 = new PointF(),
                        LCL_Point1 = new PointF(),
                        LCL_Point2 = new PointF();
                    // The left end sits half a tick spacing before the first point, measured in
                    // pixels. For fCountStart = 1, m_fXScale = 20 and XTickSpacing = 1, it lands
                    // at Origin.X + 20 - 10. The right end stops exactly at the last point's X.
                    UCL_Point1.X = m_ChartAxis.Origin.X + (float)(fCountStart * m_fXScale) - XTickSpacing * m_fXScale / 2;
                    // Screen Y grows downward, so the scaled value is subtracted from the origin
                    // to place larger values higher. The same offset as the data points keeps the
                    // limits aligned with them.
                    UCL_Point1.Y = m_ChartAxis.Origin.Y - (float)((fUCL) * m_fYScale) + iOffSetToAdd;

                    UCL_Point2.X = m_ChartAxis.Origin.X + (float)(fCountEnd * m_fXScale);
                    UCL_Point2.Y = m_ChartAxis.Origin.Y - (float)((fUCL) * m_fYScale) + iOffSetToAdd;

                    CL_Point1.X = m_ChartAxis.Origin.X + (float)(fCountStart * m_fXScale) - XTickSpacing * m_fXScale / 2;
                    CL_Point1.Y = m_ChartAxis.Origin.Y - (float)((fCL) * m_fYScale) + iOffSetToAdd;

                    CL_Point2.X = m_ChartAxis.Origin.X + (float)(fCountEnd * m_fXScale);
                    CL_Point2.Y = m_ChartAxis.Origin.Y - (float)((fCL) * m_fYScale) + iOffSetToAdd;

                    LCL_Point1.X = m_ChartAxis.Origin.X + (float)(fCountStart * m_fXScale) - XTickSpacing * m_fXScale / 2;
                    LCL_Point1.Y = m_ChartAxis.Origin.Y - (float)((fLCL) * m_fYScale) + iOffSetToAdd;

                    LCL_Point2.X = m_ChartAxis.Origin.X + (float)(fCountEnd * m_fXScale);
                    LCL_Point2.Y = m_ChartAxis.Origin.Y - (float)((fLCL) * m_fYScale) + iOffSetToAdd;

                    //画线
                    m_obGraphics.DrawLine(PenUCL_LCL, UCL_Point1, UCL_Point2);
                    m_obGraphics.DrawLine(PenCL, CL_Point1, CL_Point2);
                    m_obGraphics.DrawLine(PenUCL_LCL, LCL_Point1, LCL_Point2);

                    String strLabel = "UCL";
                    // The label anchors are raised by half the height of "UCL" in the Y tick font.
                    // This centers each label vertically on the right end of its line.
                    SizeF strSize = m_obGraphics.MeasureString(strLabel,m_YTickFont);
                    UCL_Point2.Y -= strSize.Height / 2; 
                    CL_Point2.Y -= strSize.Height / 2; 
                    LCL_Point2.Y -= strSize.Height / 2;
                    // The exact title text decides which digit setting rounds the labels.
                    if (Title == "均值控制图")
                    {
                        // The rounded value overwrites fUCL, and the outside-limit test below uses
                        // it. With fUCL = 10.12345 and 3 digits, the limit becomes 10.123, so a
                        // point at 10.1234 is marked red.
                        fUCL = (float)Math.Round(fUCL, Spc_XR_X_Digits);
                        strLabel = "UCL=" + fUCL;
                        m_obGraphics.DrawString(strLabel, m_XTickFont, new SolidBrush(m_TickColor), UCL_Point2);

                        fCL = (float)Math.Round(fCL, Spc_XR_X_Digits);
                        strLabel = "CL =" + fCL;
                        m_obGraphics.DrawString(strLabel, m_XTickFont, new SolidBrush(m_TickColor), CL_Point2);

                        fLCL = (float)Math.Round(fLCL, Spc_XR_X_Digits);
                        strLabel = "LCL=" + fLCL;
                        m_obGraphics.DrawString(strLabel, m_XTickFont, new SolidBrush(m_TickColor), LCL_Point2);
                    }
                    else
                    {
                        // Same labels as above, rounded with the R digit count instead.
                        fUCL = (float)Math.Round(fUCL, Spc_XR_R_Digits);
                        strLabel = "UCL=" + fUCL;
                        m_obGraphics.DrawString(strLabel, m_XTickFont, new SolidBrush(m_TickColor), UCL_Point2);

                        fCL = (float)Math.Round(fCL, Spc_XR_R_Digits);
                        strLabel = "CL =" + fCL;
                        m_obGraphics.DrawString(strLabel, m_XTickFont,  new SolidBrush(m_TickColor), CL_Point2);

                        fLCL = (float)Math.Round(fLCL, Spc_XR_R_Digits);
                        strLabel = "LCL=" + fLCL;
                        m_obGraphics.DrawString(strLabel, m_XTickFont, new SolidBrush(m_TickColor), LCL_Point2);
                    }
                    // All three setup pens are released here. The limit lines are already drawn,
                    // and the segment loop builds its own data pen.
                    if (PenDataLine != null)
                    {
                        PenDataLine.Dispose();
                    }

                    if (PenCL != null)
                    {
                        PenCL.Dispose();
                    }

                    if (PenUCL_LCL != null)
                    {
                        PenUCL_LCL.Dispose();
                    }
                    // Runs over consecutive pairs, so n points give n - 1 segments. A segment is
                    // skipped when either end is null or has Visible other than 1, which leaves a
                    // gap in the line.
                    for (int i = 0; i < iDataCount - 1; i++)
                    {
                        // Frees the previous iteration's pen before making a new one, so only one
                        // data pen is alive at a time.
                        if (PenDataLine != null) PenDataLine.Dispose();
                        PenDataLine = new Pen(new SolidBrush(m_Spc_XR_DataLine_Color), m_Spc_XR_LineWidth);
                        GraphDataObject g1 = (GraphDataObject)(obGraphList[i]);
                        GraphDataObject g2 = (GraphDataObject)(obGraphList[i + 1]);
                        if (g1 != null && g2 != null)
                        {
                            Point1.X = m_ChartAxis.Origin.X + (float)(g1.X * m_fXScale);
                            Point1.Y = m_ChartAxis.Origin.Y - (float)(g1.Y * m_fYScale) + iOffSetToAdd;

                            Point2.X = m_ChartAxis.Origin.X + (float)(g2.X * m_fXScale);
                            Point2.Y = m_ChartAxis.Origin.Y - (float)(g2.Y * m_fYScale) + iOffSetToAdd;

                            if (g1.Visible == 1 && g2.Visible == 1)
                            {
                                m_obGraphics.DrawLine(PenDataLine, Point1, Point2);
                            }
                        }
                    }
                    // Markers are drawn after every segment so they sit on top of the line. Each
                    // point is checked on its own, independent of its neighbours.
                    for (int i = 0; i < iDataCount; i++)
                    {
                        GraphDataObject g3 = (GraphDataObject)(obGraphList[i]);
                        if (g3 != null)
                        {
                            Point1.X = m_ChartAxis.Origin.X + (float)(g3.X * m_fXScale);
                            Point1.Y = m_ChartAxis.Origin.Y - (float)(g3.Y * m_fYScale) + iOffSetToAdd;

                            if (g3.Visible == 1)
                            {
                                // The test is strict: a value equal to a rounded limit keeps the
                                // normal dot color, and only values beyond a limit are red.
                                if (fUCL < g3.Y || fLCL > g3.Y)
                                {
                                    DrawLineDot(m_Spc_XR_LineDot_shape, Point1.X, Point1.Y,m_Spc_XR_LineDot_Size, Color.Red);
                                }
                                else
                                {
                                    DrawLineDot(m_Spc_XR_LineDot_shape, Point1.X, Point1.Y, m_Spc_XR_LineDot_Size, m_Spc_XR_LineDot_Color);
                                }

                            }

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure during drawing is written to the trace and reported as false, not
                // thrown. Anything already drawn stays on the graphics surface.
                Trace.WriteLine(e.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Fills sizes and style fields from the "Spc_XR" settings section. It returns false,
        /// changing nothing, when the section cannot be read.
        /// </summary>
        public override Boolean LoadAndSetGraph()
        {
            ///读取设置值
            Spc_XR_RW_Chart_Config drc = new Spc_XR_RW_Chart_Config();

            if (drc.Read_XR_Setting("Spc_XR"))
            {
                // Each integer setting is assigned only when its text converts to an integer.
                // Otherwise the field keeps its earlier value, the constructor default on first
                // load.
                if (BaseCompareValidator.CanConvert(drc.Spc_XR_width, ValidationDataType.Integer))
                {
                    Width = Int32.Parse(drc.Spc_XR_width);
                }
                if (BaseCompareValidator.CanConvert(drc.Spc_XR_height, ValidationDataType.Integer))
                {
                    Height = Int32.Parse(drc.Spc_XR_height);
                }
                if (BaseCompareValidator.CanConvert(drc.Spc_XR_paddingright, ValidationDataType.Integer))
                {
                    m_iAxisPaddingRight = Int32.Parse(drc.Spc_XR_paddingright);
                }
                if (BaseCompareValidator.CanConvert(drc.Spc_XR_yaxislabelNumdigitLeft, ValidationDataType.Integer))
                {
                    m_YAxisLabelNumDigitLeft = Int32.Parse(drc.Spc_XR_yaxislabelNumdigitLeft);
                }


                // Color text is converted without a prior check. ColorTranslator.FromHtml throws
                // on text it cannot parse, and nothing here catches it, so the exception reaches
                // the caller.
                m_Spc_XR_DataLine_Color = ColorTranslator.FromHtml(drc.Spc_XR_DataLine_Color);
                m_Spc_XR_UCL_LCL_Color = ColorTranslator.FromHtml(drc.Spc_XR_UCL_LCL_Color);
                m_Spc_XR_CL_Color = ColorTranslator.FromHtml(drc.Spc_XR_CL_Color);
                if (BaseCompareValidator.CanConvert(drc.Spc_XR_LineWidth, ValidationDataType.Integer))
                {
                    m_Spc_XR_LineWidth = Int32.Parse(drc.Spc_XR_LineWidth);
                }


                m_Spc_XR_LineDot_Color = ColorTranslator.FromHtml(drc.Spc_XR_LineDot_Color);
                if (BaseCompareValidator.CanConvert(drc.Spc_XR_LineDot_shape, ValidationDataType.Integer))
                {
                    m_Spc_XR_LineDot_shape = Int32.Parse(drc.Spc_XR_LineDot_shape);
                }
                if (BaseCompareValidator.CanConvert(drc.Spc_XR_LineDot_Size, ValidationDataType.Integer))
                {
                    m_Spc_XR_LineDot_Size = Int32.Parse(drc.Spc_XR_LineDot_Size);
                }

                
                // These digit counts feed Math.Round in DrawData. A parsed value outside 0 to 15
                // is stored as is and only fails later, when the labels are drawn.
                if (BaseCompareValidator.CanConvert(drc.Spc_XR_X_Digits, ValidationDataType.Integer))
                {
                    m_Spc_XR_X_Digits = Int32.Parse(drc.Spc_XR_X_Digits);
                }
                if (BaseCompareValidator.CanConvert(drc.Spc_XR_R_Digits, ValidationDataType.Integer))
                {
                    m_Spc_XR_R_Digits = Int32.Parse(drc.Spc_XR_R_Digits);
                }
                // True means the section was read. It does not mean every setting parsed, because
                // unparsed integers were skipped silently.
                return true; 
            }
            else
            {
                return false;
            }
            
        }
        
    }
}
