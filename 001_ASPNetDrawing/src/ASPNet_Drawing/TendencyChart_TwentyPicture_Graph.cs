/*
 * Specialises Graph for a trend chart: the X axis is the point index of the first island, and the
 * Y range is padded by about one tick below the lowest value and above the highest.
 * ProcessChartData stores per-island attributes as group entries and the points as island lists.
 * SetDrawSystemValue then sets the Y tick spacing by rounding the leading digits of the value's
 * exponent text, and sets X from 0 to the first island's point count. DrawGraphAxis puts pixel
 * scales into m_fXScale and m_fYScale before placing the axes, and DrawAxisLines uses them for
 * labels, grid, ticks and a frame. Background, title and data drawing come unchanged from Graph.
 */
using System;
using System.Xml;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace ASPNet_Drawing
{
	/// <summary>
	/// TendencyChart_TwentyPicture_Graph 클래스
	/// </summary>
	public class TendencyChart_TwentyPicture_Graph : Graph
	{
		#region 속성
		/// <summary>
		/// Pixels per data unit, set by CalculateXScale and CalculateYScale during DrawGraphAxis
		/// and read by DrawAxisLines and CalculateTickerTextDirection.
		/// </summary>
		protected float m_fXScale;
		protected float m_fYScale;
		protected float m_fThicknessRatio;
		#endregion

		#region 생성자
		public TendencyChart_TwentyPicture_Graph()
		{
			m_fXScale = 1f;
			m_fYScale = 1f;
			m_fThicknessRatio = 0.02f;
			// X ticks stay one point apart; SetDrawSystemValue here never recomputes them.
			m_iXTickSpacing = 1.0f;
			// Min Y starts high so the first point sets it, while max Y keeps the base value 0.
			m_dMinYValue = 1E+99;
			HasGridLines = true;
			HasLegends = false;
			// With both direction flags off, DrawAxisLines still draws the labels, since
			// HasGridLines is on, but no grid lines.
			HasGridLinesHorizontal = false;
			HasGridLinesVertical = false;
		}
		#endregion

		#region 메서드
		protected bool CalculateXScale()
		{
			try
			{
				// This needs m_iMaxXVal from SetDrawSystemValue; m_iMinXVal is not set in this
				// class. Twenty points over 470 px give 23.5 px per point. A zero range yields an
				// infinite float rather than an exception.
				m_fXScale = (m_iXAxisSpan) / (m_iMaxXVal - m_iMinXVal);
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}

		protected bool CalculateYScale()
		{
			try
			{
				// For Y 2.2..11 over 310 px, this gives 35.2 px per unit.
				m_fYScale = (m_iYAxisSpan) / (m_iMaxYVal - m_iMinYVal);
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected override bool ProcessChartData(bool StringData)
		{
			if(m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}
			else
			{
				try
				{
					#region XML document에서 데이타 분석
					// get data
					String sTitle;
					Int32 iShape;
					Single fSize;
					Single fUCL;
					Single fCL;
					Single fLCL;
					XmlElement root = m_obGraphData.DocumentElement;
					
					m_obDataIslandNodes = root.SelectNodes(@"//chartdataisland");
					m_iNumberOfDataIslands = m_obDataIslandNodes.Count;
					// Legend count is the number of islands, not the number of points.
					m_sLegendCount = (Int16)m_iNumberOfDataIslands ;
				
					// no data
					if(m_iNumberOfDataIslands == 0)
					{
						Trace.WriteLine("There is no data in the xml document.");
						return false;
					}

					//Group이 n개만큼 ArrayList생성
					m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
					// Group entries are rebuilt on every parse, one per island in document order.
					InitializeGroupTitleCollection();
				
					for(int i=0; i<m_iNumberOfDataIslands; i++)
					{
						XmlNode currentNode = m_obDataIslandNodes[i];
						// Each island must carry title, shape, size, ucl, cl and lcl attributes; a
						// missing one throws and the method returns false. Numbers are parsed with
						// the current culture.
						sTitle = currentNode.Attributes["title"].InnerText;
						iShape = Int32.Parse(currentNode.Attributes["shape"].InnerText);
						fSize = Single.Parse(currentNode.Attributes["size"].InnerText);
						fUCL =  Single.Parse(currentNode.Attributes["ucl"].InnerText);
						fCL = Single.Parse(currentNode.Attributes["cl"].InnerText);
						fLCL = Single.Parse(currentNode.Attributes["lcl"].InnerText);
						AddGroupTitleToCollection(sTitle,iShape,fSize,fUCL,fCL,fLCL);

						if(currentNode != null)
						{
							XmlNodeList nodeList = currentNode.SelectNodes("chartdata");
							if(nodeList != null)
							{
								int iNodeCount = nodeList.Count;

								// The colour collection is reset for each island, so after the
								// loop it holds the colours of the last island only.
								InitializeColorsCollection();

								// An island with no chartdata adds a group entry but no point
								// list, so later island indexes no longer match group indexes.
								if(iNodeCount > 0)
								{
									ArrayList DataList = new ArrayList(iNodeCount);
									for(int count=0; count<iNodeCount; count++)
									{
										XmlNode childNode = nodeList[count];
										if(childNode != null)
										{
											GraphDataObject graphData = new GraphDataObject();
											graphData.X = Convert.ToDouble(childNode["x"].InnerText);
											graphData.Y = Convert.ToDouble(childNode["y"].InnerText);
											// Unlike the base parser, the legend and visible
											// attributes and the color element are all required
											// here.
											graphData.Legend = childNode["x"].Attributes["legend"].Value;
											graphData.Color = childNode["color"].InnerText;
											graphData.Visible = Convert.ToInt32(childNode["x"].Attributes["visible"].Value);
											AddColorTextToCollection(graphData.Color);
											
											// Extremes are not reset here; they start from the
											// constructor values, so repeated parses on the same
											// object keep widening them.
											m_dMinXValue = (graphData.X < m_dMinXValue) ? graphData.X : m_dMinXValue;
											m_dMinYValue = (graphData.Y < m_dMinYValue) ? graphData.Y : m_dMinYValue;
											m_dMaxXValue = (graphData.X > m_dMaxXValue) ? graphData.X : m_dMaxXValue;
											m_dMaxYValue = (graphData.Y > m_dMaxYValue) ? graphData.Y : m_dMaxYValue;

											DataList.Add(graphData);
										}
									}

									m_obIslandList.Add(DataList);
								}
							}
						}
					}
					#endregion
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.Message);
					return false;
				}

				return true;
			}
		}
		protected override bool DrawGraphAxis()
		{
			// The same steps as the base, but scales are computed right after the spans because
			// they divide those spans, and grid lines and tickers come from this DrawAxisLines
			// instead of the base steps.
			if(!CalculateAxisSpan())
			{
				return false;
			}
			else if(!CalculateXScale())
			{
				return false;
			}
			else if(!CalculateYScale())
			{
				return false;
			}

			else if(!CalculateAxisLocation())
			{
				return false;
			}
			else if(!CalculateAxisLabelLocations())
			{
				return false;
			}
			else if(!DrawAxisLines())
			{
				return false;
			}
			else if(!DrawAxisLabels())
			{
				return false;
			}

			return true;
		}

		protected override bool DrawAxisLines()
		{
			Pen tickPen = null;
			Pen gridPen = null;
			
			tickPen = new Pen(m_TickColor);
			gridPen = new Pen(m_GridColor);
			
			try
			{
				if(m_bHasGridLines == true && m_iYTickSpacing > 0)
				{
					SizeF labelSize;
					string sDisplayText = "";
					PointF lblPt = new PointF();
					PointF ptTo = new PointF();
					
					// Truncation drops a partial last interval: for Y 2.2..11 with spacing 1, 8.8
					// gives 8, so labels run from 2.20 to 10.20.
					int iNumberOfYTicks = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					int iNumberOfXTicks = (int)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);



					// Y축 Label 처리
					for(int yCountForVertical = 0; yCountForVertical <= iNumberOfYTicks; yCountForVertical++)
					{
						lblPt.X = m_ChartAxis.X1.X;
						ptTo.X = lblPt.X + m_iXAxisSpan;
						// Label rows start at the bottom end of the Y axis, which stands for
						// m_iMinYVal, and go up one tick at a time.
						lblPt.Y = m_ChartAxis.Y2.Y - yCountForVertical * m_iYTickSpacing * m_fYScale;
						ptTo.Y = lblPt.Y;

						// This horizontal line at each Y tick is drawn only when
						// HasGridLinesVertical is set.
						if(HasGridLinesVertical == true)
							m_obGraphics.DrawLine(gridPen,lblPt,ptTo);

						// Going through text turns the float into the double matching its shortest
						// decimal form, so 0.1f adds as 0.1 and not 0.100000001490116.
						double dValue = double.Parse(m_iYTickSpacing.ToString());
						// en-US formatting fixes the separators regardless of server culture; with
						// two digits, 1234.5 shows as "1,234.50".
						NumberFormatInfo numberFormat = new CultureInfo("en-US", false).NumberFormat;
						numberFormat.NumberDecimalDigits = m_YAxisLabelNumDigitLeft;
						sDisplayText = (m_iMinYVal + yCountForVertical * dValue).ToString("N", numberFormat);
						labelSize = m_obGraphics.MeasureString(sDisplayText, m_YTickFont);
						lblPt.X = lblPt.X - (labelSize.Width + 2);
						// Labels are raised by the font height so they sit just above their tick
						// row. The width is measured with m_YTickFont, but the text is drawn with
						// m_YAxisLabelFont.
						lblPt.Y = lblPt.Y - m_YAxisLabelFont.Height;
						m_obGraphics.DrawString(sDisplayText, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), lblPt);
					}
					// X labels come from the first island; with no islands this index throws, and
					// the method returns false.
					ArrayList DataList = (ArrayList)m_obIslandList[0];
					CalculateTickerTextDirection(DataList);

					// Tick 0 has no label. Tick k shows the legend of point k - 1, which works
					// because SetDrawSystemValue sets the tick count to that island's point count.
					for(int xCountForHorizontal = 1;  xCountForHorizontal <= iNumberOfXTicks; xCountForHorizontal++)
					{
						lblPt.X = m_ChartAxis.Y2.X + xCountForHorizontal * m_iXTickSpacing * m_fXScale;
						lblPt.Y = m_ChartAxis.Y2.Y;
						ptTo.X = lblPt.X;
						ptTo.Y = m_ChartAxis.Y1.Y;

						// This vertical line at each X tick is drawn only when
						// HasGridLinesHorizontal is set.
						if(HasGridLinesHorizontal == true)
							m_obGraphics.DrawLine(gridPen,lblPt,ptTo);
						
						GraphDataObject curData = (GraphDataObject)DataList[xCountForHorizontal - 1];
						sDisplayText = curData.Legend;
						lblPt.Y =lblPt.Y  + 3;
						//수평방향이냐, 대각선반향이냐
						switch(m_TickerTextDirection)
						{
							case TextDirectionType.Horizontal:
								DrawHorizontalTickerText(m_obGraphics, sDisplayText, lblPt, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
								break;
							case TextDirectionType.Diagonal:
								DrawDiagonalTickerText(m_obGraphics, sDisplayText, lblPt, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
								break;
							default:
								break;
						}
					}
				}
				
				//눈금선
				if(m_iYTickSpacing > 0)
				{
					
					PointF ptTickFrom = new PointF();
					PointF ptTickTo = new PointF();
					gridPen = new Pen(m_GridColor);
					int iNumberOfYTicks = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					int iNumberOfXTicks = (int)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);
					for(int yCountForVertical = 0; yCountForVertical <= iNumberOfYTicks; yCountForVertical++)
					{
						ptTickFrom.X = m_ChartAxis.X1.X;
						// Y ticks stick out 3 px left of the axis; X ticks below drop 3 px under
						// it.
						ptTickTo.X = ptTickFrom.X - 3;
						ptTickFrom.Y = m_ChartAxis.Y2.Y - yCountForVertical * m_iYTickSpacing * m_fYScale;
						ptTickTo.Y = ptTickFrom.Y;
						m_obGraphics.DrawLine(tickPen,ptTickFrom,ptTickTo);
					}

					for(int xCountForHorizontal = 0; xCountForHorizontal <= iNumberOfXTicks; xCountForHorizontal++)
					{
						ptTickFrom.X = m_ChartAxis.Y2.X + xCountForHorizontal * m_iXTickSpacing * m_fXScale;
						ptTickFrom.Y = m_ChartAxis.Y2.Y;
						ptTickTo.X = ptTickFrom.X;
						ptTickTo.Y = ptTickFrom.Y + 3;
						m_obGraphics.DrawLine(tickPen,ptTickFrom,ptTickTo);
					}
				}
								
				Point ptYMax;
				ptYMax = new Point();
				ptYMax.X = m_ChartAxis.X2.X;
				// A top edge from the right end of the X axis to the top of the Y axis; with the
				// bottom and left axes it frames the plot on three sides.
				ptYMax.Y = m_ChartAxis.Y1.Y;

				m_obGraphics.DrawLine(tickPen, m_ChartAxis.X1, m_ChartAxis.X2);
				m_obGraphics.DrawLine(tickPen, ptYMax, m_ChartAxis.Y1);
				m_obGraphics.DrawLine(tickPen, m_ChartAxis.Y2, m_ChartAxis.Y1);
				
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if(tickPen != null)
					tickPen.Dispose();
				if(gridPen != null)
					gridPen.Dispose();
			}
			return true;
		}

		protected override bool CalculateAxisLocation()
		{
			if(!CalculateAxis())
			{
				return false;
			}
			return true;
		}

		protected override bool CalculateAxis()
		{
			try
			{
				Point Y1Offset, Y2Offset, X1Offset, X2Offset;
				int iYDataAxisOffset = 0;
				Y1Offset = new Point();
				Y2Offset = new Point();
				X1Offset = new Point();
				X2Offset = new Point();
				m_Origin = new Point();

				// UCL이 정해진후 Y가 0이 아닌대 0일수있어서 
				double dYAxisPercentage = (double) m_iMinYVal / (MaxYValue - MinYValue);
				iYDataAxisOffset = (int)(m_iYAxisSpan * dYAxisPercentage);

				// QuadrantType에 따른 Axis 계산. 맨처음 원점 계산 후 4개의 축에 대한 좌표 계산
				switch (m_QuadrantToShow)
				{
					// The origin stays at the bottom-left corner whatever the data, and that
					// corner stands for m_iMinYVal, not zero.
					case QuadrantType.Quad1 :
						m_Origin.X = m_iAxisPaddingLeft;
						m_Origin.Y = m_iHeight - m_iAxisPaddingBottom;
						X1Offset.X = Y2Offset.X = Y1Offset.X = m_Origin.X;
						X1Offset.Y = Y2Offset.Y = m_Origin.Y;
						X2Offset.X = (int)(X1Offset.X + m_iXAxisSpan);
						X2Offset.Y = X1Offset.Y;
						Y1Offset.Y = m_iAxisPaddingTop;
						break;						
					case QuadrantType.Quad2 :
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y = m_iHeight - m_iAxisPaddingBottom ;
						X1Offset.X = m_iAxisPaddingLeft;
						X1Offset.Y = X2Offset.Y = Y2Offset.Y = m_Origin.Y;
						X2Offset.X = Y1Offset.X = Y2Offset.X = m_Origin.X;
						Y1Offset.Y = m_iAxisPaddingTop;
						break;
					case QuadrantType.Quad3 :
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y = m_iAxisPaddingTop;
						X1Offset.X = m_iAxisPaddingLeft;
						X1Offset.Y = X2Offset.Y = Y1Offset.Y = m_Origin.Y;
						X2Offset.X = Y1Offset.X = Y2Offset.X = m_Origin.X;
						Y2Offset.Y = (int)(Y1Offset.Y + m_iYAxisSpan);
						break;
					case QuadrantType.Quad4 :
						m_Origin.X = m_iAxisPaddingLeft;
						m_Origin.Y = m_iAxisPaddingTop;
						X1Offset.X = Y1Offset.X = Y2Offset.X = m_Origin.X;
						X1Offset.Y = Y1Offset.Y = X2Offset.Y = m_Origin.Y;
						X2Offset.X = (int)(X1Offset.X + m_iXAxisSpan);
						Y2Offset.Y = (int)(Y1Offset.Y + m_iYAxisSpan);
						break;
						
					case QuadrantType.Quad12 :
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan / 2f);
						m_Origin.Y = m_iHeight - m_iAxisPaddingBottom ;
						X1Offset.X = m_iAxisPaddingLeft;
						X1Offset.Y = Y2Offset.Y = X2Offset.Y = m_Origin.Y;
						X2Offset.X = (int)(X1Offset.X + m_iXAxisSpan);
						Y2Offset.X = Y1Offset.X = m_Origin.X;
						Y1Offset.Y = m_iAxisPaddingTop;
						break;						
					case QuadrantType.Quad23 :
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y = (int)(m_iHeight - m_iAxisPaddingBottom - m_iYAxisSpan / 2f);
						X1Offset.X = m_iAxisPaddingLeft;
						X1Offset.Y = X2Offset.Y = m_Origin.Y;
						X2Offset.X = Y1Offset.X = Y2Offset.X = m_Origin.X;
						Y1Offset.Y = m_iAxisPaddingTop;
						Y2Offset.Y = (int)(Y1Offset.Y + m_iYAxisSpan);
						break;
					case QuadrantType.Quad34 :
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan / 2f);
						m_Origin.Y = m_iAxisPaddingTop;
						X1Offset.X = m_iAxisPaddingLeft;						
						X1Offset.Y = X2Offset.Y = Y1Offset.Y = m_Origin.Y;
						Y2Offset.X = Y1Offset.X = m_Origin.X;
						X2Offset.X = (int)(X1Offset.X + m_iXAxisSpan);
						Y2Offset.Y = (int)(Y1Offset.Y + m_iYAxisSpan);
						break;
					case QuadrantType.Quad14 :
						m_Origin.X = m_iAxisPaddingLeft;
						// For Y -2..8, span 300, height 400 and bottom padding 50, the offset is
						// 300 * -0.2 = -60, so the X axis goes through Y 290, the row of value 0.
						m_Origin.Y = m_iHeight - m_iAxisPaddingBottom + iYDataAxisOffset;
						X1Offset.X = Y1Offset.X = Y2Offset.X = m_Origin.X;
						X1Offset.Y = X2Offset.Y = m_Origin.Y;
						X2Offset.X = (int)(X1Offset.X + m_iXAxisSpan);
						Y1Offset.Y = m_iAxisPaddingTop;
						Y2Offset.Y = (int)(Y1Offset.Y + m_iYAxisSpan);
						break;
					case QuadrantType.Quad1234 :
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan / 2f);
						m_Origin.Y = (int)(m_iHeight - m_iAxisPaddingBottom - m_iYAxisSpan / 2f);
						X1Offset.X = m_iAxisPaddingLeft;
						X2Offset.X = (int)(X1Offset.X + m_iXAxisSpan);
						X1Offset.Y = X2Offset.Y = m_Origin.Y;
						Y2Offset.X = Y1Offset.X = m_Origin.X;
						Y1Offset.Y = m_iAxisPaddingTop;
						Y2Offset.Y = (int)(Y1Offset.Y + m_iYAxisSpan);
						break;
				}

				m_ChartAxis.Origin = m_Origin;
				m_ChartAxis.X1 = X1Offset;
				m_ChartAxis.X2 = X2Offset;
				m_ChartAxis.Y1 = Y1Offset;
				m_ChartAxis.Y2 = Y2Offset;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;

		}

		// 데이터의 최대, 최소 값으로 최대, 최소 축만 정하지 않고 눈금간격까지 정해준다.
		protected override void SetDrawSystemValue()
		{
			// There is no X spacing step here; the X tick spacing stays at its constructor value
			// of 1.
			SetYTickSpacing();

			// The maximum rounds to the nearest tick and adds one more: 9.7 with spacing 1 gives
			// (int)(10.2) = 10, so 11. The minimum is one spacing below the data, not snapped to a
			// tick: 3.2 gives 2.2.
			m_iMaxYVal = ((int)(m_dMaxYValue / m_iYTickSpacing + 0.5) + 1) * m_iYTickSpacing;
			m_iMinYVal = (float) (m_dMinYValue - m_iYTickSpacing);

			m_dMinXValue = 0;
			m_dMaxXValue = 0;
			// X runs from 0 to the point count of the first island, so each point has one tick;
			// other islands are not counted.
			ArrayList DataList = (ArrayList)m_obIslandList[0];
			m_dMaxXValue = DataList.Count;
			m_iMaxXVal = (float)m_dMaxXValue;
		}

		protected override void SetYTickSpacing()
		{
			// Aims at eight intervals over the data range alone, without forcing zero in. Flat
			// data falls back to an eighth of the value, so all Y equal to 4 gives 0.5, and all
			// zeros gives 1.
			double dbIntervalCount = (m_dMaxYValue - m_dMinYValue) / 8;
			if(dbIntervalCount <= 0)
				dbIntervalCount = (m_dMaxYValue != 0) ? Math.Abs(m_dMaxYValue) / 8 : 1;
			m_iYTickSpacing = GetYTickSpacing(dbIntervalCount);
		}

		protected override float GetYTickSpacing(double d_value)
		{
			// YValue Tick Spacing 처리
			string sDecimal = d_value.ToString("E");
			string sLeftNumber = "";
			string sRightNumber = "";
			int iSubStringStart = sDecimal.Length;
			int iSubStringCount = 4;
			sLeftNumber = sDecimal.Substring(0,3);
			sRightNumber = sDecimal.Substring(iSubStringStart - iSubStringCount, iSubStringCount);
			d_value = double.Parse(sLeftNumber);

			if(d_value>=1 & d_value<1.5)
			{
				d_value =1;
			}
			if(d_value>=1.5 & d_value<3.5)
			{
				d_value =2;
			}
			if(d_value>=3.5 & d_value<6.5)
			{
				d_value =5;
			}
			if(d_value>=6.5 & d_value<9.9)
			{
				d_value =10;
			}
			d_value *= Math.Pow(10, double.Parse(sRightNumber));
			
			return (float) d_value;
		}

		// TickerText의 케릭터수에 따라 수직, 대각선을 결정한다.
		protected void CalculateTickerTextDirection(ArrayList dataList)
		{
			SizeF stringSize;
			GraphDataObject data;
			for (int i = 0; i < dataList.Count; i++)
			{
				data = (GraphDataObject) dataList[i];
				
				// 문자열 길이에 따른 방향결정을 위해서는 문자열 길이를 측정해줄필요가 있다.
				stringSize = m_obGraphics.MeasureString(data.Legend, LegendFont);
				if(stringSize.Width > m_fMaxLegendTextWidth)
				{
					m_fMaxLegendTextWidth = stringSize.Width;
				}
			}

			// 대각선으로 나타낼 기준을 만족할 경우 Direction을 대각선으로 바꾸어 준다.
			if(m_fMaxLegendTextWidth > m_iXTickSpacing * m_fXScale * 0.9f )
			{
				m_TickerTextDirection = TextDirectionType.Diagonal;
			}
		}
		#endregion
	}
}
