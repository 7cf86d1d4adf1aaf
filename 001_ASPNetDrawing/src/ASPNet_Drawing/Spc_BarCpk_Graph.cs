/*
 * Builds a chart with one horizontal axis and two vertical axes (left and right) from an XML
 * document and draws its axes, tick labels and legend with GDI+. ProcessChartData must run first:
 * it reads every chartdataisland into lists of points, takes the X range from all islands, the
 * left Y range and the bar X range from the first island and the right Y range from the second,
 * and sizes the legend box. SetDrawSystemValue then rounds those ranges to tick spacings, and
 * DrawGraphAxis turns the rounded ranges into pixel scales before drawing the ticks, labels and
 * frame. Legends are drawn from the group titles and point colours collected during parsing.
 */
using System;
using System.Xml;
using System.Collections;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;

namespace ASPNet_Drawing
{
	/// <summary>
	/// Each method reports failure by returning false after writing the exception message to Trace,
	/// so callers can stop a drawing sequence at the first failed step.
	/// </summary>
	public class Spc_BarCpk_Graph : Graph
	{
		
		/// <summary>
		/// Pixels per X data unit; every X tick position is the axis origin plus units times this
		/// value.
		/// </summary>
		protected float m_fXScale;
		protected float m_fYScale;
		/// <summary>
		/// Pixels per unit on the right Y axis, which has its own range and tick spacing separate
		/// from the left axis.
		/// </summary>
		protected float m_fYScaleRight;
		protected float m_fThicknessRatio;

		protected Alignment m_GraphAlignment;
		/// <summary>
		/// Bar width in pixels, shared by all bars and set by CalculateBarWidth.
		/// </summary>
		protected double m_dEqualBarWidth;
		protected double m_dDrawBarWidth;
		/// <summary>
		/// Pixels per Y unit along whichever axis the bars grow on, set by CalculateBarHeightScale.
		/// </summary>
		protected double m_dBarHeightScale;
		protected double m_dBarHeightScaleRight;
		protected int    m_iTotalBarCount;

		/// <summary>
		/// Defaults give unit scales and an X tick spacing of 1, horizontal tick labels, and a
		/// vertical legend placed outside the plot on the right.
		/// </summary>
		public Spc_BarCpk_Graph()
		{
			m_fXScale = 1.0f;
			m_fYScale = 1.0f;
			m_fYScaleRight=1.0f; 
			m_fThicknessRatio = .02f;
			m_iXTickSpacing = 1.0f;
			m_TickerTextDirection = TextDirectionType.Horizontal;
			LegendAlignment			 = LegendAlignmentType.Vertical; 
			m_dEqualBarWidth = 0.0 ;
			m_iTotalBarCount = 0;
			m_GraphAlignment = Alignment.Horizontal;
			m_LegendOutsidePosition = OutsidePositionType.Right;
			m_LegendAlignment  = LegendAlignmentType.Vertical;
		}

		public Alignment GraphAlignment
		{
			get 
			{
				return m_GraphAlignment;
			}
			set
			{
				m_GraphAlignment = value;
			}
		}

		/// <summary>
		/// Divides the axis length in pixels by the data range; for example a 400 px span over 0 to
		/// 20 gives 20 px per unit. Returns false only if the expression throws.
		/// </summary>
		protected bool CalculateXScale()
		{
			try
			{
				m_fXScale = m_iXAxisSpan/(m_iMaxXVal - m_iMinXVal);
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Same calculation as CalculateXScale, for the left Y axis using its rounded minimum and
		/// maximum.
		/// </summary>
		protected bool CalculateYScale()
		{
			try
			{
				m_fYScale = m_iYAxisSpan/(m_iMaxYVal - m_iMinYVal);
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}
		/// <summary>
		/// Uses the same Y pixel span as the left axis, so both vertical axes cover the full plot
		/// height, each over its own value range.
		/// </summary>
		protected bool CalculateYScaleRight()
		{
			try
			{
				m_fYScaleRight = m_iYAxisSpan/(m_iMaxYValRight - m_iMinYValRight);
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// The StringData argument is not read here. Each island must carry title, shape and size
		/// attributes, and each chartdata must have x (with visible and legend attributes), y and
		/// color children. A missing node or a value that cannot be parsed throws, and the whole
		/// call returns false.
		/// </summary>
		protected override bool ProcessChartData(bool StringData)
		{
			if(m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			String sTitle;
			int    nShape;
			float  nSize;			
		
			string sWeight = "";
			try
			{
				XmlElement documentElement = m_obGraphData.DocumentElement;

				// The "//" path matches chartdataisland elements at any depth, and their count is
				// also the legend count.
				m_obDataIslandNodes = documentElement.SelectNodes( "//chartdataisland" );
				m_iNumberOfDataIslands = m_obDataIslandNodes.Count;
				m_sLegendCount  = (short)m_iNumberOfDataIslands;
			
				if (m_iNumberOfDataIslands == 0)
				{
					Trace.WriteLine("There is no data in the xml document.");
					return false;
				}

				m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
				InitializeGroupTitleCollection();

				for(int i=0; i<m_iNumberOfDataIslands; i++)
				{
					XmlNode islandNode = m_obDataIslandNodes[i];
					if(i==0)
					{
						// The legends collection is reset once, before the first island, because
						// only that island supplies legend texts.
						InitializeLegendsCollection();
					}
					sTitle = islandNode.Attributes["title"].InnerText;
					nShape = int.Parse(islandNode.Attributes["shape"].InnerText);
					nSize  = float.Parse(islandNode.Attributes["size"].InnerText);


					AddGroupTitleToCollection(sTitle, nShape, nSize);

					if(islandNode != null)
					{
						XmlNodeList chartDataNodes = islandNode.SelectNodes("chartdata");

						if(chartDataNodes != null)
						{
							int iChartNodes = chartDataNodes.Count;
							// The colour collection is reset for every island, so when parsing
							// ends it holds only the colours of the last island read.
							InitializeColorsCollection();

							if(iChartNodes > 0)
							{
								ArrayList chartList = new ArrayList(iChartNodes);
								for(int j=0; j<iChartNodes; j++)
								{
									XmlNode chartNode = chartDataNodes[j];
									if(chartNode != null)
									{
										GraphDataObject Xandweigth = new GraphDataObject();
										Xandweigth.X    = System.Convert.ToDouble(chartNode["x"].InnerText);
										Xandweigth.Y    = System.Convert.ToDouble(chartNode["y"].InnerText);
										Xandweigth.Visible =System.Convert.ToInt32( chartNode["x"].Attributes["visible"].Value);
										Xandweigth.Legend = chartNode["x"].Attributes["legend"].Value;

                                
										sWeight = chartNode["color"].InnerText;		
								        
										Xandweigth.Color = sWeight;
										if(i==0)
										{ 
											AddLegendTextToCollection(Xandweigth.Legend);
										}
									
										AddColorTextToCollection(sWeight);
										// The X range is widened by points from every island, so
										// the X axis covers all series.
										m_dMinXValue = Xandweigth.X  < m_dMinXValue ? Xandweigth.X  : m_dMinXValue;
										m_dMaxXValue = Xandweigth.X  > m_dMaxXValue ? Xandweigth.X  : m_dMaxXValue;
										
										if(i==0)
										{
											// Only the first island sets the left Y range and the
											// bar X range; points from a third or later island
											// widen only the X range.
											m_dMinYValue = Xandweigth.Y < m_dMinYValue ? Xandweigth.Y : m_dMinYValue;
											m_dMaxYValue = Xandweigth.Y > m_dMaxYValue ? Xandweigth.Y : m_dMaxYValue;

											MinBarXValue = Xandweigth.X < MinBarXValue ? Xandweigth.X : MinBarXValue;
											MaxBarXValue = Xandweigth.X > MaxBarXValue ? Xandweigth.X : MaxBarXValue;
									
										}
										if(i==1)
										{
											// The second island alone defines the right Y axis
											// range.
											m_dMinYValueRight = Xandweigth.Y < m_dMinYValueRight ? Xandweigth.Y : m_dMinYValueRight;
											m_dMaxYValueRight = Xandweigth.Y > m_dMaxYValueRight ? Xandweigth.Y : m_dMaxYValueRight;
									
										}

										chartList.Add(Xandweigth);
									}
								}

								// An island with no chartdata elements adds no list, so later
								// islands shift down one index in m_obIslandList.
								m_obIslandList.Add(chartList);
							}
						}
					}
				}

				if(HasLegends)
				{
					// Text sizes must be measured before the rectangle is computed, because the
					// rectangle uses the maximum text height and the glyph size that this call
					// sets.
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

		/// <summary>
		/// Order matters: spans must exist before scales, and scales before the axis, the label
		/// positions and the lines that use them.
		/// </summary>
		protected  override bool DrawGraphAxis()
		{
			if(!CalculateAxisSpan()) { return false; }
			if(!CalculateXScale()) { return false; }
			if(!CalculateYScale()) { return false; }
			if(!CalculateYScaleRight()) { return false; }
			if(!CalculateAxisLocation()) { return false; }
			if(!CalculateAxisLabelLocations()) { return false; }
			if(!DrawAxisLines()) { return false; }
			if(!DrawAxisLabels()) { return false; }

			return true;
		} 

		/// <summary>
		/// Switches to diagonal labels if any X label is wider than 90% of one tick interval in
		/// pixels. For example, a spacing of 2 units at 20 px per unit gives 40 px, so any label
		/// wider than 36 px tilts all labels. It never switches back to horizontal.
		/// </summary>
		protected override void CalculateTickerTextDirection()
		{
		
			int nXIters = (int)((m_iMaxXVal - m_iMinXVal)/m_iXTickSpacing);
			string strXAxis;
			SizeF szText;
			ArrayList mypoints = (ArrayList)m_obIslandList[0];
			for (int i = 0; i <= nXIters; i++)
			{
				strXAxis = (m_iMinXVal + i*m_iXTickSpacing).ToString();
				szText = m_obGraphics.MeasureString(strXAxis,m_YAxisLabelFont);
			
				if(szText.Width > (m_iXTickSpacing * m_fXScale*.9f))
				{
					m_TickerTextDirection = TextDirectionType.Diagonal;
				}
			}
		}
		
		protected override bool DrawAxisLines()
		{
			Pen axisLinePen = null;
			Pen pen = null;
		
			try
			{
				// When the left tick spacing is not positive, no ticks or labels are drawn, but
				// the frame below still is.
				if(m_iYTickSpacing>0)
					{
					string strYAxis = "";
					PointF pFrom, pTo;
					pTo = new PointF();
					pFrom = new PointF();
					SizeF szText;

					pen = new Pen(m_TickColor);
					// Truncation counts whole intervals, and the loops run one extra time to
					// include the top tick: a range of 0 to 40 with a spacing of 5 gives 8
					// intervals and 9 ticks.
					int nYIters = (int)((m_iMaxYVal - m_iMinYVal)/m_iYTickSpacing);
					int nYIters2= (int)((m_iMaxYValRight - m_iMinYValRight)/m_iYTickSpacingRight);
					int nXIters = (int)((m_iMaxXVal - m_iMinXVal)/m_iXTickSpacing);
			
					CalculateTickerTextDirection();

					for (int i = 0; i <= nYIters; i++)
					{
				
						pFrom.X = m_ChartAxis.X1.X;
						// Y grows downward in screen space, so ticks step up from the bottom of
						// the axis.
						pFrom.Y = m_ChartAxis.Y2.Y - i*m_iYTickSpacing*m_fYScale;
						pTo.X = pFrom.X - 3;
						pTo.Y = pFrom.Y;
						m_obGraphics.DrawLine(pen, pFrom, pTo);
					
						double tickSpacing = double.Parse(m_iYTickSpacing.ToString()) ;
						// A fixed en-US culture keeps the "N" format using a period and comma
						// groups whatever culture the server uses; with 2 digits, a minimum of 0,
						// a spacing of 5 and i = 3, the label is "15.00".
						NumberFormatInfo myNfi = new CultureInfo( "en-US", false ).NumberFormat;
						myNfi.NumberDecimalDigits = m_YAxisLabelNumDigitLeft;						  		
						strYAxis = (m_iMinYVal + ((double)(i*tickSpacing))).ToString("N", myNfi);						
						szText = m_obGraphics.MeasureString(strYAxis, m_YAxisLabelFont);
						// The label is placed right-aligned just left of the tick and raised by
						// one font height.
						pFrom.X = pFrom.X-(szText.Width+2);
						pFrom.Y = pFrom.Y - m_YAxisLabelFont.Height;
						m_obGraphics.DrawString(strYAxis, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), pFrom);
						if(i==nYIters)
						{
							// After the top tick, the left axis title is drawn halfway into the
							// top padding, above the plot.
							pFrom.Y = m_ChartAxis.Y1.Y - m_iAxisPaddingTop/2f - m_YAxisLabelFont.Height;
							m_obGraphics.DrawString("频率%", m_YAxisTitleLabelFont, new SolidBrush(m_YAxisLabelColor), pFrom);
							
						}
					}
					for (int i = 0; i <= nYIters2; i++)
					{
				
						pFrom.X = m_ChartAxis.X2.X;
						// Right-axis ticks use the right scale and the right spacing, so the two
						// axes can have different tick counts.
						pFrom.Y = m_ChartAxis.Y2.Y - i*m_iYTickSpacingRight*m_fYScaleRight;
						pTo.X = pFrom.X + 3;
						pTo.Y = pFrom.Y;
						m_obGraphics.DrawLine(pen, pFrom, pTo);
					
						double tickSpacing = double.Parse(m_iYTickSpacingRight.ToString()) ;
						NumberFormatInfo myNfi = new CultureInfo( "en-US", false ).NumberFormat;
						myNfi.NumberDecimalDigits = m_YAxisLabelNumDigitRight;						  		
						strYAxis = (m_iMinYValRight + ((double)(i*tickSpacing))).ToString("N", myNfi);						
						szText = m_obGraphics.MeasureString(strYAxis, m_YAxisLabelFont);
						pFrom.X = pFrom.X + 2 ;
						pFrom.Y = pFrom.Y - m_YAxisLabelFont.Height;
						m_obGraphics.DrawString(strYAxis, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), pFrom);
						if(i==nYIters2)
						{
							szText = m_obGraphics.MeasureString("频数n", m_YAxisLabelFont);
							// The right axis title is shifted left by half its width, so it sits
							// roughly centred over the right axis.
							pFrom.X = pFrom.X - szText.Width/2;
							pFrom.Y = m_ChartAxis.Y1.Y - m_iAxisPaddingTop/2f - m_YAxisLabelFont.Height;
							m_obGraphics.DrawString("频数n", m_YAxisTitleLabelFont, new SolidBrush(m_YAxisLabelColor), pFrom);
							
						}
					}

					ArrayList mypoints = (ArrayList)m_obIslandList[0];
					for (int i = 0; i <= nXIters; i++)
					{
						// X ticks start at the bottom of the Y axis, which is the plot origin, and
						// step right.
						pFrom.X = m_ChartAxis.Y2.X + i*m_iXTickSpacing*m_fXScale;
						pFrom.Y = m_ChartAxis.Y2.Y;			
						pTo.X = pFrom.X;
						pTo.Y = pFrom.Y + 3;
						m_obGraphics.DrawLine(pen, pFrom, pTo);

                        NumberFormatInfo myNfi = new CultureInfo( "en-US", false ).NumberFormat;
					    myNfi.NumberDecimalDigits = m_XAxisLabelNumDigit;						  		
						strYAxis = (m_iMinXVal + ((double)(i*m_iXTickSpacing))).ToString("N", myNfi);						
						szText = m_obGraphics.MeasureString(strYAxis,m_YAxisLabelFont);
						
						// The label's anchor moves to the tick's lower end, so the text hangs
						// below the tick mark.
						pFrom.Y = pFrom.Y + 3;

						if(m_TickerTextDirection == TextDirectionType.Horizontal)
							DrawHorizontalTickerText(m_obGraphics, strYAxis, pFrom, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
						else if(m_TickerTextDirection == TextDirectionType.Diagonal)
							DrawDiagonalTickerText(m_obGraphics, strYAxis, pFrom, m_XAxisLabelFont, m_XAxisLabelColor, Alignment.Horizontal);
					}
					}
				axisLinePen  = new Pen(new SolidBrush(m_TickColor));
				
				// The frame is drawn on every successful call: the X axis, the Y axis, then the
				// top and right edges meeting at the corner formed by X2.X and Y1.Y.
				m_obGraphics.DrawLine(axisLinePen, m_ChartAxis.X1, m_ChartAxis.X2);
				m_obGraphics.DrawLine(axisLinePen, m_ChartAxis.Y2, m_ChartAxis.Y1);
				//draw up and right line
				Point curP = new Point();
				curP.X = m_ChartAxis.X2.X;
				curP.Y = m_ChartAxis.Y1.Y;
				m_obGraphics.DrawLine(axisLinePen, m_ChartAxis.Y1, curP);
				m_obGraphics.DrawLine(axisLinePen, m_ChartAxis.X2, curP);

			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if(axisLinePen != null) { axisLinePen.Dispose(); }
			}

			return true;
		}
		//绘制横轴标签文本 依据文本方向
		protected override void DrawHorizontalTickerText(Graphics obGraphics, string strText, PointF pt, Font font, Color color, Alignment align)
		{
			StringFormat strFormat = null;
			float textWidth = 0.0f;
			try
			{
				SizeF szText = obGraphics.MeasureString(strText,font);
				textWidth = szText.Width;
				if(align == Alignment.Horizontal)
				{
					pt.X -= (float) (textWidth/2.0);
					if(pt.X < 0)
					{
						pt.X = 0;
					}
				}
				else
				{
					strFormat = new StringFormat();
					strFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
					pt.Y = pt.Y-szText.Height/2;
				}

				if(strFormat == null)
				{
					obGraphics.DrawString(strText, font, new SolidBrush(color), pt);
				}
				else
				{
					obGraphics.DrawString(strText, font, new SolidBrush(color), pt, strFormat);
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
			}
		}
		
		/// <summary>
		/// The container keeps the translation, rotation and text rendering hint local:
		/// EndContainer in finally restores the previous Graphics state even if drawing throws, so
		/// later drawing is not rotated.
		/// </summary>
		protected override void DrawDiagonalTickerText(Graphics obGraphics, string strText, PointF pt, Font font, Color color, Alignment align)
		{
			System.Drawing.Drawing2D.GraphicsContainer drawingContainer = null;
			StringFormat strFormat = null;
			try
			{
				SizeF szText = obGraphics.MeasureString(strText,font);
				drawingContainer = obGraphics.BeginContainer();
				if(align == Alignment.Horizontal)
				{
					// Moving the origin to the tick point and then rotating makes the text slope
					// down and to the right from the tick by 45 degrees.
					obGraphics.TranslateTransform(pt.X,pt.Y);
					obGraphics.RotateTransform(45);
				}
				else
				{
					
					strFormat = new StringFormat();
					strFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
					
					obGraphics.TranslateTransform(pt.X - 3, pt.Y-szText.Height/2);
					obGraphics.RotateTransform(-45);
				}
				obGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
				
				if(strFormat == null)
				{
					// The text is drawn at (-2, 0) in the rotated frame, so it starts just left of
					// the tick point.
					obGraphics.DrawString(strText, font, new SolidBrush(color), new Point(-2,0));
				}
				else
				{
					obGraphics.DrawString(strText, font, new SolidBrush(color), new Point(-2,0), strFormat);
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
			}
			finally
			{
				if(drawingContainer != null)
				{
					obGraphics.EndContainer(drawingContainer);
				}
			}
		}

		protected override bool CalculateAxisLocation()
		{
			if(!CalculateAxis()) { return false; }
			return true;
		}

		/// <summary>
		/// Any alignment other than Horizontal or Vertical draws nothing and returns false.
		/// </summary>
		protected override bool DrawLegends()
		{
			switch(LegendAlignment)
			{
				case LegendAlignmentType.Horizontal:
		
					return DrawHorizontalLegends() ;
					

				case LegendAlignmentType.Vertical:

					return DrawVerticalLegends() ;

			}
			return false;
		}


		
		/// <summary>
		/// Height is count times (glyph height plus spacing) plus 2; for example 2 legends of
		/// height 10 with spacing 5 give 32. Width adds the glyph width, a spacing, the widest
		/// title, an optional value column, and 4 px of border.
		/// </summary>
		private void CalculateLegendsRectangleForDrawLegends(short nLegendCount)
		{
			float legendAreaHeight = 0;

			if(m_fMaxLegendTextHeight > m_sLegendHeight)
			{
				m_sLegendHeight = (short)m_fMaxLegendTextHeight;
			}

			legendAreaHeight += nLegendCount*m_sLegendHeight ;
			legendAreaHeight += nLegendCount * m_sVertcalLegendSpacing ;

			legendAreaHeight += 2;

			float legendAreaWidth = m_sLegendWidth;
			legendAreaWidth += m_sLegendTextSpacing;
			legendAreaWidth += m_fMaxLegendTextWidth;
			if(HasLegendsTextValue)
			{
				legendAreaWidth     += m_sLegendTextSpacing ;
				legendAreaWidth     += m_fMaxLegendTextValueWidth; 
			}

			legendAreaWidth += 2;
			legendAreaWidth += 2;

			// For automatic placement, the box is put 5 px from the right edge and the right axis
			// padding is enlarged by its width plus 10, so the plot area calculated later leaves
			// room for the legend.
			if(m_LegendPoistion == LegendPositionType.InputPositionChart)
			{
				m_LegendRectangle.X      = m_LegendOrigin.X;
				m_LegendRectangle.Y      = m_LegendOrigin.Y;
			}
			else
			{
				m_iAxisPaddingRight   += (int)legendAreaWidth + 10;
				m_LegendRectangle.X      = (int)(Width-5-legendAreaWidth);
				m_LegendRectangle.Y      = m_iAxisPaddingTop;
			}

			
			m_LegendRectangle.Width  = (int)legendAreaWidth;
			m_LegendRectangle.Height = (int)legendAreaHeight; 	
		}

		/// <summary>
		/// Measures every group title with LegendFont to find the widest and tallest text. The
		/// glyph height is taken from each group's size in turn, so the last group's size wins, and
		/// the glyph width is always twice that height.
		/// </summary>
		private void ReSetLegendValueForCalculateLegendsRectangle()
		{
			if(m_obGraphics != null)
			{
				try
				{
				    if(m_GroupTitleList==null) return;
					int nlegend = m_GroupTitleList.Count;
					m_fMaxLegendTextWidth = 0.0f;
					m_fMaxLegendTextHeight = 0.0f;
					m_fTotalLegendTextWidth = 0.0f;
					string text;

					for(int i = 0; i < nlegend; i++)
					{
						GraphGroupDataObject legendObj = (GraphGroupDataObject) m_GroupTitleList[i];

						text     = legendObj.Title ;

						SizeF szText = m_obGraphics.MeasureString(text,LegendFont);
						if(szText.Width > m_fMaxLegendTextWidth)
						{
							m_fMaxLegendTextWidth = szText.Width;
						}

						if(szText.Height > m_fMaxLegendTextHeight)
						{
							m_fMaxLegendTextHeight = szText.Height;
						}

						m_fTotalLegendTextWidth += szText.Width;
						// The average divides by the number of legend texts from the first island,
						// not by the number of group titles measured.
						m_fAvgLegendTextWidth = m_fTotalLegendTextWidth/m_LegendsList.Count;
						m_sLegendHeight       = (short)legendObj.Size;
						m_sLegendWidth        = (short)(m_sLegendHeight*2);
					}
				}
				catch(Exception ex)
				{
					Trace.WriteLine(ex.Message);
				}

			}
		}
		/// <summary>
		/// Each row is spaced by the glyph height plus the vertical spacing. The glyph is centred
		/// at nXPos, the title starts after the glyph and a spacing, and the optional value starts
		/// after the widest title.
		/// </summary>
		protected override bool DrawVerticalLegends()
		{
			Pen glyphPen = null;
			SolidBrush brushGlyphFill = null;
			SolidBrush brushLegendColor = null;
			try
			{
				brushGlyphFill = new SolidBrush(BackgroundColor);
				glyphPen = new Pen(new SolidBrush(Color.Black));
				brushLegendColor = new SolidBrush(m_LegendColor);
				m_obGraphics.DrawRectangle(glyphPen, m_LegendRectangle);
				// The fill is drawn after the border, so it covers the border's inner half while
				// the outer edge stays visible.
				m_obGraphics.FillRectangle(brushGlyphFill, m_LegendRectangle);

				PointF point     = new PointF();
				PointF textPoint = new PointF();

				int nXPos = m_LegendRectangle.X + 2 + m_sLegendWidth/2  ;
				point.X = nXPos + m_sLegendWidth + m_sLegendTextSpacing - m_sLegendWidth/2 ;
				textPoint.X = nXPos+ m_sLegendWidth + m_sLegendTextSpacing + m_sLegendTextSpacing + m_fMaxLegendTextWidth;
			

				int nYPos = m_LegendRectangle.Y  + 2 + m_sLegendHeight/2;
				int nYPostmp = nYPos;
				for(short i = 0; i < m_sLegendCount; i++)
				{
					nYPostmp = nYPos + i * (m_sLegendHeight + m_sVertcalLegendSpacing);
					point.Y = nYPos + i * (m_sLegendHeight + m_sVertcalLegendSpacing)- m_sLegendHeight/2;
					textPoint.Y = nYPos + i * (m_sLegendHeight + m_sVertcalLegendSpacing)- m_sLegendHeight/2;

					GraphGroupDataObject shape = (GraphGroupDataObject) m_GroupTitleList[i];
					// The row's glyph colour is the colour name of the first point of the matching
					// island, so each island list needs at least one point.
					ArrayList myIsland= (ArrayList) m_obIslandList[i];
					
					//带点 得到线条型 
					DrawLineDotLegend(shape.Shape, nXPos, nYPostmp, shape.Size, Color.FromName( ((GraphDataObject)myIsland[0]).Color));
					
					m_obGraphics.DrawString(shape.Title, m_LegendFont,brushLegendColor, point);

					if(HasLegendsTextValue)
					{
						m_obGraphics.DrawString(m_LegendsTextValueList[i], m_LegendFont, brushLegendColor, textPoint);
					}
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if(glyphPen != null) { glyphPen.Dispose(); }
				if(brushGlyphFill != null) { brushGlyphFill.Dispose(); }
				if(brushLegendColor != null) { brushLegendColor.Dispose(); }
			}

			return true;
		}

		/// <summary>
		/// Each title's X position advances by the previous title's width, the glyph width and two
		/// spacings. Only the texts from m_LegendsList are drawn here; no glyph is drawn.
		/// </summary>
		protected override bool DrawHorizontalLegends()
		{
			Pen glyphPen = null;
			SolidBrush brushGlyphFill = null;
			SolidBrush brushLegendColor = null;

			try
			{
				brushGlyphFill = new SolidBrush(BackgroundColor);
				glyphPen = new Pen(new SolidBrush(Color.Black));
				brushLegendColor = new SolidBrush(m_LegendColor);

				m_obGraphics.DrawRectangle(glyphPen, m_LegendRectangle);
				m_obGraphics.FillRectangle(brushGlyphFill, m_LegendRectangle);

				PointF point     = new PointF();

				int nXPos = m_LegendRectangle.X ;
				point.X = m_LegendRectangle.X;
				
				int nYPos = m_LegendRectangle.Y  + 2;
				for(short i = 0; i < m_sLegendCount; i++)
				{
					if(i > 0)
					{
						nXPos += (int)(float)m_arrLegendTextWidth[i - 1] + m_sLegendTextSpacing;
						nXPos += (m_sLegendWidth + m_sLegendTextSpacing);
					}

					point.Y = nYPos;
					point.X = nXPos;
					point.X += m_sLegendTextSpacing + m_sLegendWidth;				   

					m_obGraphics.DrawString(m_LegendsList[i], m_LegendFont, brushLegendColor, point);
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if(glyphPen != null) { glyphPen.Dispose(); }
				if(brushGlyphFill != null) { brushGlyphFill.Dispose(); }
				if(brushLegendColor != null) { brushLegendColor.Dispose(); }
			}

			return true;
		}

		/// <summary>
		/// Vertical alignment lays bars along the X axis span, so the scale uses the X span.
		/// Horizontal alignment uses the Y span, both over the unrounded Y data range.
		/// </summary>
		protected virtual bool CalculateBarHeightScale()
		{
			if(GraphAlignment == Alignment.Vertical)
			{
				m_dBarHeightScale = (double) m_iXAxisSpan / (double)(MaxYValue - MinYValue);
			}
			else
			{
				m_dBarHeightScale = (double) m_iYAxisSpan / (double)(MaxYValue - MinYValue);
			}

			return true;
		}

		/// <summary>
		/// Splits the available length evenly among barCount bars. In horizontal mode the length is
		/// the bar X range in pixels, for example a range of 10 units at 20 px per unit over 4 bars
		/// gives 50 px each. If the division throws, both widths are set to 0 and false is
		/// returned.
		/// </summary>
		protected virtual bool CalculateBarWidth(int barCount)
		{
			try
			{
				if(GraphAlignment == Alignment.Vertical)
				{
					m_dEqualBarWidth = 
					m_dDrawBarWidth = m_iYAxisSpan/barCount;
				}
				else
				{
					m_dEqualBarWidth = 
						m_dDrawBarWidth = ( (MaxBarXValue-MinBarXValue)* m_fXScale)/barCount;
				}
			}
			catch(Exception ex)
			{
				m_dDrawBarWidth = 0.0f;
				m_dEqualBarWidth = 0.0f;

				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The tick spacings must be set before the maxima, because each maximum is rounded with
		/// its own spacing. The left and right Y minimums are not set here.
		/// </summary>
		protected override void SetDrawSystemValue()
		{
			SetYTickSpacing();
			SetXTickSpacing();
			// The maximum is rounded to the nearest tick and then one more tick is added: a
			// maximum of 37 with a spacing of 5 gives (int)(7.4 + 0.5) + 1 = 8, so the axis ends
			// at 40.
			m_iMaxYVal=((int)(m_dMaxYValue/m_iYTickSpacing+0.5)+1)*m_iYTickSpacing;
			SetYTickSpacingRight();
			// The X minimum is the raw data minimum, not rounded to a tick, so X tick labels start
			// at the exact smallest X value.
			m_iMinXVal       = (float)m_dMinXValue;

			m_iMaxXVal       = ( (int)(m_dMaxXValue/m_iXTickSpacing + 0.5) + 1 ) * m_iXTickSpacing;
            
			m_iMaxYValRight = ((int)(m_dMaxYValueRight/m_iYTickSpacingRight+.5)+1)*m_iYTickSpacingRight;
		}

		protected override void SetYTickSpacing()
		{
			// Aims for about ten intervals over the data range; the helper is given one tenth of
			// the range.
			double maxMinDiff = (m_dMaxYValue - m_dMinYValue)/10;
			m_iYTickSpacing = GetYTickSpacing(maxMinDiff);
		}
		protected override void SetYTickSpacingRight()
		{
			double maxMinDiff = (m_dMaxYValueRight - m_dMinYValueRight)/10;
			m_iYTickSpacingRight = GetYTickSpacing(maxMinDiff);
		}
		protected override void SetXTickSpacing()
		{
			double maxMinDiff = (m_dMaxXValue - m_dMinXValue)/10;
			m_iXTickSpacing = GetYTickSpacing(maxMinDiff);
			// The number of decimals shown is the number needed to print one tick step, never
			// negative: a spacing of 0.2 gives 1, a spacing of 5 gives 0. Subtracting 0.001
			// absorbs tiny floating-point error, so an exact power of ten such as 0.01 gives 2 and
			// not 3.
			m_XAxisLabelNumDigit = Math.Max(0, (int)Math.Ceiling(-Math.Log10(m_iXTickSpacing) - 0.001));
		}
	

	}
}
