/*
 * Draws a flat bar chart from the first data island that the base BarGraph holds. DrawData works
 * out the ticker text direction and then picks the vertical or horizontal path by GraphAlignment.
 * Each path computes the bar width, then the height scale, then the bar colors, and stops with
 * false if any of these steps fails. It then draws one bar and one ticker per data item, labelling
 * the ticker from the legends list when that list exists. Exceptions are written to Trace and
 * reported as a false result.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.Diagnostics;
using System.Drawing.Drawing2D;

namespace ASPNet_Drawing
{
    /// <summary>
    /// Two dimensional bar graph.
    /// </summary>
    public class BarGraph2D : BarGraph
    {

        /// <summary>
        /// Sets the graph type and the quadrant to show, Quad1, when the object is built.
        /// </summary>
        public BarGraph2D() 
        {
            m_GraphType = Type.BarGraph2D;
			m_QuadrantToShow = QuadrantType.Quad1;
        }

		/// <summary>
		/// Method to draw the bars of the graph
		/// </summary>
		/// <returns>True if all bars are drawn successfully
		/// False if any error occurs</returns>
		protected override bool DrawData()
		{
			bool bRetVal = false;
			// Both drawing paths pass m_TickerTextDirection to DrawChartTicker, so the direction
			// is set before either path runs.
			CalculateTickerTextDirection();
			if(this.GraphAlignment == Alignment.Vertical)
			{
				bRetVal = DrawDataForVerticalAlignment();
			}
			else
			{
				bRetVal = DrawDataForHorizontalAlignment();
			}

			return bRetVal;
		}

		protected override bool DrawDataForVerticalAlignment()
		{
			try
			{
				// Only island index 0 is drawn. An empty or null island list makes this line
				// throw, and the catch turns that into false.
				ArrayList obGraphDataList = (ArrayList) m_obIslandList[0];	// first actual data list
				if(obGraphDataList == null || obGraphDataList.Count == 0)
				{
					Trace.WriteLine("There is no data list present in the array.");
					return false;
				}

				// get the count for data items in the first island
				int iDataItemsCount = obGraphDataList.Count;

				// find the barwidth if there are more than one data item
				if(!CalculateBarWidth(iDataItemsCount))
				{
					Trace.WriteLine("Failed to calculate bar width");
					return false;
				}

				// find ratio by which the bars are to be scaled
				if(!this.CalculateBarHeightScale())
				{
					Trace.WriteLine("Failed to calculate the scale factor");
					return false;
				}

				// generate the colors for the bars
				if(!this.GenerateColorsFromColorText())
				{
					Trace.WriteLine("Failed to geenrate random color");
					return false;
				}

				PointF obLeftPoint = new PointF();
				obLeftPoint.X = m_ChartAxis.Origin.X;
				obLeftPoint.Y = m_ChartAxis.Origin.Y;
				double iWidth = 0;
				double iHeight = 0;
				// The space between bars is the slot width less the drawn width. For example, a
				// slot of 40 and a bar of 30 leave a gap of 10.
				double iDiffBarWidth = m_dEqualBarWidth - m_dDrawBarWidth;

				for(int i=0; i<iDataItemsCount; i++)
				{
					Color faceColor = (Color) m_arrColors[i];
					SolidBrush obFaceBrush = new SolidBrush(faceColor);
					GraphDataObject obData = (GraphDataObject) obGraphDataList[i];
					if(obData != null)
					{
						// Bars stack upward from the origin, one slot each. With Origin.Y 300,
						// slot 40 and gap 10, bar 0 starts at Y 270 and ends at 300.
						obLeftPoint.Y = (float)(m_ChartAxis.Origin.Y - ((i+1) * m_dEqualBarWidth) + iDiffBarWidth);
						iWidth = m_dDrawBarWidth;
						iHeight = obData.Y * m_dBarHeightScale;
						// The scaled value is passed in DrawBar's width position and the bar width
						// in its height position, so in this alignment each bar extends along X.
						// Thickness 0 keeps the bar flat.
						DrawBar(m_obGraphics, (int)obLeftPoint.X, (int)obLeftPoint.Y, (float)iHeight, (float)iWidth, 0, faceColor);

						// render the chart ticker
						 DrawChartTicker(m_obGraphics
							, obLeftPoint.X
							, obLeftPoint.Y
							, iHeight
							, iWidth
							, 3
							, this.m_LegendsList != null ? (string) m_LegendsList[i] : null
						, m_TickerTextDirection
						, this.GraphAlignment
						, this.m_TickColor);
					}
					obFaceBrush.Dispose();
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected override bool DrawDataForHorizontalAlignment()
		{
			try
			{
				ArrayList obGraphDataList = (ArrayList) m_obIslandList[0];	// first actual data list
				if(obGraphDataList == null || obGraphDataList.Count == 0)
				{
					Trace.WriteLine("There is no data list present in the array.");
					return false;
				}

				// get the count for data items in the first island
				int iDataItemsCount = obGraphDataList.Count;

				// find the barwidth if there are more than one data item
				if(!CalculateBarWidth(iDataItemsCount))
				{
					Trace.WriteLine("Failed to calculate bar width");
					return false;
				}

				// find ratio by which the bars are to be scaled
				if(!this.CalculateBarHeightScale())
				{
					Trace.WriteLine("Failed to calculate the scale factor");
					return false;
				}

				// generate the colors for the bars
				if(!this.GenerateColorsFromColorText())
				{
					Trace.WriteLine("Failed to geenrate random color");
					return false;
				}

				// One four-point array is reused for every bar, and every corner is rewritten on
				// each pass.
				PointF[] ptPolys = new PointF[4];
				int iHeight = 0;
				int iWidth = 0;

				for(int i=0; i<iDataItemsCount; i++)
				{
					Color	faceColor = (Color) m_arrColors[i];
					Brush	obFaceBrush = null;
					GraphDataObject obData = (GraphDataObject) obGraphDataList[i];
					if(obData != null)
					{
						iHeight = (int)(obData.Y * m_dBarHeightScale);
						iWidth = (int)m_dDrawBarWidth;

						// initialize points
						ptPolys[0].X = (int)(m_ChartAxis.Origin.X + (i * m_dEqualBarWidth));
						// Screen Y grows downward, so the corners go base-left, base-right,
						// top-right, top-left. With Origin.X 50, slot 40, i 2 and width 30, the
						// bar spans X 130 to 160.
						ptPolys[0].Y = m_ChartAxis.Origin.Y;

						ptPolys[1].X = ptPolys[0].X + iWidth;
						ptPolys[1].Y = ptPolys[0].Y;
						ptPolys[2].X = ptPolys[1].X;
						ptPolys[2].Y = ptPolys[1].Y - (int)iHeight;
						ptPolys[3].X = ptPolys[0].X;
						ptPolys[3].Y = ptPolys[2].Y;

						// create the rectangle
						System.Drawing.Rectangle rxRect = new System.Drawing.Rectangle();
						rxRect.X = (int)ptPolys[0].X;
						rxRect.Y = (int)ptPolys[0].Y;
						// This rectangle only gives the gradient brush its extent. It uses the
						// full slot width rather than the drawn width.
						rxRect.Width = (int)m_dEqualBarWidth;
						rxRect.Height = (int)iHeight;

						// create the brush
						if(this.UseGradientColors == true)
						{
							obFaceBrush = this.GetLinearGradientBrush(rxRect, faceColor, (short) 130, LinearGradientMode.Horizontal);
						}
						else
						{
							obFaceBrush = new SolidBrush(faceColor);
						}

						// fill the polygon
						m_obGraphics.FillPolygon(obFaceBrush, ptPolys);

						// draw the border
                        System.Drawing.Pen pBorderPen = new System.Drawing.Pen(Color.Yellow, 1);
                        // The 1-pixel yellow outline is drawn after the fill so it sits on top.
                        m_obGraphics.DrawPolygon(pBorderPen, ptPolys);

						// render the chart ticker
						if(this.m_LegendsList != null)
							DrawChartTicker(m_obGraphics, ptPolys[0].X, ptPolys[0].Y, iWidth, iHeight, 3, (string) m_LegendsList[i], m_TickerTextDirection, this.GraphAlignment, this.m_TickColor);
						else
							DrawChartTicker(m_obGraphics, ptPolys[0].X, ptPolys[0].Y, iWidth, iHeight, 3, null, m_TickerTextDirection, this.GraphAlignment, this.m_TickColor);
					}
					// The brush exists only when the data item was not null.
					if(obFaceBrush != null)
						obFaceBrush.Dispose();
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected override bool DrawAxisForVerticalAlignment()
		{
			Pen blackPen = null;
			Pen gridPen = null;
			
			try
			{
				// When the tick spacing is zero or negative, the grid, ticks and labels are
				// skipped, and only the axes are drawn.
				if(m_iYTickSpacing > 0)
				{
					SizeF sizeF;
					string strTemp="";
					PointF ptF = new PointF();
					PointF ptY = new PointF();
					gridPen = new Pen(m_GridColor);

					// calculate the number of horizontal grid lines
					int iNumOfGridLines = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					float fYUnitSpan = m_iXAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
					
					for(int i=0; i<=iNumOfGridLines; i++)
					{
						ptF.X = m_ChartAxis.X1.X + (i * m_iYTickSpacing * fYUnitSpan);
						ptY.X = ptF.X;
						ptF.Y = m_ChartAxis.Y2.Y;
						// Each grid line rises from Y2 by the Y-axis span.
						ptY.Y = ptF.Y - m_iYAxisSpan;

						if(m_bHasGridLines == true)
						{
							m_obGraphics.DrawLine(gridPen, ptF, ptY);
						}
						// A 3-pixel tick below the axis is drawn whether or not grid lines are on.
						ptY.Y = ptF.Y + 3;
						m_obGraphics.DrawLine(gridPen, ptF, ptY);
						strTemp = (m_iMinYVal + (i * m_iYTickSpacing)).ToString();
						sizeF = m_obGraphics.MeasureString(strTemp, this.m_YTickFont);
						// The label is centred under its tick and placed 2 px below the tick's
						// end.
						ptF.X = ptF.X - sizeF.Width/2;
						ptF.Y = ptF.Y + 3 + 2;
						System.Drawing.SolidBrush obTitleBrush = new SolidBrush(this.m_TitleColor);
						m_obGraphics.DrawString(strTemp, this.m_YTickFont, obTitleBrush, ptF);
					}
				}

				blackPen = new Pen(new SolidBrush(Color.Black));
				// The axes are drawn last, so they sit over the grid lines.
				m_obGraphics.DrawLine(blackPen, m_ChartAxis.X1, m_ChartAxis.X2);
				m_obGraphics.DrawLine(blackPen, m_ChartAxis.Y2, m_ChartAxis.Y1);

			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if(blackPen != null)
				{
					blackPen.Dispose();
				}
			}
			return true;
		}
    }
}
