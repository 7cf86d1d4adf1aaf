/*
 * Draws a grouped bar chart in flat 2D on top of BarGroupGraph, which supplies the parsed groups
 * in m_obIslandList, bar sizing, colour and legend lists, axis geometry and the drawing surface.
 * DrawData fixes the ticker text direction, then picks the vertical or horizontal data path from
 * GraphAlignment. Each path walks the groups in order, recalculating bar width, height scale and
 * colours per group, and lays groups end to end with m_sGroupBarSpacing between them. Failures and
 * exceptions are written to Trace and reported as false.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;

namespace ASPNet_Drawing
{
	public class BarGroupGraph2D : BarGroupGraph
	{
		public BarGroupGraph2D()
		{
			m_GraphType = Type.BarGraph2D;
			m_QuadrantToShow = ASPNet_Drawing.QuadrantType.Quad1;
		}
		#region Methods
		protected override bool DrawData()
		{
			bool bResult = false;

			// Ticker text direction must be known before either path draws labels, since both pass
			// m_TickerTextDirection on.
			CalculateTickerTextDirection();

			if ( GraphAlignment == ASPNet_Drawing.Alignment.Vertical )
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
		/// Vertical layout: bars run along X from the origin and groups stack upward, each bar
		/// taking a slot of m_dEqualBarWidth pixels on Y. Returns false at the first empty group or
		/// failed calculation, with earlier groups already drawn.
		/// </summary>
		protected override bool DrawDataForVerticalAlignment()
		{
			PointF point;
			ArrayList alGraphData;
			int iDataCount;
			Color color;
			SolidBrush solidBrush;
			GraphDataObject oGraphDataObject;
			double dBarLength;
			double dBarWidth;
			double dWidthSpacing;

			try
			{
				point = new PointF();
				// dGroupOffset is the Y distance from the origin to the bottom of the current
				// group's first slot; it grows after each group.
				double dGroupOffset = 0;
				for ( int j = 0; j < m_obIslandList.Count; j++ )
				{
				alGraphData = (ArrayList) m_obIslandList[j];
				// A null or empty group aborts the whole draw rather than being skipped.
				if ( null == alGraphData || alGraphData.Count == 0 )
				{
					Trace.WriteLine( "There is no data list present in the array." );
					return false;
				}

				iDataCount = alGraphData.Count;

				// Width, scale and colours are recomputed for every group because the width takes
				// this group's bar count.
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
					Trace.WriteLine( "Failed to geenrate random color" );
					return false;
				}

				point.X = m_ChartAxis.Origin.X;
				point.Y = m_ChartAxis.Origin.Y;
				dBarWidth = 0;
				dBarLength = 0;
				
				// Gap between slot size and drawn bar size; adding it to the slot top puts the bar
				// in the lower part of its slot with the gap above.
				dWidthSpacing = m_dEqualBarWidth - m_dDrawBarWidth;
				for ( int i = 0; i < iDataCount; i++ )
				{
					// Colours and legends are indexed by position within the group, so position i
					// gets the same colour in every group.
					color = (Color) m_arrColors[i];
					solidBrush = new SolidBrush( color );
					oGraphDataObject = (GraphDataObject) alGraphData[i];
					if ( null != oGraphDataObject )
					{
						// Example: origin Y 300, offset 0, slot 20, drawn width 15 and i = 0 give
						// Y = 300 - 20 + 5 = 285, so the bar spans Y 285 to 300.
						point.Y = (float)( m_ChartAxis.Origin.Y - dGroupOffset - (i + 1) * m_dEqualBarWidth + dWidthSpacing );
						dBarWidth = m_dDrawBarWidth;
						// Length in pixels is the data value times the scale; it is passed as
						// DrawBar's width argument and the bar width as its height, so the bar
						// runs along X.
						dBarLength = oGraphDataObject.Y * m_dBarHeightScale;

						DrawBar( m_obGraphics, (int)point.X, (int)point.Y, (float)dBarLength, (float)dBarWidth, 0, color);
						DrawChartTicker( m_obGraphics, point.X, point.Y, dBarLength, dBarWidth, 3, m_LegendsList[i], m_TickerTextDirection, GraphAlignment, m_TickColor );
					}

					solidBrush.Dispose();
				}
				// Example: 3 bars with slot 20 and group spacing 10 move the next group up by 70
				// pixels.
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
		/// Horizontal layout: bars rise from the origin's Y, and groups run left to right starting
		/// at the origin's X.
		/// </summary>
		protected override bool DrawDataForHorizontalAlignment()
		{
			ArrayList alGraphData;
			int iDataCount;
			Color color;
			Brush brush;
			GraphDataObject oGraphDataObject;
			int iDataHeight, iDataWidth;
			PointF[] points;
			int iTotalGroupBarCount;
			int iDataBarTotalWidth;

			try
			{
				// Holds the left X of the current group.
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
						Trace.WriteLine( "Failed to geenrate random color" );
						return false;
					}

					points = new PointF[4];

					for ( int i = 0; i < iDataCount; i++ )
					{
						brush = null;
						color = (Color) m_arrColors[i];
						oGraphDataObject = (GraphDataObject) alGraphData[i];
						if ( null != oGraphDataObject )
						{
							// Height is truncated to whole pixels; the polygon goes from the
							// baseline corner points[0] across by the drawn width, then up by the
							// height.
							iDataHeight = (int)( oGraphDataObject.Y * m_dBarHeightScale);
							iDataWidth = (int)m_dDrawBarWidth;
							
							points[0].X = (( (int)( i * m_dEqualBarWidth ) ) + iDataBarTotalWidth);
							points[0].Y = m_ChartAxis.Origin.Y;
							points[1].X = points[0].X + iDataWidth;
							points[1].Y = points[0].Y;
							points[2].X = points[1].X;
							points[2].Y = points[1].Y - iDataHeight;
							points[3].X = points[0].X;
							points[3].Y = points[2].Y;

							Rectangle framingRect;
							framingRect = new Rectangle();
							framingRect.X = (int)points[0].X;
							framingRect.Y = (int)points[0].Y;
							// The framing rectangle spans the full slot width and only shapes the
							// gradient; the fill itself follows the polygon.
							framingRect.Width = (int)m_dEqualBarWidth;
							framingRect.Height = iDataHeight;

							if ( UseGradientColors )
							{
								brush = GetLinearGradientBrush( framingRect, color, 130, System.Drawing.Drawing2D.LinearGradientMode.Horizontal );
							}
							else
							{
								brush = new SolidBrush ( color );
							}

							m_obGraphics.FillPolygon( brush, points );
							Pen pen = new Pen( Color.Yellow, 1 );
							m_obGraphics.DrawPolygon( pen, points );
							
							// Ticker goes at the bar's baseline corner with no legend text; the
							// group title below labels the group instead.
							DrawChartTicker( m_obGraphics, points[0].X, points[0].Y, iDataWidth, iDataHeight, 3, null, m_TickerTextDirection, GraphAlignment, m_TickColor );
						}

						if ( null != brush )
						{
							brush.Dispose();
						}
					}
					// Update lef offset for next group of bars.
					iDataBarTotalWidth =  ((int) points[0].X) + m_sGroupBarSpacing + (int)m_dEqualBarWidth;

					// Draw the group bar text
					string strGroupTitle = m_GroupBarTitleList[j];
					// After the inner loop points[0] is the last bar's corner; the next group's
					// left X is that corner plus the group spacing plus one slot. Example for the
					// title: group left 100, slot 20, 3 bars, spacing 10 puts the last bar at 140
					// and the title at 140 + 10 - 20 - 30 = 100.
					PointF oOrigin = new PointF( (float) ( points[0].X + m_sGroupBarSpacing - m_dEqualBarWidth - ( m_dEqualBarWidth * iDataCount / 2) ), m_Origin.Y + 3 );
					// Only horizontal and diagonal directions draw a title; any other direction
					// leaves the group unlabelled.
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
		/// Values run along X in this layout, so ticks step along X with m_iXAxisSpan spread over
		/// the Y value range; no ticks or grid are drawn when m_iYTickSpacing is not positive.
		/// </summary>
		protected override bool DrawAxisForVerticalAlignment()
		{
			Pen pen = null, penGrid = null;

			try
			{
				if ( m_iYTickSpacing > 0 )
				{
					SizeF textSize;
					string strTickText = "";
					PointF point = new PointF();
					PointF point2 = new PointF();
					float yScale;

					penGrid = new Pen( m_GridColor );

					// Example: range 0 to 100 with spacing 25 gives 4, so the loop draws 5 ticks
					// labelled 0 to 100; an X span of 400 makes the scale 4 pixels per unit,
					// placing ticks 100 pixels apart.
					int iMaxNumberTicks = (int)( ( m_iMaxYVal - m_iMinYVal ) / m_iYTickSpacing );

					yScale = (float)m_iXAxisSpan / (float)( m_iMaxYVal - m_iMinYVal );

					for ( int i = 0; i <= iMaxNumberTicks; i++ )
					{
						// grid lines
						point.X = m_ChartAxis.X1.X + i * m_iYTickSpacing * yScale;
						point2.X = point.X;
						point.Y = m_ChartAxis.Y2.Y;
						point2.Y = point.Y - m_iYAxisSpan;
						// Grid line runs from the X axis up the full Y span.
						if ( m_bHasGridLines )
						{
							m_obGraphics.DrawLine( penGrid, point, point2 );
						}

						// Tickers
						point2.Y = point.Y + 3;
						// A 3-pixel tick below the axis is drawn whether or not grid lines are on.
						m_obGraphics.DrawLine( penGrid, point, point2 );

						// Value
						strTickText = ( m_iMinYVal + ( i * m_iYTickSpacing ) ).ToString();
						textSize = m_obGraphics.MeasureString( strTickText, m_YTickFont );

						// Label is centred under the tick and starts 5 pixels below the axis.
						point.X = point.X - textSize.Width / 2;
						point.Y = point.Y + 3 + 2;

						m_obGraphics.DrawString( strTickText, m_YTickFont, new SolidBrush( m_TitleColor ), point );
					}
				}
			
				// Axis lines go last so they sit on top of the grid lines.
				pen = new Pen( new SolidBrush( Color.Black ) );
				m_obGraphics.DrawLine( pen, m_ChartAxis.X1, m_ChartAxis.X2 );
				m_obGraphics.DrawLine( pen, m_ChartAxis.Y2, m_ChartAxis.Y1 );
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
