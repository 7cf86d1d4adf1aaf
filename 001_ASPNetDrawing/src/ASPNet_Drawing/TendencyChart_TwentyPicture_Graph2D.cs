/*
 * Draws a statistical process control trend chart: the first data series as a polyline, plus three
 * horizontal control-limit lines with value labels. DrawData takes the points from the first entry
 * of the inherited island list and the limits from the first entry of the group list. It maps
 * values to pixels through the base class's axis origin, scales and a zero-position offset. It
 * draws the limit lines and labels first, then the line segments, then one dot per visible point,
 * so the dots sit on top of the lines. LoadAndSetGraph overwrites the size, padding, colors, line
 * and dot settings from a stored configuration section.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

namespace ASPNet_Drawing
{
    /// <summary>
    /// Line-graph variant of the trend chart; the base class supplies the graphics surface, axis,
    /// scales and data lists used by DrawData.
    /// </summary>
    public class TendencyChart_TwentyPicture_Graph2D : TendencyChart_TwentyPicture_Graph
    {
        protected Color m_Spc_TendencyChart_Twenty_DataLine_Color;
        protected Color m_Spc_TendencyChart_Twenty_UCL_LCL_Color;
        protected Color m_Spc_TendencyChart_Twenty_CL_Color;
        /// <summary>
        /// Pen width applied only to data-line segments; the limit-line pens are built without a
        /// width, so they use the Pen default of 1.
        /// </summary>
        protected int m_Spc_TendencyChart_Twenty_LineWidth;
        protected Color m_Spc_TendencyChart_Twenty_LineDot_Color;
        /// <summary>
        /// Passed unchanged as the first argument of DrawLineDot for every plotted point; this
        /// class does not interpret the value.
        /// </summary>
        protected int m_Spc_TendencyChart_Twenty_LineDot_shape;
        protected int m_Spc_TendencyChart_Twenty_LineDot_Size;
        /// <summary>
        /// Decimal places for the limit labels when Title matches the literal tested in DrawData;
        /// R_Digits is used for every other title.
        /// </summary>
        protected int m_Spc_TendencyChart_Twenty_X_Digits;
        protected int m_Spc_TendencyChart_Twenty_R_Digits;
        /// <summary>
        /// The constructor leaves this unset, so it stays Color.Empty until LoadAndSetGraph reads a
        /// value; DrawData does not read it.
        /// </summary>
        protected Color m_Spc_TendencyChart_Twenty_BackgroundColor;
        /// <summary>
        /// Defaults that apply until LoadAndSetGraph succeeds; fields whose configured text is not
        /// an integer keep these values.
        /// </summary>
        public TendencyChart_TwentyPicture_Graph2D()
        {
            m_Spc_TendencyChart_Twenty_DataLine_Color = Color.DarkBlue;
            m_Spc_TendencyChart_Twenty_UCL_LCL_Color = Color.DarkBlue;
            m_Spc_TendencyChart_Twenty_CL_Color = Color.DarkBlue;
            m_Spc_TendencyChart_Twenty_LineWidth = 2;
            m_Spc_TendencyChart_Twenty_LineDot_Color = Color.DarkBlue;
            m_Spc_TendencyChart_Twenty_LineDot_shape = 2;
            m_Spc_TendencyChart_Twenty_LineDot_Size = 2;
            m_GraphType = TendencyChart_TwentyPicture_Graph.Type.LineGraph2D;
            m_QuadrantToShow = QuadrantType.Quad1;
            m_Spc_TendencyChart_Twenty_X_Digits = 3;
            m_Spc_TendencyChart_Twenty_R_Digits = 3;
        }
        public Color Spc_TendencyChart_Twenty_DataLine_Color
        {
            get { return m_Spc_TendencyChart_Twenty_DataLine_Color; }
            set { m_Spc_TendencyChart_Twenty_DataLine_Color = value; }
        }
        public Color Spc_TendencyChart_Twenty_UCL_LCL_Color
        {
            get { return m_Spc_TendencyChart_Twenty_UCL_LCL_Color; }
            set { m_Spc_TendencyChart_Twenty_UCL_LCL_Color = value; }
        }
        public Color Spc_TendencyChart_Twenty_CL_Color
        {
            get { return m_Spc_TendencyChart_Twenty_CL_Color; }
            set { m_Spc_TendencyChart_Twenty_CL_Color = value; }
        }
        public int Spc_TendencyChart_Twenty_LineWidth
        {
            get { return m_Spc_TendencyChart_Twenty_LineWidth; }
            set { m_Spc_TendencyChart_Twenty_LineWidth = value; }
        }
        public Color Spc_TendencyChart_Twenty_LineDot_Color
        {
            get { return m_Spc_TendencyChart_Twenty_LineDot_Color; }
            set { m_Spc_TendencyChart_Twenty_LineDot_Color = value; }
        }
        public int Spc_TendencyChart_Twenty_LineDot_shape
        {
            get { return m_Spc_TendencyChart_Twenty_LineDot_shape; }
            set { m_Spc_TendencyChart_Twenty_LineDot_shape = value; }
        }
        public int Spc_TendencyChart_Twenty_LineDot_Size
        {
            get { return m_Spc_TendencyChart_Twenty_LineDot_Size; }
            set { m_Spc_TendencyChart_Twenty_LineDot_Size = value; }
        }
        public int Spc_TendencyChart_Twenty_X_Digits
        {
            get { return m_Spc_TendencyChart_Twenty_X_Digits; }
            set { m_Spc_TendencyChart_Twenty_X_Digits = value; }
        }
        public int Spc_TendencyChart_Twenty_R_Digits
        {
            get { return m_Spc_TendencyChart_Twenty_R_Digits; }
            set { m_Spc_TendencyChart_Twenty_R_Digits = value; }
        }
        public Color Spc_TendencyChart_Twenty_BackgroundColor
        {
            get { return m_Spc_TendencyChart_Twenty_BackgroundColor; }
            set { m_Spc_TendencyChart_Twenty_BackgroundColor = value; }
        }
        /// <summary>
        /// Returns false when there is no data, color generation fails or any exception is raised,
        /// and true after all lines and dots are drawn.
        /// </summary>
        protected override bool DrawData()
        {
            try
            {
                // Called before any data checks, so it runs even when the method later returns
                // false for an empty list.
                CalculateTickerTextDirection();

                //Get the data to draw
                ArrayList alDataList = (ArrayList)m_obIslandList[0];                                        //获取要绘制的数据。
                if (alDataList == null || alDataList.Count == 0)
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return false;
                }

                //Calculate the colors for the graphs
                if (GenerateColorsFromColorText() == false)
                {
                    Trace.WriteLine("Failed to geenrate ColorsFromColorText");
                    return false;
                }

                //Local variables
                int iDataCount = alDataList.Count;
                PointF obStartPoint = new PointF();
                PointF obEndPoint = new PointF();

                // Fraction of the value range lying below zero, used as a vertical shift. Example:
                // m_iMinYVal -10 and a range of -10..30 give -10/40 = -0.25.
                double dZeroPostition = (double)m_iMinYVal / (MaxYValue - MinYValue);
                // Continuing the example, a 400-pixel Y span gives -100, which is added to every Y
                // pixel below.
                int iZeroPosition = (int)(m_iYAxisSpan * dZeroPostition);
                // These three pens are disposed after the labels are drawn; only the data pen is
                // recreated later.
                Pen dataLinePen = new Pen(new SolidBrush(m_Spc_TendencyChart_Twenty_DataLine_Color));
                Pen dataCLPen = new Pen(new SolidBrush(m_Spc_TendencyChart_Twenty_CL_Color));
                Pen dataUclLclPen = new Pen(new SolidBrush(m_Spc_TendencyChart_Twenty_UCL_LCL_Color));
                float fminX;
                float fmaxax;

                // The first and last entries give the X extent of the limit lines, so the list is
                // assumed to be sorted by X.
                GraphDataObject gd = (GraphDataObject)alDataList[0];
                 gd = (GraphDataObject)alDataList[0];
            fminX = (float)((GraphDataObject)alDataList[0]).X;
           gd= (GraphDataObject)alDataList[alDataList.Count-1];
             fmaxax = (float)gd.X;
            float fucl;
            float fcl;
            float flcl;
                // UCL, CL and LCL come from the first group entry only, matching the single
                // plotted series.
                GraphGroupDataObject graphgroup=(GraphGroupDataObject)m_GroupTitleList[0];
                fucl = graphgroup.Ucl;
            fcl=graphgroup.Cl;
            flcl=graphgroup.Lcl;

            PointF ptStartUcl = new PointF();
            PointF ptEndUcl = new PointF();
            PointF ptStartCl = new PointF();
            PointF ptEndCl = new PointF();
            PointF ptStartLcl = new PointF();
            PointF ptEndLcl = new PointF();
            // Each limit line starts half a tick spacing before the first point, so it reaches
            // past the first dot. Example: XTickSpacing 1 and m_fXScale 20 start it 10 pixels left
            // of the first point. Each line ends exactly at the last point's X, where its label
            // begins.
            ptStartUcl.X = m_ChartAxis.Origin.X + (float)( fminX * m_fXScale)- XTickSpacing * m_fXScale / 2;
            ptStartUcl.Y = m_ChartAxis.Origin.Y - (float)(fucl*m_fYScale) + iZeroPosition;
            ptEndUcl.X = m_ChartAxis.Origin.X + (float)(fmaxax* m_fXScale);
            ptEndUcl.Y = m_ChartAxis.Origin.Y - (float)(fucl * m_fYScale) + iZeroPosition;

            ptStartCl.X = m_ChartAxis.Origin.X + (float)(fminX* m_fXScale) - XTickSpacing * m_fXScale / 2;
            ptStartCl.Y = m_ChartAxis.Origin.Y - (float)(fcl * m_fYScale) + iZeroPosition;
            ptEndCl.X = m_ChartAxis.Origin.X + (float)( fmaxax* m_fXScale);
            ptEndCl.Y = m_ChartAxis.Origin.Y - (float)(fcl * m_fYScale) + iZeroPosition;

            ptStartLcl.X = m_ChartAxis.Origin.X + (float)(fminX*m_fXScale) - XTickSpacing * m_fXScale / 2;
            ptStartLcl.Y = m_ChartAxis.Origin.Y - (float)(flcl * m_fYScale) + iZeroPosition;
            ptEndLcl.X = m_ChartAxis.Origin.X + (float)(fmaxax * m_fXScale);
            ptEndLcl.Y= m_ChartAxis.Origin.Y -(float)( flcl * m_fYScale) + iZeroPosition;

            // UCL and LCL share one pen and color; CL uses its own.
            m_obGraphics.DrawLine(dataUclLclPen, ptStartUcl, ptEndUcl);
            m_obGraphics.DrawLine(dataCLPen, ptStartCl, ptEndCl);
            m_obGraphics.DrawLine(dataUclLclPen, ptStartLcl, ptEndLcl);

            string szText="UCL";

            // Only the height of this sample text is used, to center every label vertically.
            SizeF size = m_obGraphics.MeasureString(szText, m_YTickFont);

            // Lifting each label anchor by half the text height centers the text on its limit
            // line.
            ptEndUcl.Y -= (size.Height / 2);
            ptEndCl.Y -= (size.Height / 2);
            ptEndLcl.Y -= (size.Height / 2);
            // The title decides the rounding: X_Digits for the matching title, R_Digits otherwise.
            // Example: fucl 10.4567 with 3 digits is labelled "UCL=10.457". The rounded values
            // stay in fucl and flcl, so the out-of-limit test below compares against the rounded
            // limits.
            if (this.Title == "均值控制图")
            {
                fucl = (float)Math.Round(fucl, this.Spc_TendencyChart_Twenty_X_Digits);
                szText="UCL=" + fucl.ToString();
                m_obGraphics.DrawString(szText, m_YTickFont, dataUclLclPen.Brush, ptEndUcl);

                fcl = (float)Math.Round(fcl, this.Spc_TendencyChart_Twenty_X_Digits);
                szText="CL =" + fcl.ToString();
                m_obGraphics.DrawString(szText, m_YTickFont, dataCLPen.Brush, ptEndCl);

                flcl = (float)Math.Round(flcl, this.Spc_TendencyChart_Twenty_X_Digits);
                szText="LCL=" + flcl.ToString();
                m_obGraphics.DrawString(szText, m_YTickFont, dataUclLclPen.Brush, ptEndLcl);

            }
            else
            {
                fucl = (float)Math.Round(fucl, this.Spc_TendencyChart_Twenty_R_Digits);
                szText="UCL=" + fucl.ToString();
                m_obGraphics.DrawString(szText, m_YTickFont, dataUclLclPen.Brush, ptEndUcl);

                fcl = (float)Math.Round(fcl, this.Spc_TendencyChart_Twenty_R_Digits);
                szText="CL =" + fcl.ToString();
                m_obGraphics.DrawString(szText, m_YTickFont, dataCLPen.Brush, ptEndCl);

                flcl = (float)Math.Round(flcl, this.Spc_TendencyChart_Twenty_R_Digits);
                szText="LCL=" + flcl.ToString();
                m_obGraphics.DrawString(szText, m_YTickFont, dataUclLclPen.Brush, ptEndLcl);

            }

                if (dataLinePen != null) dataLinePen.Dispose();
                if (dataCLPen != null) dataCLPen.Dispose();
                if (dataUclLclPen != null) dataUclLclPen.Dispose();

                //Loop to draw all the lines
                for (int iCtr = 0; iCtr < iDataCount - 1; ++iCtr)
                {
                    // A new pen is built for every segment with the configured width, and the
                    // previous one is disposed first.
                    if (dataLinePen != null) dataLinePen.Dispose();
                    dataLinePen = new Pen(new SolidBrush(m_Spc_TendencyChart_Twenty_DataLine_Color),m_Spc_TendencyChart_Twenty_LineWidth);
                  
                    GraphDataObject startDataObject = (GraphDataObject)alDataList[iCtr];            //Get the first point in the data set to graph
                    GraphDataObject endDataObject = (GraphDataObject)alDataList[iCtr + 1];          //Get the second point in the data to graph
                    // A null entry at either end skips that segment, leaving a gap instead of
                    // failing.
                    if (startDataObject != null && endDataObject != null)
                    {
                        obStartPoint.X = m_ChartAxis.Origin.X + (float)(startDataObject.X * m_fXScale);
                        obStartPoint.Y = m_ChartAxis.Origin.Y - (float)(startDataObject.Y * m_fYScale) + iZeroPosition;
                        obEndPoint.X = m_ChartAxis.Origin.X + (float)(endDataObject.X * m_fXScale);
                        obEndPoint.Y = m_ChartAxis.Origin.Y - (float)(endDataObject.Y * m_fYScale) + iZeroPosition;
                        
                        // A segment is drawn only when both ends have Visible equal to 1, so one
                        // hidden point removes both segments that touch it.
                        if (startDataObject.Visible == 1 && endDataObject.Visible == 1)
                        {
                            
                            m_obGraphics.DrawLine(dataLinePen, obStartPoint, obEndPoint);
                        }
                    }
                }

                // Dots are drawn after all segments so they are painted over the line; every
                // visible point gets a dot, whatever its neighbours' visibility.
                for (int be = 0; be < iDataCount; ++be)
                {

                    GraphDataObject startDataObject = (GraphDataObject)alDataList[be];            //Get the first point in the data set to graph
               
                    if (startDataObject != null)
                    {
                        obStartPoint.X = m_ChartAxis.Origin.X + (float)(startDataObject.X * m_fXScale);
                        obStartPoint.Y = m_ChartAxis.Origin.Y - (float)(startDataObject.Y * m_fYScale) + iZeroPosition;
                        
                        if (startDataObject.Visible == 1)
                        {
                            // Points above UCL or below LCL are flagged in red. Example: UCL 10.5
                            // and LCL 2.3 make Y = 11 red and Y = 5 use the configured dot color.
                            // A value equal to a limit is not flagged.
                            if (fucl < startDataObject.Y || flcl > startDataObject.Y)
                            {
                                DrawLineDot(m_Spc_TendencyChart_Twenty_LineDot_shape, obStartPoint.X, obStartPoint.Y, m_Spc_TendencyChart_Twenty_LineDot_Size,Color.Red);
                            }
                            else
                            {
                                DrawLineDot(m_Spc_TendencyChart_Twenty_LineDot_shape, obStartPoint.X, obStartPoint.Y, m_Spc_TendencyChart_Twenty_LineDot_Size, m_Spc_TendencyChart_Twenty_LineDot_Color);
                            }
                        }

                    }

                }
               
            }
            catch (Exception ex)
            {
                // Any exception, including failed casts of list entries, is traced and reported as
                // false.
                Trace.WriteLine(ex.Message);
                return false;
            }
            return true;
        }


        //加载并设置折线图的属性
        public override bool LoadAndSetGraph()
        {
          
            // Reads the named configuration section; if the read fails, all fields keep their
            // current values and the method returns false.
            Spc_TendencyChart_Twenty_RW_Chart_Config setting = new Spc_TendencyChart_Twenty_RW_Chart_Config();

            if (setting.Read_TendencyChart_Twenty_Setting("Spc_TendencyChart_Twenty"))
            {
                // Each integer setting is applied only when its text converts to an integer;
                // otherwise the constructor default or the earlier value stays.
                if (BaseCompareValidator.CanConvert(setting.Spc_TendencyChart_Twenty_width, ValidationDataType.Integer))
                {
                    Width = int.Parse(setting.Spc_TendencyChart_Twenty_width);
                }
                if (BaseCompareValidator.CanConvert(setting.Spc_TendencyChart_Twenty_height, ValidationDataType.Integer))
                {
                    Height = int.Parse(setting.Spc_TendencyChart_Twenty_height);
                }

                if (BaseCompareValidator.CanConvert(setting.Spc_TendencyChart_Twenty_paddingright, ValidationDataType.Integer))
                {
                    m_iAxisPaddingRight = int.Parse(setting.Spc_TendencyChart_Twenty_paddingright);
                }
                if (BaseCompareValidator.CanConvert(setting.Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft, ValidationDataType.Integer))
                {
                    m_YAxisLabelNumDigitLeft = int.Parse(setting.Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft);
                }

                // Colors are parsed as HTML color text with no conversion check, unlike the
                // integer settings.
                m_Spc_TendencyChart_Twenty_DataLine_Color = System.Drawing.ColorTranslator.FromHtml(setting.Spc_TendencyChart_Twenty_DataLine_Color);
                m_Spc_TendencyChart_Twenty_UCL_LCL_Color = System.Drawing.ColorTranslator.FromHtml(setting.Spc_TendencyChart_Twenty_UCL_LCL_Color);

                m_Spc_TendencyChart_Twenty_CL_Color = System.Drawing.ColorTranslator.FromHtml(setting.Spc_TendencyChart_Twenty_CL_Color);
                if (BaseCompareValidator.CanConvert(setting.Spc_TendencyChart_Twenty_LineWidth, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_Twenty_LineWidth = int.Parse(setting.Spc_TendencyChart_Twenty_LineWidth);
                }
                m_Spc_TendencyChart_Twenty_LineDot_Color = System.Drawing.ColorTranslator.FromHtml(setting.Spc_TendencyChart_Twenty_LineDot_Color);
                if (BaseCompareValidator.CanConvert(setting.Spc_TendencyChart_Twenty_LineDot_shape, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_Twenty_LineDot_shape = int.Parse(setting.Spc_TendencyChart_Twenty_LineDot_shape);
                }
                if (BaseCompareValidator.CanConvert(setting.Spc_TendencyChart_Twenty_LineDot_Size, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_Twenty_LineDot_Size = int.Parse(setting.Spc_TendencyChart_Twenty_LineDot_Size);
                }
                if (BaseCompareValidator.CanConvert(setting.Spc_TendencyChart_Twenty_X_Digits, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_Twenty_X_Digits = int.Parse(setting.Spc_TendencyChart_Twenty_X_Digits);
                }
                if (BaseCompareValidator.CanConvert(setting.Spc_TendencyChart_Twenty_R_Digits, ValidationDataType.Integer))
                {
                    m_Spc_TendencyChart_Twenty_R_Digits = int.Parse(setting.Spc_TendencyChart_Twenty_R_Digits);
                }
                // Only LoadAndSetGraph assigns the background color.
                m_Spc_TendencyChart_Twenty_BackgroundColor = System.Drawing.ColorTranslator.FromHtml(setting.Spc_TendencyChart_Twenty_BackgroundColor);
                
             

                return true;
            }
            else
            {
                // A false result means nothing was changed by this call.
                return false;
            }

        }

    }
}
