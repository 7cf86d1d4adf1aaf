/*
 * Renders a single-group NP control chart onto the base class's drawing surface. It draws
 * horizontal UCL, CL and LCL lines with text labels, connects the data points with line segments,
 * and marks each visible point with a dot that turns red outside the limits. The constructor sets
 * default line and dot styles. LoadAndSetGraph reads the "Spc_NP" settings into base fields and
 * this class's style fields, using each Spc_NP-specific value when it is non-empty and otherwise
 * the general one. DrawData then paints from those fields together with the base's axis origin,
 * scales and data lists, so loaded settings only show if loading happens before drawing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI.WebControls;

namespace ASPNet_Drawing
{
    /// <summary>
    /// Line-graph chart that adds control-limit lines and limit-aware point markers to the
    /// Spc_NP_Graph base.
    /// </summary>
    public class Spc_NP_Graph2D : Spc_NP_Graph
	{
        /// <summary>
        /// Colour of the segments joining consecutive data points; those segments are the only
        /// lines drawn with m_Spc_NP_LineWidth.
        /// </summary>
        protected Color m_Spc_NP_DataLine_Color;
        /// <summary>
        /// One colour shared by the upper and lower limit lines, which are drawn with a default
        /// one-pixel pen.
        /// </summary>
        protected Color m_Spc_NP_UCL_LCL_Color;
        /// <summary>
        /// Colour of the centre-line pen, also one pixel wide.
        /// </summary>
        protected Color m_Spc_NP_CL_Color;
        /// <summary>
        /// Width in pixels of the data-segment pen only; the limit lines ignore it.
        /// </summary>
        protected int m_Spc_NP_LineWidth;

        /// <summary>
        /// Dot colour for points that lie within the limits; out-of-limit points are always drawn
        /// in red instead.
        /// </summary>
        protected Color m_Spc_NP_LineDot_Color;
        /// <summary>
        /// Passed unchanged as the shape argument of DrawLineDot for every marker.
        /// </summary>
        protected int m_Spc_NP_LineDot_shape;
        /// <summary>
        /// Passed unchanged as the size argument of DrawLineDot for every marker.
        /// </summary>
        protected int m_Spc_NP_LineDot_Size;

        ///// <summary>
        ///// Constructor
        ///// </summary>
        public Spc_NP_Graph2D()
        {
            // Defaults stay in effect until LoadAndSetGraph succeeds or a property setter replaces
            // them.
            m_Spc_NP_DataLine_Color = Color.DarkBlue;
            m_Spc_NP_UCL_LCL_Color = Color.DarkBlue;
            m_Spc_NP_CL_Color = Color.DarkBlue;
            m_Spc_NP_LineWidth = 2;

            m_Spc_NP_LineDot_Color = Color.DarkBlue;
            m_Spc_NP_LineDot_shape = 2;
            m_Spc_NP_LineDot_Size = 2;

            // Graph type and quadrant are fixed here and are not read from configuration.
            m_GraphType = Type.LineGraph2D;
            m_QuadrantToShow = QuadrantType.Quad1;
        }

        /// <summary>
        /// Plain accessors with no validation. A new value takes effect on the next DrawData, but a
        /// later LoadAndSetGraph overwrites the colours unconditionally and the numeric values
        /// whenever their setting parses.
        /// </summary>
        public Color Spc_NP_DataLine_Color
        {
            get
            {
                return m_Spc_NP_DataLine_Color;
            }
            set
            {
                m_Spc_NP_DataLine_Color = value;
            }
        }

        public Color Spc_NP_UCL_LCL_Color
        {
            get
            {
                return m_Spc_NP_UCL_LCL_Color;
            }
            set
            {
                m_Spc_NP_UCL_LCL_Color = value;
            }
        }

        public Color Spc_NP_CL_Color
        {
            get
            {
                return m_Spc_NP_CL_Color;
            }
            set
            {
                m_Spc_NP_CL_Color = value;
            }
        }

        public int Spc_NP_LineWidth
        {
            get
            {
                return m_Spc_NP_LineWidth;
            }
            set
            {
                m_Spc_NP_LineWidth = value;
            }
        }

        public Color Spc_NP_LineDot_Color
        {
            get
            {
                return m_Spc_NP_LineDot_Color;
            }
            set
            {
                m_Spc_NP_LineDot_Color = value;
            }
        }

        /// <summary>
        /// Any integer is accepted and simply forwarded to DrawLineDot.
        /// </summary>
        public int Spc_NP_LineDot_shape
        {
            get
            {
                return m_Spc_NP_LineDot_shape;
            }
            set
            {
                m_Spc_NP_LineDot_shape = value;
            }
        }

         public int Spc_NP_LineDot_Size
        {
            get
            {
                return m_Spc_NP_LineDot_Size;
            }
            set
            {
                m_Spc_NP_LineDot_Size = value;
            }
        }

        ///// <summary>
        ///// Draw data on the graphics device
        ///// </summary>
        ///// <returns></returns>
        protected override bool DrawData()
        {
            // Any exception during drawing, including bad casts or null items, is logged by
            // message only and turned into a false return. Whatever was drawn before the failure
            // stays on the surface.
            try
            {
                // Runs before anything is drawn, so tick-label layout is settled first.
                CalculateTickerTextDirection();

                // Only the first data list is plotted. The chart treats everything as one series.
                ArrayList GraphDataObjectList = (ArrayList)m_obIslandList[0];

                // Returns false before any drawing when there is no list or it has no items.
                if ( GraphDataObjectList == null || GraphDataObjectList.Count == 0)
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return false;
                }
                


                // A colour-generation failure aborts drawing before any line is drawn.
                if(!GenerateColorsFromColorText())
                {
                    Trace.WriteLine("Failed to geenrate ColorsFromColorText");
                    return false;
                }

                // With n items there are n-1 segments and n dots. A single item gives no segments
                // but still gets one dot.
                int iTotalData = GraphDataObjectList.Count;
                
                PointF obP1 = new PointF();
                PointF obP2 = new PointF();

                //Add offset to pixel
                double fTempMinYVal = (double)m_iMinYVal/(double)( MaxYValue - MinYValue );
                // Pixel shift added to every Y coordinate below, including the limit lines, so
                // data and limits stay aligned. For example, with m_iMinYVal 20, a range of
                // 120-20=100 and an axis span of 500, the ratio is 0.2 and the offset is
                // (int)(500*0.2)=100 pixels. Because screen Y grows downward, this moves
                // everything 100 pixels lower.
                int p_iOffset = (int)( (double)m_iYAxisSpan*fTempMinYVal );


                // These pens use the default width of 1. The data pen is replaced with a
                // width-aware one inside the segment loop.
                Pen obLineColor = new Pen( new SolidBrush( m_Spc_NP_DataLine_Color ) );
                Pen obLineColor_CL = new Pen( new SolidBrush( m_Spc_NP_CL_Color ) );
                Pen obLineColor_UCL_LCL = new Pen( new SolidBrush( m_Spc_NP_UCL_LCL_Color ) );
                
                float fDataLineStartX;
                float fDataLineEndX;
                // The limit lines span from the X of the first list item to the X of the last. A
                // null item at either end makes the .X access throw, which the catch turns into
                // false.
                fDataLineStartX = (float)((GraphDataObject)(GraphDataObjectList[0])).X;
                fDataLineEndX = (float)((GraphDataObject)(GraphDataObjectList[GraphDataObjectList.Count - 1])).X;

                float fUCL, fCL, fLCL;

                // because this is a single group chart, grab group data item 0
                GraphGroupDataObject ggdo = (GraphGroupDataObject)m_GroupTitleList[0];
                // Limits come from the first group entry only, matching the single-series data
                // list above.
                fUCL = ggdo.Ucl;
                fCL = ggdo.Cl;
                fLCL = ggdo.Lcl;

                // first calc the line starts and ends for UCL, CL, and LCL
                PointF UCLStartPoint = new PointF();
                PointF UCLEndPoint = new PointF();
                PointF CLStartPoint = new PointF();
                PointF CLEndPoint = new PointF();
                PointF LCLStartPoint = new PointF();
                PointF LCLEndPoint = new PointF();


                // these points define the line start and end for the UCL line
                UCLStartPoint.X = m_ChartAxis.Origin.X + (float)( fDataLineStartX*m_fXScale ) - XTickSpacing * m_fXScale / 2f;
                // Each limit line starts half a tick spacing left of the first point, so it
                // reaches past the first marker, and ends exactly at the last point. For example,
                // with origin X 50, first X 1, X scale 40 and tick spacing 1, the start is
                // 50+40-20=70. Y is the origin minus the limit times the Y scale, plus the offset.
                UCLStartPoint.Y = m_ChartAxis.Origin.Y - (float)( fUCL*m_fYScale )+p_iOffset;
                UCLEndPoint.X = m_ChartAxis.Origin.X + (float)( fDataLineEndX*m_fXScale );
                UCLEndPoint.Y = m_ChartAxis.Origin.Y - (float)( fUCL*m_fYScale )+p_iOffset;
                // these points define the line start and end for the CL line
                CLStartPoint.X = m_ChartAxis.Origin.X + (float)( fDataLineStartX*m_fXScale ) - XTickSpacing * m_fXScale / 2f;
                CLStartPoint.Y = m_ChartAxis.Origin.Y - (float)( fCL*m_fYScale )+p_iOffset;
                CLEndPoint.X = m_ChartAxis.Origin.X + (float)( fDataLineEndX*m_fXScale );
                CLEndPoint.Y = m_ChartAxis.Origin.Y - (float)( fCL*m_fYScale )+p_iOffset;
                // these points define the line start and end for the LCL line
                LCLStartPoint.X = m_ChartAxis.Origin.X + (float)( fDataLineStartX*m_fXScale ) - XTickSpacing * m_fXScale / 2f;
                LCLStartPoint.Y = m_ChartAxis.Origin.Y - (float)( fLCL*m_fYScale )+p_iOffset;
                LCLEndPoint.X = m_ChartAxis.Origin.X + (float)( fDataLineEndX*m_fXScale );
                LCLEndPoint.Y = m_ChartAxis.Origin.Y - (float)( fLCL*m_fYScale )+p_iOffset;

 // Draw UCL Line
                m_obGraphics.DrawLine( obLineColor_UCL_LCL, UCLStartPoint, UCLEndPoint );
                // Draw CL Line
                m_obGraphics.DrawLine( obLineColor_CL, CLStartPoint, CLEndPoint );
                // Draw LCL Line
                m_obGraphics.DrawLine( obLineColor_UCL_LCL, LCLStartPoint, LCLEndPoint );
                // Write out y Axis labels
                String ytext = "UCL";
                // The height of the "UCL" text serves for all three labels.
                SizeF yspot = m_obGraphics.MeasureString( ytext, m_YTickFont );

                // Moving each end point up by half the text height centres the label vertically on
                // its line. Each label is then drawn starting at the right end of that line.
                UCLEndPoint.Y -= yspot.Height/2; 
                CLEndPoint.Y -= yspot.Height/2;
                LCLEndPoint.Y -= yspot.Height/2;

                m_obGraphics.DrawString( "UCL", m_XTickFont,
                    new SolidBrush( m_TickColor ), UCLEndPoint );
                m_obGraphics.DrawString( "CL", m_XTickFont,
                    new SolidBrush( m_TickColor ), CLEndPoint );
                m_obGraphics.DrawString( "LCL", m_XTickFont,
                    new SolidBrush( m_TickColor ), LCLEndPoint );


                // The limit pens are no longer needed once the lines are drawn. The data pen is
                // disposed here as well because the loop creates its own.
                if ( obLineColor != null ) obLineColor.Dispose();
                if ( obLineColor_CL != null ) obLineColor_CL.Dispose();
                if ( obLineColor_UCL_LCL != null ) obLineColor_UCL_LCL.Dispose();

                // Draws the connecting segments first so the dots drawn in the next loop sit on
                // top of them.
                for ( int iPoint = 0; iPoint < iTotalData - 1; iPoint++ )
                {

                    // The previous iteration's pen is disposed before a new one is built with the
                    // configured width. Only the last pen created here remains undisposed when the
                    // loop ends.
                    if (obLineColor != null) obLineColor.Dispose();
                    obLineColor = new Pen( new SolidBrush( m_Spc_NP_DataLine_Color ), m_Spc_NP_LineWidth );

                    GraphDataObject obGraphItem_1 = (GraphDataObject)GraphDataObjectList[iPoint];

                    GraphDataObject obGraphItem_2 = (GraphDataObject)GraphDataObjectList[iPoint + 1];
                    
                    // A null item skips both segments that touch it, leaving a gap instead of
                    // failing.
                    if ( obGraphItem_1 != null && obGraphItem_2 != null )
                    {
                        obP1.X = m_ChartAxis.Origin.X + (float)( obGraphItem_1.X*m_fXScale );
                        // Same mapping as the limit lines: origin plus scaled X, and origin minus
                        // scaled Y plus the offset, because screen Y grows downward.
                        obP1.Y = m_ChartAxis.Origin.Y - (float)( obGraphItem_1.Y*m_fYScale )+ p_iOffset;
                        obP2.X = m_ChartAxis.Origin.X + (float)( obGraphItem_2.X*m_fXScale );
                        obP2.Y = m_ChartAxis.Origin.Y - (float)( obGraphItem_2.Y*m_fYScale )+ p_iOffset;
                    //Only show if both data are visible
                        if ( obGraphItem_1.Visible == 1 && obGraphItem_2.Visible == 1 )
                            m_obGraphics.DrawLine( obLineColor, obP1, obP2 );
                    }
                }

                // Second pass over every item, including the last one that the segment loop only
                // reached as an end point.
                for ( int iPoint = 0; iPoint < iTotalData; iPoint++ )
                {

                    GraphDataObject obGraphItem_1 = (GraphDataObject)GraphDataObjectList[iPoint];

                    if ( obGraphItem_1 != null )
                    {

                        obP1.X = m_ChartAxis.Origin.X + (float)( obGraphItem_1.X*m_fXScale );
                        obP1.Y = m_ChartAxis.Origin.Y - (float)( obGraphItem_1.Y*m_fYScale )+ p_iOffset;

                        // Hidden items get no dot. They also break the line, since a segment needs
                        // both of its ends visible.
                        if (obGraphItem_1.Visible == 1)
                        {                            
                            // The test is strict, so a point lying exactly on a limit counts as in
                            // control. For example, with UCL 8 and LCL 0, Y=9 or Y=-1 gives a red
                            // dot, while Y=8 or Y=0 uses the configured dot colour.
                            if (fUCL < obGraphItem_1.Y || fLCL > obGraphItem_1.Y)
                            {
                                    DrawLineDot(m_Spc_NP_LineDot_shape, obP1.X, obP1.Y, m_Spc_NP_LineDot_Size, Color.Red);
                            }
                            else
                            {
                                DrawLineDot(m_Spc_NP_LineDot_shape, obP1.X, obP1.Y, m_Spc_NP_LineDot_Size, m_Spc_NP_LineDot_Color);
                            }
                        }
                    }
                }
            }
            catch (Exception oException)
            {
                // Only the message is traced. The stack trace and exception type are not recorded.
                Trace.WriteLine(oException.Message);
                return false;
            }
            // True is reached only after both drawing passes complete.
            return true;
        }

        /// <summary>
        /// Reads the "Spc_NP" settings and copies them into the chart. It returns false and changes
        /// nothing when the read fails. For each general setting, a non-empty Spc_NP value wins,
        /// and otherwise the general value is used. A numeric setting is applied only when its
        /// chosen string converts to an integer, and the field keeps its previous value otherwise.
        /// A non-empty but non-numeric Spc_NP value does not fall back to the general one. Colour
        /// strings are converted without checks, and no exception is caught here.
        /// </summary>
        public override bool LoadAndSetGraph()
        {
            Spc_NP_RW_Chart_Config spcnpconfig = new Spc_NP_RW_Chart_Config();

            if (spcnpconfig.Read_NP_Setting("Spc_NP"))
            {
                // An empty Spc_NP width selects the general width. Either one is applied only if
                // it parses as an integer.
                if (spcnpconfig.Spc_NP_width == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_width, ValidationDataType.Integer))
                    {
                        base.Width = int.Parse(spcnpconfig.general_width);
                    }
                }
                else
                {
                        if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_width, ValidationDataType.Integer))
                        {
                            base.Width = int.Parse(spcnpconfig.Spc_NP_width);
                        }
                }

                // Height follows the same precedence and integer check as width.
                if (spcnpconfig.Spc_NP_height == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_height, ValidationDataType.Integer))
                    {
                        base.Height = int.Parse(spcnpconfig.general_height);
                    }
                }
                else
                {
                        if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_height, ValidationDataType.Integer))
                            base.Height = int.Parse(spcnpconfig.Spc_NP_height);
                }

                // The mode number is handed to the base's SetMode instead of being stored
                // directly.
                if (spcnpconfig.Spc_NP_mode == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_mode, ValidationDataType.Integer))
                    {
                        base.SetMode(int.Parse(spcnpconfig.general_mode));
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_mode, ValidationDataType.Integer))
                    {
                        base.SetMode(int.Parse(spcnpconfig.Spc_NP_mode));
                    }
                }

                // Colours go through ColorTranslator.FromHtml with no prior check, so a malformed
                // colour string raises an exception out of this method.
                if (spcnpconfig.Spc_NP_bgcolor == "")
                {
                    base.BackgroundColor = ColorTranslator.FromHtml(spcnpconfig.general_bgcolor);
                }
                else
                {
                    base.BackgroundColor = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_bgcolor);
                }

                // The gradient factor is checked as an integer but stored as a short.
                if (spcnpconfig.Spc_NP_gradientfactor == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_gradientfactor, ValidationDataType.Integer))
                    {
                        base.BackgroundGradientFactor = short.Parse(spcnpconfig.general_gradientfactor);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_gradientfactor, ValidationDataType.Integer))
                    {
                        base.BackgroundGradientFactor = short.Parse(spcnpconfig.Spc_NP_gradientfactor);
                    }
                }

                // Builds the background gradient colour list from four strings. If all four are
                // empty, the list is null. If both second colours are empty, there is one colour:
                // the Spc_NP first colour when set, else the general one. Otherwise there are two
                // slots, each preferring its Spc_NP string. For example, with only the general
                // first colour set, the second branch's middle case yields a one-element array
                // holding it.
                Color[] n = null;

                if (spcnpconfig.Spc_NP_ftcolor1 == "" && spcnpconfig.Spc_NP_ftcolor2 == "" && spcnpconfig.general_ftcolor1 == "" && spcnpconfig.general_ftcolor2 == "")
                {
                    n = null;
                }
                else if (spcnpconfig.general_ftcolor2 == "" && spcnpconfig.Spc_NP_ftcolor2 == "")
                {
                    if (spcnpconfig.general_ftcolor1 != "" && spcnpconfig.Spc_NP_ftcolor1 != "")
                    {
                        n = new Color[1];

                        n[0] = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_ftcolor1);
                    }
                    else if (spcnpconfig.general_ftcolor1 != "" && spcnpconfig.Spc_NP_ftcolor1 == "")
                    {
                        n = new Color[1];

                        n[0] = ColorTranslator.FromHtml(spcnpconfig.general_ftcolor1);
                    }
                    else
                    {
                        n = new Color[1];

                        n[0] = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_ftcolor1);
                    }
                }
                else
                {

                    // Reached when at least one second colour is set, so a two-colour gradient is
                    // always built here.
                    n = new Color[2];

                    if (spcnpconfig.Spc_NP_ftcolor1 == "")
                    {
                        n[0] = ColorTranslator.FromHtml(spcnpconfig.general_ftcolor1);
                    }
                    else
                    {
                        n[0] = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_ftcolor1);
                    }

                    if (spcnpconfig.Spc_NP_ftcolor2 == "")
                    {
                        n[1] = ColorTranslator.FromHtml(spcnpconfig.general_ftcolor2);
                    }
                    else
                    {
                        n[1] = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_ftcolor2);
                    }
                }
                    // Assigned even when null, which replaces any gradient colours set earlier.
                    base.m_GradientColors = n;

                // Hatch colour follows the non-empty-wins precedence with no validation.
                if (spcnpconfig.Spc_NP_hatchcolor == "")
                {
                    m_HatchColor = ColorTranslator.FromHtml(spcnpconfig.general_hatchcolor);
                }
                else
                {
                    m_HatchColor = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_hatchcolor);
                }

                // The four axis paddings each pick their own source independently, so one side can
                // come from Spc_NP while another uses the general value.
                if (spcnpconfig.Spc_NP_paddingtop == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_paddingtop, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingTop = int.Parse(spcnpconfig.general_paddingtop);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_paddingtop, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingTop = int.Parse(spcnpconfig.Spc_NP_paddingtop);
                    }
                }

                if (spcnpconfig.Spc_NP_paddingbottom == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_paddingbottom, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingBottom = int.Parse(spcnpconfig.general_paddingbottom);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_paddingbottom, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingBottom = int.Parse(spcnpconfig.Spc_NP_paddingbottom);
                    }
                }

                if (spcnpconfig.Spc_NP_paddingleft == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_paddingleft, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingLeft = int.Parse(spcnpconfig.general_paddingleft);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_paddingleft, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingLeft = int.Parse(spcnpconfig.Spc_NP_paddingleft);
                    }
                }

                if (spcnpconfig.Spc_NP_paddingright == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_paddingright, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingRight = int.Parse(spcnpconfig.general_paddingright);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_paddingright, ValidationDataType.Integer))
                    {
                        m_iAxisPaddingRight = int.Parse(spcnpconfig.Spc_NP_paddingright);
                    }
                }

                // Title and tick colours, like the other colours, are converted without checks.
                if(spcnpconfig.Spc_NP_titlecolor == "")
                {
                    m_TitleColor = ColorTranslator.FromHtml(spcnpconfig.general_titlecolor);
                }
                else
                {
                    m_TitleColor = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_titlecolor);
                }

                if (spcnpconfig.Spc_NP_tickcolor == "")
                {
                    m_TickColor = ColorTranslator.FromHtml(spcnpconfig.general_tickcolor);
                }
                else
                {
                    m_TickColor = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_tickcolor);
                }

                // The title is copied as text, so an empty Spc_NP title selects the general title
                // even when that is empty too.
                if (spcnpconfig.Spc_NP_title == "")
                {
                    m_strTitle = spcnpconfig.general_title;
                }
                else
                {
                    m_strTitle = spcnpconfig.Spc_NP_title;
                }

                // The setting must first pass the integer check, and then only the exact string
                // "1" turns the flag on. For example, "01" or "2" set it to false, and a
                // non-numeric value leaves it unchanged.
                if (spcnpconfig.Spc_NP_mode_range == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_mode_range, ValidationDataType.Integer))
                    {
                        if (spcnpconfig.general_mode_range == "1")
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
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_mode_range, ValidationDataType.Integer))
                    {
                        if (spcnpconfig.Spc_NP_mode_range == "1")
                        {
                            m_SetGraphGroundRange = true;
                        }
                        else
                        {
                            m_SetGraphGroundRange = false;
                        }
                    }
                }

                // Axis label colours are independent of the tick and title colours set above.
                if (spcnpconfig.Spc_NP_xaxislabelcolor == "")
                {
                    m_XAxisLabelColor = ColorTranslator.FromHtml(spcnpconfig.general_xaxislabelcolor);
                }
                else
                {
                    m_XAxisLabelColor = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_xaxislabelcolor);
                }

                if (spcnpconfig.Spc_NP_yaxislabelcolor == "")
                {
                    m_YAxisLabelColor = ColorTranslator.FromHtml(spcnpconfig.general_yaxislabelcolor);
                }
                else
                {
                    m_YAxisLabelColor = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_yaxislabelcolor);
                }

                // Digit count for Y axis labels, applied only when the chosen string is an
                // integer.
                if (spcnpconfig.Spc_NP_yaxislabelNumdigitLeft == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_yaxislabelNumdigitLeft, ValidationDataType.Integer))
                    {
                        m_YAxisLabelNumDigitLeft = int.Parse(spcnpconfig.general_yaxislabelNumdigitLeft);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_yaxislabelNumdigitLeft, ValidationDataType.Integer))
                    {
                        m_YAxisLabelNumDigitLeft = int.Parse(spcnpconfig.Spc_NP_yaxislabelNumdigitLeft);
                    }
                }

                // A valid size also rebuilds the title font as bold Arial in pixel units. An
                // invalid size leaves both the size and the existing font untouched.
                if (spcnpconfig.Spc_NP_titlesize == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_titlesize, ValidationDataType.Integer))
                    {
                        m_TitleFontSize = int.Parse(spcnpconfig.general_titlesize);
                        m_TitleFont = new Font("Arial", (float)m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_titlesize, ValidationDataType.Integer))
                    {
                        m_TitleFontSize = int.Parse(spcnpconfig.Spc_NP_titlesize);
                        m_TitleFont = new Font("Arial", (float)m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }

                // X axis label size and font are rebuilt together, in the same way as the title
                // font.
                if (spcnpconfig.Spc_NP_xaxislabelsize == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_xaxislabelsize, ValidationDataType.Integer))
                    {
                        m_XAxisLabelSize = int.Parse(spcnpconfig.general_xaxislabelsize);
                        m_XAxisLabelFont = new Font("Arial", (float)m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_xaxislabelsize, ValidationDataType.Integer))
                    {
                        m_XAxisLabelSize = int.Parse(spcnpconfig.Spc_NP_xaxislabelsize);
                        m_XAxisLabelFont = new Font("Arial", (float)m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }

                // Y axis label size and font are rebuilt together, in the same way as the title
                // font.
                if (spcnpconfig.Spc_NP_yaxislabelsize == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_yaxislabelsize, ValidationDataType.Integer))
                    {
                        m_YAxisLabelSize = int.Parse(spcnpconfig.general_yaxislabelsize);
                        m_YAxisLabelFont = new Font("Arial", (float)m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_yaxislabelsize, ValidationDataType.Integer))
                    {
                        m_YAxisLabelSize = int.Parse(spcnpconfig.Spc_NP_yaxislabelsize);
                        m_YAxisLabelFont = new Font("Arial", (float)m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }

                // Parsed as an integer before being stored.
                if (spcnpconfig.Spc_NP_TitlePaddingFromTop == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_TitlePaddingFromTop, ValidationDataType.Integer))
                    {
                        m_dTitlePaddingFromTop = int.Parse(spcnpconfig.general_TitlePaddingFromTop);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_TitlePaddingFromTop, ValidationDataType.Integer))
                    {
                        m_dTitlePaddingFromTop = int.Parse(spcnpconfig.Spc_NP_TitlePaddingFromTop);
                    }
                }

                // Unlike the range flag, the value is compared numerically after parsing. For
                // example, "01" turns the border on here, "0" or "5" turn it off, and a
                // non-numeric value leaves it unchanged.
                if (spcnpconfig.Spc_NP_HasBorder == "")
                {
                    if(BaseCompareValidator.CanConvert(spcnpconfig.general_HasBorder,ValidationDataType.Integer))
                    {
                        if (int.Parse(spcnpconfig.general_HasBorder) == 1)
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
                    if(BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_HasBorder,ValidationDataType.Integer))
                    {
                        if (int.Parse(spcnpconfig.Spc_NP_HasBorder) == 1)
                        {
                            m_bHasBorder = true;
                        }
                        else
                        {
                            m_bHasBorder = false;
                        }
                    }
                }

                // Border colour follows the same precedence as the other colours, with no
                // validation.
                if (spcnpconfig.Spc_NP_BorderColor == "")
                {
                    m_BorderColor = ColorTranslator.FromHtml(spcnpconfig.general_BorderColor);
                }
                else
                {
                    m_BorderColor = ColorTranslator.FromHtml(spcnpconfig.Spc_NP_BorderColor);
                }

                // Border thickness is applied only when the chosen string is an integer.
                if (spcnpconfig.Spc_NP_BorderSize == "")
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.general_BorderSize, ValidationDataType.Integer))
                    {
                        m_BorderSize = int.Parse(spcnpconfig.general_BorderSize);
                    }
                }
                else
                {
                    if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_BorderSize, ValidationDataType.Integer))
                    {
                        m_BorderSize = int.Parse(spcnpconfig.Spc_NP_BorderSize);
                    }
                }



                // now set the values for the actual graph, which are not background or else
                // the data
                // this will be the colors that are important



                // Spc_NP_DataLine_Color;
                m_Spc_NP_DataLine_Color =  ColorTranslator.FromHtml( spcnpconfig.Spc_NP_DataLine_Color );
                // Spc_NP_UCL_LCL_Color;
                m_Spc_NP_UCL_LCL_Color =  ColorTranslator.FromHtml( spcnpconfig.Spc_NP_UCL_LCL_Color );
                // Spc_NP_CL_Color;
                m_Spc_NP_CL_Color =  ColorTranslator.FromHtml( spcnpconfig.Spc_NP_CL_Color );
                // Spc_NP_LineWidth;
                if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_LineWidth, ValidationDataType.Integer))
                {
                    // The chart-line settings have no general fallback. The three colours just
                    // above are always converted from their Spc_NP strings. The width here, and
                    // the dot shape and size below, keep their current values when their strings
                    // are not integers.
                    m_Spc_NP_LineWidth = int.Parse(spcnpconfig.Spc_NP_LineWidth);
                }


                    // Spc_NP_LineDot_Color;
                m_Spc_NP_LineDot_Color =  ColorTranslator.FromHtml( spcnpconfig.Spc_NP_LineDot_Color );

                // Any integer is stored. Its meaning is left to DrawLineDot.
                if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_LineDot_shape, ValidationDataType.Integer))
                {
                    m_Spc_NP_LineDot_shape = int.Parse(spcnpconfig.Spc_NP_LineDot_shape);
                }

                // The dot size is applied only when it parses as an integer.
                if (BaseCompareValidator.CanConvert(spcnpconfig.Spc_NP_LineDot_Size, ValidationDataType.Integer))
                {
                        m_Spc_NP_LineDot_Size = int.Parse(spcnpconfig.Spc_NP_LineDot_Size);
                }


                // True means the settings were read, even if some numeric values were skipped
                // because they did not parse.
                return true;
            }
            else
            {
                // A failed read leaves every field with its previous value.
                return false;
            }
        }
	}
}
