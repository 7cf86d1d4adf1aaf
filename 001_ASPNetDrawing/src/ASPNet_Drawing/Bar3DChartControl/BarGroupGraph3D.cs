/*
 * Parses grouped chart data from XML and draws it as bars and axes with a simple 3D look.
 * ProcessChartData turns each chartdataisland element into one group, filling base-class titles,
 * legends, colours, value ranges and per-group GraphDataObject lists that the draw methods then
 * read. DrawData and DrawAxisLines dispatch on GraphAlignment. Bars and axes fake depth by
 * repeating a shape shifted right and up by a depth, m_fDepthFactor of an axis span, and joining
 * the copies. The axis methods draw the grid and value labels, so the grid and ticker overrides
 * draw nothing.
 */
using System;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Drawing2D;

namespace ASPNet_Drawing
{
	public class BarGroupGraph3D : BarGroupGraph
	{
		#region Data Members / Properties
		/// <summary>
		/// Depth of the 3D effect as a fraction of an axis span; 0.02 of a 400-pixel span gives 8
		/// pixels.
		/// </summary>
		protected float		m_fDepthFactor;
		#endregion

		#region Constructor / Destructor
		public BarGroupGraph3D()
		{
			m_GraphType = Type.BarGraph3D;
			m_QuadrantToShow = ASPNet_Drawing.QuadrantType.Quad1;
			m_fDepthFactor = 0.02f;
		}
		#endregion

		#region Methods

		protected override bool ProcessChartData(bool StringData)
		{
			// Make sure we have a valid document pointer
			if ( null == m_obGraphData ) 
			{
				Trace.WriteLine( "Null XML document provided" );
				return false;
			}

			XmlElement oElement;
			// Get the data island
			string strData;
			string strLegendText, strColorText;
			string strGroupNodesText;
			strLegendText = "";
			strColorText = "";
			strGroupNodesText = "";
			try
			{
				oElement = m_obGraphData.DocumentElement;
				strData = oElement.OuterXml;

				// The // path finds islands at any depth, not only as direct children of the root.
				m_obDataIslandNodes = oElement.SelectNodes( "//chartdataisland" );
				m_iNumberOfDataIslands = m_obDataIslandNodes.Count;

				if ( 0 == m_iNumberOfDataIslands )
				{
					Trace.WriteLine( "There is no data in the xml document." );
					return false;
				}

				m_obIslandList = new ArrayList( m_iNumberOfDataIslands );

				InitializeGroupBarTitleCollection();


				// Get each chart data record
				for ( int j = 0; j < m_iNumberOfDataIslands; j++ )
				{
					XmlNode oDataNode = m_obDataIslandNodes[ j ];

					// The title is stored for every island, including one that yields no records
					// below.
					strGroupNodesText = oDataNode.Attributes["title"].InnerText;
					AddGroupBarTitleToCollection(strGroupNodesText);

					if ( null != oDataNode )
					{
						XmlNodeList oChartData = oDataNode.SelectNodes( "chartdata" );
						if ( null != oChartData )
						{
							int iCount = oChartData.Count;
							// Overwritten by each island, so the value passed to
							// CalculateLegendsRectangle after the loop is the last island's record
							// count.
							m_sLegendCount = (short) iCount;

							// Legend and colour collections are initialized per island, before
							// that island's records are added.
							InitializeLegendsCollection();
							InitializeColorsCollection();

							if ( iCount > 0 )
							{
								ArrayList alGraphDataList = new ArrayList( iCount );

								for ( int i = 0; i < iCount; i++ )
								{
									XmlNode oNode = oChartData[i];
									if ( null != oNode )
									{
										GraphDataObject oData = new GraphDataObject();
										oData.X = Convert.ToDouble( oNode["x"].InnerText );
										oData.Y = Convert.ToDouble( oNode["y"].InnerText );
											// Each record adds its legend text and then its Y
											// value to the legend collection.
											strLegendText = oNode["x"].Attributes["legend"].Value;
											AddLegendTextToCollection(strLegendText);
											AddLegendTextToCollection(oData.Y);

										strColorText = oNode["color"].InnerText;
											AddColorTextToCollection(strColorText);

										// Running minimum and maximum of X and Y across all
										// islands; their starting values come from base-class
										// state.
										m_dMinXValue = oData.X < m_dMinXValue ? oData.X : m_dMinXValue;
										m_dMinYValue = oData.Y < m_dMinYValue ? oData.Y : m_dMinYValue;
										m_dMaxXValue = oData.X > m_dMaxXValue ? oData.X : m_dMaxXValue;
										m_dMaxYValue = oData.Y > m_dMaxYValue ? oData.Y : m_dMaxYValue;

										alGraphDataList.Add( oData );
									}
								}
								// Only an island with at least one record adds a list, so
								// m_obIslandList can hold fewer entries than the title collection.
								m_obIslandList.Add( alGraphDataList );
							}
						}
					}
				}
				
				CalculateLegendsRectangle(m_sLegendCount);
			}
			catch ( Exception ex )
			{
				Trace.WriteLine( ex.Message );
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Grid lines are drawn by the axis methods, so this override draws nothing and reports
		/// success in both branches.
		/// </summary>
		protected override bool DrawGridLines()
		{
			if ( !m_bHasGridLines )
			{
				return true;
			}

			return true;
		}
		
		/// <summary>
		/// Tick labels come from the axis methods and DrawChartTicker, so this override draws
		/// nothing.
		/// </summary>
		protected override bool DrawTickers()
		{
			return true;
		}
		
		/// <summary>
		/// Builds a box from a base rectangle at (iLeftX, iLeftY) of iWidth by iHeight extending
		/// downward, plus a copy shifted dThickness right and up, joined by four parallelograms
		/// along the edges. Each face gets a brush of faceColor passed through GetDarkColor with
		/// its own amount. Returns false on a drawing exception; the brushes are disposed either
		/// way.
		/// </summary>
		protected override bool DrawBar(Graphics obGraphics, int iLeftX, int iLeftY, float iWidth, float iHeight, double dThickness, Color faceColor)
		{
			SolidBrush topBrush = null;
			SolidBrush frontBrush = null;
			SolidBrush rightBrush = null;
			SolidBrush backBrush = null;
			SolidBrush leftBrush = null;
			SolidBrush bottomBrush = null;
			PointF[] topPolygon = null;
			PointF[] frontPolygon = null;
			PointF[] rightPolygon = null;
			PointF[] backPolygon = null;
			PointF[] leftPolygon = null;
			PointF[] bottomPolygon = null;

			try
			{
  				topBrush = new SolidBrush( faceColor );
				frontBrush = new SolidBrush( GetDarkColor(faceColor, -2));
				rightBrush = new SolidBrush( GetDarkColor(faceColor, 30));
				backBrush = new SolidBrush( GetDarkColor(faceColor, -5));
				leftBrush = new SolidBrush( GetDarkColor(faceColor, -10));
				bottomBrush = new SolidBrush( GetDarkColor(faceColor, -20));

				topPolygon = new PointF[4];
				frontPolygon = new PointF[4];
				rightPolygon = new PointF[4];
				backPolygon = new PointF[4];
				leftPolygon = new PointF[4];
				bottomPolygon = new PointF[4];

				// Base rectangle, corners clockwise from the top-left.
				topPolygon[0].X = iLeftX;
				topPolygon[0].Y = iLeftY;
				topPolygon[1].X = topPolygon[0].X + iWidth;
				topPolygon[1].Y = topPolygon[0].Y;
				topPolygon[2].X = topPolygon[1].X;
				topPolygon[2].Y = topPolygon[1].Y + iHeight;
				topPolygon[3].X = topPolygon[2].X - iWidth;
				topPolygon[3].Y = topPolygon[2].Y;
				
				// Band along the base rectangle's right edge, reaching out to the shifted copy.
				rightPolygon[0].X = topPolygon[1].X;
				rightPolygon[0].Y = topPolygon[1].Y;
				rightPolygon[1].X = (float)( rightPolygon[0].X + dThickness );
				rightPolygon[1].Y = (float)( rightPolygon[0].Y - dThickness );
				rightPolygon[2].X = rightPolygon[1].X;
				rightPolygon[2].Y = rightPolygon[1].Y + iHeight;
				rightPolygon[3].X = rightPolygon[0].X;
				rightPolygon[3].Y = rightPolygon[0].Y + iHeight;

				// Band along the base rectangle's left edge.
				frontPolygon[0].X = topPolygon[0].X;
				frontPolygon[0].Y = topPolygon[0].Y;
				frontPolygon[1].X = (float)( frontPolygon[0].X + dThickness );
				frontPolygon[1].Y = (float)( frontPolygon[0].Y - dThickness );
				frontPolygon[2].X = frontPolygon[1].X;
				frontPolygon[2].Y = frontPolygon[1].Y + iHeight;
				frontPolygon[3].X = frontPolygon[0].X;
				frontPolygon[3].Y = frontPolygon[0].Y + iHeight;

				// Shifted copy of the base rectangle, built from the far corners of the two side
				// bands. Example: base at (10, 50) sized 30 by 40 with depth 8 gives a copy at
				// (18, 42) of the same size.
				bottomPolygon[0].X = frontPolygon[1].X;
				bottomPolygon[0].Y = frontPolygon[1].Y;
				bottomPolygon[1].X = rightPolygon[1].X;
				bottomPolygon[1].Y = rightPolygon[1].Y;
				bottomPolygon[2].X = rightPolygon[2].X;
				bottomPolygon[2].Y = rightPolygon[2].Y;
				bottomPolygon[3].X = frontPolygon[2].X;
				bottomPolygon[3].Y = frontPolygon[2].Y;

				// Band joining the top edges of the base rectangle and its copy.
				leftPolygon[0].X = topPolygon[0].X;
				leftPolygon[0].Y = topPolygon[0].Y;
				leftPolygon[1].X = topPolygon[1].X;
				leftPolygon[1].Y = topPolygon[1].Y;
				leftPolygon[2].X = rightPolygon[1].X;
				leftPolygon[2].Y = rightPolygon[1].Y;
				leftPolygon[3].X = frontPolygon[1].X;
				leftPolygon[3].Y = frontPolygon[1].Y;

				// Band joining the bottom edges of the two rectangles.
				backPolygon[0].X = topPolygon[3].X;
				backPolygon[0].Y = topPolygon[3].Y;
				backPolygon[1].X = topPolygon[2].X;
				backPolygon[1].Y = topPolygon[2].Y;
				backPolygon[2].X = bottomPolygon[2].X;
				backPolygon[2].Y = bottomPolygon[2].Y;
				backPolygon[3].X = bottomPolygon[3].X;
				backPolygon[3].Y = bottomPolygon[3].Y;
				
				// Order decides overlap: each later fill paints over earlier ones, so the base
				// rectangle covers the shifted copy and the right and lower bands go on last.
				obGraphics.FillPolygon(backBrush, leftPolygon);
				obGraphics.FillPolygon(frontBrush, frontPolygon);
				obGraphics.FillPolygon(leftBrush, bottomPolygon);
				obGraphics.FillPolygon(topBrush, topPolygon);
				obGraphics.FillPolygon(bottomBrush, rightPolygon);
				obGraphics.FillPolygon(rightBrush, backPolygon);

			}
			catch ( Exception ex )
			{
				Trace.WriteLine( ex.Message );
				return false;
			}
			finally
			{
				if ( topBrush != null )
				{
					topBrush.Dispose();
				}

                if ( rightBrush != null )
				{
					rightBrush.Dispose();
				}

                if ( backBrush != null )
				{
					backBrush.Dispose();
				}
				
				if ( frontBrush != null )
				{
					frontBrush.Dispose();
				}

				if ( leftBrush != null )
				{
					leftBrush.Dispose();
				}

				if ( bottomBrush != null )
				{
					bottomBrush.Dispose();
				}

				topBrush = null;
				frontBrush = null;
				rightBrush = null;
				backBrush = null;
				leftBrush = null;
				bottomBrush = null;
			}

			return true;
		}
				
		/// <summary>
		/// Same alignment dispatch as DrawData, for the axes.
		/// </summary>
		protected override bool DrawAxisLines()
		{
			bool bResult = false;

			if ( GraphAlignment == Alignment.Vertical )
			{
				bResult = DrawAxisForVerticalAlignment();
			}
			else
			{
				bResult = DrawAxisForHorizontalAlignment();
			}

			return bResult;
		}

		protected override bool DrawData()
		{
			bool bResult = false;

			// Ticker direction is fixed first because the horizontal path passes it to every
			// label.
			CalculateTickerTextDirection();

			if ( GraphAlignment == Alignment.Vertical )
			{
				bResult = DrawDataForVerticalAlignment();
			}
			else
			{
				bResult = DrawDataForHorizontalAlignment();
			}

			return bResult;
		}
		
		/// <summary>
		/// Vertical layout as in the flat chart: groups stack upward from the origin in slots of
		/// m_dEqualBarWidth, bars run right along X, and depth is a share of the X span. No per-bar
		/// tickers are drawn in this layout.
		/// </summary>
		protected override bool DrawDataForVerticalAlignment()
		{
			PointF point;
			ArrayList alGraphData;
			int iDataCount;
			Color color;
			SolidBrush solidBrush;
			GraphDataObject oGraphDataObject;
			double dBarHeight;
			double dBarWidth;
			double dThickness;
			double dWidthSpacing;

			try
			{
				point = new PointF();
				double dGroupOffset = 0;
				for ( int j = 0; j < m_obIslandList.Count; j++ )
				{
				alGraphData = (ArrayList) m_obIslandList[j];
				if ( null == alGraphData || alGraphData.Count == 0 )
				{
					Trace.WriteLine( "There is no data list present in the array." );
					return false;
				}

				iDataCount = alGraphData.Count;

				if ( !CalculateBarWidth(iDataCount, m_obIslandList.Count) )
				{
					Trace.WriteLine( "Failed to calculate bar width" );
					return false;
				}

				if ( !CalculateBarHeightScale() )
				{
					Trace.WriteLine( "Failed to calculate the scale factor" );
					return false;
				}

				if ( !GenerateColorsFromColorText() )
				{
					Trace.WriteLine( "Failed to geenrate ColorsFromColorText" );
					return false;
				}

				point.X = m_ChartAxis.Origin.X;
				point.Y = m_ChartAxis.Origin.Y;
				// Example: an X span of 500 gives 500 × 0.02 = 10 pixels of depth.
				dThickness = this.m_iXAxisSpan * this.m_fDepthFactor;
				dBarWidth = 0;
				dBarHeight = 0;
				dWidthSpacing = m_dEqualBarWidth - m_dDrawBarWidth;
				for ( int i = 0; i < iDataCount; i++ )
				{
					color = (Color) m_arrColors[i];
					solidBrush = new SolidBrush( color );
					oGraphDataObject = (GraphDataObject) alGraphData[i];
					if ( null != oGraphDataObject )
					{
						// Bar sits in the lower part of its slot, with the gap from dWidthSpacing
						// above it.
						point.Y = (float)( m_ChartAxis.Origin.Y - dGroupOffset - (i + 1) * m_dEqualBarWidth + dWidthSpacing );
						dBarWidth = m_dDrawBarWidth;
						dBarHeight = oGraphDataObject.Y * m_dBarHeightScale;

						// The length goes into DrawBar's width argument and the bar width into its
						// height, so the box extends right from the origin.
						DrawBar( m_obGraphics, (int)point.X, (int)point.Y, (float)dBarHeight, (float)dBarWidth, dThickness, color);
					}

					solidBrush.Dispose();
				}
				// Next group starts above this one by its slots plus the group spacing.
				dGroupOffset += iDataCount * m_dEqualBarWidth + m_sGroupBarSpacing;
				}
			}
			catch ( Exception ex )
			{
				Trace.WriteLine( ex.Message );
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Horizontal layout: each box stands on the origin's Y, groups run right from the origin's
		/// X, and depth is a share of the Y span.
		/// </summary>
		protected override bool DrawDataForHorizontalAlignment()
		{
			ArrayList alGraphData;
			int iDataCount;
			Color color;
			GraphDataObject oGraphDataObject;
			int iBarHeight;
			int iBarWidth;

			int iTotalGroupBarCount;
			double dThickness;
			int iDataBarTotalWidth;

			try
			{
				iDataBarTotalWidth = m_ChartAxis.Origin.X;
				for ( int j = 0; j < m_obIslandList.Count; j++ )
				{
					iTotalGroupBarCount = m_obIslandList.Count;
					alGraphData = (ArrayList) m_obIslandList[j];
					if ( null == alGraphData || alGraphData.Count == 0 )
					{
						Trace.WriteLine( "There is no data list present in the array." );
						return false;
					}

					iDataCount = alGraphData.Count;

					if ( !CalculateBarWidth(iDataCount, iTotalGroupBarCount) )
					{
						Trace.WriteLine( "Failed to calculate bar width" );
						return false;
					}

					if ( !CalculateBarHeightScale() )
					{
						Trace.WriteLine( "Failed to calculate the scale factor" );
						return false;
					}

					if ( !GenerateColorsFromColorText() )
					{
						Trace.WriteLine( "Failed to geenrate ColorsFromColorText" );
						return false;
					}

					dThickness = this.m_iYAxisSpan * this.m_fDepthFactor;
					iBarWidth = 0;
					iBarHeight = 0;
					int iBarStartX = 0;
					int iBarStartY = 0;
					for ( int i = 0; i < iDataCount; i++ )
					{
						color = (Color) m_arrColors[i];
						oGraphDataObject = (GraphDataObject) alGraphData[i];
						if ( null != oGraphDataObject )
						{
							iBarHeight = (int) ( oGraphDataObject.Y * m_dBarHeightScale);
							iBarWidth = (int)m_dDrawBarWidth;

							// Left edge steps one full slot per bar from the group's left X.
							iBarStartX = ( (int)( i * m_dEqualBarWidth ) ) + iDataBarTotalWidth;
							// DrawBar draws downward from its start point, so starting the bar's
							// height above the baseline makes it end on the baseline.
							iBarStartY = m_ChartAxis.Origin.Y - iBarHeight;

							DrawBar( m_obGraphics, iBarStartX, iBarStartY, iBarWidth, iBarHeight, dThickness, color);
							// Ticker goes at the bar's baseline corner with this position's
							// legend.
							DrawChartTicker( m_obGraphics, iBarStartX , iBarStartY + iBarHeight, iBarWidth, iBarHeight, 3, m_LegendsList[i], m_TickerTextDirection, GraphAlignment,m_TickColor);
						}
					}
					// Next group's left X is one slot past the last bar plus the group spacing.
					iDataBarTotalWidth = (int)iBarStartX + m_sGroupBarSpacing + (int)m_dEqualBarWidth;
					
					// Draw the group bar text
					string strGroupTitle = m_GroupBarTitleList[j];
					// Example: group left 100, slot 20, 3 bars, spacing 10 put the last bar at 140
					// and the title X at 140 + 10 - 30 = 120.
					PointF oOrigin = new PointF( (float)( iBarStartX + m_sGroupBarSpacing - ( m_dEqualBarWidth * iDataCount / 2) ), m_Origin.Y + 3 );
					// Titles are drawn only for horizontal or diagonal text; other directions
					// leave the group unlabelled.
					switch ( m_TickerTextDirection )
					{
						case TextDirectionType.Horizontal:
							DrawHorizontalTickerText( m_obGraphics, strGroupTitle, oOrigin, m_XTickFont, m_TickColor, GraphAlignment );
							break;
						case TextDirectionType.Diagonal:
							DrawDiagonalTickerText( m_obGraphics, strGroupTitle, oOrigin, m_XTickFont, m_TickColor, GraphAlignment );
							break;
					}
				}
			}
			catch ( Exception ex )
			{
				Trace.WriteLine( ex.Message );
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Draws the axes as the front edges of an open box: p1/p3 and p5/p7 are the axis
		/// endpoints, and p2, p4, p6, p8 are the same points shifted right and up by the depth.
		/// With grid lines on and positive tick spacing it adds depth strokes from the Y axis,
		/// floor and back-wall lines along X, and value labels left of the Y axis.
		/// </summary>
		protected override bool DrawAxisForVerticalAlignment()
		{
			Pen pen = null, penGrid = null;
				
			// Depth comes from the Y span; e.g. 300 pixels gives (int)(300 × 0.02) = 6.
			int iThickness = (int) ( m_iYAxisSpan * m_fDepthFactor );

			try
			{
				Point p1 = new Point ( m_ChartAxis.X1.X, m_ChartAxis.X1.Y );
				Point p2;
				Point p3 = new Point( m_ChartAxis.X2.X, m_ChartAxis.X2.Y );
				Point p4;
				Point p5 = new Point( m_ChartAxis.Y1.X, m_ChartAxis.Y1.Y );
				Point p6;
				Point p7 = new Point( m_ChartAxis.Y2.X, m_ChartAxis.Y2.Y );
				Point p8;

				pen = new Pen( new SolidBrush( Color.Black ) );

				m_obGraphics.DrawLine( pen, p1, p3 );
				m_obGraphics.DrawLine( pen, p5, p7 );

				p2 = p1 + new Size( iThickness, -iThickness );
				p4 = p3 + new Size( iThickness, -iThickness );
				p6 = p5 + new Size( iThickness, -iThickness );
				p8 = p7 + new Size( iThickness, -iThickness );

				string strTickText = "";
				if ( m_bHasGridLines && m_iYTickSpacing > 0 )
				{
					SizeF textSize;
					PointF p = new PointF(), p9 = new PointF(), p10 = new PointF();
					PointF pBottom = new PointF(), pBottom9 = new PointF();
					PointF pRight = new PointF();
					Brush brush;
					
					float yScale, xScale;

					penGrid = new Pen( m_GridColor );
					// Example: values 0 to 100 with spacing 20 give 5, so 6 tick positions; a
					// 300-pixel Y span makes yScale 3, putting them 60 pixels apart.
					int iMaxNumberTicks = (int)( ( m_iMaxYVal - m_iMinYVal ) / m_iYTickSpacing );
					yScale = (float)m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
					xScale = (float)m_iXAxisSpan / (float)(m_iMaxXVal - m_iMinXVal);

					for ( int i = 0; i <= iMaxNumberTicks; i++ )
					{
						p.X = p7.X;
						// Tick positions climb from p7, the lower end of the Y axis.
						p.Y = p7.Y - i * m_iYTickSpacing * yScale;

						p9.X = p.X + iThickness;
						p9.Y = p.Y - iThickness;

						p10.X = p9.X + m_iXAxisSpan;
						p10.Y = p9.Y;

						m_obGraphics.DrawLine(penGrid, p, p9 );

						// Floor line from the X axis back by the depth, then up the back wall by
						// the Y span, spaced by m_iXTickSpacing in X units.
						pBottom.X = p1.X + i * m_iXTickSpacing * xScale;
						pBottom.Y = p1.Y;

						pBottom9.X = p2.X + i * m_iXTickSpacing * xScale;
						pBottom9.Y = p2.Y;

						pRight.X = pBottom9.X;
						pRight.Y = pBottom9.Y - m_iYAxisSpan;


						m_obGraphics.DrawLine(penGrid, pBottom, pBottom9 );
						m_obGraphics.DrawLine( penGrid, pBottom9, pRight );

						strTickText = ( m_iMinYVal + ( i * m_iYTickSpacing ) ).ToString();
						textSize = m_obGraphics.MeasureString( strTickText, m_YTickFont );

						// Label ends 2 pixels left of the tick point, its top at the tick's
						// height.
						p.X = p.X  - ( textSize.Width + 2);
						brush = new SolidBrush( m_TitleColor );
						m_obGraphics.DrawString( strTickText, m_YTickFont, brush, p );
					}
				}

				// Back wall: left edge at the shifted X-axis start, top at the shifted Y-axis top,
				// sized by both spans.
				m_obGraphics.DrawRectangle(pen, p2.X, p6.Y, m_iXAxisSpan, m_iYAxisSpan );
				// Corner lines join each axis end to its shifted copy, and p2 to p4 closes the
				// floor.
				m_obGraphics.DrawLine( pen, p5, p6 );
						
				m_obGraphics.DrawLine( pen, p7, p8 );
						
				m_obGraphics.DrawLine( pen, p1, p2 );
				m_obGraphics.DrawLine( pen, p3, p4 );
				m_obGraphics.DrawLine(pen, p2, p4 );

			}
			catch ( Exception ex )
			{
				Trace.WriteLine( ex.Message );
				return false;
			}
			finally
			{
				if ( null != pen )
				{
					pen.Dispose();
				}
			}

			return true;
		}
	
		/// <summary>
		/// Same box as the vertical version, but the grid only draws horizontal lines, each a depth
		/// stroke from the Y axis followed by a line across the back wall.
		/// </summary>
		protected override bool DrawAxisForHorizontalAlignment()
		{
			Pen pen = null, penGrid = null;
				
			int iThickness = (int) ( m_iYAxisSpan * m_fDepthFactor );

			try
			{
				Point p1 = new Point ( m_ChartAxis.X1.X, m_ChartAxis.X1.Y );
				Point p2;
				Point p3 = new Point( m_ChartAxis.X2.X, m_ChartAxis.X2.Y );
				Point p4;
				Point p5 = new Point( m_ChartAxis.Y1.X, m_ChartAxis.Y1.Y );
				Point p6;
				Point p7 = new Point( m_ChartAxis.Y2.X, m_ChartAxis.Y2.Y );
				Point p8;

				pen = new Pen( new SolidBrush( Color.Black ) );

				m_obGraphics.DrawLine( pen, p1, p3 );
				m_obGraphics.DrawLine( pen, p5, p7 );

				p2 = p1 + new Size( iThickness, -iThickness );
				p4 = p3 + new Size( iThickness, -iThickness );
				p6 = p5 + new Size( iThickness, -iThickness );
				p8 = p7 + new Size( iThickness, -iThickness );

				string strTickText = "";
				if ( m_bHasGridLines && m_iYTickSpacing > 0 )
				{
					SizeF textSize;
					PointF p = new PointF(), p9 = new PointF(), p10 = new PointF();
					Brush brush;
					
					float yScale;

					penGrid = new Pen( m_GridColor );
					int iMaxNumberTicks = (int)( ( m_iMaxYVal - m_iMinYVal ) / m_iYTickSpacing );
					yScale = (float)m_iYAxisSpan/ (float)(m_iMaxYVal - m_iMinYVal);
					
					for ( int i = 0; i <= iMaxNumberTicks; i++ )
					{
						
						p.X = p7.X;
						p.Y = p7.Y - i * m_iYTickSpacing * yScale;

						p9.X = p.X + iThickness;
						p9.Y = p.Y - iThickness;

						p10.X = p9.X + m_iXAxisSpan;
						p10.Y = p9.Y;

						m_obGraphics.DrawLine(penGrid, p, p9 );
						// Line across the back wall for the full X span at this tick's height.
						m_obGraphics.DrawLine(penGrid, p9, p10 );

						strTickText = ( m_iMinYVal + ( i * m_iYTickSpacing ) ).ToString();
						textSize = m_obGraphics.MeasureString( strTickText, m_YTickFont );

						// Label ends 2 pixels left of the tick point on the Y axis.
						p.X = p.X  - ( textSize.Width + 2);
						brush = new SolidBrush( m_TitleColor );
						m_obGraphics.DrawString( strTickText, m_YTickFont, brush, p );
					}
				}

				m_obGraphics.DrawRectangle(pen, p2.X, p6.Y, m_iXAxisSpan, m_iYAxisSpan );
				m_obGraphics.DrawLine( pen, p5, p6 );
						
				m_obGraphics.DrawLine( pen, p7, p8 );
						
				m_obGraphics.DrawLine( pen, p1, p2 );
				m_obGraphics.DrawLine( pen, p3, p4 );
				m_obGraphics.DrawLine(pen, p2, p4 );

			}
			catch ( Exception ex )
			{
				Trace.WriteLine( ex.Message );
				return false;
			}
			finally
			{
				if ( null != pen )
				{
					pen.Dispose();
				}
			}

			return true;		
		}

		#endregion
	}
}
