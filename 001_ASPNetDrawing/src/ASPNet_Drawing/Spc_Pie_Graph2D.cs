/*
 * Renders a flat pie chart from the points ProcessChartData collected, treating each point's Y as
 * a percentage of the full circle. LoadAndSetGraph reads the "Spc_Pie" section through
 * Spc_Pie_RW_Chart_Config. For most settings it takes the pie-specific value when that is
 * non-empty and the general value otherwise, parsing integers only when they validate. DrawData
 * sizes a square at 70 percent of the shorter image side around the axis origin and fills and
 * outlines one slice per positive value, in order. When tickers are on, it labels each slice
 * through DrawChartTicker. It relies on m_ChartAxis.Origin having been set before it runs.
 */
using System;
using System.Web;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace ASPNet_Drawing
{
    // 2Dto pie图
    public class Spc_Pie_Graph2D : Spc_Pie_Graph
    {
        /// <summary>
        /// Outline color and pen width used for every slice edge in DrawData.
        /// </summary>
        protected Color m_Spc_Pie_DataLine_Color;
        protected int m_Spc_Pie_LineWidth;
        protected Color m_Spc_Pie_ContentFontColor;
        protected int m_Spc_Pie_ContentFontSize;

        /// <summary>
        /// Sets a dark blue 2-pixel outline and tags the graph as PieGraph2D; LoadAndSetGraph may
        /// overwrite the outline settings later.
        /// </summary>
        public Spc_Pie_Graph2D() : base()
        {
            m_Spc_Pie_DataLine_Color = Color.DarkBlue;
            m_Spc_Pie_LineWidth      = 2;
            m_Spc_Pie_ContentFontColor = Color.DarkBlue;
            m_Spc_Pie_ContentFontSize  = 12;
            m_GraphType = Graph.Type.PieGraph2D;
        }

        #region Public Properties
        public Color Spc_Pie_DataLine_Color
        {
            get { return (m_Spc_Pie_DataLine_Color); }
            set { m_Spc_Pie_DataLine_Color = value; }
        }
        public int Spc_Pie_LineWidth
        {
            get { return (m_Spc_Pie_LineWidth); }
            set { m_Spc_Pie_LineWidth = value; }
        }
        public Color Spc_Pie_ContentFontColor
        {
            get { return (m_Spc_Pie_ContentFontColor); }
            set { m_Spc_Pie_ContentFontColor = value; }
        }
        public int Spc_Pie_ContentFontSize
        {
            get { return (m_Spc_Pie_ContentFontSize); }
            set { m_Spc_Pie_ContentFontSize = value; }
        }
        #endregion

        /// <summary>
        /// Draws slices clockwise from 0 degrees (the positive X axis), each spanning Y/100 of 360
        /// degrees, with each slice starting where the previous one ended. Returns false when the
        /// first island list is empty, when colors cannot be generated, or on any exception. The
        /// data pen and text brush are disposed in every case.
        /// </summary>
        protected override bool DrawData()
        {
            float fStartAngle = 0;
            Point ptCenter;
            float fRadius;

            SolidBrush obTextBrush = null;
            Pen obDataPen = null;
            Pen obTextPen = null;


            try
            {
                // Do not use any other variable other this to determine where to draw Circle.
                // This avoid clashing of any lables.
                if (Height > Width)
                {
                    // The square side is 70 percent of the shorter image side. Example: width 301
                    // and height 400 take this branch, giving 210.7. The "0000" format rounds that
                    // to "0211", which int.Parse reads back as 211.
                    double temp = Width * 0.7;
                    m_iBoundingSquareSize = int.Parse(temp.ToString("0000"));
                }
                else
                {
                    double temp = Height * 0.7;
                    m_iBoundingSquareSize = int.Parse(temp.ToString("0000"));
                }


                // The square is centred on the axis origin, so the pie inherits its placement from
                // CalculateAxis. For side 211 and origin (140, 150), the rectangle starts at (35,
                // 45) and the centre computed from it comes back to (140, 150), because both
                // integer halvings cancel.
                Rectangle obBoundingSurface = new Rectangle(m_ChartAxis.Origin.X - BoundingSquareSize / 2, m_ChartAxis.Origin.Y - BoundingSquareSize / 2, BoundingSquareSize, BoundingSquareSize);
                ptCenter = new Point();
                ptCenter.X = obBoundingSurface.X + (obBoundingSurface.Width / 2);
                ptCenter.Y = obBoundingSurface.Y + (obBoundingSurface.Height / 2);

                // The radius is half the side as a float (105.5 for side 211), so tickers start on
                // the drawn rim.
                fRadius = ((float)obBoundingSurface.Width)/2.0f;

                // Only the first island's list is drawn. An empty m_obIslandList throws on index
                // 0, and the catch below reports that as false.
                ArrayList obDataList = (ArrayList)m_obIslandList[0];
                if (obDataList == null || obDataList.Count == 0)
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return (false);
                }

                int iNumberOfElements = obDataList.Count;

                // Colors must be generated from the collected color text before the loop indexes
                // m_arrColors by point position.
                if (!GenerateColorsFromColorText())
                {
                    Trace.WriteLine("Failed to geenrate random color");
                    return (false);
                }


                // One pen, built from the configured outline color and width, outlines every
                // slice.
                obDataPen = new Pen(new SolidBrush(m_Spc_Pie_DataLine_Color), m_Spc_Pie_LineWidth);


                // The text brush and pen are created only when tickers are on; otherwise they stay
                // null and the ticker call is skipped.
                if (HasTickers)
                {
                    obTextBrush = new SolidBrush(m_ContentFontColor);
                    obTextPen = new Pen(obTextBrush);
                }

                float fValue = 0;
                string tickerDescString;
                for (int I = 0; I < iNumberOfElements; I++)
                {
                    GraphDataObject obData = (GraphDataObject)obDataList[I];
                    if (obData != null)
                    {
                        // Y is read as a percentage: Y = 25 sweeps 90 degrees. Values summing past
                        // 100 draw over the earlier slices.
                        float sweepAngle = (float)((obData.Y/100)*360);
                        // Zero or negative values draw nothing and do not advance the start angle,
                        // so the next slice begins where the last positive one ended.
                        if (sweepAngle > 0)
                        {
                            //Draw Pie Graph
                            m_obGraphics.FillPie(new SolidBrush((Color)(m_arrColors[I])), obBoundingSurface, fValue, sweepAngle);
                            // The outline is drawn after the fill so the edge stays visible over
                            // the slice color.
                            m_obGraphics.DrawPie(obDataPen, obBoundingSurface, fValue, sweepAngle);

                            if (HasTickers)
                            {
                                // The value is shown with a percent sign, formatted with the
                                // current culture; for example, Y = 12.5 gives "12.5%".
                                tickerDescString = obData.Y.ToString() + "%";
                                // The label sits at the middle of the slice: a start of 0 and a
                                // sweep of 90 put it at 45 degrees, below and to the right of the
                                // centre. The percentage goes in as the value line and the legend
                                // entry as the description line, both drawn in m_ContentFont.
                                DrawChartTicker(
                                    m_obGraphics,
                                    obTextBrush,
                                    obTextPen,
                                    ptCenter,
                                    fRadius,
                                    m_fRadialTickerBuffer,
                                    fValue + sweepAngle / 2,
                                    tickerDescString,
                                    (string)m_LegendsList[I], m_ContentFont);

                            }

                            // Advances the start angle by the same sweep just drawn, so slices sit
                            // edge to edge.
                            fValue += (float)((obData.Y/100)*360);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return (false);
            }

            finally
            {
                // Done in finally so an early return or an exception still releases the pen and
                // brush.
                if (obDataPen != null) obDataPen.Dispose();
                if (obTextBrush != null) obTextBrush.Dispose();
            }


            return (true);
        }

        /// <summary>
        /// Applies the Spc_Pie settings section to this graph. Returns false with nothing changed
        /// when the section cannot be read. An integer setting that fails the Integer check is
        /// ignored, and the current value is kept. Color strings go straight to
        /// ColorTranslator.FromHtml; nothing here catches its exceptions, so they reach the caller.
        /// </summary>
        public override bool LoadAndSetGraph()
        {
            Spc_Pie_RW_Chart_Config obSpc_Pie_Settings = new Spc_Pie_RW_Chart_Config();
            // When Read_Pie_Setting reports failure, every assignment below is skipped and false
            // is returned.
            if (obSpc_Pie_Settings.Read_Pie_Setting("Spc_Pie") == true)
            {
                #region GENERAL

                //Image Width
                if (obSpc_Pie_Settings.Spc_Pie_width == "")
                {
                    //Pick general config part content
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_width, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // This is the pattern for every integer setting. With Spc_Pie_width empty
                        // and general_width "640", Width becomes 640; with general_width "abc",
                        // Width keeps its previous value.
                        Width = int.Parse(obSpc_Pie_Settings.general_width);
                    }
                }
                else
                {
                    // A non-empty pie-specific value that fails validation does not fall back to
                    // the general one; Width simply stays as it was.
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_width, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        Width = int.Parse(obSpc_Pie_Settings.Spc_Pie_width);
                    }
                }

                //Image Height
                if (obSpc_Pie_Settings.Spc_Pie_height == "")
                {
                    //Pick general config part content
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_height, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // Height follows the same fallback as Width. Together they set the pie
                        // size in DrawData, which uses 70 percent of the smaller of the two.
                        Height = int.Parse(obSpc_Pie_Settings.general_height);
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_height, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        Height = int.Parse(obSpc_Pie_Settings.Spc_Pie_height);
                    }
                }

                //Chart Mode
                if (obSpc_Pie_Settings.Spc_Pie_mode == "")
                {
                    //Pick general config part content
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_mode, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // The integer is passed to SetMode unchanged; its meaning is defined
                        // there.
                        SetMode(int.Parse(obSpc_Pie_Settings.general_mode));   
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_mode, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        SetMode(int.Parse(obSpc_Pie_Settings.Spc_Pie_mode));
                    }
                }

                //background color
                if (obSpc_Pie_Settings.Spc_Pie_bgcolor == "")
                {
                    //Pick general config part content
                    BackgroundColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.general_bgcolor);
                }
                else
                {
                    // Colors are not validated. Text that ColorTranslator.FromHtml cannot parse
                    // throws out of this method instead of being skipped like a bad integer.
                    BackgroundColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_bgcolor);
                }

                //gradient coefficient
                if (obSpc_Pie_Settings.Spc_Pie_gradientfactor == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_gradientfactor, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // short.Parse throws OverflowException for integers outside the short
                        // range, even though the Integer check accepted them.
                        BackgroundGradientFactor = short.Parse(obSpc_Pie_Settings.general_gradientfactor);   
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_gradientfactor, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        BackgroundGradientFactor = short.Parse(obSpc_Pie_Settings.Spc_Pie_gradientfactor);
                    }
                }

                //foreground gradient colors
                Color[] gdcolors = null;
                // When all four ftcolor strings are empty, no gradient colors are set and
                // m_GradientColors becomes null.
                if (obSpc_Pie_Settings.Spc_Pie_ftcolor1 == "" && obSpc_Pie_Settings.Spc_Pie_ftcolor2 == "" && obSpc_Pie_Settings.general_ftcolor1 == "" && obSpc_Pie_Settings.general_ftcolor2 == "")
                {
                    gdcolors = null;
                }
                else
                {
                    // With neither second color given, a single gradient color is used. That is
                    // the pie-specific first color when both first colors are set, the general one
                    // when only it is set, and otherwise the pie-specific one.
                    if (obSpc_Pie_Settings.general_ftcolor2 == "" && obSpc_Pie_Settings.Spc_Pie_ftcolor2 == "")
                    {
                        if (obSpc_Pie_Settings.general_ftcolor1 != "" && obSpc_Pie_Settings.Spc_Pie_ftcolor1 != "")
                        {
                            gdcolors = new Color[1];
                            gdcolors[0] = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_ftcolor1);
                        }
                        else if (obSpc_Pie_Settings.general_ftcolor1 != "" && obSpc_Pie_Settings.Spc_Pie_ftcolor1 == "")
                        {
                            gdcolors = new Color[1];
                            gdcolors[0] = ColorTranslator.FromHtml(obSpc_Pie_Settings.general_ftcolor1);
                        }
                        else
                        {
                            // Reached only when general_ftcolor1 is empty. Together with the
                            // all-empty check above, that means Spc_Pie_ftcolor1 is non-empty
                            // here.
                            gdcolors = new Color[1];
                            gdcolors[0] = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_ftcolor1);
                        }
                    }
                    else
                    {
                        // When either second color is given, two colors are built, and each slot
                        // separately prefers its pie-specific value over the general one. Example:
                        // Spc_Pie_ftcolor1 empty, general_ftcolor1 set and Spc_Pie_ftcolor2 set
                        // give the general first color and the pie-specific second color.
                        gdcolors = new Color[2];
                        if (obSpc_Pie_Settings.Spc_Pie_ftcolor1 == "")
                        {
                            gdcolors[0] = ColorTranslator.FromHtml(obSpc_Pie_Settings.general_ftcolor1);
                        }
                        else
                        {
                            gdcolors[0] = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_ftcolor1);
                        }
                        if (obSpc_Pie_Settings.Spc_Pie_ftcolor2 == "")
                        {
                            gdcolors[1] = ColorTranslator.FromHtml(obSpc_Pie_Settings.general_ftcolor2);
                        }
                        else
                        {
                            gdcolors[1] = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_ftcolor2);
                        }
                    }

                }

                //hatch color
                m_GradientColors = gdcolors;
                // The hatch color follows the same pie-over-general rule as the other colors,
                // again without validation.
                if (obSpc_Pie_Settings.Spc_Pie_hatchcolor == "")
                {
                    m_HatchColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.general_hatchcolor);   
                }
                else
                {
                    m_HatchColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_hatchcolor);
                }

                //Chart Axis Padding Top
                if (obSpc_Pie_Settings.Spc_Pie_paddingtop == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_paddingtop, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // Top padding sets where CalculateAxis starts the vertical axis.
                        m_iAxisPaddingTop = int.Parse(obSpc_Pie_Settings.general_paddingtop);
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_paddingtop, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_iAxisPaddingTop = int.Parse(obSpc_Pie_Settings.Spc_Pie_paddingtop);
                    }
                }

                //Chart Axis Padding Bottom
                if (obSpc_Pie_Settings.Spc_Pie_paddingbottom == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_paddingbottom, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // Bottom padding enters the origin's Y in CalculateAxis, so changing it
                        // moves the pie centre up or down.
                        m_iAxisPaddingBottom = int.Parse(obSpc_Pie_Settings.general_paddingbottom);
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_paddingbottom, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_iAxisPaddingBottom = int.Parse(obSpc_Pie_Settings.Spc_Pie_paddingbottom);
                    }
                }

                //Chart Axis Padding Left
                if (obSpc_Pie_Settings.Spc_Pie_paddingleft == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_paddingleft, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // Left padding enters the origin's X in CalculateAxis, so changing it
                        // moves the pie centre sideways.
                        m_iAxisPaddingLeft = int.Parse(obSpc_Pie_Settings.general_paddingleft);
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_paddingleft, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_iAxisPaddingLeft = int.Parse(obSpc_Pie_Settings.Spc_Pie_paddingleft);
                    }
                }

                //Chart Axis Padding Right
                if (obSpc_Pie_Settings.Spc_Pie_paddingright == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_paddingright, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_iAxisPaddingRight = int.Parse(obSpc_Pie_Settings.general_paddingright);
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_paddingright, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_iAxisPaddingRight = int.Parse(obSpc_Pie_Settings.Spc_Pie_paddingright);
                    }
                }

                //Chart Title Color
                if (obSpc_Pie_Settings.Spc_Pie_titlecolor == "")
                {
                    m_TitleColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.general_titlecolor);   
                }
                else
                {
                    m_TitleColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_titlecolor);   
                }

                //Chart Title
                if (obSpc_Pie_Settings.Spc_Pie_title == "")
                {
                    // The title text is copied as is: an empty pie title means the general title
                    // is used, and that may itself be empty.
                    m_strTitle = obSpc_Pie_Settings.general_title;
                }
                else
                {
                    m_strTitle = obSpc_Pie_Settings.Spc_Pie_title;   
                }

                //Graph Drawing Range
                if (obSpc_Pie_Settings.Spc_Pie_mode_range == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_mode_range, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // Only the exact string "1" turns the range flag on. Any other integer,
                        // such as "0" or "2", turns it off, and a value that is not an integer
                        // leaves the flag unchanged.
                        if (obSpc_Pie_Settings.general_mode_range == "1")
                            m_SetGraphGroundRange = true;
                        else
                            m_SetGraphGroundRange = false;
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_mode_range, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        if (obSpc_Pie_Settings.Spc_Pie_mode_range == "1")
                            m_SetGraphGroundRange = true;
                        else
                            m_SetGraphGroundRange = false;
                    }
                }


                //Chart XAxis Label Color
                if (obSpc_Pie_Settings.Spc_Pie_xaxislabelcolor == "")
                {
                    // The X axis label color follows the pie-over-general rule like the other
                    // colors.
                    m_XAxisLabelColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.general_xaxislabelcolor);   
                }
                else
                {
                    m_XAxisLabelColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_xaxislabelcolor);   
                }

                //Chart YAxis Label Color
                if (obSpc_Pie_Settings.Spc_Pie_yaxislabelcolor == "")
                {
                    m_YAxisLabelColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.general_yaxislabelcolor);   
                }
                else
                {
                    m_YAxisLabelColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_yaxislabelcolor);   
                }

                //Chart YAxis Label Num Digit on Left
                if (obSpc_Pie_Settings.Spc_Pie_yaxislabelNumdigitLeft == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_yaxislabelNumdigitLeft, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // Validated like the other integers and stored with no range check.
                        m_YAxisLabelNumDigitLeft = int.Parse(obSpc_Pie_Settings.general_yaxislabelNumdigitLeft);   
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_yaxislabelNumdigitLeft, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_YAxisLabelNumDigitLeft = int.Parse(obSpc_Pie_Settings.Spc_Pie_yaxislabelNumdigitLeft);   
                    }
                }

                //Chart Title Size
                if (obSpc_Pie_Settings.Spc_Pie_titlesize == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_titlesize, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_TitleFontSize = int.Parse(obSpc_Pie_Settings.general_titlesize);
                        // The size is in pixels (GraphicsUnit.Pixel), so 16 means 16-pixel bold
                        // Arial whatever the screen DPI. A new Font replaces the title font each
                        // time a valid size is read.
                        m_TitleFont = new Font("Arial", (float)m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_titlesize, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_TitleFontSize = int.Parse(obSpc_Pie_Settings.Spc_Pie_titlesize);
                        m_TitleFont = new Font("Arial", (float)m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }

                //Chart XAxis Label Size
                if (obSpc_Pie_Settings.Spc_Pie_xaxislabelsize == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_xaxislabelsize, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_XAxisLabelSize = int.Parse(obSpc_Pie_Settings.general_xaxislabelsize);
                        // The X axis label font is rebuilt the same way, as bold Arial at the
                        // given pixel size.
                        m_XAxisLabelFont = new Font("Arial", (float)m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);   
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_xaxislabelsize, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_XAxisLabelSize = int.Parse(obSpc_Pie_Settings.Spc_Pie_xaxislabelsize);
                        m_XAxisLabelFont = new Font("Arial", (float)m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }

                //Chart YAxis Label Size
                if (obSpc_Pie_Settings.Spc_Pie_yaxislabelsize == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_yaxislabelsize, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_YAxisLabelSize = int.Parse(obSpc_Pie_Settings.general_yaxislabelsize);
                        // The Y axis label font is rebuilt the same way as the X axis one.
                        m_YAxisLabelFont = new Font("Arial", (float)m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);   
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_yaxislabelsize, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_YAxisLabelSize = int.Parse(obSpc_Pie_Settings.Spc_Pie_yaxislabelsize);
                        m_YAxisLabelFont = new Font("Arial", (float)m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }

                //Chart Title Distance From Top
                if (obSpc_Pie_Settings.Spc_Pie_TitlePaddingFromTop == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_TitlePaddingFromTop, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // Parsed as an int and stored as the title's distance from the top of the
                        // image.
                        m_dTitlePaddingFromTop = int.Parse(obSpc_Pie_Settings.general_TitlePaddingFromTop);
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_TitlePaddingFromTop, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_dTitlePaddingFromTop = int.Parse(obSpc_Pie_Settings.Spc_Pie_TitlePaddingFromTop);
                    }
                }

                //image border flag
                if (obSpc_Pie_Settings.Spc_Pie_HasBorder == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_HasBorder, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // Unlike the range flag, the border flag compares the parsed number, so
                        // "01" also turns the border on.
                        if (int.Parse(obSpc_Pie_Settings.general_HasBorder) == 1)
                            m_bHasBorder = true;
                        else
                            m_bHasBorder = false;
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_HasBorder, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        if (int.Parse(obSpc_Pie_Settings.Spc_Pie_HasBorder) == 1)
                            m_bHasBorder = true;
                        else
                            m_bHasBorder = false;
                    }
                }

                //image border color
                if (obSpc_Pie_Settings.Spc_Pie_BorderColor == "")
                {
                    m_BorderColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.general_BorderColor);   
                }
                else
                {
                    m_BorderColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_BorderColor);   
                }

                //image border size
                if (obSpc_Pie_Settings.Spc_Pie_BorderSize == "")
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.general_BorderSize, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        // The border size is taken as is; zero and negative values are not
                        // rejected here.
                        m_BorderSize = int.Parse(obSpc_Pie_Settings.general_BorderSize);
                    }
                }
                else
                {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_BorderSize, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                    {
                        m_BorderSize = int.Parse(obSpc_Pie_Settings.Spc_Pie_BorderSize);
                    }
                }

                // The last four settings have no general fallback; they are read only from the
                // pie-specific fields.
                m_Spc_Pie_DataLine_Color = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_DataLine_Color);
                if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_LineWidth, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                {
                    m_Spc_Pie_LineWidth = int.Parse(obSpc_Pie_Settings.Spc_Pie_LineWidth);
                }
                // The text color goes to the base class's m_ContentFontColor, which DrawData uses
                // for the ticker brush.
                m_ContentFontColor = ColorTranslator.FromHtml(obSpc_Pie_Settings.Spc_Pie_ContentFontColor);
                if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obSpc_Pie_Settings.Spc_Pie_ContentFontSize, System.Web.UI.WebControls.ValidationDataType.Integer) == true)
                {
                    m_ContentFontSize = int.Parse(obSpc_Pie_Settings.Spc_Pie_ContentFontSize);
                    // The content font built here is the one DrawData passes to DrawChartTicker
                    // for slice labels.
                    m_ContentFont = new Font("Arial", (float)m_ContentFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                }
                #endregion

                // True means the section was read, not that every value was valid; integers that
                // failed validation were skipped without notice.
                return true;
            }
            else
            { return false; }
        }
    }
}
