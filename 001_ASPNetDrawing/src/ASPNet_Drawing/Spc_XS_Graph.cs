/*
 * Renders a statistical process control chart from an XML document onto a GDI+ surface, building
 * on the Graph base class. ProcessChartData reads each chartdataisland's limits and points, tracks
 * the data range, and widens the Y range to include each island's control limits.
 * SetDrawSystemValue then picks a rounded Y tick spacing and axis bounds, and sets the X range
 * from the point count of the first stored island. DrawGraphAxis scales data units to pixels,
 * places the axes for the chosen quadrant, and draws grid lines, ticks, Y value labels and X
 * legend labels. The first island's points supply both the X range and the X labels.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
namespace ASPNet_Drawing
{
    /// <summary>
    /// Summary description for Spc_XS_Graph.
    /// </summary>
    public class Spc_XS_Graph : Graph
    {
        /// <summary>
        /// Pixels per data unit along each axis, set by CalculateXScale and CalculateYScale before
        /// any tick position is computed.
        /// </summary>
        protected float m_fXScale;
        protected float m_fYScale;
        protected float m_fThicknessRatio;

        /// <summary>
        /// Y minimum starts at 1E+99 so the first parsed Y value or lower control limit replaces
        /// it. Grid lines are enabled overall, but both directional flags start off, so only axis
        /// lines, ticks and labels appear unless a caller turns them on.
        /// </summary>
        public Spc_XS_Graph():base()
        {
            m_fXScale 		    = 1.0F;
			m_fYScale 		    = 1.0F;
            m_fThicknessRatio   = 0.02F;
            m_iXTickSpacing     = 1;// 좌, 우 끝 여백은 주지 않는다.
            m_dMinYValue        = 1E+99;
            this.HasGridLines                   = true;
            this.HasLegends                     = false;

            this.HasGridLinesHorizontal         = false;
            this.HasGridLinesVertical           = false;
        }

        /// <summary>
        /// Divides the X axis length in pixels by the X value range. For example, a 400-pixel span
        /// over 0..20 gives 20 pixels per unit. On an exception it traces the message and returns
        /// false, and DrawGraphAxis then stops.
        /// </summary>
        protected bool CalculateXScale()
        {
			try
			{
                m_fXScale = m_iXAxisSpan / (float)(m_iMaxXVal - m_iMinXVal);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
        }
		
		
		/// <summary>
		/// Same calculation for Y, for example a 300-pixel span over 40..100 gives 5 pixels per
		/// unit. Its result converts every Y tick offset in DrawAxisLines.
		/// </summary>
		protected bool CalculateYScale()
		{
			try
			{
				m_fYScale = m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}
        /// <summary>
        /// Returns false when no document is set, when it has no chartdataisland elements, or when
        /// parsing fails. Any missing attribute or child element raises a NullReferenceException,
        /// and the catch turns that into false.
        /// </summary>
        protected override bool ProcessChartData(bool StringData)
        {
			if(m_obGraphData == null)
			{
                System.Diagnostics.Trace.WriteLine("Null XML document provided");
				return false;
			}

			try
			{
                string sGroupTitle;
                int iGroupShapeNo;
                float fIndicatorSize, fGroupUsl, fGroupCl, fGroupLsl;

                XmlElement oRootNode            = m_obGraphData.DocumentElement;
                // The "//" XPath matches islands at any depth, not only direct children of the
                // root.
                m_obDataIslandNodes      = oRootNode.SelectNodes("//chartdataisland");
                m_iNumberOfDataIslands   = m_obDataIslandNodes.Count;
                m_sLegendCount           = (short)m_iNumberOfDataIslands;
                if( m_iNumberOfDataIslands == 0 )
                {
                    System.Diagnostics.Trace.WriteLine("There is no data in the xml document.");
                    return false;
                }

				m_obIslandList			 = new ArrayList(m_iNumberOfDataIslands);
				InitializeGroupTitleCollection();
                for(int i=0;i<m_iNumberOfDataIslands;i++)
                {
                    XmlNode currentIsland = m_obDataIslandNodes[i];
                    sGroupTitle           = currentIsland.Attributes["title"].InnerText;
                    iGroupShapeNo         = int.Parse(currentIsland.Attributes["shape"].InnerText);
                    fIndicatorSize        = float.Parse(currentIsland.Attributes["size"].InnerText);
                    fGroupUsl             = float.Parse(currentIsland.Attributes["ucl"].InnerText);
                    fGroupCl              = float.Parse(currentIsland.Attributes["cl"].InnerText);
                    fGroupLsl             = float.Parse(currentIsland.Attributes["lcl"].InnerText);
					// Each island's title, shape number, marker size and upper, centre and lower
					// control limits are registered here, even if the island has no chartdata
					// points.
					AddGroupTitleToCollection(sGroupTitle, iGroupShapeNo, fIndicatorSize, fGroupUsl, fGroupCl, fGroupLsl);
                    if (currentIsland !=null)
					{
						XmlNodeList positionNodeList = currentIsland.SelectNodes("chartdata");
						if (positionNodeList != null)
						{
                            int positionCount = positionNodeList.Count;
							// 칼라 배열 초기화
							InitializeColorsCollection();
							if (positionCount > 0)
							{
                                // Only islands with at least one point are added to
                                // m_obIslandList, so its indexes can drift from island order when
                                // an island is empty.
                                ArrayList positionArray = new ArrayList(positionCount);
								for (int position = 0; position < positionCount; position++) 
								{
									XmlNode currentPosition = positionNodeList[position];
									if (currentPosition != null) 
									{
										GraphDataObject graphObject = new GraphDataObject();
										
										graphObject.X 		   = Convert.ToDouble(currentPosition["x"].InnerText)   ;
										graphObject.Y		   = Convert.ToDouble(currentPosition["y"].InnerText)   ;
                                        // The legend text and visibility flag are attributes of
                                        // the x child element, not separate elements.
                                        graphObject.Legend     = currentPosition["x"].Attributes["legend"].Value;
                                        graphObject.Color      = currentPosition["color"].InnerText;
                                        graphObject.Visible    = Convert.ToInt32(currentPosition["x"].Attributes["visible"].Value);

										AddColorTextToCollection(graphObject.Color);
										
										// These running extremes cover all islands together and
										// feed SetDrawSystemValue and the axis sizing.
										m_dMinXValue	= (graphObject.X<m_dMinXValue)?graphObject.X:m_dMinXValue;
										m_dMinYValue	= (graphObject.Y<m_dMinYValue)?graphObject.Y:m_dMinYValue;
										m_dMaxXValue	= (graphObject.X>m_dMaxXValue)?graphObject.X:m_dMaxXValue;
										m_dMaxYValue	= (graphObject.Y>m_dMaxYValue)?graphObject.Y:m_dMaxYValue;
                                        positionArray.Add(graphObject);
									}
								}
                                m_obIslandList.Add(positionArray);
							}
						}
						// Stretching the Y extremes to the lower and upper control limits keeps
						// both limit lines inside the plot even when every point lies between
						// them.
						m_dMinYValue	= (fGroupLsl<m_dMinYValue)?fGroupLsl:m_dMinYValue;
						m_dMaxYValue	= (fGroupUsl>m_dMaxYValue)?fGroupUsl:m_dMaxYValue;
					}
                }
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}
        /// <summary>
        /// The order matters. Spans must exist before the scales, and the scales and axis points
        /// from CalculateAxisLocation must exist before any line or label is drawn. The first step
        /// that returns false aborts the rest.
        /// </summary>
        protected override bool DrawGraphAxis()
        {
            if( CalculateAxisSpan() == false)
                return false;
            if( CalculateXScale() == false)
                return false;
            if( CalculateYScale() == false)
                return false;
            if (!CalculateAxisLocation())
                return false;

            if(!CalculateAxisLabelLocations())
                return false;
            if(!DrawAxisLines())
                return false;
            if(!DrawAxisLabels())
                return false;

            return true;
        }
        /// <summary>
        /// Draws optional grid lines, Y value labels and X legend labels, then 3-pixel tick marks,
        /// then the frame. Both pens are disposed in finally, including when drawing fails part
        /// way.
        /// </summary>
        protected override bool DrawAxisLines()
        {
            Pen linePen				= null;
            Pen gridPen				= null;
            
            linePen				    = new Pen(m_TickColor);
            gridPen                 = new Pen(m_GridColor);

            try
            {
                if (m_bHasGridLines && m_iYTickSpacing>0)
                {
					SizeF fontSize;
					string sFormattedValueNum="";
					System.Drawing.PointF tickPoint1;
                    tickPoint1  = new PointF();
					System.Drawing.PointF tickPoint2;
                    tickPoint2  = new PointF();
                    // Tick counts are the truncated number of whole spacings in each range. For
                    // example, a Y range of 40..100 with spacing 20 gives 3, so the loops below
                    // draw 4 ticks from 0 to 3.
                    int iTickCountVertical   = (int)((m_iMaxYVal - m_iMinYVal)/m_iYTickSpacing);
                    int iTickCountHorizontal = (int)((m_iMaxXVal - m_iMinXVal)/m_iXTickSpacing);
                    for( int i = 0; i<= iTickCountVertical; i++ )
					{
                        tickPoint1.X     = m_ChartAxis.X1.X;
                        tickPoint2.X     = tickPoint1.X + m_iXAxisSpan;
                        // Y ticks rise from the Y2 end of the vertical axis, which is the bottom
                        // in the Quad1 layout. For example, tick 2 with spacing 20 and scale 5
                        // sits 200 pixels above it.
                        tickPoint1.Y     = m_ChartAxis.Y2.Y - i*m_iYTickSpacing*m_fYScale;
                        tickPoint2.Y     = tickPoint1.Y;

                        // A full-width horizontal line across the plot at this tick height is
                        // drawn only when HasGridLinesVertical is set.
                        if( HasGridLinesVertical )
                            m_obGraphics.DrawLine(gridPen, tickPoint1, tickPoint2);

                        double dYStartValue = double.Parse(m_iYTickSpacing.ToString());

						NumberFormatInfo numberFormat = new CultureInfo("en-US", false).NumberFormat;
						numberFormat.NumberDecimalDigits = m_YAxisLabelNumDigitLeft;

						// The label value is the axis minimum plus i spacings. Format "N" with
						// en-US grouping and m_YAxisLabelNumDigitLeft decimal places gives, for
						// example, 1,234.50 with two digits.
						sFormattedValueNum = (m_iMinYVal + i*dYStartValue).ToString("N", numberFormat);
                        
                        fontSize = m_obGraphics.MeasureString(sFormattedValueNum, m_YTickFont);
                        // Moves the label left by its measured width plus 2 pixels so it ends just
                        // before the Y axis.
                        tickPoint1.X = tickPoint1.X - (fontSize.Width + 2);
                        m_obGraphics.DrawString(sFormattedValueNum, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor),tickPoint1);
                        
					}

                    // X labels come from the first stored island only. Tick i is labelled with
                    // point i-1, so tick 1 carries the first point's legend, and tick 0 at the
                    // axis itself gets no label.
                    ArrayList positionArray = (ArrayList)m_obIslandList[0];
					// Must run before the switch below, because it may change
					// m_TickerTextDirection to Diagonal.
					CalculateTickerTextDirection(positionArray);
                    
                    for( int i = 1; i<= iTickCountHorizontal; i++ )
					{
                        tickPoint1.X = m_ChartAxis.Y2.X + i*m_iXTickSpacing*m_fXScale ;
                        tickPoint1.Y = m_ChartAxis.Y2.Y;
                        tickPoint2.X = tickPoint1.X;
                        tickPoint2.Y = m_ChartAxis.Y1.Y;
                        
                        // A vertical line at this tick position is drawn only when
                        // HasGridLinesHorizontal is set.
                        if( HasGridLinesHorizontal )
                            m_obGraphics.DrawLine(gridPen, tickPoint1, tickPoint2);

                        GraphDataObject dataObj = (GraphDataObject)positionArray[i-1];
                        sFormattedValueNum          = dataObj.Legend;
                        
                        fontSize = m_obGraphics.MeasureString(sFormattedValueNum, m_YTickFont);
						
						switch (m_TickerTextDirection) {
							case TextDirectionType.Horizontal:
								DrawHorizontalTickerText(m_obGraphics
								, sFormattedValueNum
								, tickPoint1
								, m_XAxisLabelFont
								, m_XAxisLabelColor
								, Alignment.Horizontal
								);
								break;
							case TextDirectionType.Diagonal:
								DrawDiagonalTickerText(m_obGraphics
								, sFormattedValueNum
								, tickPoint1
								, m_XAxisLabelFont
								, m_XAxisLabelColor
								, Alignment.Horizontal
								);
								break;
						}
					}
                }

                // Tick marks are drawn whether or not grid lines are enabled. Y ticks extend 3
                // pixels left of the axis, and X ticks extend 3 pixels down, starting from tick 0
                // at the axis.
                if (m_iYTickSpacing>0)
                {
                    // Ticks 그리기
                    // Vertical
                    System.Drawing.PointF fromPoint;
                    fromPoint = new  PointF();
                    System.Drawing.PointF toPoint;
                    toPoint = new  PointF();
                    gridPen = new Pen(m_GridColor);
                    
                    int iTickCountVertical   = (int)((m_iMaxYVal - m_iMinYVal)/m_iYTickSpacing);
                    int iTickCountHorizontal = (int)((m_iMaxXVal - m_iMinXVal)/m_iXTickSpacing);

                    for( int i = 0; i<= iTickCountVertical; i++ )
                    {
                        fromPoint.X = m_ChartAxis.X1.X;
                        toPoint.X   = fromPoint.X-3;
                        fromPoint.Y = m_ChartAxis.Y2.Y - i*m_iYTickSpacing*m_fYScale;
                        toPoint.Y   = fromPoint.Y;
                        m_obGraphics.DrawLine(linePen, fromPoint, toPoint);
                    }
                    //Horizontal
                    for(int i=0; i<= iTickCountHorizontal; i++)
                    {
                        fromPoint.X = m_ChartAxis.Y2.X + i*m_iXTickSpacing*m_fXScale;
                        fromPoint.Y = m_ChartAxis.Y2.Y;
                        toPoint.X   = fromPoint.X;
                        toPoint.Y   = fromPoint.Y+3;
                        m_obGraphics.DrawLine(linePen, fromPoint, toPoint);
                    }                    
                }

                // Lines Drawing
                System.Drawing.Point tempPoint;
                tempPoint = new  Point();
                // The corner point pairs the right end of the X axis with the top of the Y axis.
                // The three lines below then draw the bottom edge, the top edge and the left Y
                // axis.
                tempPoint.X = m_ChartAxis.X2.X;
                tempPoint.Y = m_ChartAxis.Y1.Y;
                m_obGraphics.DrawLine(linePen, m_ChartAxis.X1, m_ChartAxis.X2);
                m_obGraphics.DrawLine(linePen, tempPoint, m_ChartAxis.Y1);
                m_obGraphics.DrawLine(linePen, m_ChartAxis.Y2, m_ChartAxis.Y1);        
            }
            catch(Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                if(linePen != null)
                {
                    linePen.Dispose();
                }
                if(gridPen != null)
                {
                    gridPen.Dispose();
                }
            }
            return true;
        }

        protected override bool CalculateAxisLocation()
        {
            if( CalculateAxis()==false)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// X, Y축을 그리기 위한 좌표값을 요청한다.
        /// </summary>
        protected override bool CalculateAxis()
        {
            try
            {
                Point origin, x1, x2, y1, y2;
                int x;
                origin  = new Point();
                x1      = new Point();
                x2      = new Point();
                y1      = new Point();
                y2      = new Point();
                m_Origin= new Point(); // 사분면 X,Y 축의 원점을 담는 변수


                // x is the fraction of the Y span taken up by the distance from zero to the
                // minimum Y value. For example, a minimum of 50 over a range of 100 on a 300-pixel
                // span gives 150. Only the Quad14 layout uses it.
                double dTemp = ((double)m_iMinYVal / (double)(MaxYValue - MinYValue));
                x = (int)(m_iYAxisSpan * dTemp);

                switch (m_QuadrantToShow)
				{	
					case QuadrantType.Quad1:
						m_Origin.X = m_iAxisPaddingLeft;
						m_Origin.Y = (int)(m_iHeight-m_iAxisPaddingBottom);
						x1.X = y1.X = m_Origin.X;
						y2.X = y1.X;
						x1.Y = m_Origin.Y;
						y2.Y = x1.Y;
						x2.X = (int)(x1.X + m_iXAxisSpan);
						x2.Y = x1.Y;
						y1.Y = m_iAxisPaddingTop;
						break;
					case QuadrantType.Quad2:
                        m_Origin.X = (int)(m_iAxisPaddingLeft+m_iXAxisSpan);
						m_Origin.Y = (int)(m_iHeight-m_iAxisPaddingBottom);
						x1.X = m_iAxisPaddingLeft;
						y2.Y = m_Origin.Y;
						x2.Y = y2.Y;
						x1.Y = y2.Y;
						y2.X = m_Origin.X;
						y1.X = y2.X;
						x2.X = y2.X;
						y1.Y = m_iAxisPaddingTop;
						break;
					case QuadrantType.Quad3:
                        m_Origin.X = (int)(m_iAxisPaddingLeft+m_iXAxisSpan);
						m_Origin.Y = m_iAxisPaddingTop;
						x1.X = m_iAxisPaddingLeft;
						y1.Y = m_Origin.Y;
						x2.Y = y1.Y;
						x1.Y = y1.Y;
						y2.X = m_Origin.X;
						y1.X = y2.X;
						x2.X = y2.X;
						y2.Y = (int)(y1.Y+m_iYAxisSpan);
						break;
					case QuadrantType.Quad4:
						m_Origin.X = m_iAxisPaddingLeft;
						m_Origin.Y = m_iAxisPaddingTop;
						y2.X = m_Origin.X;
						y1.X = y2.X;
						x1.X = y2.X;
						x2.Y = m_Origin.Y;
						y1.Y = x2.Y;
						x1.Y = x2.Y;
						x2.X = (int)(x1.X + m_iXAxisSpan);
						y2.Y = (int)(y1.Y+m_iYAxisSpan);
						break;
					case QuadrantType.Quad12:
						// The half-span layouts put the origin at the middle of an axis, so the
						// axis crosses zero at its centre.
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2.0F);
						m_Origin.Y = (int)(m_iHeight - m_iAxisPaddingBottom);
						x1.X = m_iAxisPaddingLeft;
						x2.Y = m_Origin.Y;
						y2.Y = x2.Y;
						x1.Y = y2.Y;
						x2.X = (int)(x1.X + m_iXAxisSpan);
						y1.X = m_Origin.X;
						y2.X = y1.X;
						y1.Y = m_iAxisPaddingTop;
						break;
					case QuadrantType.Quad23:
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y = (int)(m_iHeight-m_iAxisPaddingBottom-m_iYAxisSpan/2.0F);
						x1.X = m_iAxisPaddingLeft;
						x2.Y = m_Origin.Y;
						x1.Y = x2.Y;
						y2.X = m_Origin.X;
						y1.X = y2.X;
						x2.X = y2.X;
						y1.Y = m_iAxisPaddingTop;
						y2.Y = (int)(y1.Y+m_iYAxisSpan);
						break;
					case QuadrantType.Quad34:
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2.0F);
						m_Origin.Y = m_iAxisPaddingTop;
						x1.X = m_iAxisPaddingLeft;
						y1.Y = m_Origin.Y;
						x2.Y = y1.Y;
						x1.Y = y1.Y;
						y2.X = m_Origin.X;
						y1.X = y2.X;
						x2.X = (int)(x1.X + m_iXAxisSpan);
						y2.Y = (int)(y1.Y+m_iYAxisSpan);
						break;
					case QuadrantType.Quad14:
						m_Origin.X = m_iAxisPaddingLeft;
						// The origin is pushed down by x from the bottom padding, which puts the
						// zero line where the minimum Y value would lie. The Y axis itself still
						// runs from the top padding down one full span.
						m_Origin.Y = (int)(m_iHeight - m_iAxisPaddingBottom + x);
						y2.X = m_Origin.X;
						y1.X = y2.X;
						x1.X = y2.X;
						x2.Y = m_Origin.Y;
						y1.Y = x2.Y;
						x1.Y = x2.Y;
						x2.X = (int)(x1.X + m_iXAxisSpan);
						y1.Y = m_iAxisPaddingTop;
						y2.Y = (int)(y1.Y+m_iYAxisSpan);
						break;
					case QuadrantType.Quad1234:
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2.0F);
						m_Origin.Y = (int)(m_iHeight-m_iAxisPaddingBottom-m_iYAxisSpan/2.0F);
						x1.X = m_iAxisPaddingLeft;
						x2.X = (int)(x1.X + m_iXAxisSpan);
						x2.Y = m_Origin.Y;
						x1.Y = x2.Y;
						y2.X = m_Origin.X;
						y1.X = y2.X;
						y1.Y = m_iAxisPaddingTop;
						y2.Y = (int)(y1.Y+m_iYAxisSpan);
						break;
				}
                
                m_ChartAxis.Origin  = m_Origin;
                m_ChartAxis.X1      = x1;
                m_ChartAxis.X2      = x2;
                m_ChartAxis.Y1      = y1;
                m_ChartAxis.Y2      = y2;
            }
            catch(Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return false;
            }
            return true;
        }

		/// <summary>
		/// Runs after ProcessChartData, because it needs the data extremes and at least one stored
		/// island.
		/// </summary>
		protected override void SetDrawSystemValue()
		{
            SetYTickSpacing();
            // Rounds the maximum to the nearest whole number of spacings, then adds one more
            // spacing of headroom. For example, a maximum of 47 with spacing 5 gives 47/5+0.5 =
            // 9.9, truncated to 9, plus 1 = 10, so the axis maximum is 50.
            m_iMaxYVal = (((int)(m_dMaxYValue/m_iYTickSpacing + 0.5))+1) * m_iYTickSpacing;
            // The minimum is one spacing below the lowest value and is not rounded to a multiple
            // of the spacing. For example, 12.3 with spacing 5 gives 7.3.
            m_iMinYVal = (float)(m_dMinYValue - m_iYTickSpacing);

            m_dMinXValue       = 0;
            m_dMaxXValue       = 0;
            ArrayList positionArray = (ArrayList)(m_obIslandList[0]);
            // The X range maximum becomes the number of points in the first stored island. With
            // the X tick spacing of 1, each point gets one tick.
            m_dMaxXValue       = positionArray.Count;
            m_iMaxXVal         = (float)m_dMaxXValue;
		}

        protected override void SetYTickSpacing()
        {
            // Divides the Y range into about eight intervals. A zero range becomes 1, which gives
            // a tick spacing of 1.
            double dValue = (m_dMaxYValue-m_dMinYValue)/8;
            if (dValue == 0) dValue = 1;
            m_iYTickSpacing = GetYTickSpacing(dValue);
        }

		/// <summary>
		/// 주어진 숫자의 크기(E체계에서 지수에 해당되는)에 따라 YTick 간격을 추천해주는 함수
		/// </summary>
		protected override float GetYTickSpacing(double d_value)
		{
			// Format "E" gives six decimal places and a signed three-digit exponent. For example,
			// 25 becomes 2.500000E+001, so sE takes the first three characters (2.5) and eSub
			// takes the last four (+001).
			string sDouValue = d_value.ToString("E");
			string sE, eSub;
			int eIndex = sDouValue.Length;
			int iSubLen = 4;

			sE = sDouValue.Substring(0, 3);
			eSub = sDouValue.Substring(eIndex - iSubLen, iSubLen);
			
			d_value=double.Parse(sE);
			
			// Snaps the mantissa to 1, 2, 5 or 10. Continuing the example, 2.5 falls in the 1.5 to
			// 3.5 band and becomes 2.0, and multiplying by 10 to the power +001 gives a spacing of
			// 20.
			if(d_value>=1.0 & d_value <1.5)
			{
				d_value = 1.0;
			}
			if(d_value>=1.5 & d_value <3.5)
			{
				d_value = 2.0;
			}
			if(d_value>=3.5 & d_value <6.5)
			{
				d_value = 5.0;
			}
			if(d_value>=6.5 & d_value <9.9)
			{
				d_value = 10.0;
			}

			d_value *= System.Math.Pow(10.0, double.Parse(eSub));
			
			return (float)d_value;
		}

		/// <summary>
		/// Measures each legend in LegendFont and keeps the widest width in m_fMaxLegendTextWidth.
		/// That field is only ever raised here, never reset, so it carries over between calls.
		/// </summary>
		protected void CalculateTickerTextDirection(ArrayList dataList)
		{
			SizeF  stringSize;
			GraphDataObject dataGraph;
			for(int i=0;i<dataList.Count;i++)
			{
				dataGraph   = (GraphDataObject)dataList[i];
				stringSize  = m_obGraphics.MeasureString(dataGraph.Legend, LegendFont);
				if (stringSize.Width > m_fMaxLegendTextWidth)
				{
					m_fMaxLegendTextWidth = stringSize.Width;
				}
			}
			
			// If the widest label is wider than 90 percent of one X tick spacing in pixels, the
			// labels switch to diagonal. For example, with 20 pixels per tick the limit is 18
			// pixels. This method never switches them back to horizontal.
			if (m_fMaxLegendTextWidth > m_iXTickSpacing*m_fXScale*0.9F)
			{
				m_TickerTextDirection = TextDirectionType.Diagonal;
			}
		}
    }
}
