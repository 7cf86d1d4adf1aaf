/*
 * Draws a two-dimensional trend line chart on the Spc_Trend_Graph base, and loads its display
 * settings from a named configuration section. LoadAndSetGraph reads the "Spc_Trend" settings. For
 * almost every option it takes the chart-specific string when that string is non-empty and the
 * general string otherwise, then writes the result into the inherited size, colour, padding, font
 * and border fields. DrawData walks each data island's point list, maps every point through the
 * axis origin and the X and Y scale factors, and joins neighbouring points with a line that has a
 * marker dot at each end. The line width and dot size that LoadAndSetGraph may set are the values
 * DrawData uses for every segment.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using System.Diagnostics;

namespace ASPNet_Drawing
{
    /// <summary>
    /// Line-graph variant of the trend chart. The constructor fixes the graph type and quadrant,
    /// and the two fields below control the stroke and marker of each segment.
    /// </summary>
    public class Spc_Trend_Graph2D : Spc_Trend_Graph
    {
        /// <summary>
        /// Width given to each segment's Pen. It starts at 2 and can be replaced through the
        /// property or by a convertible Spc_Trend_LineWidth setting.
        /// </summary>
        protected int m_Spc_Trend_LineWidth;        
        /// <summary>
        /// Size passed to DrawLineDot for the marker at each end of every drawn segment. It starts
        /// at 2.
        /// </summary>
        protected int m_Spc_Trend_LineDot_Size;

        /// <summary>
        /// Runs the base constructor first, so the defaults set here overwrite whatever the base
        /// assigned. It then marks the chart as a 2D line graph shown in the first quadrant.
        /// </summary>
        public Spc_Trend_Graph2D()
            : base()
        {
            m_Spc_Trend_LineWidth = 2;
            m_Spc_Trend_LineDot_Size = 2;

            m_GraphType = Type.LineGraph2D;
            m_QuadrantToShow = QuadrantType.Quad1;
        }

        #region Properties
        /// <summary>
        /// Plain accessor with no range check. A value set here is replaced if LoadAndSetGraph
        /// later finds a Spc_Trend_LineWidth string that converts to an integer.
        /// </summary>
        public int Spc_Trend_LineWidth
        {
            get
            {
                return m_Spc_Trend_LineWidth;
            }
            set
            {
                m_Spc_Trend_LineWidth = value;
            }
        }
        /// <summary>
        /// Same rule as the line width: no validation, and it is overwritten by a convertible
        /// Spc_Trend_LineDot_Size setting during LoadAndSetGraph.
        /// </summary>
        public int Spc_Trend_LineDot_Size
        {
            get
            {
                return m_Spc_Trend_LineDot_Size;
            }
            set
            {
                m_Spc_Trend_LineDot_Size = value;
            }
        }        
        #endregion

        /// <summary>
        /// Renders every data island as a polyline. Island i gets its marker shape from the i-th
        /// group entry and its points from the i-th island list. Each pair of neighbours j and j+1
        /// is drawn as a segment when the second point is visible, coloured by the first point's
        /// colour name. Returns false when any island list is null or empty, when colour generation
        /// fails, or when any exception occurs; otherwise returns true.
        /// </summary>
        protected override bool DrawData()
        {
            try
            {
                string strDataTitle;
                int iShape;
                // Islands are handled in index order, so the node, group and island collections
                // must line up by index. An early return leaves islands already drawn on
                // m_obGraphics in place.
                for (int i = 0; i < m_iNumberOfDataIslands; i++)
                {
                    XmlNode node = m_obDataIslandNodes[i];
                    // The cast expects GraphGroupDataObject entries. Any other type throws, and
                    // the catch below turns that into a false result.
                    GraphGroupDataObject obDataObject = (GraphGroupDataObject)m_GroupTitleList[i];
                    strDataTitle = obDataObject.Title;
                    iShape = obDataObject.Shape;
                    ArrayList arrayList = (ArrayList)m_obIslandList[i];

                    // One missing or empty island aborts the whole drawing with false, even when
                    // later islands hold data.
                    if (arrayList == null || arrayList.Count == 0)
                    {
                        Trace.WriteLine("There is no data list present in the array.");
                        return false;
                    }

                    // Colour generation is repeated for each island before that island's segments
                    // are drawn. A failure stops drawing at this island.
                    if (!GenerateColorsFromColorText())
                    {
                        Trace.WriteLine("Failed to geenrate ColorsFromColorText");
                        return false;
                    }

                    int icountList = arrayList.Count;

                    PointF startPt = new PointF();
                    PointF endPt = new PointF();

                    RectangleF rectSymbol = new RectangleF();

                    // The symbol box side is 2% of the Y axis span. For example, a span of 400
                    // gives an 8 by 8 box.
                    rectSymbol.Height = (float)(m_iYAxisSpan * 0.02);
                    rectSymbol.Width = (float)(m_iYAxisSpan * 0.02);

                    // One pen variable serves the whole island. It is replaced for every drawn
                    // segment, and the previous pen is disposed first, so only the last pen is
                    // still alive when the loop ends.
                    Pen pen = null;                    
                    
                    SolidBrush brushEvent = new SolidBrush(Color.Red);

                    // The bound of icountList - 1 keeps j + 1 a valid index. A list with a single
                    // point draws nothing, and DrawData still returns true for that island.
                    for (int j = 0; j < icountList - 1; j++)
                    {
                        // Items must be GraphDataObject. Any other type throws
                        // InvalidCastException, which the catch below turns into false.
                        GraphDataObject dataObject = (GraphDataObject)arrayList[j];
                        GraphDataObject dataObject2 = (GraphDataObject)arrayList[j + 1];

                        // Visibility is read from the end point only, and it must be exactly 1. A
                        // hidden point suppresses the segment leading into it, but a hidden first
                        // point still starts a line to a visible second one.
                        if (dataObject2.Visible == 1)
                        {
                            // The segment and both of its dots use the starting point's colour,
                            // looked up by name with Color.FromName.
                            Color theColor = Color.FromName(dataObject.Color);
                            if (pen != null)
                                pen.Dispose();
                            pen = new Pen(theColor, m_Spc_Trend_LineWidth);

                            if (dataObject != null && dataObject2 != null)
                            {
                                // Data coordinates become pixels relative to the axis origin. X is
                                // added to the origin and Y is subtracted, because screen Y grows
                                // downward. With origin (50, 300), scales 10 and 5, and point (3,
                                // 20), the pixel is (80, 200).
                                startPt.X = m_ChartAxis.Origin.X + (float)(dataObject.X * m_fXScale);
                                startPt.Y = m_ChartAxis.Origin.Y - (float)(dataObject.Y * m_fYScale);

                                endPt.X = m_ChartAxis.Origin.X + (float)(dataObject2.X * m_fXScale);
                                endPt.Y = m_ChartAxis.Origin.Y - (float)(dataObject2.Y * m_fYScale);

                                // The line is drawn before its dots, so the markers sit on top of
                                // it.
                                m_obGraphics.DrawLine(pen, startPt, endPt);

                                // Interior points are dotted twice: once as the end of one segment
                                // and once as the start of the next. The later dot, in the next
                                // segment's colour, is drawn over the earlier one.
                                DrawLineDot(iShape, startPt.X, startPt.Y, m_Spc_Trend_LineDot_Size, theColor); 
                                DrawLineDot(iShape, endPt.X, endPt.Y, m_Spc_Trend_LineDot_Size, theColor);                      
                            }

                        }
                    }

                    // Releases this island's last pen and the brush created for the island before
                    // moving to the next island.
                    if (pen != null)
                        pen.Dispose();
                    if (brushEvent != null)
                        brushEvent.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is traced. The caller just sees false, and anything
                // drawn before the failure stays on the surface.
                Trace.WriteLine(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the "Spc_Trend" section and copies its values into the chart. When the read fails
        /// it returns false and changes nothing. Numeric options are parsed only when CanConvert
        /// accepts them as integers, so bad numeric text leaves the current value in place. Colour
        /// strings go to ColorTranslator.FromHtml without such a check. The method has no try
        /// block, so an exception from parsing reaches the caller.
        /// </summary>
        public override bool LoadAndSetGraph()
        {
            Spc_Trend_RW_Chart_Config Spc_Trend_RWChart = new Spc_Trend_RW_Chart_Config();
            // All settings below depend on this read succeeding.
            if (Spc_Trend_RWChart.Read_Trend_Setting("Spc_Trend"))
            {
                // This pattern repeats for most options. An empty chart-specific width means fall
                // back to general_width. A non-empty chart-specific value that fails integer
                // conversion does not fall back; it leaves Width unchanged.
                if (Spc_Trend_RWChart.Spc_Trend_width == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_width, ValidationDataType.Integer))
                    {
                        Width = int.Parse(Spc_Trend_RWChart.general_width);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_width, ValidationDataType.Integer))
                    {
                        Width = int.Parse(Spc_Trend_RWChart.Spc_Trend_width);
                    }
                }

                // Height follows the same rule: the general value is used only when the
                // chart-specific string is empty.
                if (Spc_Trend_RWChart.Spc_Trend_height == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_height, ValidationDataType.Integer))
                    {
                        Height = int.Parse(Spc_Trend_RWChart.general_height);
                    }                    
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_height, ValidationDataType.Integer))
                    {
                        Height = int.Parse(Spc_Trend_RWChart.Spc_Trend_height);
                    }
                }

                // The mode is passed to SetMode rather than stored directly, so any work SetMode
                // does runs as part of loading.
                if (Spc_Trend_RWChart.Spc_Trend_mode == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_mode, ValidationDataType.Integer))
                    {
                        SetMode(int.Parse(Spc_Trend_RWChart.general_mode));
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_mode, ValidationDataType.Integer))
                    {
                        SetMode(int.Parse(Spc_Trend_RWChart.Spc_Trend_mode));
                    }
                }

                // Colour options skip the conversion test. Whichever string is chosen goes
                // straight to ColorTranslator.FromHtml.
                if (Spc_Trend_RWChart.Spc_Trend_bgcolor == "")
                {
                    BackgroundColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_bgcolor);
                }
                else
                {
                    BackgroundColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_bgcolor);
                }

                if (Spc_Trend_RWChart.Spc_Trend_gradientfactor == "")
                {
                    // BackgroundGradientFactor takes a short. Text that passes the integer check
                    // but lies outside -32768 to 32767 makes short.Parse throw.
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_gradientfactor, ValidationDataType.Integer))
                    {
                        BackgroundGradientFactor = short.Parse(Spc_Trend_RWChart.general_gradientfactor);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_gradientfactor, ValidationDataType.Integer))
                    {
                        BackgroundGradientFactor = short.Parse(Spc_Trend_RWChart.Spc_Trend_gradientfactor);
                    }
                }

                // Gradient colours are rebuilt on every load. Null stands for no gradient colours.
                m_GradientColors = null;

                // Chooses the gradient size. If all four ftcolor strings are empty, there are no
                // colours. If neither second colour is set, a one-colour array is used. Otherwise
                // a two-colour array is built. For example, general_ftcolor1 set,
                // Spc_Trend_ftcolor1 empty and both second colours empty gives one colour taken
                // from general_ftcolor1.
                if (Spc_Trend_RWChart.Spc_Trend_ftcolor1 == "" && Spc_Trend_RWChart.Spc_Trend_ftcolor2 == "" && Spc_Trend_RWChart.general_ftcolor1 == "" && Spc_Trend_RWChart.general_ftcolor2 == "")
                {
                    //draw nothing!
                    m_GradientColors = null;
                }
                else if (Spc_Trend_RWChart.general_ftcolor2 == "" && Spc_Trend_RWChart.Spc_Trend_ftcolor2 == "")
                {
                    // When both first colours are present, the chart-specific one wins.
                    if (Spc_Trend_RWChart.general_ftcolor1 != "" && Spc_Trend_RWChart.Spc_Trend_ftcolor1 != "")
                    {
                        m_GradientColors = new Color[1];
                        m_GradientColors[0] = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_ftcolor1);
                    }
                    else if (Spc_Trend_RWChart.general_ftcolor1 != "" && Spc_Trend_RWChart.Spc_Trend_ftcolor1 == "")
                    {
                        m_GradientColors = new Color[1];
                        m_GradientColors[0] = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_ftcolor1);
                    }
                    else
                    {
                        // Reached only when general_ftcolor1 is empty. Because the all-empty case
                        // was handled above, Spc_Trend_ftcolor1 is non-empty here.
                        m_GradientColors = new Color[1];
                        m_GradientColors[0] = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_ftcolor1);
                    }
                }
                else
                {
                    // At least one second colour is set in this branch. Each slot falls back to
                    // its general value on its own, so slot 0 can come from general settings while
                    // slot 1 comes from chart settings.
                    m_GradientColors = new Color[2];
                    if (Spc_Trend_RWChart.Spc_Trend_ftcolor1 == "")
                    {
                        m_GradientColors[0] = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_ftcolor1);
                    }
                    else
                    {
                        m_GradientColors[0] = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_ftcolor1);
                    }

                    if (Spc_Trend_RWChart.Spc_Trend_ftcolor2 == "")
                    {
                        m_GradientColors[1] = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_ftcolor2);
                    }
                    else
                    {
                        m_GradientColors[1] = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_ftcolor2);
                    }
                }

                if (Spc_Trend_RWChart.Spc_Trend_hatchcolor == "")
                {
                    m_HatchColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_hatchcolor);
                }
                else
                {
                    m_HatchColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_hatchcolor);
                }

                // The four axis paddings use the same empty-then-fallback rule. Each one is
                // decided independently, so general and chart-specific paddings can be mixed.
                if (Spc_Trend_RWChart.Spc_Trend_paddingtop == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_paddingtop, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingTop = int.Parse(Spc_Trend_RWChart.general_paddingtop);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_paddingtop, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingTop = int.Parse(Spc_Trend_RWChart.Spc_Trend_paddingtop);
                    }
                }

                if (Spc_Trend_RWChart.Spc_Trend_paddingbottom == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_paddingbottom, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingBottom = int.Parse(Spc_Trend_RWChart.general_paddingbottom);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_paddingbottom, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingBottom = int.Parse(Spc_Trend_RWChart.Spc_Trend_paddingbottom);
                    }
                }

                if (Spc_Trend_RWChart.Spc_Trend_paddingleft == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_paddingleft, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingLeft = int.Parse(Spc_Trend_RWChart.general_paddingleft);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_paddingleft, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingLeft = int.Parse(Spc_Trend_RWChart.Spc_Trend_paddingleft);
                    }
                }

                if (Spc_Trend_RWChart.Spc_Trend_paddingright == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_paddingright, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingRight = int.Parse(Spc_Trend_RWChart.general_paddingright);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_paddingright, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingRight = int.Parse(Spc_Trend_RWChart.Spc_Trend_paddingright);
                    }
                }

                if (Spc_Trend_RWChart.Spc_Trend_titlecolor == "")
                {
                    m_TitleColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_titlecolor);
                }
                else
                {
                    m_TitleColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_titlecolor);
                }

                if (Spc_Trend_RWChart.Spc_Trend_tickcolor == "")
                {
                    m_TickColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_tickcolor);
                }
                else
                {
                    m_TickColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_tickcolor);
                }

                // The title text is copied as-is. No conversion test applies to it.
                if (Spc_Trend_RWChart.Spc_Trend_title == "")
                {
                    m_strTitle = Spc_Trend_RWChart.general_title;
                }
                else
                {
                    m_strTitle = Spc_Trend_RWChart.Spc_Trend_title;
                }

                // The range flag becomes true only for the exact text "1". Other integer text such
                // as "01" or "2" sets it false, and non-integer text leaves it unchanged.
                if (Spc_Trend_RWChart.Spc_Trend_mode_range == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_mode_range, ValidationDataType.Integer))
                    {
                        if (Spc_Trend_RWChart.general_mode_range == "1")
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
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_mode_range, ValidationDataType.Integer))
                    {
                        if (Spc_Trend_RWChart.Spc_Trend_mode_range == "1")
                        {
                            m_SetGraphGroundRange = true;
                        }
                        else
                        {
                            m_SetGraphGroundRange = false;
                        }
                    }
                }

                if (Spc_Trend_RWChart.Spc_Trend_xaxislabelcolor == "")
                {
                    m_XAxisLabelColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_xaxislabelcolor);
                }
                else
                {
                    m_XAxisLabelColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_xaxislabelcolor);
                }

                if (Spc_Trend_RWChart.Spc_Trend_yaxislabelcolor == "")
                {
                    m_YAxisLabelColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_yaxislabelcolor);
                }
                else
                {
                    m_YAxisLabelColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_yaxislabelcolor);
                }

                // Sets how many digits the Y axis labels keep to the left. Non-integer text keeps
                // the previous count.
                if (Spc_Trend_RWChart.Spc_Trend_yaxislabelNumdigitLeft == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_yaxislabelNumdigitLeft, ValidationDataType.Integer))
                    {
                        m_YAxisLabelNumDigitLeft = int.Parse(Spc_Trend_RWChart.general_yaxislabelNumdigitLeft);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_yaxislabelNumdigitLeft, ValidationDataType.Integer))
                    {
                        m_YAxisLabelNumDigitLeft = int.Parse(Spc_Trend_RWChart.Spc_Trend_yaxislabelNumdigitLeft);
                    }
                }

                // A new bold Arial font at the parsed pixel size replaces the title font. The size
                // and the font are only updated together, when the text converts.
                if (Spc_Trend_RWChart.Spc_Trend_titlesize == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_titlesize, ValidationDataType.Integer))
                    {
                        m_TitleFontSize = int.Parse(Spc_Trend_RWChart.general_titlesize);
                        m_TitleFont = new Font("Arial", m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_titlesize, ValidationDataType.Integer))
                    {
                        m_TitleFontSize = int.Parse(Spc_Trend_RWChart.Spc_Trend_titlesize);
                        m_TitleFont = new Font("Arial", m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }

                // X axis label size and font are updated as a pair, the same way as the title.
                if (Spc_Trend_RWChart.Spc_Trend_xaxislabelsize == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_xaxislabelsize, ValidationDataType.Integer))
                    {
                        m_XAxisLabelSize = int.Parse(Spc_Trend_RWChart.general_xaxislabelsize);
                        m_XAxisLabelFont = new Font("Arial", m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_xaxislabelsize, ValidationDataType.Integer))
                    {
                        m_XAxisLabelSize = int.Parse(Spc_Trend_RWChart.Spc_Trend_xaxislabelsize);
                        m_XAxisLabelFont = new Font("Arial", m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }

                // Y axis label size and font follow the same paired update.
                if (Spc_Trend_RWChart.Spc_Trend_yaxislabelsize == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_yaxislabelsize, ValidationDataType.Integer))
                    {
                        m_YAxisLabelSize = int.Parse(Spc_Trend_RWChart.general_yaxislabelsize);
                        m_YAxisLabelFont = new Font("Arial", m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_yaxislabelsize, ValidationDataType.Integer))
                    {
                        m_YAxisLabelSize = int.Parse(Spc_Trend_RWChart.Spc_Trend_yaxislabelsize);
                        m_YAxisLabelFont = new Font("Arial", m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }               

                // The title's top padding takes an integer parsed with the usual fallback rule.
                if (Spc_Trend_RWChart.Spc_Trend_TitlePaddingFromTop == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_TitlePaddingFromTop, ValidationDataType.Integer))
                    {
                        m_dTitlePaddingFromTop = int.Parse(Spc_Trend_RWChart.general_TitlePaddingFromTop);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_TitlePaddingFromTop, ValidationDataType.Integer))
                    {
                        m_dTitlePaddingFromTop = int.Parse(Spc_Trend_RWChart.Spc_Trend_TitlePaddingFromTop);
                    }
                }

                // The border flag is compared as a number after parsing, so "01" turns the border
                // on here, unlike the string comparison used for the range flag.
                if (Spc_Trend_RWChart.Spc_Trend_HasBorder == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_HasBorder, ValidationDataType.Integer))
                    {
                        if (int.Parse(Spc_Trend_RWChart.general_HasBorder) == 1)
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
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_HasBorder, ValidationDataType.Integer))
                    {
                        if (int.Parse(Spc_Trend_RWChart.Spc_Trend_HasBorder) == 1)
                        {
                            m_bHasBorder = true;
                        }
                        else
                        {
                            m_bHasBorder = false;
                        }
                    }
                }

                if (Spc_Trend_RWChart.Spc_Trend_BorderColor == "")
                {
                    m_BorderColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.general_BorderColor);
                }
                else
                {
                    m_BorderColor = ColorTranslator.FromHtml(Spc_Trend_RWChart.Spc_Trend_BorderColor);
                }

                // Border size follows the fallback rule. Text that does not convert keeps the
                // earlier size.
                if (Spc_Trend_RWChart.Spc_Trend_BorderSize == "")
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.general_BorderSize, ValidationDataType.Integer))
                    {
                        m_BorderSize = int.Parse(Spc_Trend_RWChart.general_BorderSize);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_BorderSize, ValidationDataType.Integer))
                    {
                        m_BorderSize = int.Parse(Spc_Trend_RWChart.Spc_Trend_BorderSize);
                    }
                }
                // Line width and dot size have no general fallback. Only the chart-specific
                // strings are checked, and when they do not convert, the constructor defaults or
                // property values stay.
                if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_LineWidth, ValidationDataType.Integer))
                {
                    m_Spc_Trend_LineWidth = int.Parse(Spc_Trend_RWChart.Spc_Trend_LineWidth);
                }
                if (BaseCompareValidator.CanConvert(Spc_Trend_RWChart.Spc_Trend_LineDot_Size, ValidationDataType.Integer))
                {
                    m_Spc_Trend_LineDot_Size = int.Parse(Spc_Trend_RWChart.Spc_Trend_LineDot_Size);
                }
                
                // Every setting has now been applied or skipped because its text did not convert.
                return true;
            }
            else
            {
                return false;
            }
        }
    
    }
}
