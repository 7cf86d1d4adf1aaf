/*
 * Draws a tendency chart as one picture from an XML document. ProcessChartData reads every
 * chartdataisland into a list of GraphDataObject points and tracks the X and Y extremes across all
 * points. SetDrawSystemValue turns those extremes into a rounded Y tick spacing and tick bounds,
 * and sets the X range to the point count of the first list. DrawGraphAxis then derives pixel
 * spans and scales, places the axis points, and draws gridlines, ticks and labels, with X labels
 * taken from the Legend of the first list's points.
 */
using System;
using System.Drawing.Text;
using System.Drawing;
using System.Web;
using System.Xml;
using System.Collections;
using System.Globalization;
using System.Diagnostics;


namespace ASPNet_Drawing
{
	public class TendencyChart_OnePicture_Graph : Graph
	{
		#region Variable

		/// <summary>
		/// Pixels per X unit, 1 until CalculateXScale runs; for example a 540 px span over 27
		/// points gives 20.
		/// </summary>
		protected float				m_fXScale;
		protected float				m_fYScale;
		
		protected float				m_fThicknessRatio;
		
		#endregion

		#region Constructor

		/// <summary>
		/// m_dMinYValue starts at 1E+99 so that the first real Y reading replaces it in the minimum
		/// scan; an X tick spacing of 1 gives one X tick per data point.
		/// </summary>
		public TendencyChart_OnePicture_Graph( )
		{
			m_fXScale				= 1.0f;
			m_fYScale				= 1.0f;
			m_fThicknessRatio		= 0.02f;
			
			m_iXTickSpacing			= 1;
			m_dMinYValue			= 1E+99;

			HasGridLines			= true;
			HasLegends				= false;
			HasGridLinesHorizontal	= false;
			HasGridLinesVertical	= false;
		}

		#endregion

		#region Function

		/// <summary>
		/// Divides the pixel span by the value range, so it needs the span and m_iMaxXVal set
		/// first; the operands are floats, so a zero range yields Infinity or NaN and still returns
		/// true.
		/// </summary>
		protected bool CalculateXScale()
		{
			try
			{
				m_fXScale		= (float)m_iXAxisSpan/(float)(m_iMaxXVal - m_iMinXVal);
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Example: a 400 px span over a tick range from 78.2 to 120 gives 400 / 41.8, about 9.57
		/// px per Y unit.
		/// </summary>
		protected bool CalculateYScale()
		{
			try
			{
				m_fYScale		= (float)m_iYAxisSpan/(float)(m_iMaxYVal - m_iMinYVal);
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Returns false when there is no document, no island, or any attribute or element is
		/// missing or unparsable, because the null access or parse exception is caught below.
		/// </summary>
		protected override bool ProcessChartData(bool StringData)
		{
			if(m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			try
			{
				// get the chart element of the xml document
				XmlElement		chartElement	= m_obGraphData.DocumentElement;
				
				string			title			;
				int				shape			;
				float			size			;
				float			ucl				;
				float			cl				;
				float			lcl				;

				// The "//" path matches islands at any depth, and the island count also becomes
				// the legend count.
				m_obDataIslandNodes		= chartElement.SelectNodes("//chartdataisland");
				m_iNumberOfDataIslands	= m_obDataIslandNodes.Count;
				m_sLegendCount			= (short)m_iNumberOfDataIslands;

				if( m_iNumberOfDataIslands == 0 )
				{
					Trace.WriteLine("There is no data in the xml document.");
					return false;
				}

				m_obIslandList			= new ArrayList(m_iNumberOfDataIslands);

				InitializeGroupTitleCollection();

				for (int iLoop = 0; iLoop < m_iNumberOfDataIslands; iLoop++)
				{
					XmlNode		xnIsland	= m_obDataIslandNodes[iLoop];

					// Each island must carry title, shape, size, ucl, cl and lcl attributes; the
					// numbers are parsed with the current culture.
					title					= xnIsland.Attributes["title"].InnerText;
					shape					= Int32.Parse(xnIsland.Attributes["shape"].InnerText);
					size					= Single.Parse(xnIsland.Attributes["size"].InnerText);
					ucl						= Single.Parse(xnIsland.Attributes["ucl"].InnerText);
					cl						= Single.Parse(xnIsland.Attributes["cl"].InnerText);
					lcl						= Single.Parse(xnIsland.Attributes["lcl"].InnerText);
					AddGroupTitleToCollection(title, shape, size, ucl, cl, lcl);

					if( xnIsland == null )	continue;

					XmlNodeList		xnlNodes= xnIsland.SelectNodes("chartdata");

					if( xnlNodes == null )	continue;;

					int		nodeCount		= xnlNodes.Count;;
					
					InitializeColorsCollection();

					// An island with no chartdata adds no list, so m_obIslandList can hold fewer
					// entries than there are islands.
					if( nodeCount > 0 )
					{
						ArrayList	subDataList	= new ArrayList(nodeCount);

						for (int j = 0; j < nodeCount; j++)
						{
							XmlNode			xnData	= xnlNodes[j];

							if( xnData == null )	continue;

							GraphDataObject	graphData	= new GraphDataObject();
							
							// Each chartdata needs x, y and color elements, and x needs legend and
							// visible attributes.
							graphData.X				= Convert.ToDouble( xnData["x"].InnerText );
							graphData.Y				= Convert.ToDouble( xnData["y"].InnerText );
							graphData.Legend		=                   xnData["x"].Attributes["legend"].Value;
							graphData.Color			=                   xnData["color"].InnerText;
							//이상점 표현처리
							graphData.Visible		= Convert.ToInt32(  xnData["x"].Attributes["visible"].Value );
							
							AddColorTextToCollection(graphData.Color);

							// The extremes run over the points of all islands, not one island at a
							// time.
							m_dMinXValue	= graphData.X < m_dMinXValue ? graphData.X : m_dMinXValue;
							m_dMinYValue	= graphData.Y < m_dMinYValue ? graphData.Y : m_dMinYValue;
							m_dMaxXValue	= graphData.X > m_dMaxXValue ? graphData.X : m_dMaxXValue;
							m_dMaxYValue	= graphData.Y > m_dMaxYValue ? graphData.Y : m_dMaxYValue;
							
							subDataList.Add(graphData);
						}
						m_obIslandList.Add(subDataList);
					}
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Each step reads values set by the one before it: spans feed the scales, and the scales
		/// and axis points feed the drawing. The first step that fails stops the rest.
		/// </summary>
		protected override bool DrawGraphAxis()
		{
			// calculate the size of the various parts of the paint area
			if( !CalculateAxisSpan() )
			{
				return false;
			}
			// calculate the x scale of the data
			if( !CalculateXScale() )
			{
				return false;
			}
			// calculate the y scale of the data
			if( !CalculateYScale() )
			{
				return false;
			}
			// calculate the location of the x, y axes of the graph
			if( !CalculateAxisLocation() )
			{
				return false;
			}
			// calculate the location to draw X and Y axes labels
			if ( !CalculateAxisLabelLocations() )
			{
				return false;
			}
			// draw axes
			if( !DrawAxisLines() )
			{
				return false;
			}
			// draw axes labels
			if( !DrawAxisLabels() )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Y gridlines and labels, then X gridlines and labels, are drawn only when grid lines are
		/// on. Tick marks follow, then the axis frame.
		/// </summary>
		protected override bool DrawAxisLines()
		{
			Pen		penTick		= null;
			Pen		penLabel	= null;
			
			penTick		= new Pen(m_TickColor);
			penLabel	= new Pen(m_GridColor);

			try
			{
				if( m_bHasGridLines && (m_iYTickSpacing > 0) )
				{
					string		szLabel		= "";
					PointF		ptTemp		= new PointF();
					PointF		ptTemp2		= new PointF();

					// Example: (120 - 78.2) / 5 = 8.36 truncates to 8, so the loop draws 9 levels,
					// i = 0 to 8.
					int		vYTick			= (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					int		vXTick			= (int)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);

					//. 수직표
					//  Y gridline & Y axis label
					for(int i=0; i <= vYTick; i++)
					{
						ptTemp.X				= m_ChartAxis.X1.X;
						ptTemp2.X				= ptTemp.X + m_iXAxisSpan;

						// m_ChartAxis.Y2 holds the origin-side end, so each level steps up from
						// it; at i = 2 with the numbers above this is about 95.7 px above the
						// axis.
						ptTemp.Y				= m_ChartAxis.Y2.Y - i * m_iYTickSpacing * m_fYScale ;			
						ptTemp2.Y				= ptTemp.Y;

						if( HasGridLinesVertical )
						{
							m_obGraphics.DrawLine(penLabel, ptTemp, ptTemp2);
						}

						// The en-US format gives a dot decimal point and comma group separators
						// whatever the server culture is; at i = 2 the label is 78.2 + 10 = 88.2.
						double	tickSpacing		= Double.Parse(m_iYTickSpacing.ToString());
						NumberFormatInfo	nfi	= new CultureInfo( "en-US" , false).NumberFormat;
						nfi.NumberDecimalDigits	= m_YAxisLabelNumDigitLeft ;

						szLabel					= ( m_iMinYVal + i * tickSpacing ).ToString("N", nfi);

						SizeF	size			= m_obGraphics.MeasureString(szLabel, m_YTickFont);

						// This puts the label to the left of the axis with a 2 px gap and lifts it
						// by one font height, so it sits above its gridline.
						ptTemp.X				= ptTemp.X - ( size.Width + 2 );
						ptTemp.Y				= ptTemp.Y - m_YAxisLabelFont.Height;

						m_obGraphics.DrawString(szLabel, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), ptTemp);
					}

					//. 수평선, 수평 Legend
					//  X gridline & X axis label

					ArrayList		mainArrayList	= (ArrayList)(m_obIslandList[0]);

					CalculateTickerTextDirection( mainArrayList );

					// Tick i is labelled with point i-1, so the first point sits one tick right of
					// the Y axis; this needs the first list to hold at least vXTick points.
					for (int i=1; i <= vXTick; i++)
					{
						ptTemp.X						= m_ChartAxis.Y2.X + i * m_iXTickSpacing * m_fXScale;
						ptTemp2.X						= ptTemp.X;

						ptTemp.Y						= m_ChartAxis.Y2.Y;			
						ptTemp2.Y						= m_ChartAxis.Y1.Y;

						if( HasGridLinesHorizontal )
						{
							m_obGraphics.DrawLine(penLabel, ptTemp, ptTemp2);
						}

						GraphDataObject graphData		= (GraphDataObject)mainArrayList[i-1];

						szLabel							= graphData.Legend;

						//. 축선 또는 Tick에 텍스트 짤림증상을 해결
						ptTemp.Y							+= 3;

						switch(m_TickerTextDirection)
						{
							case TextDirectionType.Horizontal:
								DrawHorizontalTickerText(m_obGraphics, szLabel, ptTemp, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
								break;
							case TextDirectionType.Diagonal:
								DrawDiagonalTickerText(m_obGraphics, szLabel, ptTemp, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
								break;
						}
					}
				}

				// Tick marks stick 3 px out past the left and bottom axes.
				if( m_iYTickSpacing > 0 )
				{
					PointF			ptTemp			= new PointF();
					PointF			ptTemp2			= new PointF();

					penLabel			= new Pen(m_GridColor);

					int		vYTick					= (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					int		vXTick					= (int)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);

					for (int i=0; i <= vYTick; i++)
					{
						// Y ticks
						ptTemp.X					= m_ChartAxis.X1.X;
						ptTemp2.X					= ptTemp.X - 3;

						ptTemp.Y					= m_ChartAxis.Y2.Y - i * m_iYTickSpacing * m_fYScale ;			
						ptTemp2.Y					= ptTemp.Y;

						m_obGraphics.DrawLine(penTick, ptTemp, ptTemp2);
					}
			
					for (int i=0; i <= vXTick; i++)
					{
						ptTemp.X					= m_ChartAxis.Y2.X + i * m_iXTickSpacing * m_fXScale;
						ptTemp2.X					= ptTemp.X;

						ptTemp.Y					= m_ChartAxis.Y2.Y;			
						ptTemp2.Y					= ptTemp.Y + 3;

						m_obGraphics.DrawLine(penTick, ptTemp, ptTemp2);
					}
				}

				// These draw the bottom axis, the top border from the top-right corner, and the
				// left axis.
				Point		ptCorner		= new Point();
				
				ptCorner.X			= m_ChartAxis.X2.X;
				ptCorner.Y			= m_ChartAxis.Y1.Y;

				m_obGraphics.DrawLine( penTick,	m_ChartAxis.X1,	m_ChartAxis.X2  );
				m_obGraphics.DrawLine( penTick,	ptCorner,		m_ChartAxis.Y1  );
				m_obGraphics.DrawLine( penTick,	m_ChartAxis.Y2, m_ChartAxis.Y1  );
			}
			catch( Exception e )
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if(penTick != null)		penTick.Dispose();
				if(penLabel != null)	penLabel.Dispose();
			}
			
			return true;
		}

		protected override bool CalculateAxisLocation()
		{
			if( !CalculateAxis() )
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills m_ChartAxis for the chosen quadrant layout. Example for Quad1 with left padding
		/// 60, height 500, bottom padding 40, top padding 20 and an X span of 540: origin (60,460),
		/// X axis to (600,460), Y axis up to (60,20).
		/// </summary>
		protected override bool CalculateAxis()
		{
			try
			{
				Point		x1, x2, y1, y2;
				int			yOffset		= 0;

				x1				= new Point();
				x2				= new Point();
				y1				= new Point();
				y2				= new Point();
				m_Origin		= new Point();

				// The ratio is used only by Quad14, where the origin moves down by that share of
				// the Y span.
				double ratio	= (double)m_iMinYVal/(MaxYValue - MinYValue);

				yOffset			= (int)(m_iYAxisSpan * ratio);
        
				// set the points for the graph axis based on the quadrant of the graph to show
				switch(m_QuadrantToShow)
				{
					case QuadrantType.Quad1:
						m_Origin.X			= m_iAxisPaddingLeft;
						m_Origin.Y			= m_iHeight - m_iAxisPaddingBottom;
						y2.X				= y1.X = x1.X	=(int)(m_Origin.X);
						y1.Y				= x1.Y = x2.Y	=(int)(m_Origin.Y);
						x2.X				= (int)(x1.X + m_iXAxisSpan);
						y2.Y				= m_iAxisPaddingTop;
						break;
					case QuadrantType.Quad2:
						m_Origin.X			= (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y			= (int)(m_iHeight - m_iAxisPaddingBottom);
						x1.X				= (int)(m_iAxisPaddingLeft);
						y1.Y				= x1.Y = x2.Y	= (int)(m_Origin.Y);
						y2.X				= y1.X = x2.X = (int)(m_Origin.X);
						y2.Y				= m_iAxisPaddingTop;
						break;
					case QuadrantType.Quad3:
						m_Origin.X			= (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y			= (int)(m_iAxisPaddingTop);
						x1.X				= (int)(m_iAxisPaddingLeft);
						y2.Y				= x1.Y = x2.Y	= (int)(m_Origin.Y);
						y1.X				= y2.X = x2.X = (int)(m_Origin.X);
						y1.Y				= (int)(y2.Y + m_iYAxisSpan);
						break;
					case QuadrantType.Quad4:
						m_Origin.X			= m_iAxisPaddingLeft;
						m_Origin.Y			= m_iAxisPaddingTop;
						y1.X				= y2.X = x1.X	= (int)(m_Origin.X);
						y2.Y				= x1.Y = x2.Y	= (int)(m_Origin.Y);
						x2.X				= (int)(x1.X + m_iXAxisSpan);
						y1.Y				= (int)(m_iAxisPaddingTop + m_iYAxisSpan);
						break;
					case QuadrantType.Quad12:
						m_Origin.X			= (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2f);
						m_Origin.Y			= (int)(m_iHeight - m_iAxisPaddingBottom);
						x1.X				= (int)(m_iAxisPaddingLeft);
						x2.Y				= y1.Y = x1.Y	= (int)(m_Origin.Y);
						x2.X				= (int)(x1.X + m_iXAxisSpan);
						y1.X				= y2.X = (int)(m_Origin.X);
						y2.Y				= (int)(m_iAxisPaddingTop);
						break;
					case QuadrantType.Quad23:
						m_Origin.X			= (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y			= (int)(m_iHeight - m_iAxisPaddingBottom - m_iYAxisSpan/2f);
						x1.X				= (int)(m_iAxisPaddingLeft);
						x2.Y				= x1.Y = x2.Y	= (int)(m_Origin.Y);
						y1.X				= y2.X = x2.X = (int)(m_Origin.X);
						y2.Y				= m_iAxisPaddingTop;
						y1.Y				= (int)(m_iAxisPaddingTop + m_iYAxisSpan);
						break;
					case QuadrantType.Quad34:
						m_Origin.X			= (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2f);
						m_Origin.Y			= m_iAxisPaddingTop;
						x1.X				= (int)(m_iAxisPaddingLeft);
						y2.Y				= x1.Y = x2.Y	= (int)(m_Origin.Y);
						y1.X				= y2.X = (int)(m_Origin.X);
						x2.X				= (int)(x1.X + m_iXAxisSpan);
						y1.Y				= (int)(y2.Y + m_iYAxisSpan);
						break;
					case QuadrantType.Quad14:
						m_Origin.X			= m_iAxisPaddingLeft;
						m_Origin.Y			= m_iHeight - m_iAxisPaddingBottom + yOffset;
						y1.X				= y2.X = x1.X	= m_Origin.X;
						y2.Y				= x1.Y = x2.Y	= m_Origin.Y;
						x2.X				= (int)(x1.X + m_iXAxisSpan);
						y2.Y				= (int)(m_iAxisPaddingTop);
						y1.Y				= (int)(y2.Y + m_iYAxisSpan);
						break;
					case QuadrantType.Quad1234:
						m_Origin.X			= (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2f);
						m_Origin.Y			= (int)(m_iHeight - m_iAxisPaddingBottom - m_iYAxisSpan/2f);
						x1.X				= (int)(m_iAxisPaddingLeft);
						x2.X				= (int)(x1.X + m_iXAxisSpan);
						x2.Y				= y1.Y = x1.Y	= (int)(m_Origin.Y);
						y1.X				= y2.X = (int)(m_Origin.X);
						y2.Y				= (int)(m_iAxisPaddingTop);
						y1.Y				= (int)(y2.Y + m_iYAxisSpan);
						break;
				}
				m_ChartAxis.Origin			= m_Origin;
				m_ChartAxis.X1				= x1;
				m_ChartAxis.X2				= x2;
				// The endpoints are stored swapped, so Y1 is the far (top) end and Y2 is the
				// origin end, which the tick loops in DrawAxisLines step from.
				m_ChartAxis.Y1				= y2;
				m_ChartAxis.Y2				= y1;
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Example: with Y data from 83.2 to 112.5 the spacing is 5, so max = ((int)(22.5 + 0.5) +
		/// 1) * 5 = 120 and min = 83.2 - 5 = 78.2; this leaves headroom of at least half a tick
		/// above the data and one full tick below it.
		/// </summary>
		protected override void SetDrawSystemValue()
		{
			// set tick spacing
			SetYTickSpacing();
			// set maximum Y tick value
			m_iMaxYVal		= (((int)(m_dMaxYValue/m_iYTickSpacing + 0.5) +1) * m_iYTickSpacing);
			// set minimum Y tick value
			m_iMinYVal		= (float)(m_dMinYValue - m_iYTickSpacing);

			// 0/3000이 아닌 0/27 (데이터수).. 
			m_dMinXValue= 0;
			m_dMaxXValue	= 0;
			// The X range becomes the number of points in the first list, so m_obIslandList must
			// not be empty or this indexing throws.
			ArrayList		subArrayList		= (ArrayList)(m_obIslandList[0]);
			
			m_dMaxXValue						= subArrayList.Count;
			m_iMaxXVal							= (float)m_dMaxXValue;
		}    

		protected override void SetYTickSpacing()
		{
			// Aims at about eight Y intervals; a zero range is set to 1 so the spacing stays
			// positive.
			double tickSpacing	= ( m_dMaxYValue - m_dMinYValue ) / 8;
			if( tickSpacing == 0 )	tickSpacing = 1;
			m_iYTickSpacing		= GetYTickSpacing(tickSpacing);
		}
		
		/// <summary>
		/// Rounds the value's first digits to 1, 2, 5 or 10 and keeps its power of ten. Example:
		/// 3.6625 formats as "3.662500E+000", so the first three characters "3.6" map to 5 and the
		/// last four "+000" give 10^0, which returns 5. A leading 9.9 matches no range and is kept
		/// as it is.
		/// </summary>
		protected override float GetYTickSpacing(double d_value)
		{
			string	strScientific	=	d_value.ToString("E");
			string	strFirstNum, strLastNum;
			int		length			=	strScientific.Length;
			int		digit			=	4;
			strFirstNum = strScientific.Substring(0,3);
			strLastNum	= strScientific.Substring(length-digit,digit);
			d_value		= Double.Parse(strFirstNum);
	            
			if (d_value >= 1 & d_value < 1.5)  
			{
				d_value =1;	
			}
			if (d_value >= 1.5 & d_value < 3.5)  
			{
				d_value = 2;	
			}
			if (d_value >= 3.5 & d_value < 6.5)  
			{
				d_value = 5;	
			}
			if (d_value >= 6.5 & d_value < 9.9)  
			{
				d_value = 10;	
			}

			d_value *= Math.Pow(10,Double.Parse(strLastNum));

			return (float)d_value;
		}

		/// <summary>
		/// Makes the X labels diagonal when the widest legend, measured in LegendFont, is wider
		/// than 90% of one tick's pixel width. Example: at 20 px per tick the limit is 18 px, so a
		/// 25 px legend switches to diagonal. The widest width found is kept across calls, and this
		/// method only ever switches to diagonal, never back.
		/// </summary>
		protected void CalculateTickerTextDirection( ArrayList dataList )
		{
			SizeF			size;
			GraphDataObject	data;

			// calculate the maximum legend text width
			for(int i = 0; i < dataList.Count; i++)
			{
				data			= (GraphDataObject)dataList[i];
				size			= m_obGraphics.MeasureString(data.Legend, LegendFont);
				if( size.Width > m_fMaxLegendTextWidth )
					m_fMaxLegendTextWidth = size.Width;
			}
			if( m_fMaxLegendTextWidth > m_iXTickSpacing * m_fXScale * 0.9 )
				m_TickerTextDirection = TextDirectionType.Diagonal;
		}

		#endregion
	}
}
