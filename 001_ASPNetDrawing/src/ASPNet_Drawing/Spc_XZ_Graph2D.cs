/*
 * Draws the XZ chart as a row of short horizontal segments, one for each point of the first data
 * island. Each segment is centred on its point's X value, is one X tick spacing wide, and sits at
 * a height shifted by the Y minimum. LoadAndSetGraph reads the size, colours, fonts, padding,
 * border and line settings from the "Spc_XZ" configuration section into inherited fields and into
 * this class's line colour and width. DrawData builds its pen from that colour and width, so
 * values loaded before drawing take effect. Each setting takes its Spc_XZ_ string and falls back
 * to the general_ string only when the Spc_XZ_ string is empty.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web.UI.WebControls;

namespace ASPNet_Drawing
{
	/// <summary>
	/// Replaces only DrawData and LoadAndSetGraph of the base graph. DrawData turns every exception
	/// into a false result. LoadAndSetGraph has no try block, so an exception raised while parsing
	/// a setting goes to the caller.
	/// </summary>
	public class Spc_XZ_Graph2D : Spc_XZ_Graph
	{
	    /// <summary>
	    /// Pen colour for every data segment. It is DarkBlue until LoadAndSetGraph replaces it from
	    /// Spc_XZ_DataLine_Color, which has no general_ fallback.
	    /// </summary>
	    protected Color m_Spc_XZ_DataLine_Color;
        /// <summary>
        /// Pen width in pixels for the data segments. It is 2 by default and is replaced only when
        /// the configured Spc_XZ_LineWidth passes the integer check.
        /// </summary>
        protected int m_Spc_XZ_LineWidth;
		/// <summary>
		/// Sets the defaults that hold until LoadAndSetGraph runs, and marks the graph for the base
		/// class as a first-quadrant 2D line graph.
		/// </summary>
		public Spc_XZ_Graph2D()
		{
            m_Spc_XZ_DataLine_Color = Color.DarkBlue;
            m_Spc_XZ_LineWidth = 2;
            m_GraphType = Type.LineGraph2D;
            m_QuadrantToShow = QuadrantType.Quad1;
		}//Constructor


        /// <summary>
        /// DrawData uses this colour for every segment's pen. A value set after LoadAndSetGraph is
        /// kept. A value set before it is overwritten, because a successful load always assigns the
        /// configured colour.
        /// </summary>
        public Color Spc_XZ_DataLine_Color
        {
            get { return m_Spc_XZ_DataLine_Color; }
            set { m_Spc_XZ_DataLine_Color = value; }
        }
        /// <summary>
        /// The width is not range-checked and is cast to float when the pen is built.
        /// LoadAndSetGraph overwrites it only when the configured text is an integer.
        /// </summary>
        public int Spc_XZ_LineWidth
        {
            get { return m_Spc_XZ_LineWidth; }
            set { m_Spc_XZ_LineWidth = value; }
        }
        

        /// <summary>
        /// Overridden method
        /// </summary>
        protected override bool DrawData()
        {
         
            // Any exception while drawing is traced and turned into a false result. This includes
            // an empty m_obIslandList at index 0 and a colour list shorter than the data.
            try 
            {

             // Runs before any data check, so it takes effect even when the method then returns
             // false.
             this.CalculateTickerTextDirection();
         
             // Only the first data island is drawn. Any further islands in m_obIslandList are left
             // alone here.
             ArrayList obList = (ArrayList)m_obIslandList[0];
             if(obList == null || obList.Count == 0)
             {
                 Trace.WriteLine("There is no data list present in the array.");
                 return false;
             }

            // Generate the color array if needed else generate the default color array
             if ( !GenerateColorsFromColorText() )
             {
                 // If the colours cannot be generated, drawing stops before any segment is
                 // painted.
                 Trace.WriteLine("Failed to geenrate ColorsFromColorText");
                return false; 
             }

            
            int  iListSize = obList.Count;
            PointF obStart = new PointF();
            PointF obEnd = new PointF();
            PointF obVerticalLineStart = new PointF();
            PointF obVerticalLineEnd = new PointF();

            RectangleF obRectangle = new RectangleF();
            // Marker size is 3% of the Y axis span in pixels. For example, a 200-pixel span gives
            // 6.
            float iSize = (float)(m_iYAxisSpan * 0.03);

            //Set to circle case
            obRectangle.Height  = iSize;
            obRectangle.Width   = iSize;

            //UCL後面空白的原因，會比UCL的位子高
            double dRatio = (double)m_iMinYVal / (double)(MaxYValue-MinYValue);
            // Pixel offset that moves every segment down by the Y minimum's share of the axis.
            // Example: m_iMinYVal 10, MinYValue 10, MaxYValue 50 and a 200-pixel span give dRatio
            // 10/40 = 0.25 and iExtraH 50. If m_fYScale is 200/40 = 5, a point with Y 10 lands on
            // the origin line (10*5 = 50, then 50 is added back).
            int iExtraH = (int)((float)m_iYAxisSpan * dRatio );

            // The pen is created before the loop. Each iteration disposes the current pen and
            // builds a fresh one with the same colour and width.
            Pen obPen = new Pen(new SolidBrush(m_Spc_XZ_DataLine_Color), (float)m_Spc_XZ_LineWidth);
            GraphDataObject obData;
            for( int i=0; i<iListSize; i++ )
            {
                // The colour list is indexed by point position. m_arrColors must hold at least as
                // many entries as the island has points, or this lookup throws and the method
                // returns false.
                System.Drawing.Color color =  (System.Drawing.Color)m_arrColors[i];
                if (obPen != null) obPen.Dispose();
                obPen = new Pen(new SolidBrush(m_Spc_XZ_DataLine_Color), (float)m_Spc_XZ_LineWidth);
                // Null entries are skipped but still use up a colour index, so colours stay
                // aligned with list positions.
                obData = (GraphDataObject)obList[i];
                if(obData != null)
                {
                     // The segment runs from half an X tick spacing left of the point to half a
                     // spacing right of it, so its width equals one tick spacing. With X 3,
                     // XTickSpacing 2 and m_fXScale 10 it spans origin+20 to origin+40 pixels.
                     obStart.X = m_ChartAxis.Origin.X + (float)((obData.X - (double)XTickSpacing / (double)2) * m_fXScale);
                     // Screen Y grows downward, so the scaled value is subtracted from the origin
                     // and iExtraH is added back. Start and end share this Y, which makes the
                     // segment horizontal.
                     obStart.Y = m_ChartAxis.Origin.Y - (float)(obData.Y * m_fYScale) + iExtraH;

                     obEnd.X = m_ChartAxis.Origin.X  + (float) ((obData.X + (double)XTickSpacing / (double)2) * m_fXScale);
                     obEnd.Y = m_ChartAxis.Origin.Y - (float)(obData.Y * m_fYScale)+iExtraH;

                    //垂直線
                     obVerticalLineStart.X = m_ChartAxis.Origin.X + (float)(obData.X * m_fXScale);
                     obVerticalLineStart.Y = (float)m_ChartAxis.Origin.Y;


                     obVerticalLineEnd.X = m_ChartAxis.Origin.X  + (float)(obData.X * m_fXScale);
                     obVerticalLineEnd.Y = m_ChartAxis.Origin.Y - (float)(obData.Y * m_fYScale)+iExtraH;


                    // Only points whose Visible equals 1 are painted. Any other value still goes
                    // through the coordinate calculation but leaves no mark.
                    if(obData.Visible == 1)
                    {
                        m_obGraphics.DrawLine(obPen,obStart,obEnd);
                    }
                }
                if(obPen != null) obPen.Dispose();
            }
            }//try
            catch (Exception e) 
            {
             Trace.WriteLine(e.Message);
             return false;
            }//catch
            // Reached only after every point has been processed without an exception.
            return true;
        }


        /// <summary>
        /// This method loads and sets all the graph config.
        /// 使用XZ的區域原則
        /// </summary>
        public override bool LoadAndSetGraph()
        {
            // A new config reader is created on each call. If Read_XZ_Setting fails for the Spc_XZ
            // section, no field is changed and the method returns false.
            Spc_XZ_RW_Chart_Config rChartConfig = new Spc_XZ_RW_Chart_Config();

            if(rChartConfig.Read_XZ_Setting("Spc_XZ"))
            {
                #region Width
                // Pattern for every numeric setting below. An empty Spc_XZ_ string selects the
                // general_ value, and the chosen text is applied only if
                // BaseCompareValidator.CanConvert accepts it as an Integer. A non-numeric Spc_XZ_
                // value therefore leaves the current Width unchanged; it does not fall back to
                // general_.
                if(rChartConfig.Spc_XZ_width=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_width,ValidationDataType.Integer))
                    {
                        Width = int.Parse(rChartConfig.general_width);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_width,ValidationDataType.Integer))
                    {
                        Width = int.Parse(rChartConfig.Spc_XZ_width);
                    }
                }
                #endregion
                #region Height
                if(rChartConfig.Spc_XZ_height=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_height,ValidationDataType.Integer))
                    {
                        Height = int.Parse(rChartConfig.general_height);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_height,ValidationDataType.Integer))
                    {
                        Height = int.Parse(rChartConfig.Spc_XZ_height);
                    }
                }
                #endregion
                
                #region Mode
                // The parsed integer goes to SetMode, which interprets the mode number.
                if(rChartConfig.Spc_XZ_mode=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_mode,ValidationDataType.Integer))
                    {
                        SetMode(int.Parse(rChartConfig.general_mode));
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_mode,ValidationDataType.Integer))
                    {
                        SetMode(int.Parse(rChartConfig.Spc_XZ_mode));
                    }
                }
                #endregion

                #region BackgroundColor
                // Colour settings have no format check. ColorTranslator.FromHtml parses the chosen
                // text directly, and a string it cannot parse throws out of this method.
                if(rChartConfig.Spc_XZ_bgcolor=="")
                {
                    BackgroundColor = ColorTranslator.FromHtml(rChartConfig.general_bgcolor);
                }
                else
                {
                    BackgroundColor = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_bgcolor);
                }
                #endregion
                
                #region BackgroundGradientFactor
                if(rChartConfig.Spc_XZ_gradientfactor=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_gradientfactor,ValidationDataType.Integer))
                    {
                        // The value must fit in a short. The check accepts any Integer, and
                        // short.Parse throws an OverflowException for values beyond the short
                        // range.
                        BackgroundGradientFactor = short.Parse(rChartConfig.general_gradientfactor);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_gradientfactor,ValidationDataType.Integer))
                    {
                        BackgroundGradientFactor = short.Parse(rChartConfig.Spc_XZ_gradientfactor);
                    }
                }
                #endregion
                
                #region GradientColor 背景色彩
                // The gradient array is null when all four strings are empty. It holds one colour
                // when neither ftcolor2 string is set, and two colours otherwise. Each slot
                // prefers the Spc_XZ_ string over the general_ one.
                Color[] colors = null;
                
                if (rChartConfig.Spc_XZ_ftcolor1 == "" && rChartConfig.Spc_XZ_ftcolor2 == "" 
                    && rChartConfig.general_ftcolor1 == "" && rChartConfig.general_ftcolor2 == "")
                {
                    colors = null;
                }
                else if (rChartConfig.general_ftcolor2 == "" && rChartConfig.Spc_XZ_ftcolor2 == "")
                {
                    // Even with general_ftcolor1 set, a non-empty Spc_XZ_ftcolor1 takes
                    // precedence.
                    if (rChartConfig.general_ftcolor1 != "" && rChartConfig.Spc_XZ_ftcolor1 != "")
                    {
                        colors = new Color[1];
                        colors[0] = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_ftcolor1);
                    }
                    else if (rChartConfig.general_ftcolor1 != "" && rChartConfig.Spc_XZ_ftcolor1 == "")
                    {
                        colors = new Color[1];
                        colors[0] = ColorTranslator.FromHtml(rChartConfig.general_ftcolor1);
                    }
                    else
                    {
                        // Reached only when general_ftcolor1 is empty. Not all four strings are
                        // empty and both ftcolor2 strings are, so Spc_XZ_ftcolor1 must hold the
                        // value here.
                        colors = new Color[1];
                        colors[0] = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_ftcolor1);
                    }
                }
                else
                {
                    // Example: Spc_XZ_ftcolor1 empty, general_ftcolor1 set and Spc_XZ_ftcolor2 set
                    // give general_ftcolor1 followed by Spc_XZ_ftcolor2.
                    colors = new Color[2];
                    if (rChartConfig.Spc_XZ_ftcolor1 == "")
                    {
                         colors[0] = ColorTranslator.FromHtml(rChartConfig.general_ftcolor1);
                    }
                    else
                    {
                        colors[0] = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_ftcolor1);
                    }
                    if (rChartConfig.Spc_XZ_ftcolor2 == "")
                    {
                        colors[1] = ColorTranslator.FromHtml(rChartConfig.general_ftcolor2);
                    }
                    else
                    {
                        colors[1] = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_ftcolor2);
                    }
                }


                // A null array is stored as is, replacing any earlier gradient colours.
                m_GradientColors = colors;
                #endregion
                
                #region HatchColor
                if(rChartConfig.Spc_XZ_hatchcolor=="")
                {
                    m_HatchColor = ColorTranslator.FromHtml(rChartConfig.general_hatchcolor);
                }
                else
                {
                    m_HatchColor = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_hatchcolor);
                }
                #endregion

                #region PaddingTop
                // The four axis paddings follow the same integer-checked pattern and only write
                // the base padding fields.
                if(rChartConfig.Spc_XZ_paddingtop=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_paddingtop,ValidationDataType.Integer))
                    {
                        m_iAxisPaddingTop = int.Parse(rChartConfig.general_paddingtop);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_paddingtop,ValidationDataType.Integer))
                    {
                        m_iAxisPaddingTop = int.Parse(rChartConfig.Spc_XZ_paddingtop);
                    }
                }
                #endregion
                #region AxisPaddingBottom
                if(rChartConfig.Spc_XZ_paddingbottom=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_paddingbottom,ValidationDataType.Integer))
                    {
                        m_iAxisPaddingBottom = int.Parse(rChartConfig.general_paddingbottom);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_paddingbottom,ValidationDataType.Integer))
                    {
                        m_iAxisPaddingBottom = int.Parse(rChartConfig.Spc_XZ_paddingbottom);
                    }
                }
                #endregion
                #region AxisPaddingLeft
                if(rChartConfig.Spc_XZ_paddingleft=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_paddingleft,ValidationDataType.Integer))
                    {
                        m_iAxisPaddingLeft = int.Parse(rChartConfig.general_paddingleft);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_paddingleft,ValidationDataType.Integer))
                    {
                        m_iAxisPaddingLeft = int.Parse(rChartConfig.Spc_XZ_paddingleft);
                    }
                }
                #endregion
                #region AxisPaddingRight
                if(rChartConfig.Spc_XZ_paddingright=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_paddingright,ValidationDataType.Integer))
                    {
                        m_iAxisPaddingRight = int.Parse(rChartConfig.general_paddingright);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_paddingright,ValidationDataType.Integer))
                    {
                        m_iAxisPaddingRight = int.Parse(rChartConfig.Spc_XZ_paddingright);
                    }
                }
                #endregion

                #region TitleColor
                if(rChartConfig.Spc_XZ_titlecolor=="")
                {
                    m_TitleColor = ColorTranslator.FromHtml(rChartConfig.general_titlecolor);
                }
                else
                {
                    m_TitleColor = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_titlecolor);
                }
                #endregion
                #region YTickColor
                if(rChartConfig.Spc_XZ_tickcolor=="")
                {
                    m_TickColor = ColorTranslator.FromHtml(rChartConfig.general_tickcolor);
                }
                else
                {
                    m_TickColor = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_tickcolor);
                }
                #endregion

                #region Title
                // The title text is copied without checks. If Spc_XZ_title is empty, general_title
                // is used even when it is also empty.
                if(rChartConfig.Spc_XZ_title=="")
                {
                    m_strTitle = rChartConfig.general_title;
                }
                else
                {
                    m_strTitle = rChartConfig.Spc_XZ_title;
                }
                #endregion
                #region GraphGround Range
                if(rChartConfig.Spc_XZ_mode_range=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_mode_range,ValidationDataType.Integer))
                    {
                        // After the integer check the text is compared to "1". So "01" passes the
                        // check but sets false, and so does any other integer.
                        if(rChartConfig.general_mode_range=="1")
                        {
                            m_SetGraphGroundRange = true;
                        }
                        else
                        {
                            m_SetGraphGroundRange = false;
                        }
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_mode_range,ValidationDataType.Integer))
                    {
                        if(rChartConfig.Spc_XZ_mode_range=="1")
                        {
                            m_SetGraphGroundRange = true;
                        }
                        else
                        {
                            m_SetGraphGroundRange = false;
                        }
                    }
                }
                #endregion

                #region XAxisLabelColor
                if(rChartConfig.Spc_XZ_xaxislabelcolor=="")
                {
                    m_XAxisLabelColor = ColorTranslator.FromHtml(rChartConfig.general_xaxislabelcolor);
                }
                else
                {
                    m_XAxisLabelColor = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_xaxislabelcolor);
                }
                #endregion
                #region YAxisLabelColor
                if(rChartConfig.Spc_XZ_yaxislabelcolor=="")
                {
                    m_YAxisLabelColor = ColorTranslator.FromHtml(rChartConfig.general_yaxislabelcolor);
                }
                else
                {
                    m_YAxisLabelColor = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_yaxislabelcolor);
                }
                #endregion

                #region YAxisLabelNumDigitLeft
                
                if(rChartConfig.Spc_XZ_yaxislabelNumdigitLeft=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_yaxislabelNumdigitLeft,ValidationDataType.Integer))
                    {
                        m_YAxisLabelNumDigitLeft = int.Parse(rChartConfig.general_yaxislabelNumdigitLeft);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_yaxislabelNumdigitLeft,ValidationDataType.Integer))
                    {
                        m_YAxisLabelNumDigitLeft = int.Parse(rChartConfig.Spc_XZ_yaxislabelNumdigitLeft);
                    }
                }
                #endregion

                #region TitleSize
                if(rChartConfig.Spc_XZ_titlesize=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_titlesize,ValidationDataType.Integer))
                    {
                        m_TitleFontSize = int.Parse(rChartConfig.general_titlesize);
                        // The font is rebuilt only when a new size parses, as bold Arial measured
                        // in pixels. Otherwise both the size and the font keep their earlier
                        // values.
                        m_TitleFont = new Font("Arial",m_TitleFontSize,FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_titlesize,ValidationDataType.Integer))
                    {
                        m_TitleFontSize = int.Parse(rChartConfig.Spc_XZ_titlesize);
                        m_TitleFont = new Font("Arial",m_TitleFontSize,FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                #endregion
                #region XAxisLabelSize
                if(rChartConfig.Spc_XZ_xaxislabelsize=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_xaxislabelsize,ValidationDataType.Integer))
                    {
                        m_XAxisLabelSize = int.Parse(rChartConfig.general_xaxislabelsize);
                        m_XAxisLabelFont = new Font("Arial",m_XAxisLabelSize,FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_xaxislabelsize,ValidationDataType.Integer))
                    {
                        m_XAxisLabelSize = int.Parse(rChartConfig.Spc_XZ_xaxislabelsize);
                        m_XAxisLabelFont = new Font("Arial",m_XAxisLabelSize,FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                #endregion
                #region YAxisLabelSize
                if(rChartConfig.Spc_XZ_yaxislabelsize=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_yaxislabelsize,ValidationDataType.Integer))
                    {
                        m_YAxisLabelSize = int.Parse(rChartConfig.general_yaxislabelsize);
                        m_YAxisLabelFont = new Font("Arial",m_YAxisLabelSize,FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_yaxislabelsize,ValidationDataType.Integer))
                    {
                        m_YAxisLabelSize = int.Parse(rChartConfig.Spc_XZ_yaxislabelsize);
                        m_YAxisLabelFont = new Font("Arial",m_YAxisLabelSize,FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                #endregion
                
                #region TitlePaddingFromTop
                if(rChartConfig.Spc_XZ_TitlePaddingFromTop=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_TitlePaddingFromTop,ValidationDataType.Integer))
                    {
                        m_dTitlePaddingFromTop = int.Parse(rChartConfig.general_TitlePaddingFromTop);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_TitlePaddingFromTop,ValidationDataType.Integer))
                    {
                        m_dTitlePaddingFromTop = int.Parse(rChartConfig.Spc_XZ_TitlePaddingFromTop);
                    }
                }
                #endregion

                #region HasBorder
                if(rChartConfig.Spc_XZ_HasBorder=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_HasBorder,ValidationDataType.Integer))
                    {
                        // Unlike the ground range flag, this compares the parsed number, so "01"
                        // counts as 1 and turns the border on.
                        if(int.Parse(rChartConfig.general_HasBorder)==1)
                        {
                            m_bHasBorder = true;
                        }
                        else
                        {
                            m_bHasBorder = false;
                        }
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_HasBorder,ValidationDataType.Integer))
                    {
                        if(int.Parse(rChartConfig.Spc_XZ_HasBorder)==1)
                        {
                            m_bHasBorder = true;
                        }
                        else
                        {
                            m_bHasBorder = false;
                        }
                    }
                }

                if(rChartConfig.Spc_XZ_BorderColor=="")
                {
                    m_BorderColor = ColorTranslator.FromHtml(rChartConfig.general_BorderColor);
                }
                else
                {
                    m_BorderColor = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_BorderColor);
                }

                if(rChartConfig.Spc_XZ_BorderSize=="")
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.general_BorderSize,ValidationDataType.Integer))
                    {
                        m_BorderSize = int.Parse(rChartConfig.general_BorderSize);
                    }
                }
                else
                {
                    if(BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_BorderSize,ValidationDataType.Integer))
                    {
                        m_BorderSize = int.Parse(rChartConfig.Spc_XZ_BorderSize);
                    }
                }
                #endregion

                #region LineGraph2D
                // The data line settings read only Spc_XZ_ values, with no general_ fallback. The
                // colour is assigned without a check, so every successful load replaces it.
                m_Spc_XZ_DataLine_Color = ColorTranslator.FromHtml(rChartConfig.Spc_XZ_DataLine_Color);

                if (BaseCompareValidator.CanConvert(rChartConfig.Spc_XZ_LineWidth, ValidationDataType.Integer))
                {
                    m_Spc_XZ_LineWidth = int.Parse(rChartConfig.Spc_XZ_LineWidth);
                }
                #endregion

				// Reports success once every section has been applied. Settings whose text failed
				// the integer check silently keep their old values.
				return(true);

            }

			return(false);
        }//LoadAndSetGraph



	}//class

}//namespace
