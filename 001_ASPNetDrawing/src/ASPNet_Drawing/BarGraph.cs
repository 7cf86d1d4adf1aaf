#define TRACE

#region " Directives "

using System;
using System.Xml;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Xsl;

#endregion

namespace ASPNet_Drawing
{
	public class BarGraph : Graph
	{
		#region " Properties "

		protected Alignment m_GraphAlignment;
		protected double m_dEqualBarWidth;
		protected double m_dDrawBarWidth;
		protected double m_dBarHeightScale;
		protected int m_iTotalBarCount;

		/// <summary>
		/// Bar graph constructor
		/// </summary>
		public BarGraph()
		{
			this.m_dDrawBarWidth = 0;
			this.m_dEqualBarWidth = 0;
			this.m_iTotalBarCount = 0;
			this.m_GraphAlignment = Alignment.Horizontal;
			this.m_LegendOutsidePosition = OutsidePositionType.Right;
			this.m_LegendAlignment = LegendAlignmentType.Vertical;
		}

		/// <summary>
		/// Gets or sets the graph alignment. This determines whether the 
		/// x axix is horizontal or vertical
		/// </summary>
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

		#endregion

		#region " Process Data Api's "

		/// <summary>
		/// Reads and initializes the data from the xml and string input.
		/// </summary>
		/// <param name="StringData"></param>
		/// <returns></returns>
		protected override bool ProcessChartData(bool StringData)
		{
			if ((this.m_obGraphData == null) && (StringData == false))
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			try
			{
				// set root element of doc
				XmlElement rootElement = this.m_obGraphData.DocumentElement;

				// get list of data islands
				this.m_obDataIslandNodes = rootElement.SelectNodes("//chartdataisland");
				this.m_iNumberOfDataIslands = this.m_obDataIslandNodes.Count;
				if (this.m_iNumberOfDataIslands == 0)
				{
					Trace.WriteLine("There is no data in the xml document.");
					return false;
				}

				// initialize islands list collection
				this.m_obIslandList = new ArrayList(this.m_iNumberOfDataIslands);
				ArrayList xList = new ArrayList();
				ArrayList yList = new ArrayList();

				// initialize legends collection
				this.InitializeLegendsCollection();

				// intialize colors collection
				this.InitializeColorsCollection();

				// iterate through islands list
				for (int islandCtr = 0; islandCtr < this.m_iNumberOfDataIslands; islandCtr++)
				{
					// get data node
					XmlNode dataIslandNode = this.m_obDataIslandNodes[islandCtr];
					if (dataIslandNode != null)
					{
						// get subnodes
						XmlNodeList dataNodeList = dataIslandNode.SelectNodes("chartdata");
						if (dataNodeList != null)
						{
							// get count of data subnodes
							int iNumberOfSubNodes = this.m_iTotalBarCount = dataNodeList.Count;
							if (this.m_obIslandList.Count == 0) this.m_sLegendCount = (short)iNumberOfSubNodes;

							if (iNumberOfSubNodes > 0)
							{
								// create inner data lists
								ArrayList dataList = new ArrayList(iNumberOfSubNodes);

								// iterate through inner lists
								for (int ctr = 0; ctr < iNumberOfSubNodes; ctr++)
								{
									XmlNode subNode = dataNodeList[ctr];
									if (subNode != null)
									{
										GraphDataObject obData = new GraphDataObject();

										obData.X = Convert.ToDouble(subNode["x"].InnerText);
										obData.Y = Convert.ToDouble(subNode["y"].InnerText);

										// "x" data node's attribute is "legend"
										string legendText = subNode["x"].Attributes["legend"].Value;
										this.AddLegendTextToCollection(legendText);
										this.AddLegendTextToCollection(obData.Y);

										// "color" data node's value is the color value
										string strColor = subNode["color"].InnerText;
										this.AddColorTextToCollection(strColor);

										// add chartdata values into chartdata arraylist
										dataList.Add(obData);

										// add chartdata x values into xData arraylist
										xList.Add(obData.X);

										// add chartdata y values into xData arraylist
										yList.Add(obData.Y);
									}
								}

								// initialize m_dMinXValue and m_dMaxXValue
								this.GetMinMax(xList, ref this.m_dMinXValue, ref this.m_dMaxXValue);

								// initialize m_dMinYValue and m_dMaxYValue
								this.GetMinMax(yList, ref this.m_dMinYValue, ref this.m_dMaxYValue);

								// add data list to island list
								this.m_obIslandList.Add(dataList);
							}
						}
					}
				}

				this.CalculateLegendsRectangle(this.m_sLegendCount);
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}

			return true;
		}

		#endregion

		#region " Calculate Axis Api's "

		/// <summary>
		/// Calculates the all private and protected members of Master class 
		/// that are concerned with Axis positioning and direction of drawing.
		/// </summary>
		/// <returns></returns>
		protected override bool CalculateAxisLocation()
		{
			if (!this.CalculateAxis())
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Calculates the all private and protected members of Master class 
		/// that are concerned with axis positioning and direction of drawing
		/// </summary>
		/// <returns></returns>
		protected override bool CalculateAxis()
		{
			return base.CalculateAxis();
		}

		/// <summary>
		/// Draws the axis for horizonatal or vertical alignment.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawAxisLines()
		{
			bool result = false;
			if (this.GraphAlignment == Alignment.Vertical)
			{
				result = this.DrawAxisForVerticalAlignment();
			}
			else
			{
				result = this.DrawAxisForHorizontalAlignment();
			}

			return result;
		}

		/// <summary>
		/// Draws the the axis
		/// </summary>
		/// <returns></returns>
		protected override bool DrawGraphAxis()
		{
			if (!this.CalculateAxisSpan())
			{
				return false;
			}

			if (!this.CalculateBarHeightScale())
			{
				return false;
			}

			if (!this.CalculateAxisLocation())
			{
				return false;
			}

			if (!this.CalculateAxisLabelLocations())
			{
				return false;
			}

			if (!this.DrawAxisLines())
			{
				return false;
			}

			if (!this.DrawAxisLabels())
			{
				return false;
			}

			return true;
		}

		#endregion

		#region " Misc Api's "

		/// <summary>
		/// Gets the maximum value that is plottable on the graph provided
		/// all the plottablevalues are positive.
		/// </summary>
		/// <param name="Invalue"></param>
		/// <returns></returns>
		private float GetMaxValue(float[] Invalue)
		{
			float maxValue = 0;

			if (Invalue != null)
			{
				for (int ctr = 0; ctr < Invalue.Length; ctr++)
				{
					if (ctr == 0)
					{
						maxValue = Invalue[0];
					}
					else
					{
						if (maxValue < Invalue[ctr])
						{
							maxValue = Invalue[ctr];
						}
					}
				}
			}

			return maxValue;
		}

		/// <summary>
		/// Gets the minimum value that is plottable on the graph provided
		/// all the plottablevalues are positive.
		/// </summary>
		/// <param name="Invalue"></param>
		/// <returns></returns>
		private float GetMinValue(float[] Invalue)
		{
			float minValue = 0;

			if (Invalue != null)
			{
				for (int ctr = 0; ctr < Invalue.Length; ctr++)
				{
					if (ctr == 0)
					{
						minValue = Invalue[0];
					}
					else
					{
						if (minValue > Invalue[ctr])
						{
							minValue = Invalue[ctr];
						}
					}
				}
			}

			return minValue;
		}

		/// <summary>
		/// Calculates the width of the bars in the bar graph.
		/// </summary>
		/// <param name="barCount"></param>
		/// <returns></returns>
		protected virtual bool CalculateBarWidth(int barCount)
		{
			try
			{
				double barEqualWidth;

				// calculate bar widths
				if (this.GraphAlignment == Alignment.Vertical)
				{
					this.m_dDrawBarWidth = this.m_dEqualBarWidth = barEqualWidth = (this.m_iYAxisSpan / barCount);
				}
				else
				{
					this.m_dDrawBarWidth = this.m_dEqualBarWidth = barEqualWidth = (this.m_iXAxisSpan / barCount);
				}

				// calculate bar width for drawing
				// reduce the width of the bar to keep the 
				// bars from touching each other
				this.m_dDrawBarWidth = this.m_dDrawBarWidth * 0.85;
			}
			catch (Exception e)
			{
				this.m_dDrawBarWidth = 0;
				this.m_dEqualBarWidth = 0;
				Trace.WriteLine(e.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Calculates the height of the bar.
		/// </summary>
		/// <returns></returns>
		protected virtual bool CalculateBarHeightScale()
		{
			if (this.GraphAlignment == Alignment.Vertical)
			{
				this.m_dBarHeightScale = ((double)this.m_iXAxisSpan / (double)(this.MaxYValue - this.MinYValue));
			}
			else
			{
				this.m_dBarHeightScale = ((double)this.m_iYAxisSpan / (double)(this.MaxYValue - this.MinYValue));
			}

			return true;
		}

		#endregion

		#region " Drawing Api's "

		/// <summary>
		/// Draw a vertical or horizontal bar on a graph.
		/// </summary>
		/// <param name="obGraphics">Graphics object</param>
		/// <param name="iLeftX">The top left x coordinate of the bar.</param>
		/// <param name="iLeftY">The top left y coordinate of the bar</param>
		/// <param name="iWidth">The width of the bar.</param>
		/// <param name="iHeight">The height of the bar</param>
		/// <param name="dThickness">The thickness of the bar edge..</param>
		/// <param name="faceColor">The color of the bar</param>
		/// <returns></returns>
		protected virtual bool DrawBar(
			Graphics obGraphics,
			int iLeftX,
			int iLeftY,
			float iWidth,
			float iHeight,
			double dThickness,
			Color faceColor)
		{
			Brush brush = null;
			PointF[] ptF = null;
			try
			{
				// check whether the user specified a request to use gradients colors
				// in that case establish the pointers and get the brush pointers
				// and draw the polygon.
				if (this.UseGradientColors == true)
				{
					Rectangle rect = new Rectangle();
					rect.X = iLeftX;
					rect.Y = iLeftY;
					rect.Width = (int)iWidth;
					rect.Height = (int)iHeight;
					brush = this.GetLinearGradientBrush(rect, faceColor, 100, LinearGradientMode.Horizontal);
				}
				else
				{
					brush = new SolidBrush(faceColor);
				}

				ptF = new PointF[4];
				ptF[0].X = iLeftX;
				ptF[0].Y = iLeftY;
				ptF[1].X = (ptF[0].X + iWidth);
				ptF[1].Y = ptF[0].Y;
				ptF[2].X = ptF[1].X;
				ptF[2].Y = (ptF[1].Y + iHeight);
				ptF[3].X = (ptF[2].X - iWidth);
				ptF[3].Y = ptF[2].Y;

				Trace.WriteLine(ptF[0].ToString() + "," + ptF[1].ToString() + "," + ptF[2].ToString() + "," + ptF[3].ToString());

				// draw poly filled rectangle.
				obGraphics.FillPolygon(brush, ptF);
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if (brush != null)
				{
					brush.Dispose();
				}

				brush = null;
			}

			return true;
		}

		#endregion

		#region " Specialized Api's "

		/// <summary>
		/// Calculates the quadrant locations that need to be displayed on the graph.
		/// </summary>
		/// <returns></returns>
		protected override bool CalculateQudarantToShow()
		{
			base.CalculateQudarantToShow();

			if (this.GraphAlignment == Alignment.Vertical)
			{
				switch (this.m_QuadrantToShow)
				{
					case QuadrantType.Quad14:
						this.m_QuadrantToShow = QuadrantType.Quad12;
						break;
					default:
						break;
				}
			}

			return true;
		}

		#endregion

		#region " Draw Axis Api's "

		/// <summary>
		/// Draws the axes lines from the graph for a horizontal graph alignment
		/// </summary>
		/// <returns></returns>
		protected virtual bool DrawAxisForHorizontalAlignment()
		{
			Pen objPen = null;
			Pen gridPen = null;
			try
			{
				if (this.m_bHasGridLines)
				{
					if (this.m_iYTickSpacing > 0)
					{
						string strText = "";
						SizeF textSize;
						PointF ptFrom = new PointF();
						PointF ptTo = new PointF();

						gridPen = new Pen(this.m_GridColor);
						int numYLines = (int)((float)(m_iMaxYVal - m_iMinYVal) / (float)m_iYTickSpacing);
						float dSpacing = (float)((float)this.m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal));

						for (int ctr = 0; ctr <= numYLines; ctr++)
						{
							ptFrom.X = this.m_ChartAxis.X1.X;
							ptTo.X = ptFrom.X + this.m_iXAxisSpan;
							ptFrom.Y = this.m_ChartAxis.Y2.Y - (ctr * m_iYTickSpacing * dSpacing);
							ptTo.Y = ptFrom.Y;
							this.m_obGraphics.DrawLine(gridPen, ptFrom, ptTo);

							// draw y axis values
							strText = (this.m_iMinYVal + (ctr * m_iYTickSpacing)).ToString();
							textSize = this.m_obGraphics.MeasureString(strText, this.m_YTickFont);
							ptFrom.X = ptFrom.X - (textSize.Width + 2);
							this.m_obGraphics.DrawString(strText, this.m_YTickFont, new SolidBrush(this.m_TitleColor), ptFrom);
						}
					}
				}

				PointF pt1 = new PointF();
				pt1.X = this.m_ChartAxis.X2.X;
				pt1.Y = this.m_ChartAxis.Y1.Y;
				objPen = new Pen(new SolidBrush(Color.Black));
				this.m_obGraphics.DrawLine(objPen, this.m_ChartAxis.X1, this.m_ChartAxis.X2);
				this.m_obGraphics.DrawLine(objPen, this.m_ChartAxis.X2, pt1);
				this.m_obGraphics.DrawLine(objPen, this.m_ChartAxis.Y2, this.m_ChartAxis.Y1);

				PointF pt = new PointF();
				pt.X = (float)this.m_ChartAxis.X2.X;
				pt.Y = (float)this.m_ChartAxis.Y1.Y;
				this.m_obGraphics.DrawLine(objPen, this.m_ChartAxis.Y1, pt);
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if (objPen != null)
				{
					objPen.Dispose();
				}
			}

			return true;
		}

		/// <summary>
		/// Dummy API. Caters for extensibility for future development.
		/// </summary>
		/// <returns></returns>
		protected virtual bool DrawAxisForVerticalAlignment()
		{
			return true;
		}

		#endregion

		#region " Draw Data Api's "

		/// <summary>
		/// Dummy API. Caters for extensibility for future development.
		/// </summary>
		/// <returns></returns>
		protected virtual bool DrawDataForVerticalAlignment()
		{
			return false;
		}

		/// <summary>
		/// Dummy API. Caters for extensibility for future development.
		/// </summary>
		/// <returns></returns>
		protected virtual bool DrawDataForHorizontalAlignment()
		{
			return false;
		}

		#endregion

		#region " Legends Api's "

		protected override bool DrawLegends()
		{
			switch (this.LegendAlignment)
			{
				case LegendAlignmentType.Horizontal:
					return this.DrawHorizontalLegends();
				case LegendAlignmentType.Vertical:
					return this.DrawVerticalLegends();
				default:
					break;
			}

			return false;
		}

		#endregion

		#region " Chart Tickers Api's "

		/// <summary>
		/// Determines the direction of the ticker text.
		/// </summary>
		protected override void CalculateTickerTextDirection()
		{
			// For Horizontal graphs set a threshold.
			switch (this.GraphAlignment)
			{
				case Alignment.Horizontal:
					if (this.m_fTotalLegendTextWidth > (this.m_iXAxisSpan * 0.9f))
					{
						this.m_TickerTextDirection = TextDirectionType.Diagonal;
					}
					break;
				case Alignment.Vertical:
					if (this.m_fMaxLegendTextWidth > this.AxisPaddingLeft)
					{
						this.m_TickerTextDirection = TextDirectionType.Diagonal;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Draw tick for horizontal graph at specific points.
		/// </summary>
		/// <param name="obGraphics"></param>
		/// <param name="ptX"></param>
		/// <param name="ptY"></param>
		/// <param name="strLegend"></param>
		/// <param name="direction"></param>
		/// <param name="color"></param>
		/// <returns></returns>
		protected bool DrawChartTicker(
			Graphics obGraphics,
			double ptX,
			double ptY,
			double dWidth,
			double dHeight,
			short sLength,
			string strLegend,
			TextDirectionType direction,
			Alignment align,
			Color color)
		{
			Pen objPen = null;
			SolidBrush objSolidBrush = null;

			PointF pt1 = new PointF();
			PointF pt2 = new PointF();
			try
			{
				// initialize
				objSolidBrush = new SolidBrush(color);
				objPen = new Pen(objSolidBrush);

				switch (align)
				{
					case Alignment.Horizontal:
						pt1.X = (float)(ptX + dWidth);
						pt2.X = pt1.X;
						pt1.Y = (float)ptY;
						pt2.Y = pt1.Y + sLength;
						obGraphics.DrawLine(objPen, pt1, pt2);
						break;
					case Alignment.Vertical:
						pt1.X = (float)(ptX);
						pt1.Y = (float)(ptY + (dHeight / 2));
						pt2.X = pt1.X - sLength;
						pt2.Y = pt1.Y;
						obGraphics.DrawLine(objPen, pt1, pt2);
						break;
					default:
						break;
				}

				// draw ticker text
				switch (direction)
				{
					case TextDirectionType.Horizontal:
						this.DrawHorizontalTickerText(obGraphics, strLegend, pt2, this.m_XTickFont, this.m_TickColor, align);
						break;
					case TextDirectionType.Diagonal:
						this.DrawDiagonalTickerText(obGraphics, strLegend, pt2, this.m_XTickFont, this.m_TickColor, align);
						break;
					default:
						break;
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
			finally
			{
				if (objPen != null)
				{
					objPen.Dispose();
				}

				if (objSolidBrush != null)
				{
					objSolidBrush.Dispose();
				}
			}

			return true;
		}
		
		protected bool DrawLeftVerticalChartTicker(
			Graphics obGraphics,
			double ptX,
			double ptY,
			double dWidth,
			double dHeight,
			short sLength,
			string strLegend,
			TextDirectionType direction,
			Alignment align,
			Color color)
		{
			Pen objPen = null;
			SolidBrush objSolidBrush = null;

			PointF pt1 = new PointF();
			PointF pt2 = new PointF();
			try
			{
				// initialize
				objSolidBrush = new SolidBrush(color);
				objPen = new Pen(objSolidBrush);
				switch (align)
				{
					case Alignment.Horizontal:
						pt1.X = (float)(ptX + dWidth);
						pt2.X = pt1.X;
						pt1.Y = (float)ptY;
						pt2.Y = pt1.Y + sLength;
						obGraphics.DrawLine(objPen, pt1, pt2);
						break;
					case Alignment.Vertical:
						pt1.X = (float)(ptX);
						pt1.Y = (float)(ptY);
						pt2.X = pt1.X - sLength;
						pt2.Y = pt1.Y;
						obGraphics.DrawLine(objPen, pt1, pt2);
						break;
					default:
						break;
				}

				// draw ticker text
				switch (direction)
				{
					case TextDirectionType.Horizontal:
						this.DrawHorizontalTickerText(obGraphics, strLegend, pt2, this.m_XTickFont, this.m_TickColor, align);
						break;
					case TextDirectionType.Diagonal:
						this.DrawDiagonalTickerText(obGraphics, strLegend, pt2, this.m_XTickFont, this.m_TickColor, align);
						break;
					default:
						break;
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
			finally
			{
				if (objPen != null)
				{
					objPen.Dispose();
				}

				if (objSolidBrush != null)
				{
					objSolidBrush.Dispose();
				}
			}

			return true;
		}

		protected bool DrawRightVerticalChartTicker(
			Graphics obGraphics, 
			double ptX, 
			double ptY, 
			double dWidth, 
			double dHeight, 
			short sLength, 
			string strLegend,
			TextDirectionType direction,
			Alignment align, 
			Color color)
		{
			Pen objPen = null;
			SolidBrush objSolidBrush = null;

			PointF pt1 = new PointF();
			PointF pt2 = new PointF();
			try
			{
				// initialize
				objSolidBrush = new SolidBrush(color);
				objPen = new Pen(objSolidBrush);
				switch (align)
				{
					case Alignment.Horizontal:
						pt1.X = (float)(ptX + dWidth);
						pt2.X = pt1.X;
						pt1.Y = (float)ptY;
						pt2.Y = pt1.Y + sLength;
						obGraphics.DrawLine(objPen, pt1, pt2);
						break;
					case Alignment.Vertical:
						pt1.X = (float)(ptX) + 3;
						pt1.Y = (float)(ptY);
						pt2.X = pt1.X - sLength;
						pt2.Y = pt1.Y;
						obGraphics.DrawLine(objPen, pt1, pt2);
						break;
					default:
						break;
				}

				// draw ticker text
				switch (direction)
				{
					case TextDirectionType.Horizontal:
						this.DrawHorizontalTickerTextly(obGraphics, strLegend, pt2, this.m_XTickFont, this.m_TickColor, align);
						break;
					case TextDirectionType.Diagonal:
						this.DrawDiagonalTickerText(obGraphics, strLegend, pt2, this.m_XTickFont, this.m_TickColor, align);
						break;
					default:
						break;
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
			finally
			{
				if (objPen != null)
				{
					objPen.Dispose();
				}

				if (objSolidBrush != null)
				{
					objSolidBrush.Dispose();
				}
			}

			return true;
		}

		protected override void DrawHorizontalTickerText(
			Graphics obGraphics,
			string strText, 
			PointF pt, 
			Font font, 
			Color color,
			Alignment align)
		{
			StringFormat strFormat = null;
			float txtWidth = 0;
			
			try
			{
				SizeF textSize = obGraphics.MeasureString(strText, font);
				txtWidth = textSize.Width;
				
				if (align == Alignment.Horizontal)
				{
					pt.X = pt.X - (float)(txtWidth / 2.0f);

					if (pt.X < 0)
					{
						pt.X = 0;
					}
				}
				else
				{
					strFormat = new StringFormat();
					strFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
					pt.Y -= (textSize.Height / 2);
				}

				if (strFormat == null)
				{
					obGraphics.DrawString(strText, font, new SolidBrush(color), pt);
				}
				else
				{
					obGraphics.DrawString(strText, font, new SolidBrush(color), pt, strFormat);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}
		}
		
		protected void DrawHorizontalTickerTextly(
			Graphics obGraphics,
			string strText,
			PointF pt,
			Font font,
			Color color,
			Alignment align)
		{
			StringFormat strFormat = null;
			float txtWidth = 0;

			try
			{
				SizeF textSize = obGraphics.MeasureString(strText, font);
				txtWidth = textSize.Width;

				if ( align == Alignment.Horizontal )
				{
					pt.X = pt.X - (float)(txtWidth / 2.0f);

					if ( pt.X < 0 )
					{
						pt.X = 0;
					}
				}
				else
				{
					strFormat = new StringFormat();
					strFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
					pt.Y -= (textSize.Height / 2);
				}

				if ( strFormat == null )
				{
					pt.X += textSize.Width + 6;
					obGraphics.DrawString( strText, font, new SolidBrush( color ), pt );
				}
				else
				{
					pt.X += textSize.Width + 6;
					obGraphics.DrawString( strText, font, new SolidBrush( color ), pt, strFormat );
				}
			}
			catch ( Exception e )
			{
				Trace.WriteLine( e.Message );
			}
		}

		protected override void DrawDiagonalTickerText(
			Graphics obGraphics,
			string strText, 
			PointF pt, 
			Font font, 
			Color color,
			Alignment align)
		{
			GraphicsContainer container = null;

			StringFormat strFormat = null;

			try
			{
				SizeF textSize = obGraphics.MeasureString(strText, font);

				container = obGraphics.BeginContainer();

				if (align == Alignment.Horizontal)
				{
					obGraphics.TranslateTransform(pt.X, pt.Y);
					obGraphics.RotateTransform(45);
				}
				else
				{
					strFormat = new StringFormat();
					strFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
					obGraphics.TranslateTransform(pt.X - 3, pt.Y - (textSize.Height / 2));
					obGraphics.RotateTransform(-45);
				}

				obGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				if (strFormat == null)
				{
					obGraphics.DrawString(strText, font, new SolidBrush(color), new Point(-2, 0));
				}
				else
				{
					obGraphics.DrawString(strText, font, new SolidBrush(color), new Point(-2, 0), strFormat);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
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
		/// Gets the diagonal length for the Text Value Rectangle.
		/// </summary>
		/// <param name="diagonal"></param>
		/// <returns></returns>
		protected float GetTextRectangleWidth(float diagonal)
		{
			float rectValue = 0;

			try
			{
				rectValue = (float)(diagonal * Math.Cos(45 * Math.PI / 180 /* convert degree to radians */));
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}

			return rectValue;
		}

		/// <summary>
		/// Gets the diagonal length for the Text Value Rectangle.
		/// </summary>
		/// <param name="diagonal"></param>
		/// <returns></returns>
		protected float GetTextRectangleHeight(float diagonal)
		{
			float rectValue = 0;

			try
			{
				rectValue = (float)(diagonal * Math.Sin(45 * Math.PI / 180 /* convert degree to radians */));
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
			}

			return rectValue;
		}

		#endregion

		#region " Draw Legend API's "

		/// <summary>
		/// Draws the bar graph legends.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawVerticalLegends()
		{
			Pen objPen = null;
			SolidBrush backgroundBrush = null;
			SolidBrush legendBrush = null;

			try
			{
				backgroundBrush = new SolidBrush(this.BackgroundColor);
				objPen = new Pen(new SolidBrush(Color.Black));
				legendBrush = new SolidBrush(this.m_LegendColor);

				this.m_obGraphics.DrawRectangle(objPen, this.m_LegendRectangle);
				this.m_obGraphics.FillRectangle(backgroundBrush, this.m_LegendRectangle);

				PointF legendPoint = new PointF();
				PointF legendValuePoint = new PointF();

				int top = this.m_LegendRectangle.X + 2;
				legendPoint.X = (float)(top + this.m_sLegendWidth + this.m_sLegendTextSpacing);
				legendValuePoint.X = (float)(top + this.m_sLegendWidth + this.m_sLegendTextSpacing + this.m_sLegendTextSpacing + this.m_fMaxLegendTextWidth);

				int left = this.m_LegendRectangle.Y + 2;
				int barTop = 0;

				for (short ctr = 0; ctr < this.m_sLegendCount; ctr++)
				{
					barTop = left + ctr * (this.m_sLegendHeight + this.m_sVertcalLegendSpacing);
					
					legendPoint.Y = (left + ctr * (this.m_sLegendHeight + this.m_sVertcalLegendSpacing));
					legendValuePoint.Y = (float)(left + ctr * (this.m_sLegendHeight + this.m_sVertcalLegendSpacing));
					
					this.DrawBar(
						this.m_obGraphics,
						top,
						barTop,
						this.m_sLegendWidth,
						this.m_sLegendHeight,
						0,
						(Color)this.m_arrColors[ctr]);

					this.m_obGraphics.DrawString(
						this.m_LegendsList[ctr],
						this.m_LegendFont,
						legendBrush,
						legendPoint);

					if (this.HasLegendsTextValue == true)
					{
						this.m_obGraphics.DrawString(
							this.m_LegendsTextValueList[ctr],
							this.m_LegendFont,
							legendBrush,
							legendValuePoint);
					}
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if (objPen != null)
				{
					objPen.Dispose();
				}

				if (backgroundBrush != null)
				{
					backgroundBrush.Dispose();
				}

				if (legendBrush != null)
				{
					legendBrush.Dispose();
				}
			}

			return true;
		}

		/// <summary>
		/// Draws the bar graph legends.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawHorizontalLegends()
		{
			Pen objPen = null;
			SolidBrush backgroundBrush = null;
			SolidBrush legendBrush = null;

			try
			{
				backgroundBrush = new SolidBrush(this.BackgroundColor);
				objPen = new Pen(new SolidBrush(Color.Black));
				legendBrush = new SolidBrush(this.m_LegendColor);

				this.m_obGraphics.DrawRectangle(objPen, this.m_LegendRectangle);
				this.m_obGraphics.FillRectangle(backgroundBrush, this.m_LegendRectangle);

				int left = this.m_LegendRectangle.X;
				int top = this.m_LegendRectangle.Y + 2;
				PointF legendPoint = new PointF();
				legendPoint.X = this.m_LegendRectangle.X;
				for (short ctr = 0; ctr < this.m_sLegendCount; ctr++)
				{
					if (ctr > 0)
					{
						left = left + (int)((float)this.m_arrLegendTextWidth[ctr - 1]) + this.m_sLegendTextSpacing;
						left = left + (this.m_sLegendWidth + this.m_sLegendTextSpacing);
					}

					legendPoint.Y = top;
					legendPoint.X = (float)left;

					this.DrawBar(
						this.m_obGraphics,
						left,
						top,
						this.m_sLegendWidth,
						this.m_sLegendHeight,
						0,
						(Color)this.m_arrColors[ctr]);

					legendPoint.X += (this.m_sLegendTextSpacing + this.m_sLegendWidth);
					this.m_obGraphics.DrawString(this.m_LegendsList[ctr],
						this.m_LegendFont, legendBrush, legendPoint);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if (objPen != null)
				{
					objPen.Dispose();
				}

				if (backgroundBrush != null)
				{
					backgroundBrush.Dispose();
				}

				if (legendBrush != null)
				{
					legendBrush.Dispose();
				}
			}

			return true;
		}

		#endregion

		#region " AXIS LABEL Api's "

		/// <summary>
		/// Draws the axis labels, if required.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawAxisLabels()
		{
			try
			{
				if (this.HasXAxisLabel)
				{
					this.m_obGraphics.DrawString(
						this.XAxisLabel,
						this.XAxisLabelFont,
						new SolidBrush(this.XAxisLabelColor),
						this.m_XAxisLabelLocation);
				}

				if (this.HasYAxisLabel)
				{
					StringFormat strFormat = new StringFormat();
					strFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
					this.m_obGraphics.DrawString(
						this.YAxisLabel,
						this.YAxisLabelFont,
						new SolidBrush(this.YAxisLabelColor),
						this.m_YAxisLabelLocation,
						strFormat);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}

			return true;
		}

		#endregion
	}
}
