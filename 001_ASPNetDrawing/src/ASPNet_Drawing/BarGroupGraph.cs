/*
 * Draws grouped bar charts onto a GDI+ surface inherited from Graph, using data read from an XML
 * document. ProcessChartData turns every chartdataisland node into a group title and a list of
 * GraphDataObject values, and fills the legend and color collections and the X and Y minimum and
 * maximum as it goes. DrawGraphAxis then runs span, axis location, label location, axis lines and
 * axis labels in that order, and stops at the first step that returns false. Bar sizing is kept in
 * shared fields: CalculateBarWidth derives a slot width and a drawn width from an axis span, and
 * CalculateBarHeightScale converts Y units to pixels along the bar direction. Tickers, diagonal or
 * horizontal ticker text, and vertical or horizontal legends are drawn by helpers that set up and
 * dispose their own GDI+ pens and brushes.
 */
using System;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;

namespace ASPNet_Drawing
{
	#region BarGroupGraph Class

	public class BarGroupGraph : Graph
	{
		#region private/protected class level variables declaration

            /// <summary>
            /// Selects the bar orientation; it decides which axis span sets bar width and which
            /// sets bar length, and which axis and quadrant rules apply.
            /// </summary>
            protected Alignment m_GraphAlignment;
            /// <summary>
            /// Width in pixels of one bar slot along the category axis, before the 15 percent gap
            /// is taken out.
            /// </summary>
            protected double m_dEqualBarWidth;
            /// <summary>
            /// Width actually filled for a bar; CalculateBarWidth sets it to 0.85 of
            /// m_dEqualBarWidth so neighbouring bars keep a gap.
            /// </summary>
            protected double m_dDrawBarWidth;
            /// <summary>
            /// Pixels per Y data unit along the bar-length axis, set by CalculateBarHeightScale.
            /// </summary>
            protected double m_dBarHeightScale;
			/// <summary>
			/// Set to the chartdata count of each island as it is parsed, so after ProcessChartData
			/// it holds the count of the last island that had a chartdata list.
			/// </summary>
			protected int m_iTotalBarCount;
			
		#endregion
        #region public/private methods and functions

            /// <summary>
            /// Defaults are horizontal bars with a vertical legend placed to the right of the plot;
            /// callers can change the orientation through GraphAlignment before drawing.
            /// </summary>
            public BarGroupGraph()
            {
                m_dDrawBarWidth = 0;
                m_dEqualBarWidth = 0;
                m_iTotalBarCount = 0;
                m_GraphAlignment = Alignment.Horizontal;
                m_LegendOutsidePosition = OutsidePositionType.Right;
                m_LegendAlignment = LegendAlignmentType.Vertical;
            }

            public Alignment GraphAlignment
            {
                get 
                {
                    return this.m_GraphAlignment;
                }
                set
                {
                    this.m_GraphAlignment = value;
                }
            }

            /// <summary>
            /// Returns false when there is no XML document and StringData is false, when the
            /// document has no chartdataisland nodes, or when any exception occurs while reading.
            /// With StringData true and no document, the DocumentElement access throws and the
            /// catch returns false.
            /// </summary>
            protected override bool ProcessChartData(bool StringData)
            {
                if (( this.m_obGraphData == null ) && ( !StringData )) 
                { 
                    System.Diagnostics.Trace.WriteLine("Null XML document provided");

                    return false;
                }
                else
                {
                    string strLegend = "";
                    string strColor = "";
                    string strTitle = "";

                    try
                    {
                        // The //chartdataisland XPath matches islands at any depth under the root,
                        // in document order.
                        XmlElement xelExample = this.m_obGraphData.DocumentElement;

                        // get the data island node list

                        this.m_obDataIslandNodes = xelExample.SelectNodes("//chartdataisland");
                        this.m_iNumberOfDataIslands = this.m_obDataIslandNodes.Count;

                        if (this.m_iNumberOfDataIslands==0)
                        {
                            System.Diagnostics.Trace.WriteLine("There is no data in the xml document.");
                            return false;
                        }


                        // There could be multiple data islands in the xml document, hence a collection to hold all the objects
                        this.m_obIslandList = new ArrayList(this.m_iNumberOfDataIslands);

                        // initialize the group bar title list
                        this.InitializeGroupBarTitleCollection();
                        // These two lists are created once, outside the island loop, so the min
                        // and max computed below always span every island read so far and not just
                        // the current one.
                        ArrayList obXList = new ArrayList ();
                        ArrayList obYList = new ArrayList ();

                        // loop through each of the data island nodes
                        for (int i=0;i<this.m_iNumberOfDataIslands;i++)
                        {
                            // get the current data island node 
                            XmlNode xnCurrent = this.m_obDataIslandNodes[i];

                            // Each island must carry a title attribute; if it is missing, the
                            // indexer returns null, the InnerText access throws, and the whole
                            // parse returns false.
                            strTitle = xnCurrent.Attributes["title"].InnerText;

                            //add the group bar title to the array
                            this.AddGroupBarTitleToCollection(strTitle);

                            if (xnCurrent != null)
                            {
                                // get the list of chartdata nodes

                                XmlNodeList xnlDataList = xnCurrent.SelectNodes("chartdata");

                                if (xnlDataList!=null)
                                {
									// Both the local count and m_iTotalBarCount take this island's
									// chartdata count, so each island overwrites the value left by
									// the one before.
									int iNumbeOfChartData = m_iTotalBarCount = xnlDataList.Count;

                                    // initialize legends and the colors for each data items collection
                                    this.m_sLegendCount = (short)iNumbeOfChartData;

                                    this.InitializeLegendsCollection();
                                    this.InitializeColorsCollection();

                                    if (iNumbeOfChartData>0)
                                    {
                                        ArrayList obList = new ArrayList(iNumbeOfChartData);

                                        // loop through all the chartdata elements within each data island element

                                        for (int j=0;j<iNumbeOfChartData;j++)
                                        {
                                            // create a graph data object to hold the x,y,color value

                                            XmlNode xnListItem = xnlDataList[j];

                                            if (xnListItem!=null)
                                            {
                                                GraphDataObject obGraphData = new GraphDataObject();

                                                // Every chartdata element needs x, y and color
                                                // children and a legend attribute on x; a missing
                                                // child, a missing attribute or non-numeric text
                                                // throws, and the catch makes the parse return
                                                // false.
                                                obGraphData.X = Convert.ToDouble(xnListItem["x"].InnerText);
                                                obGraphData.Y = Convert.ToDouble(xnListItem["y"].InnerText);

                                                strLegend = xnListItem["x"].Attributes["legend"].Value;

                                                // the legends from the x elements are added to the list
                                                // to show up as the legends in the chart

                                                this.AddLegendTextToCollection(strLegend);

                                                // The Y value is added through a second overload, so
                                                // each data point supplies both a legend label and a
                                                // legend value.
                                                this.AddLegendTextToCollection( obGraphData.Y);

                                                strColor = xnListItem["color"].InnerText;
                                                obGraphData.Color = strColor;
                                                this.AddColorTextToCollection(strColor);

                                                obList.Add(obGraphData);

                                                obXList.Add (obGraphData.X);
                                                obYList.Add (obGraphData.Y);
                                            }
                                        }

                                        // set the min-max values
                                        this.GetMinMax(obXList, ref m_dMinXValue, ref m_dMaxXValue);
                                        this.GetMinMax(obYList, ref m_dMinYValue, ref m_dMaxYValue);

                                        // add the list of GraphDataObject to the data island list
                                        this.m_obIslandList.Add(obList);
                                    }
                                }
                            }
                        }//for - all data islands

                        if (this.HasLegends)
                        {
                            // The legend rectangle is sized only when legends are enabled, and
                            // only after all islands are read.
                            this.CalculateLegendsRectangle(this.m_sLegendCount);
                        }
                    }
                    catch (Exception excep)
                    {
                        System.Diagnostics.Trace.WriteLine(excep.Message);

                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Location here is simply the inherited axis calculation; a false result stops
            /// DrawGraphAxis before anything is drawn.
            /// </summary>
            protected override bool CalculateAxisLocation()
            {
                if (!CalculateAxis())
                    return false;

                return true;
            }

            protected override bool CalculateAxis()
            {
                return base.CalculateAxis();
            }


            /// <summary>
            /// Picks the axis renderer for the current orientation; vertical alignment uses
            /// DrawAxisForVerticalAlignment, which returns true without drawing anything.
            /// </summary>
            protected override bool DrawAxisLines()
            {
                bool bRetValue = false;


                if (this.GraphAlignment == Alignment.Vertical)
                {
                    bRetValue = DrawAxisForVerticalAlignment();
                }
                else
                {
                    bRetValue = DrawAxisForHorizontalAlignment();
                }

                return bRetValue;
            }

            /// <summary>
            /// The order matters: axis lines need the span and location, and DrawAxisLabels draws
            /// at the positions that CalculateAxisLabelLocations stored, so each step relies on the
            /// fields set by the steps before it.
            /// </summary>
            protected override bool DrawGraphAxis()
            {
                if (!CalculateAxisSpan())
                    return false;

                if (!CalculateAxisLocation())
                    return false;

                if (!CalculateAxisLabelLocations())
                    return false;

                if (!DrawAxisLines())
                    return false;

                if (!DrawAxisLabels())
                    return false;

                return true;
                
            }

            /// <summary>
            /// Linear scan that starts from the first element; a null or empty array returns 0. For
            /// example, {3, 7, 5} returns 7.
            /// </summary>
            private float GetMaxValue(float[] Invalue)
            {
                float MaxVal=0;

                if (Invalue!=null)
                {
                    for (int i=0;i<Invalue.Length;i++)
                    {
                        if (i==0)
                        {
                            MaxVal = Invalue[0];
                        }
                        else
                        {
                            if (MaxVal < Invalue[i])
                            {
                                MaxVal = Invalue[i];
                            }
                        }

                    }
                }

                return MaxVal;
            }

            /// <summary>
            /// Mirror of GetMaxValue; a null or empty array returns 0, and {3, 7, 5} returns 3.
            /// </summary>
            private float GetMinValue(float[] Invalue)
            {
                float MinVal=0;

                if (Invalue!=null)
                {
                    for (int i=0;i<Invalue.Length;i++)
                    {
                        if (i==0)
                        {
                            MinVal = Invalue[0];
                        }
                        else
                        {
                            if (MinVal > Invalue[i])
                            {
                                MinVal = Invalue[i];
                            }
                        }

                    }
                }

                return MinVal;
            }

            /// <summary>
            /// Vertical bars are laid out along the Y axis, so the Y span is shared among them;
            /// horizontal alignment uses the X span. For example, a span of 400 and 5 bars give a
            /// slot width of 80 and a drawn width of 68. If the division throws, both widths are
            /// reset to 0 and the method returns false.
            /// </summary>
            protected virtual bool CalculateBarWidth( int barCount)
            {
                try
                {
                    if (this.GraphAlignment == Alignment.Vertical)
                    {
                        m_dEqualBarWidth = this.m_iYAxisSpan/barCount;
                        m_dDrawBarWidth = this.m_iYAxisSpan/barCount;
                    }
                    else 
                    {
                        m_dEqualBarWidth = this.m_iXAxisSpan/barCount;
                        m_dDrawBarWidth = this.m_iXAxisSpan/barCount;
                    }

                    // Overwrites the drawn width assigned just above with 85 percent of the slot
                    // width, leaving a 15 percent gap between adjacent bars.
                    m_dDrawBarWidth = 0.85* m_dEqualBarWidth;
                }
                catch (Exception ex)
                {
                    m_dDrawBarWidth = 0;
                    m_dEqualBarWidth = 0;

                    System.Diagnostics.Trace.WriteLine(ex.Message);

                    return false;
                }

                return true;
            }
        
			/// <summary>
			/// Takes the gaps between groups off the span first, then splits the rest evenly over
			/// every bar in every group. For example, span 410, spacing 10, 3 groups of 5 bars:
			/// (410 - 20) / 15 = 26 pixels per slot and 22.1 drawn. On any exception both widths
			/// become 0 and it returns false.
			/// </summary>
			protected virtual bool CalculateBarWidth( int barCount, int barCountGroupBar)
			{
				try
				{
					if (this.GraphAlignment == Alignment.Vertical)
					{
						m_dEqualBarWidth = (this.m_iYAxisSpan - (this.m_sGroupBarSpacing * (barCountGroupBar - 1)))/(barCount * barCountGroupBar);
						m_dDrawBarWidth  = (this.m_iYAxisSpan - (this.m_sGroupBarSpacing * (barCountGroupBar - 1)))/(barCount * barCountGroupBar);
					}
					else 
					{
						m_dEqualBarWidth = (this.m_iXAxisSpan - (this.m_sGroupBarSpacing * (barCountGroupBar - 1)))/(barCount * barCountGroupBar);
						m_dDrawBarWidth  = (this.m_iXAxisSpan - (this.m_sGroupBarSpacing * (barCountGroupBar - 1)))/(barCount * barCountGroupBar);
					}

					m_dDrawBarWidth = 0.85 * m_dEqualBarWidth;
				}
				catch (Exception ex)
				{
					m_dDrawBarWidth  = 0;
					m_dEqualBarWidth = 0;

					System.Diagnostics.Trace.WriteLine(ex.Message);

					return false;
				}

				return true;
			}
        
			/// <summary>
			/// Bar length runs along X for vertical alignment and along Y otherwise, so that axis
			/// span is divided by the Y data range. For example, a span of 300 over Y values 0 to
			/// 50 gives 6 pixels per unit. The division is done in double, so equal MaxYValue and
			/// MinYValue give infinity or NaN instead of an exception; the method always returns
			/// true.
			/// </summary>
			protected virtual bool CalculateBarHeightScale()
            {
                if (GraphAlignment == Alignment.Vertical)
                {
                    this.m_dBarHeightScale = (double)this.m_iXAxisSpan / (double)(this.MaxYValue - this.MinYValue);
                }
                else
                {
                    this.m_dBarHeightScale = (double)this.m_iYAxisSpan / (double)(this.MaxYValue - this.MinYValue);
                }

                return true;
            }
        

            /// <summary>
            /// Fills an axis-aligned rectangle as a four-point polygon, with a gradient brush when
            /// UseGradientColors is set and a solid brush otherwise. For example, (10, 20) with
            /// width 30 and height 40 gives corners (10,20), (40,20), (40,60), (10,60). The brush
            /// is disposed in finally, and the return value is false only if building or filling
            /// the shape throws.
            /// </summary>
            protected virtual bool DrawBar(Graphics obGraphics, int iLeftX, int iLeftY, float iWidth, float iHeight, double dThickness, Color faceColor) 
            {
                Brush obFillBrush=null;
                PointF[] allCornerPoints=null;

                try
                {
                    if (this.UseGradientColors)
                    {
                        // The gradient rectangle truncates width and height to int; the polygon
                        // below keeps the float sizes.
                        Rectangle gradientRect = new Rectangle();

                        gradientRect.X = iLeftX;
                        gradientRect.Y = iLeftY;
                        gradientRect.Width = (int)iWidth;
                        gradientRect.Height = (int)iHeight;

                        obFillBrush = GetLinearGradientBrush(gradientRect, faceColor,100,LinearGradientMode.Horizontal);
                    }
                    else
                    {
                        obFillBrush = new SolidBrush(faceColor);
                    }

                    allCornerPoints = new PointF[4];


                    allCornerPoints[0].X = iLeftX;	

                    allCornerPoints[0].Y = iLeftY;

                    allCornerPoints[1].X = allCornerPoints[0].X + iWidth;

                    allCornerPoints[1].Y = allCornerPoints[0].Y;

                    allCornerPoints[2].X = allCornerPoints[1].X;

                    allCornerPoints[2].Y = allCornerPoints[1].Y + iHeight;

                    allCornerPoints[3].X = allCornerPoints[2].X - iWidth;

                    allCornerPoints[3].Y = allCornerPoints[2].Y;

                    // Every bar drawn writes its corner points to the trace output.
                    System.Diagnostics.Trace.WriteLine(
                        allCornerPoints[0].ToString()
                        + ","
                        + allCornerPoints[1].ToString()
                        + ","
                        + allCornerPoints[2].ToString()
                        + ","
                        + allCornerPoints[3].ToString()
                        );


                    obGraphics.FillPolygon(obFillBrush,allCornerPoints);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);

                    return false;
                }
                finally
                {
                    if (obFillBrush!=null)
                        obFillBrush.Dispose();

                    obFillBrush = null;
                }
                return true;
            }

            /// <summary>
            /// After the base class picks the quadrant, vertical alignment changes Quad14 to
            /// Quad12; every other quadrant value is left unchanged.
            /// </summary>
            protected override bool CalculateQudarantToShow()
            {
                base.CalculateQudarantToShow();

                if (GraphAlignment == Alignment.Vertical)
                {
					switch (m_QuadrantToShow)
					{
						case QuadrantType.Quad14:		
							m_QuadrantToShow	=	QuadrantType.Quad12;
							break;
					}
                }

                return true;
            }

            /// <summary>
            /// Grid lines and Y tick labels are drawn only when grid lines are enabled and the tick
            /// spacing is positive, which also prevents a division by zero. The axis frame is then
            /// drawn in black.
            /// </summary>
            protected virtual bool DrawAxisForHorizontalAlignment()
            {
                Pen obAxisPen = null;
                Pen obGridLinePen = null;

                PointF ptCenter;
                PointF ptOrigin;

                try
                {
                    if (m_bHasGridLines && m_iYTickSpacing > 0)
                    {
                        // Tick count is the Y range divided by the spacing, truncated. For
                        // example, range 0 to 100, spacing 20 and Y span 400 give 5 ticks at a
                        // scale of 4 pixels per unit, and the loop draws 6 lines (i = 0 to 5)
                        // spaced 80 pixels apart, labelled 0, 20, 40, 60, 80 and 100.
                        int iTickerNumber = (int)((m_iMaxYVal-m_iMinYVal)/m_iYTickSpacing);
                        float fTickerScale = m_iYAxisSpan/(float)(m_iMaxYVal-m_iMinYVal);


                        SizeF sizeText;

                        string strTicker ="";

                        ptCenter = new PointF();

                        ptOrigin = new PointF();

                        obGridLinePen = new Pen(m_GridColor);

                        for (int i=0;i<=iTickerNumber;i++)
                        {
                            ptCenter.X = (float)this.m_ChartAxis.X1.X;
                            ptOrigin.X = ptCenter.X+m_iXAxisSpan;

                            // Lines are drawn upward from the bottom of the Y axis, because GDI+ Y
                            // grows downward.
                            ptCenter.Y = this.m_ChartAxis.Y2.Y-i*(float)(m_iYTickSpacing*fTickerScale);
                            ptOrigin.Y = ptCenter.Y;

                            m_obGraphics.DrawLine(obGridLinePen,ptCenter,ptOrigin);
                            strTicker = (m_iMinYVal + i*m_iYTickSpacing).ToString();


                            sizeText = m_obGraphics.MeasureString(strTicker,m_YTickFont);

                            // Shifts the label left by its measured width plus 2 pixels so it ends
                            // just left of the axis.
                            ptCenter.X = ptCenter.X-(sizeText.Width+2);
                            m_obGraphics.DrawString(strTicker,m_YTickFont,new SolidBrush(m_TitleColor),ptCenter);


                        }
                    }

                    ptCenter = new PointF();
                    ptCenter.X = this.m_ChartAxis.X2.X;
                    ptCenter.Y = this.m_ChartAxis.Y1.Y;


                    obAxisPen = new Pen(new SolidBrush(Color.Black));

                    // Draws the X axis, a line from the X axis end up to the top level, the Y
                    // axis, and a line across the top; the second and fourth lines both end at
                    // (X2.X, Y1.Y).
                    m_obGraphics.DrawLine(obAxisPen,m_ChartAxis.X1,m_ChartAxis.X2);
                    m_obGraphics.DrawLine(obAxisPen,m_ChartAxis.X2,ptCenter);
                    m_obGraphics.DrawLine(obAxisPen,m_ChartAxis.Y2,m_ChartAxis.Y1);

                    
                    ptOrigin = new PointF();
                    ptOrigin.X = this.m_ChartAxis.X2.X;
                    ptOrigin.Y = this.m_ChartAxis.Y1.Y;
                    m_obGraphics.DrawLine(obAxisPen,(PointF)m_ChartAxis.Y1,ptOrigin);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    return false;
                }
                finally
                {
                    if (obAxisPen!=null)
                        obAxisPen.Dispose();
                }

                return true;

            }

            protected virtual bool DrawAxisForVerticalAlignment()
            {
                return true;
            }

            /// <summary>
            /// The two data-drawing hooks return false and draw nothing here.
            /// </summary>
            protected virtual bool DrawDataForVerticalAlignment()
            {
                return false;
            }

            protected virtual bool DrawDataForHorizontalAlignment()
            {
                return false;

            }

            /// <summary>
            /// Any legend alignment other than Horizontal or Vertical returns false.
            /// </summary>
            protected override bool DrawLegends()
            {
                switch (LegendAlignment)
                {
                    case LegendAlignmentType.Horizontal:
                        return DrawHorizontalLegends();
                    case LegendAlignmentType.Vertical:
                        return DrawVerticalLegends();
                }

                return false;
            }

            /// <summary>
            /// Switches ticker text to diagonal when group titles would not fit flat, and never
            /// switches it back. Horizontal bars test the total title width against 90 percent of
            /// the X span (450 pixels for a span of 500); vertical bars test the widest title
            /// against the left padding.
            /// </summary>
            protected override void CalculateTickerTextDirection()
            {
                switch (this.GraphAlignment)
                {
                    case Alignment.Horizontal:
                        if (this.m_fTotalGroupBarTitleWidth > this.m_iXAxisSpan*0.90f)
                        {
                            this.m_TickerTextDirection = TextDirectionType.Diagonal;
                        }
                        break;

                    case Alignment.Vertical:
                        if (this.m_fMaxGroupBarTitleWidth > this.AxisPaddingLeft)
                        {
                            this.m_TickerTextDirection = TextDirectionType.Diagonal;
                        }
                        break;
                }           
            }

            /// <summary>
            /// Draws only the tick line; the legend text and direction parameters are not used
            /// here. Horizontal alignment draws a downward tick at the bar's right edge, and
            /// vertical alignment draws a leftward tick at the bar's vertical middle. It returns
            /// true even if drawing throws.
            /// </summary>
            protected bool DrawChartTicker(System.Drawing.Graphics obGraphics, double ptX, double ptY, double dWidth, double dHeight, short sLength, string strLegend, TextDirectionType direction, Alignment align,System.Drawing.Color color)
            {
                Pen obPen=null;
                SolidBrush obBrush=null;
                PointF ptPoint1 = new PointF();
                PointF ptPoint2 = new PointF();

                try
                {
                    obBrush = new SolidBrush(color);
                    obPen = new Pen(obBrush);

                    switch (align)
                    {
                        case Alignment.Horizontal:
                            ptPoint1.X = (float)(ptX + dWidth);
                            ptPoint2.X = ptPoint1.X;

                            ptPoint1.Y = (float)ptY;
                            ptPoint2.Y = ptPoint1.Y + sLength;

                            // draw a short vertical line as ticker below the bar
                            obGraphics.DrawLine(obPen,ptPoint1,ptPoint2);


                            break;
                        case Alignment.Vertical:
                            
                            ptPoint1.X = (float)ptX;
                            ptPoint2.X = ptPoint1.X - sLength;

                            ptPoint1.Y = (float)(ptY + dHeight/2);
                            ptPoint2.Y = ptPoint1.Y;

                            obGraphics.DrawLine(obPen,ptPoint1,ptPoint2);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
                finally
                {
                    if (obPen != null)
                    {
                        obPen.Dispose();
                    }

                    if (obBrush != null)
                    {
                        obBrush.Dispose();
                    }
                }

                return true;
            }

            #region ticker for Horizintal axis
            /// <summary>
            /// Same tick geometry as DrawChartTicker for horizontal bars, but the vertical case
            /// draws the tick at ptY instead of the bar's middle, and then draws the label at the
            /// outer end of the tick (ptPoint2), flat or at 45 degrees, using the X tick font and
            /// tick color.
            /// </summary>
            protected bool DrawLeftVerticalChartTicker(System.Drawing.Graphics obGraphics, double ptX, double ptY, double dWidth, double dHeight, short sLength, string strLegend, TextDirectionType direction, Alignment align,System.Drawing.Color color)
            {
                Pen obPen=null;
                SolidBrush obBrush=null;
                PointF ptPoint1 = new PointF();
                PointF ptPoint2 = new PointF();

                try
                {
                    obBrush = new SolidBrush(color);
                    obPen = new Pen(obBrush);

                    switch (align)
                    {
                        case Alignment.Horizontal:
                            ptPoint1.X = (float)(ptX + dWidth);
                            ptPoint2.X = ptPoint1.X;

                            ptPoint1.Y = (float)ptY;
                            ptPoint2.Y = ptPoint1.Y + sLength;

                            
                            obGraphics.DrawLine(obPen,ptPoint1,ptPoint2);


                            break;
                        case Alignment.Vertical:


                            ptPoint1.X = (float)ptX ;
                            ptPoint1.Y = (float)ptY ;

                            ptPoint2.X = ptPoint1.X - sLength;
                            ptPoint2.Y = ptPoint1.Y ;

                            obGraphics.DrawLine(obPen,ptPoint1,ptPoint2);
            
                            break;
                    }

                    switch (direction)
                    {
                        case TextDirectionType.Horizontal:
                            DrawHorizontalTickerText(obGraphics,strLegend,ptPoint2,m_XTickFont,m_TickColor, align);
                            break;
                        case TextDirectionType.Diagonal:
                            DrawDiagonalTickerText(obGraphics,strLegend,ptPoint2, m_XTickFont, m_TickColor, align);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
                finally
                {
                    if (obPen != null)
                    {
                        obPen.Dispose();
                    }

                    if (obBrush != null)
                    {
                        obBrush.Dispose();
                    }
                }

                return true;
            }
            //this function is for horizontal and vertical axis.
            #endregion		
            #region ticker for Vertical axis
            protected bool DrawRightVerticalChartTicker(System.Drawing.Graphics obGraphics, double ptX, double ptY, double dWidth, double dHeight, short sLength, string strLegend, TextDirectionType direction, Alignment align,System.Drawing.Color color)
            {
                // Same as the left variant, except that for vertical bars the tick starts 3 pixels
                // right of ptX, and horizontal text goes through DrawHorizontalTickerTextly, which
                // shifts the text to the right.
                Pen obPen=null;
                SolidBrush obBrush=null;
                PointF ptPoint1 = new PointF();
                PointF ptPoint2 = new PointF();

                try
                {
                    obBrush = new SolidBrush(color);
                    obPen = new Pen(obBrush);

                    switch (align)
                    {
                        case Alignment.Horizontal:
                            ptPoint1.X = (float)(ptX + dWidth);
                            ptPoint2.X = ptPoint1.X;

                            ptPoint1.Y = (float)ptY;
                            ptPoint2.Y = ptPoint1.Y + sLength;

                            // draw a short vertical line as ticker below the bar
                            obGraphics.DrawLine(obPen,ptPoint1,ptPoint2);


                            break;
                        case Alignment.Vertical:


                            ptPoint1.X = (float)ptX +3;
                            ptPoint2.X = ptPoint1.X - sLength;


                            ptPoint1.Y = (float)(ptY);
                            ptPoint2.Y = ptPoint1.Y;

                            // draw a normal line as ticker below the bar
                            obGraphics.DrawLine(obPen,ptPoint1,ptPoint2);


                            break;
                    }

                    switch (direction)
                    {
                        //Horizonatal
                        case TextDirectionType.Horizontal:
                            
                            DrawHorizontalTickerTextly(obGraphics,strLegend,ptPoint2,m_XTickFont,m_TickColor, align);
                            break;
                        //Diagonal
                        case TextDirectionType.Diagonal:
                            DrawDiagonalTickerText(obGraphics,strLegend,ptPoint2, m_XTickFont, m_TickColor, align);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
                finally
                {
                    if (obPen != null)
                    {
                        obPen.Dispose();
                    }

                    if (obBrush != null)
                    {
                        obBrush.Dispose();
                    }
                }

                return true;
            }
            #endregion
	        #region ticker text helpers
            //this function is for horizontal and vertical axis                       
            protected override void DrawHorizontalTickerText(System.Drawing.Graphics obGraphics, string strText, System.Drawing.PointF pt, System.Drawing.Font font,System.Drawing.Color color, Alignment align)
            {
                // Horizontal alignment draws at the point, moved in to 0 if it would start left of
                // the surface; vertical alignment centres the text vertically on the point and
                // uses right-to-left formatting. The text brush is created inline for each call.
                StringFormat obFormat = null;
                float strlen=0;

                try
                {
                    SizeF textSize = obGraphics.MeasureString(strText,font);
                    strlen=textSize.Width ;
                    if (align == Alignment.Horizontal)
                    {

                        if ( pt.X < 0)
                        {
                            pt.X = 0;
                        }
                    }
                    else
                    {
                        obFormat = new StringFormat();
                        obFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft ;

                        pt.Y = pt.Y - textSize.Height/2;
                    }
                    if (obFormat == null)
                    {
                        obGraphics.DrawString(strText,font,new SolidBrush(color),pt);
                    }
                    else
                    {
                        obGraphics.DrawString(strText,font,new SolidBrush(color),pt,obFormat);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }
            //this function is for horizontal and vertical axis  
            protected void DrawHorizontalTickerTextly(System.Drawing.Graphics obGraphics, string strText, System.Drawing.PointF pt, System.Drawing.Font font,System.Drawing.Color color, Alignment align)
            {
                // Horizontal alignment first centres the text on the point and clamps it at 0,
                // then both branches move it right by its width plus 6. For example, X 100 and
                // text width 40 give 80 after centring and 126 at draw time. Vertical alignment
                // centres the text vertically before the same shift.
                StringFormat obFormat = null;
                float strlen=0;

                try
                {
                    SizeF textSize = obGraphics.MeasureString(strText,font);
                    strlen=textSize.Width ;
                    if (align == Alignment.Horizontal)
                    {
                        pt.X -= (float)(strlen/2);
                        if ( pt.X < 0)
                        {
                            pt.X = 0;
                        }
                    }
                    else
                    {
                        obFormat = new StringFormat();
                        obFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft ;

                        pt.Y = pt.Y - textSize.Height/2;
                    }
                    if (obFormat == null)
                    {
                        pt.X += textSize.Width +6;
                        obGraphics.DrawString(strText,font,new SolidBrush(color),pt);
                    }
                    else
                    {
                        pt.X += textSize.Width+6;
                        obGraphics.DrawString(strText,font,new SolidBrush(color),pt,obFormat);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }

            protected override void DrawDiagonalTickerText(System.Drawing.Graphics obGraphics, string strText, System.Drawing.PointF pt, System.Drawing.Font font, System.Drawing.Color color, Alignment align)
            {
                // The container saves the transform and rendering state, so the translation,
                // rotation and antialias setting made here are undone by EndContainer in finally,
                // even if drawing throws.
                System.Drawing.Drawing2D.GraphicsContainer container =null;

                StringFormat obFormat = null;

                try
                {
                    SizeF textSize = obGraphics.MeasureString(strText,font);

                    container = obGraphics.BeginContainer();

                    // With GDI+ Y pointing down, horizontal alignment rotates +45 degrees about
                    // the tick end so the text slants down to the right. Vertical alignment moves
                    // 3 pixels left and half a line up and rotates -45 degrees with right-to-left
                    // formatting.
                    if (align == Alignment.Horizontal)
                    {

                        obGraphics.TranslateTransform(pt.X,pt.Y);
                        obGraphics.RotateTransform(45);
                    }
                    else
                    {
                        obFormat = new StringFormat();
                        obFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft ;

                        obGraphics.TranslateTransform(pt.X-3 ,pt.Y-textSize.Height/2);
                        obGraphics.RotateTransform(-45);
                    }

                    obGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    if (obFormat == null)
                    {
                        // Drawn at (-2, 0) in the rotated space, so the text starts slightly
                        // behind the anchor point along its own baseline.
                        obGraphics.DrawString(strText,font,new SolidBrush(color),new PointF(-2,0));
                    }
                    else
                    {
                        obGraphics.DrawString(strText,font,new SolidBrush(color),new PointF(-2,0),obFormat);

                    }
                }
                catch (Exception ex)
                {

                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
                finally
                {
                    if (container != null)
                    {
                        obGraphics.EndContainer(container);
                    }

                }
        
            }

            /// <summary>
            /// Horizontal extent of a text run of length diagonal laid at 45 degrees; for example,
            /// 100 gives about 70.7.
            /// </summary>
            protected float GetTextRectangleWidth(float diagonal)
            {
                float Len =0;
                try
                {
                    Len = (float)(diagonal * System.Math.Cos(System.Math.PI/4));
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }

                return Len;
            }

            /// <summary>
            /// Vertical extent of the same 45-degree run; because sin and cos are equal at 45
            /// degrees, it returns the same value as GetTextRectangleWidth.
            /// </summary>
            protected float GetTextRectangleHeight(float diagonal)
            {
                float Len =0;
                try
                {
                    Len = (float)(diagonal * System.Math.Sin(System.Math.PI/4));
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }

                return Len;
            }
			#endregion

            /// <summary>
            /// Draws the legend box and then stacks one row per legend: a colored swatch drawn
            /// through DrawBar, the legend text beside it, and, when legend values are enabled, the
            /// value in a second column. m_arrColors and the legend lists must have at least
            /// m_sLegendCount entries; otherwise indexing throws and the method returns false.
            /// </summary>
            protected override bool DrawVerticalLegends()
            {
                Pen obPen = null;
                SolidBrush obBackColorBrush = null;
                SolidBrush obColorBrush = null;

                try
                {
                    obBackColorBrush = new System.Drawing.SolidBrush(this.BackgroundColor);
                    obPen = new Pen(new SolidBrush(Color.Black));
                    obColorBrush = new System.Drawing.SolidBrush(this.m_LegendColor);

                    m_obGraphics.DrawRectangle(obPen,this.m_LegendRectangle);
                    m_obGraphics.FillRectangle(obBackColorBrush,this.m_LegendRectangle);

                    PointF ptCenter = new PointF();
                    PointF ptTextCenter = new PointF();
                    
                    // A 2-pixel inset from the box edge. The value column starts one more text
                    // spacing plus the widest legend text to the right of the legend text, so all
                    // values line up.
                    int iLeft = this.m_LegendRectangle.X +2;
                    ptCenter.X = iLeft + this.m_sLegendWidth + this.m_sLegendTextSpacing;

                    ptTextCenter.X = iLeft + this.m_sLegendWidth + this.m_sLegendTextSpacing + 
                        this.m_sLegendTextSpacing + this.m_fMaxLegendTextWidth;

                    int iTop = this.m_LegendRectangle.Y +2;
                    int iDrawTop =0;


                    for (short i=0;i<this.m_sLegendCount;i++)
                    {
                        // Rows are spaced by swatch height plus vertical spacing. For example, box
                        // Y 10, height 10 and spacing 5 place rows at 14, 29 and 44.
                        iDrawTop = iTop +i*(this.m_sLegendHeight+this.m_sVertcalLegendSpacing);
                        ptCenter.Y = iTop + i*(this.m_sLegendHeight+this.m_sVertcalLegendSpacing);
                        ptTextCenter.Y = iTop + i*(this.m_sLegendHeight+this.m_sVertcalLegendSpacing);




                        DrawBar(this.m_obGraphics, iLeft, iDrawTop, this.m_sLegendWidth, this.m_sLegendHeight, 0, (Color)this.m_arrColors[i]);

                        this.m_obGraphics.DrawString(this.m_LegendsList[i],this.m_LegendFont,obColorBrush,ptCenter);

                        // if there are more than 1 data series in the graphics, then its the legend text value that shows which colored bar belongs
                        // to which data series

                        if (this.HasLegendsTextValue)
                        {
                            this.m_obGraphics.DrawString(this.m_LegendsTextValueList[i],this.m_LegendFont,obColorBrush,ptTextCenter);
                        }
                    }
                }
                catch (Exception ex)
                {

                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    return false;
                }
                finally
                {
                    if (obPen != null)
                    {
                        obPen.Dispose();
                    }

                    if (obBackColorBrush != null)
                    {
                        obBackColorBrush.Dispose();
                    }

                    if (obColorBrush != null)
                    {
                        obColorBrush.Dispose();
                    }


                }

                return true;
            }

            /// <summary>
            /// Lays legends out in one row inside the box; only the legend text is drawn, not
            /// legend values. It returns false if any drawing or indexing throws.
            /// </summary>
            protected override bool DrawHorizontalLegends()
            {
                Pen obPen = null;
                SolidBrush obBackColorBrush = null;
                SolidBrush obColorBrush = null;

                try
                {
                    obBackColorBrush = new System.Drawing.SolidBrush(this.BackgroundColor);
                    obPen = new Pen(new SolidBrush(Color.Black));
                    obColorBrush = new System.Drawing.SolidBrush(this.m_LegendColor);

                    m_obGraphics.DrawRectangle(obPen,this.m_LegendRectangle);
                    m_obGraphics.FillRectangle(obBackColorBrush,this.m_LegendRectangle);

                    PointF ptCenter = new PointF();

                    int iLeft = this.m_LegendRectangle.X;
                    int iTop = this.m_LegendRectangle.Y+2;

                    ptCenter.X = this.m_LegendRectangle.X;

                    for (short i=0;i<this.m_sLegendCount;i++)
                    {
                        // Each item after the first starts after the previous item's text width
                        // plus a spacing, then after one swatch width plus a spacing. For example,
                        // X 0, previous text 30, swatch 10 and spacing 4 put the second item at
                        // 48.
                        if (i>0)
                        {
                            iLeft = iLeft + (int)((float)(this.m_arrLegendTextWidth[i-1])) + this.m_sLegendTextSpacing;

                            iLeft = iLeft + (this.m_sLegendWidth+this.m_sLegendTextSpacing);
                        }

                        ptCenter.Y = iTop;
                        ptCenter.X = iLeft;


                        DrawBar(m_obGraphics, iLeft, iTop, this.m_sLegendWidth, this.m_sLegendHeight, 0, (Color)this.m_arrColors[i]);

                        // The text starts one spacing past the swatch's right edge.
                        ptCenter.X += this.m_sLegendTextSpacing + this.m_sLegendWidth;

                        this.m_obGraphics.DrawString(this.m_LegendsList[i],this.m_LegendFont,obColorBrush,ptCenter);
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    return false;
                }
                finally
                {
                    if (obPen != null)
                    {
                        obPen.Dispose();

                    }

                    if (obBackColorBrush != null)
                    {
                        obBackColorBrush.Dispose();
                    }

                    if (obColorBrush != null)
                    {
                        obColorBrush.Dispose();
                    }
                }

                return true;
            }


            /// <summary>
            /// Draws each axis label only when it is enabled, at the locations stored by
            /// CalculateAxisLabelLocations earlier in DrawGraphAxis. The Y label uses vertical,
            /// right-to-left formatting so it runs along the Y axis.
            /// </summary>
            protected override bool DrawAxisLabels()
            {
                try
                {
                    if (this.HasXAxisLabel)
                    {
                        this.m_obGraphics.DrawString(this.XAxisLabel,this.XAxisLabelFont,new SolidBrush(this.XAxisLabelColor),
                            this.m_XAxisLabelLocation);
                    }

                    if (this.HasYAxisLabel)
                    {
						StringFormat obFormat = new StringFormat();
                        obFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;

						this.m_obGraphics.DrawString(this.YAxisLabel,this.YAxisLabelFont,new SolidBrush(this.YAxisLabelColor),
                            this.m_YAxisLabelLocation,obFormat);
                    }
                    
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    return false;
                }

                return true;
            }
        #endregion
	}

	#endregion
}
