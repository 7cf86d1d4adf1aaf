/*
 * Reads XML "chartdataisland" groups into per-group lists of points, then draws them as a trend
 * chart with grid lines, numeric Y labels, X tick labels and a legend box. ProcessChartData fills
 * m_obIslandList, the group titles and the running X/Y extremes, and sizes the legend rectangle
 * when legends are shown. SetDrawSystemValue turns those extremes into rounded axis bounds and
 * takes the X range from the first group's point count. DrawGraphAxis then computes spans and
 * scales before drawing, so both it and SetDrawSystemValue depend on ProcessChartData having
 * stored at least one group. All shared state lives in inherited fields.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace ASPNet_Drawing
{
	public class Spc_Trend_Graph : Graph
	{
		/// <summary>
		/// Pixels per data unit along X, set by CalculateXScale and used to place vertical ticks;
		/// m_fYScale plays the same role for Y.
		/// </summary>
		protected float m_fXScale;
		protected float m_fYScale;
		protected float m_fThicknessRatio;

		public Spc_Trend_Graph()
		{
			m_fXScale = 1;
			m_fYScale = 1;
			m_fThicknessRatio = .02f;
			// One X tick per data unit, so with the X range set to the point count in
			// SetDrawSystemValue each point gets its own tick.
			m_iXTickSpacing = 1;

			m_TickerTextDirection = TextDirectionType.Horizontal;
			LegendAlignment = LegendAlignmentType.Vertical;
		}

		/// <summary>
		/// calulate the X scaling factor
		/// </summary>
		protected bool CalculateXScale()
		{
			try
			{
				// Axis span divided by value range, e.g. a 400 pixel span over the range 0 to 10
				// gives 40 pixels per unit. On an exception the message goes to Trace and false
				// makes DrawGraphAxis stop.
				m_fXScale = m_iXAxisSpan / (float)(m_iMaxXVal - m_iMinXVal);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// calulate the Y scaling factor
		/// </summary>
		protected bool CalculateYScale()
		{
			try
			{
				m_fYScale = m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected override bool ProcessChartData(bool StringData)
		{

			// Without a loaded document there is nothing to parse, so processing fails at once.
			if (m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			string GroupTitle;
			int shape;
			float size;
			System.Xml.XmlElement root;
			string sColorText = "";

			try
			{
				root = m_obGraphData.DocumentElement;
				// The "//" path matches chartdataisland elements at any depth, in document order;
				// each becomes one group and one legend row.
				m_obDataIslandNodes = root.SelectNodes("//chartdataisland");
				m_iNumberOfDataIslands = m_obDataIslandNodes.Count;

				m_sLegendCount = (short)m_iNumberOfDataIslands;

				if (m_iNumberOfDataIslands == 0)
				{
					Trace.WriteLine("There is no data in the xml document.");
					return false;
				}

				m_obIslandList = new System.Collections.ArrayList(m_iNumberOfDataIslands);
				InitializeGroupTitleCollection();


				for (int iIslandIndex = 0; iIslandIndex < m_iNumberOfDataIslands; iIslandIndex++)
				{
					System.Xml.XmlNode oDataIslandNode = m_obDataIslandNodes[iIslandIndex];

					if (iIslandIndex == 0)
					{
						InitializeLegendsCollection();
					}

					// Every group needs title, shape and size attributes; a missing one throws and
					// the catch below returns false for the whole document.
					GroupTitle = oDataIslandNode.Attributes["title"].InnerText;
					shape = int.Parse(oDataIslandNode.Attributes["shape"].InnerText);
					size = float.Parse(oDataIslandNode.Attributes["size"].InnerText);
					AddGroupTitleToCollection(GroupTitle, shape, size);
					if (oDataIslandNode != null)
					{
						System.Xml.XmlNodeList dataNodes = oDataIslandNode.SelectNodes("chartdata");
						if (dataNodes != null)
						{
							int iNodeCount = dataNodes.Count;
							InitializeColorsCollection();
							if (iNodeCount > 0)
							{
								System.Collections.ArrayList alGraphData = new System.Collections.ArrayList(iNodeCount);

								for (int iNodeIndex = 0; iNodeIndex < iNodeCount; iNodeIndex++)
								{
									System.Xml.XmlNode currentNode = dataNodes[iNodeIndex];

									if (currentNode != null)
									{
										GraphDataObject data = new GraphDataObject();
										// Each chartdata node needs x, y and color children, and x
										// must carry visible and legend attributes; the numbers
										// are parsed with the current culture.
										data.X = Convert.ToDouble(currentNode["x"].InnerText);
										data.Y = Convert.ToDouble(currentNode["y"].InnerText);
										data.Visible = Convert.ToInt32(currentNode["x"].Attributes["visible"].Value);
										data.Legend = currentNode["x"].Attributes["legend"].Value;
										sColorText = currentNode["color"].InnerText;
										data.Color = sColorText;


										// Legend texts come only from the first group, so those
										// texts become the X tick labels in DrawAxisLines.
										if (iIslandIndex == 0)
										{
											AddLegendTextToCollection(data.Legend);
										}
										AddColorTextToCollection(sColorText);

										// Running extremes across all groups, compared against
										// whatever the fields hold on entry; SetDrawSystemValue
										// derives the Y axis bounds from them.
										m_dMinXValue = data.X < m_dMinXValue ? data.X : m_dMinXValue;
										m_dMinYValue = data.Y < m_dMinYValue ? data.Y : m_dMinYValue;
										m_dMaxXValue = data.X > m_dMaxXValue ? data.X : m_dMaxXValue;
										m_dMaxYValue = data.Y > m_dMaxYValue ? data.Y : m_dMaxYValue;

										alGraphData.Add(data);
									}
								}
								m_obIslandList.Add(alGraphData);

							}
						}
					}
				}

				// The reset measures the group titles first, because the rectangle size depends on
				// the widest and tallest title.
				if (HasLegends == true)
				{
					ReSetLegendValueForCalculateLegendsRectangle();
					CalculateLegendsRectangleForDrawLegends(m_sLegendCount);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected override bool DrawGraphAxis()
		{
			// Steps run in order and stop at the first failure: scales need the spans, and drawing
			// needs the scales and axis locations.
			if (CalculateAxisSpan() == false)
			{
				return false;
			}
			else if (CalculateXScale() == false)
			{
				return false;
			}
			else if (CalculateYScale() == false)
			{
				return false;
			}
			else if (CalculateAxisLocation() == false)
			{
				return false;
			}
			else if (CalculateAxisLabelLocations() == false)
			{
				return false;
			}
			else if (DrawAxisLines() == false)
			{
				return false;
			}
			else if (DrawAxisLabels() == false)
			{
				return false;
			}
			return true;
		}

		protected override void CalculateTickerTextDirection()
		{
			// Tick text turns diagonal when the summed legend text width exceeds 90% of the X
			// span, e.g. a 500 pixel span and 460 pixels of text; nothing here sets it back to
			// horizontal.
			if (m_fTotalLegendTextWidth > (m_iXAxisSpan * .9f))
			{
				m_TickerTextDirection = TextDirectionType.Diagonal;
			}
		}

		protected override bool DrawAxisLines()
		{

			Pen chartPen = null;
			Pen gridLinesPen = null;

			try
			{
				// With a zero or negative tick spacing the ticks and labels are skipped, but both
				// axis lines are still drawn below.
				if (m_iYTickSpacing > 0 && m_iXTickSpacing > 0)
				{
					string sTemp = "";
					SizeF sizeText;
					PointF tempSP, tempEP;
					tempSP = new PointF();
					tempEP = new PointF();

					chartPen = new Pen(m_TickColor);
					gridLinesPen = new Pen(m_GridColor);
					// Truncated tick count, e.g. Y from 0 to 50 with spacing 10 gives 5, and the
					// inclusive loop draws 6 lines at 0, 10, 20, 30, 40 and 50.
					int iNumYTicks = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					int iNumXTicks = (int)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);

					CalculateTickerTextDirection();


					for (int i = 0; i <= iNumYTicks; i++)
					{
						// DRAW HORIZONTAL GRID LINES																					
						tempSP.X = m_ChartAxis.X1.X;
						tempEP.X = tempSP.X + m_iXAxisSpan;
						// Screen Y grows downward, so each tick is measured upward from the bottom
						// of the axis.
						tempSP.Y = m_ChartAxis.Y2.Y - (i * m_iYTickSpacing * m_fYScale);
						tempEP.Y = tempSP.Y;
						if (m_bHasGridLines == true && HasGridLinesHorizontal == true)
						{
							m_obGraphics.DrawLine(gridLinesPen, tempSP, tempEP);
						}

						// DRAW AXIS TICKS AND LABELS
						tempEP.X = tempSP.X - 3;
						m_obGraphics.DrawLine(chartPen, tempSP, tempEP);

						// A fixed en-US format gives the same separators on every server culture;
						// "N" adds group separators and the configured number of decimals.
						System.Globalization.NumberFormatInfo nFormat = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
						nFormat.NumberDecimalDigits = m_YAxisLabelNumDigitLeft;
						double temp = double.Parse(m_iYTickSpacing.ToString());
						sTemp = (m_iMinYVal + (i * temp)).ToString("N", nFormat);
						sizeText = m_obGraphics.MeasureString(sTemp, m_YTickFont);
						// Shifting left by the text width plus 2 pixels right-aligns the label
						// against the tick.
						tempSP.X = tempSP.X - (sizeText.Width + 2);
						m_obGraphics.DrawString(sTemp, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), tempSP);
					}

					System.Collections.ArrayList userLegendList = (System.Collections.ArrayList)m_obIslandList[0];

					// Ticks start at 1, so nothing is drawn at the origin and tick k is labelled
					// with the first group's point k-1. The list must hold at least as many points
					// as there are ticks, otherwise the index fails and the catch returns false.
					for (int k = 1; k <= iNumXTicks; k++)
					{

						// DRAW AXIS TICKS AND LABELS
						tempSP.X = m_ChartAxis.Y2.X + (k * m_iXTickSpacing * m_fXScale);
						tempSP.Y = m_ChartAxis.Y2.Y;
						tempEP.X = tempSP.X;
						tempEP.Y = m_ChartAxis.Y1.Y;
						// VERTICAL GRIDLINES
						if (m_bHasGridLines == true && HasGridLinesVertical == true)
						{
							m_obGraphics.DrawLine(gridLinesPen, tempSP, tempEP);
						}
						// The X tick points 3 pixels down from the axis, from the same start point
						// as the vertical grid line.
						tempEP.Y = tempSP.Y + 3;

						m_obGraphics.DrawLine(chartPen, tempSP, tempEP);
						GraphDataObject gdo = (GraphDataObject)userLegendList[k - 1];
						sTemp = gdo.Legend;
						sizeText = m_obGraphics.MeasureString(sTemp, m_YTickFont);

						switch (m_TickerTextDirection)
						{
							case TextDirectionType.Horizontal:
								DrawHorizontalTickerText(m_obGraphics, sTemp, tempSP, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
								break;
							case TextDirectionType.Diagonal:
								DrawDiagonalTickerText(m_obGraphics, sTemp, tempSP, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
								break;
						}
					}
				}
				// DRAW AXIS
				m_obGraphics.DrawLine(chartPen, m_ChartAxis.X1, m_ChartAxis.X2);
				m_obGraphics.DrawLine(chartPen, m_ChartAxis.Y2, m_ChartAxis.Y1);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				// Both pens are disposed whether drawing succeeded or threw.
				if (chartPen != null)
				{
					chartPen.Dispose();
				}
				if (gridLinesPen != null)
				{
					gridLinesPen.Dispose();
				}
			}
			return true;
		}

		protected override bool CalculateAxisLocation()
		{
			if (CalculateAxis() == false)
			{
				return false;
			}

			return true;
		}


		protected override bool DrawLegends()
		{
			// An alignment other than the two handled returns false.
			switch (LegendAlignment)
			{
				case LegendAlignmentType.Horizontal:
					return DrawHorizontalLegends();
				case LegendAlignmentType.Vertical:
					return DrawVerticalLegends();
			}
			return false;
		}

		//--------------------------------------
		//  LEGEND Calculate Functions
		//--------------------------------------
		private void CalculateLegendsRectangleForDrawLegends(short nLegendCount)
		{

			float fLegendTextHeight = 0;

			// Each legend row is at least as tall as the tallest measured title.
			if (m_fMaxLegendTextHeight > m_sLegendHeight)
			{
				m_sLegendHeight = (short)m_fMaxLegendTextHeight;
			}

			// Height is count times (row height plus spacing) plus 2, e.g. 3 rows of 12 with
			// spacing 4 give 50.
			fLegendTextHeight += nLegendCount * m_sLegendHeight;
			fLegendTextHeight += nLegendCount * m_sVertcalLegendSpacing;
			fLegendTextHeight += 2;

			// Width is marker width, spacing, widest title, an optional value column, and 2 plus 2
			// for the borders.
			float fLegendTextWidth = m_sLegendWidth; // space before the line segment
			fLegendTextWidth += m_sLegendTextSpacing;
			fLegendTextWidth += m_fMaxLegendTextWidth;
			if (true == HasLegendsTextValue)
			{
				fLegendTextWidth += m_sLegendTextSpacing;
				fLegendTextWidth += m_fMaxLegendTextValueWidth;
			}
			fLegendTextWidth += 2;
			fLegendTextWidth += 2;

			if (m_LegendPoistion == LegendPositionType.InputPositionChart)
			{
				m_LegendRectangle.X = m_LegendOrigin.X;
				m_LegendRectangle.Y = m_LegendOrigin.Y;
			}
			else
			{
				// Docked at the right edge 5 pixels in, and the right padding reserves the legend
				// width plus 10 so the plot area stays clear of it; e.g. a 600 pixel image and 120
				// pixel legend give X 475 and padding 130.
				m_iAxisPaddingRight = (int)fLegendTextWidth + 5 + 5;
				m_LegendRectangle.X = (int)(Width - 5 - fLegendTextWidth);
				m_LegendRectangle.Y = m_iAxisPaddingTop;
			}

			m_LegendRectangle.Width = (int)fLegendTextWidth;
			m_LegendRectangle.Height = (int)fLegendTextHeight;
		}

		private void ReSetLegendValueForCalculateLegendsRectangle()
		{
			// Text can only be measured with a graphics object, so without one the previous legend
			// sizes are kept.
			if (m_obGraphics != null)
			{
				try
				{
					if (m_GroupTitleList == null)
						return;

					// this should be the default groups --------------------------------------
					string sLegend;
					SizeF size;
					int nLegendCount = m_GroupTitleList.Count;
					// The maxima are reset before measuring so sizes from an earlier pass do not
					// carry over.
					m_fMaxLegendTextWidth = 0;
					m_fMaxLegendTextHeight = 0;
					m_fTotalLegendTextWidth = 0;

					for (int index = 0; index < nLegendCount; index++)
					{
						GraphGroupDataObject gdo = (GraphGroupDataObject)m_GroupTitleList[index];
						sLegend = gdo.Title;
						size = m_obGraphics.MeasureString(sLegend, LegendFont);
						if (size.Width > m_fMaxLegendTextWidth)
						{
							m_fMaxLegendTextWidth = size.Width;
						}

						if (size.Height > m_fMaxLegendTextHeight)
						{
							m_fMaxLegendTextHeight = size.Height;
						}
						m_fTotalLegendTextWidth += size.Width;

						m_fAvgLegendTextWidth = m_fTotalLegendTextWidth / m_LegendsList.Count;


						// Overwritten on every pass, so the marker height and width end up taken
						// from the last group's size; the width is always twice the height.
						m_sLegendHeight = (short)gdo.Size;
						// what is shown for this group of data  '[   ]' which is a square of LegendWidth * LegendHeight 
						m_sLegendWidth = (short)(m_sLegendHeight * 2);
					}
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.Message);
				}
			}

		}
		//--------------------------------------
		//  LEGEND Draw Functions
		//--------------------------------------

		protected override bool DrawVerticalLegends()
		{
			Pen legendRectPen = null;
			SolidBrush bgBrushFill = null;
			SolidBrush legendBrush = null;

			try
			{
				bgBrushFill = new SolidBrush(Color.White);
				legendRectPen = new Pen(new SolidBrush(Color.Black));
				legendBrush = new SolidBrush(m_LegendColor);

				// DRAW LEGEND AREA
				m_obGraphics.DrawRectangle(legendRectPen, m_LegendRectangle);
				m_obGraphics.FillRectangle(bgBrushFill, m_LegendRectangle);

				// DRAW LEGEND BOX
				PointF drawPoint;
				PointF valuePoint;
				drawPoint = new PointF();
				valuePoint = new PointF();


				// Centre X of the marker: left edge, 2 pixel border, then half a marker width.
				int iLegendXS = m_LegendRectangle.X + 2 + m_sLegendWidth / 2;

				// This works out to left edge + 2 + marker width + spacing, the first pixel after
				// the marker and its gap.
				drawPoint.X = iLegendXS + m_sLegendWidth + m_sLegendTextSpacing - m_sLegendWidth / 2;
				// The value column starts one more spacing past the widest title, so all values
				// line up.
				valuePoint.X = iLegendXS + m_sLegendWidth + m_sLegendTextSpacing  + m_sLegendTextSpacing+ m_fMaxLegendTextWidth;

				int iLegendYS = m_LegendRectangle.Y + 2 + (m_sLegendHeight / 2);

				int iLegendY = 0;
				for (short index = 0; index < m_sLegendCount; index++)
				{
					// Row centres step by row height plus spacing; the text points are set half a
					// row higher so they start at the row's top.
					iLegendY = iLegendYS + (int)(index * (m_sLegendHeight + m_sVertcalLegendSpacing));

					drawPoint.Y = iLegendYS + (index * (m_sLegendHeight + m_sVertcalLegendSpacing)) - m_sLegendHeight / 2;
					valuePoint.Y = iLegendYS + (index * (m_sLegendHeight + m_sVertcalLegendSpacing)) - m_sLegendHeight / 2;
					GraphGroupDataObject gdo = (GraphGroupDataObject)m_GroupTitleList[index];
					System.Collections.ArrayList userLegendList = (System.Collections.ArrayList)m_obIslandList[index];

					// The marker takes the color of the group's first point, looked up by color
					// name.
					DrawLineDotLegend(gdo.Shape, iLegendXS, iLegendY, gdo.Size, Color.FromName(((GraphDataObject)userLegendList[0]).Color));
					m_obGraphics.DrawString(gdo.Title, m_LegendFont, legendBrush, drawPoint);
					if (true == HasLegendsTextValue)
					{
						m_obGraphics.DrawString(m_LegendsTextValueList[index], m_LegendFont, legendBrush, valuePoint);
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if (legendRectPen != null)
				{
					legendRectPen.Dispose();
				}
				if (bgBrushFill != null)
				{
					bgBrushFill.Dispose();
				}
				if (legendBrush != null)
				{
					legendBrush.Dispose();
				}
			}
			return true;
		}

		protected override bool DrawHorizontalLegends()
		{
			Pen legendRectPen = null;
			SolidBrush bgBrushFill = null;
			SolidBrush legendBrush = null;

			try
			{
				bgBrushFill = new SolidBrush(Color.White);
				legendRectPen = new Pen(new SolidBrush(Color.Black));
				legendBrush = new SolidBrush(m_LegendColor);

				// DRAW LEGEND AREA
				m_obGraphics.DrawRectangle(legendRectPen, m_LegendRectangle);
				m_obGraphics.FillRectangle(bgBrushFill, m_LegendRectangle);

				// DRAW LEGEND BOX
				PointF drawPoint;
				drawPoint = new PointF();

				int iLegendXS = m_LegendRectangle.X;

				drawPoint.X = m_LegendRectangle.X;
				int iLegendYS = m_LegendRectangle.Y + 2;

				for (short index = 0; index < m_sLegendCount; index++)
				{
					if (index > 0)
					{
						// Each text starts after the previous text's measured width, a spacing, a
						// marker width and another spacing.
						iLegendXS += (int)(float)m_arrLegendTextWidth[index - 1] + m_sLegendTextSpacing;
						iLegendXS += (m_sLegendWidth + m_sLegendTextSpacing);
					}
					drawPoint.Y = iLegendYS;
					drawPoint.X = iLegendXS;
					drawPoint.X += m_sLegendTextSpacing + m_sLegendWidth;
					m_obGraphics.DrawString(m_LegendsList[index], m_LegendFont, legendBrush, drawPoint);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if (legendRectPen != null)
				{
					legendRectPen.Dispose();
				}
				if (bgBrushFill != null)
				{
					bgBrushFill.Dispose();
				}
				if (legendBrush != null)
				{
					legendBrush.Dispose();
				}
			}
			return true;
		}

		protected override void SetDrawSystemValue()
		{
			SetYTickSpacing();
			// Max rounds to the nearest tick and adds one more, e.g. max 47 with spacing 10 gives
			// 60; min drops by one full spacing, e.g. 3 gives -7.
			m_iMaxYVal = ((int)((m_dMaxYValue / m_iYTickSpacing) + 0.5) + 1) * m_iYTickSpacing;
			m_iMinYVal = (int)(m_dMinYValue - m_iYTickSpacing);

			// set the maximum and minimum X value
			m_dMinXValue = 0;// start from 0
			m_dMaxXValue = 0;// same as length of list

			System.Collections.ArrayList userLegendList = (System.Collections.ArrayList)m_obIslandList[0];
			// The X range is the first group's point count, matching one tick per point in
			// DrawAxisLines.
			m_dMaxXValue = userLegendList.Count;

			m_iMaxXVal = (float)m_dMaxXValue;
		}

	}
}
