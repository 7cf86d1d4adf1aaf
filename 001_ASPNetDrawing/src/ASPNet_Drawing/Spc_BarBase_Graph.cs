using System;
using System.Drawing;
using System.Diagnostics;
using System.Xml;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Web;

namespace ASPNet_Drawing
{
	/// <summary>
	/// Bar-chart base that reads chart data islands from XML, keeps per-axis pixel scales and bar
	/// sizes, and draws the axes, tick labels, ticker text and legends; the per-point bar drawing
	/// goes through the virtual DrawDataFor methods.
	/// </summary>
	public class Spc_BarBase_Graph:Graph
	{
		/// <summary>
		/// Pixels per X-axis unit, set by CalculateXScale; it starts at 1 so it is not zero before
		/// the first calculation.
		/// </summary>
		protected float m_fXScale;
		/// <summary>
		/// Pixels per Y-axis unit, set by CalculateYScale; it starts at 1 for the same reason.
		/// </summary>
		protected float m_fYScale;
		/// <summary>
		/// Chooses which axis the bars run along. Vertical swaps the roles of the X and Y spans in
		/// the bar width, the height scale, axis drawing and ticker text direction.
		/// </summary>
		protected Alignment m_GraphAlignment;
		protected double m_dEqualBarWidth; //The Width needed when there is no space between bars
		protected double m_dDrawBarWidth; //Width of Each Bar
		protected double m_dBarHeightScale; //Height/Value of each Bar
		/// <summary>
		/// Count of chartdata nodes in the most recently processed island; each island overwrites
		/// it.
		/// </summary>
		protected int m_iTotalBarCount;

		/// <summary>
		/// Defaults are unit scales, horizontal bars, zero bar widths, and a legend placed right of
		/// the chart and stacked vertically.
		/// </summary>
		public Spc_BarBase_Graph()
		{
            m_fXScale=1;
			m_fYScale=1;

			m_dDrawBarWidth=0;
			m_dEqualBarWidth=0;
			m_iTotalBarCount=0;
			m_GraphAlignment=Alignment.Horizontal;

			m_LegendOutsidePosition=OutsidePositionType.Right;
			m_LegendAlignment=LegendAlignmentType.Vertical;
		}
		#region Public Methods and Properties

		public Alignment GraphAlignment
		{
			get
			{
				return m_GraphAlignment;
			}
			set
			{
				m_GraphAlignment=value;
			}
		}
		#endregion
		#region Calculate X,Y Scales

		/// <summary>
		/// Pixels per X unit, e.g. a 300-pixel span over values 0 to 10 gives 30. Any exception is
		/// traced and reported as false, so DrawGraphAxis stops.
		/// </summary>
		protected bool CalculateXScale() 
		{
			try
			{
                m_fXScale = ((float)m_iXAxisSpan / (m_iMaxXVal - m_iMinXVal));
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
                return false;
			}
			
			return true;

		}
		/// <summary>
		/// Pixels per Y unit, e.g. a 200-pixel span over values 0 to 50 gives 4.
		/// </summary>
		protected bool CalculateYScale() 
		{
			try
			{
                m_fYScale = ((float)m_iYAxisSpan / (m_iMaxYVal - m_iMinYVal));

			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}

			return true;

		}
		#endregion

		/// <summary>
		/// Each island must carry title, shape, size, ucl, cl and lcl attributes, parsed with the
		/// current culture. Each of its chartdata children must have an x element with a legend
		/// attribute, a y element and a color element. A missing node or an unparsable number
		/// throws, is traced, and the whole call returns false.
		/// </summary>
		protected override bool ProcessChartData(bool StringData)
		{
			// With StringData true a null document is not rejected here; the dereference below
			// then throws, is caught, and the call returns false.
			if((m_obGraphData==null) && (!StringData))
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			string strGroupTitle;
            int shape;
            float size;
            float ucl;
            float cl;
            float lcl;
			XmlElement root;
			string strLegend = "";
			string strColor = "";

			try
			{
				root=m_obGraphData.DocumentElement;
				// The // path matches chartdataisland elements at any depth, not only direct
				// children of the root.
				m_obDataIslandNodes=root.SelectNodes("//chartdataisland");
				m_iNumberOfDataIslands=m_obDataIslandNodes.Count;

				if(m_iNumberOfDataIslands == 0)
				{
					Trace.WriteLine("There is no data in the xml document.");

					return false;
				}

				// Gets one ArrayList of GraphDataObject per island that has at least one chartdata
				// child. Islands without children add nothing, so indexes here need not match
				// island indexes.
				m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
				
				InitializeGroupTitleCollection();

				for(int i=0;i<m_iNumberOfDataIslands;++i)
				{
					XmlNode nd=m_obDataIslandNodes[i];
					
					//Get the title
					strGroupTitle  = nd.Attributes["title"].InnerText ;
                    //get the shape
                    shape = int.Parse(nd.Attributes["shape"].InnerText );
                    //get the size
                    size = float.Parse(nd.Attributes["size"].InnerText);
                    //get the ucl
                    ucl = float.Parse(nd.Attributes["ucl"].InnerText );
                    //get the cl
                    cl=float.Parse(nd.Attributes["cl"].InnerText );
                    //get the lcl
                    lcl = float.Parse(nd.Attributes["lcl"].InnerText );                   

					//Add the group title to collection
                    AddGroupTitleToCollection(strGroupTitle, shape, size, ucl, cl, lcl);

					if(nd!=null)
					{
						// Only direct chartdata children of the island are read.
						XmlNodeList ndlist=nd.SelectNodes("chartdata");

						if(ndlist!=null)
						{
							int	j,numberOfChildren;

							numberOfChildren=ndlist.Count;
							// Legend count and bar count come from the current island, so after
							// the loop they reflect the last island.
							m_sLegendCount=(short)numberOfChildren;
							m_iTotalBarCount=numberOfChildren;
							
							// These collections are initialized once per island, before that
							// island's points are added.
							InitializeLegendsCollection();
							InitializeColorsCollection();

							//Get the Max X value and Y value
							if (numberOfChildren>0)
							{
								ArrayList arrDataList=new ArrayList(numberOfChildren);
								ArrayList arrXDataList=new ArrayList(numberOfChildren);
								ArrayList arrYDataList=new ArrayList(numberOfChildren);

								double dTotalValue = 0;

								for(j=0;j<numberOfChildren;++j)
								{
									XmlNode ndData=ndlist[j];
									//******************************
									//PROCESS XML FOR EACH ISLAND
									//******************************
									
									if(ndData!=null)
									{
										GraphDataObject xyValue=new GraphDataObject();

										xyValue.X=Convert.ToDouble(ndData["x"].InnerText);
										xyValue.Y=Convert.ToDouble(ndData["y"].InnerText);

										strLegend=ndData["x"].Attributes["legend"].Value;
										AddLegendTextToCollection(strLegend);
                                        // Both the legend string and the numeric y value are
                                        // passed, through separate overloads of
                                        // AddLegendTextToCollection.
                                        AddLegendTextToCollection(xyValue.Y);
										strColor=ndData["color"].InnerText;
										AddColorTextToCollection(strColor);

										arrDataList.Add(xyValue);
										arrXDataList.Add(xyValue.X);
										arrYDataList.Add(xyValue.Y);
										dTotalValue += xyValue.Y;
									}
								}
								// Min and max are passed by ref and computed again for each island
								// by GetMinMax.
								GetMinMax(arrXDataList,ref m_dMinXValue,ref m_dMaxXValue);
								GetMinMax(arrYDataList,ref m_dMinYValue,ref m_dMaxYValue);
				
								m_obIslandList.Add(arrDataList);
							}
						}
					}
				}

				// The legend rectangle is sized from the final m_sLegendCount.
				if (HasLegends)
				{
					CalculateLegendsRectangle(m_sLegendCount);
				}

			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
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
			return base.CalculateAxis();
		}

		/// <summary>
		/// Vertical alignment routes to DrawAxisForVerticalAlignment, which returns true here
		/// without drawing anything.
		/// </summary>
		protected override bool DrawAxisLines()
		{
			bool IsSuccess=false;

			if(GraphAlignment==Alignment.Vertical)
			{
				IsSuccess=DrawAxisForVerticalAlignment();
			}
			else
			{
				IsSuccess=DrawAxisForHorizontalAlignment();
			}

			return IsSuccess;
		}

		/// <summary>
		/// The steps run in this order because each uses fields set by an earlier one: the spans
		/// feed the scales, and the lines and labels use the computed locations. The first failing
		/// step stops the rest and returns false.
		/// </summary>
		protected override bool DrawGraphAxis()
		{
			if(!CalculateAxisSpan()) 
			{
				return false;
			}
			if(!CalculateXScale())
			{
				return false;
			}
			if(!CalculateYScale())
			{
				return false;
			}
			if(!CalculateAxisLocation()) 
			{
				return false;
			}
			if(!CalculateAxisLabelLocations()) 
			{
				return false;
			}
			if(!DrawAxisLines()) 
			{
				return false;
			}
			if(!DrawAxisLabels()) 
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Returns the largest element, or 0 for a null or empty array. The first element seeds the
		/// result, so {3, -1, 7} gives 7 and {-4, -2} gives -2.
		/// </summary>
		private float GetMaxValue(float[] Invalue)
		{
			float max=0;

			if(Invalue!=null)
			{
				for(int i=0;i<Invalue.Length;++i)
				{
					if(i==0)
					{
						max=Invalue[0];
					}
					else
					{
						if(max<Invalue[i])
						{
							max=Invalue[i];
						}
					}
				}
			}

			return max;
		}

		/// <summary>
		/// Returns the smallest element, seeded by the first, so {3, -1, 7} gives -1; a null or
		/// empty array gives 0.
		/// </summary>
		private float GetMinValue(float[] Invalue)
		{
			float min=0;

			if(Invalue!=null)
			{
				for(int i=0;i<Invalue.Length;++i)
				{
					if(i==0)
					{
						min=Invalue[0];
					}
					else
					{
						if(min>Invalue[i])
						{
							min=Invalue[i];
						}
					}
				}
			}

			return min;
		}

		/// <summary>
		/// Splits the whole axis span equally among the bars, so bars touch with no gap, e.g. a
		/// 300-pixel span and 6 bars give 50. With vertical alignment the bars stack along Y, so
		/// the Y span is divided. On an exception both widths go back to 0 and false is returned.
		/// </summary>
		protected virtual bool CalculateBarWidth(int barCount)
		{
			double eachBarWidth;
			try
			{
				if(GraphAlignment==Alignment.Vertical)
				{
					m_dDrawBarWidth=m_dEqualBarWidth=eachBarWidth=m_iYAxisSpan/barCount;
				}
				else
				{
					m_dDrawBarWidth=m_dEqualBarWidth=eachBarWidth=m_iXAxisSpan/barCount;
				}
			}
			catch(Exception e)
			{
				m_dDrawBarWidth=0;
				m_dEqualBarWidth=0;
				Trace.WriteLine(e.Message);
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Pixels per data unit along a bar's length. Vertical bars grow along X, so the X span is
		/// used, e.g. a 200-pixel span over values 0 to 50 gives 4.
		/// </summary>
		protected virtual bool CalculateBarHeightScale()
		{
			if(GraphAlignment==Alignment.Vertical)
			{
				m_dBarHeightScale=(double)m_iXAxisSpan/(MaxYValue - MinYValue) ;
			}
			else
			{
				m_dBarHeightScale=(double)m_iYAxisSpan/(MaxYValue - MinYValue) ;
			}
			return true;
		}

		/// <summary>
		/// Fills an axis-aligned rectangle as a four-point polygon, with corners clockwise from the
		/// top-left. For example (10, 20) with width 5 and height 8 gives (10,20), (15,20),
		/// (15,28), (10,28). The gradient rectangle truncates the width and height to integers.
		/// </summary>
		protected virtual bool DrawBar(Graphics obGraphics,
										int iLeftX,
										int iLeftY,
										float iWidth, 
										float iHeight,
										double dThickness,
											Color faceColor)
		{
			Brush myFillBrush=null;
			PointF[] polygonPoints=null;
			
			try
			{
				//Create the gradient brush
				if(UseGradientColors)
				{
					Rectangle r=new Rectangle();
					r.X=iLeftX;
					r.Y=iLeftY;
					r.Width=(int)iWidth ;
					r.Height=(int)iHeight;
					myFillBrush=GetLinearGradientBrush(r,faceColor,100,LinearGradientMode.Horizontal);
				}
				else
				{
					myFillBrush=new SolidBrush(faceColor);
				}

				polygonPoints=new PointF[4];
				//this is the current front face point
				polygonPoints[0].X=(float)iLeftX;
				polygonPoints[0].Y=(float)iLeftY;
				//next move to back right corner
				polygonPoints[1].X=polygonPoints[0].X+iWidth;
				polygonPoints[1].Y=polygonPoints[0].Y;
				//next move Bottom
				polygonPoints[2].X=polygonPoints[1].X;
				polygonPoints[2].Y=polygonPoints[1].Y+iHeight;
				//next move to front bottom right
				polygonPoints[3].X=polygonPoints[2].X-iWidth;
				polygonPoints[3].Y=polygonPoints[2].Y;
				
				// Writes the four corner points to the trace output for each bar drawn.
				Trace.WriteLine(polygonPoints[0].ToString()+","+polygonPoints[1].ToString()+","+polygonPoints[2].ToString()+","+polygonPoints[3].ToString());

				obGraphics.FillPolygon(myFillBrush , polygonPoints) ;

			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
                return false;
			}
			finally
			{
				// The brush is disposed whether or not the fill succeeded.
				if(myFillBrush!=null)
				{
					myFillBrush.Dispose();
				}
				myFillBrush=null;
			}

			return true;
		}

		/// <summary>
		/// Runs the base quadrant choice first; for vertical bars it then replaces Quad14 with
		/// Quad12 and keeps every other quadrant.
		/// </summary>
		protected override bool CalculateQudarantToShow()
		{
			base.CalculateQudarantToShow();
			if(GraphAlignment==Alignment.Vertical)
			{
				switch(m_QuadrantToShow)
				{
					case QuadrantType.Quad14:
                        m_QuadrantToShow = QuadrantType.Quad12;
						break;
					default:
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Draws Y tick marks, optional grid lines and Y labels, then the axis frame lines.
		/// </summary>
		protected virtual bool DrawAxisForHorizontalAlignment()
		{
			Pen drawingPen=null;
			Pen drawingPenGrid=null;

			try
			{
				PointF endPointX,endPointY,tempPoint;
				
				tempPoint=new PointF();
				endPointX=new PointF();
				endPointY=new PointF();

				if(m_iYTickSpacing>0)
				{
					string strYAxisLabel="";
						
					drawingPen=new Pen(m_TickColor);
					drawingPenGrid = new Pen(m_GridColor);

					// The tick count is the Y range over the spacing, truncated. The loop below is
					// inclusive, so a range of 0 to 50 with spacing 10 gives ticks for i = 0..5,
					// six in all.
					int totalNumberOfTicks=(int)((m_iMaxYVal-m_iMinYVal)/m_iYTickSpacing);
					// This is pixels per Y unit, and each tick sits spacing times this value above
					// the previous one. For example 200 pixels over a range of 50 gives 4, so
					// ticks 10 apart are 40 pixels apart.
					float tickSpacing=(float)m_iYAxisSpan/(float)(m_iMaxYVal-m_iMinYVal);
					
					SizeF strSize;
					
					for(int i=0;i<=totalNumberOfTicks;++i)
					{
						tempPoint.X=(float)m_ChartAxis.X1.X;
						endPointX.X = tempPoint.X + m_iXAxisSpan;
						
						// Y grows downward in GDI+, so ticks are placed upward from the Y2 end of
						// the axis.
						tempPoint.Y=m_ChartAxis.Y2.Y - ((i) *m_iYTickSpacing * tickSpacing);
						endPointX.Y=tempPoint.Y;	

						if(m_bHasGridLines)
						{
							m_obGraphics.DrawLine(drawingPenGrid,tempPoint,endPointX);
						}
						
						// The tick mark is a 3-pixel stub left of the axis; it reuses endPointX
						// after the grid line is drawn.
						endPointX.X=tempPoint.X-3;
						m_obGraphics.DrawLine(drawingPen,tempPoint,endPointX);

						double  numTemp = double.Parse(m_iYTickSpacing.ToString());
						// A fixed en-US format keeps the separators the same whatever the server
						// culture. The "N" format with NumberDecimalDigits from
						// m_YAxisLabelNumDigitLeft turns, for example, 1000 with 2 digits into
						// "1,000.00".
						NumberFormatInfo ni = new CultureInfo("en-US",false).NumberFormat;

                        ni.NumberDecimalDigits = m_YAxisLabelNumDigitLeft;

                        strYAxisLabel = (((double)m_iMinYVal + i * numTemp)).ToString("N", ni);

						strSize=m_obGraphics.MeasureString(strYAxisLabel,m_YAxisLabelFont);
						
						// The label's right edge ends 2 pixels left of the axis, and the label is
						// raised by one font height above the tick line.
						tempPoint.X = tempPoint.X -  (	strSize.Width + 2)  ;
						tempPoint.Y=tempPoint.Y - m_YAxisLabelFont.Height;

						m_obGraphics.DrawString(strYAxisLabel,m_YAxisLabelFont,new SolidBrush(m_YAxisLabelColor),tempPoint);
				
					}
				}


				// endPointX and endPointY are both the point at X2's x and Y1's y; lines from X2
				// and from Y1 run to that corner.
				endPointX.X=(float)m_ChartAxis.X2.X;
				endPointX.Y=(float)m_ChartAxis.Y1.Y;

				//Draw the X-Axis
				m_obGraphics.DrawLine(drawingPen,m_ChartAxis.X1,m_ChartAxis.X2);
				m_obGraphics.DrawLine(drawingPen,m_ChartAxis.X2,endPointX);
				//Draw the Y-Axis
				m_obGraphics.DrawLine(drawingPen,m_ChartAxis.Y2,m_ChartAxis.Y1);
				
				endPointY.X=(float)m_ChartAxis.X2.X;
				endPointY.Y=(float)m_ChartAxis.Y1.Y;

				//dividing X Line
				m_obGraphics.DrawLine(drawingPen,m_ChartAxis.Y1,endPointY);
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if(drawingPen!=null)
				{
					drawingPen.Dispose();
				}
				if(drawingPenGrid!=null)
				{
					drawingPenGrid.Dispose();
				}
			}
			return true;
		}
		/// <summary>
		/// Returns true without drawing anything.
		/// </summary>
		protected virtual bool DrawAxisForVerticalAlignment()
		{
			return true;
		}

		protected virtual bool DrawDataForVerticalAlignment()
		{
			return false;
		}

		protected virtual bool DrawDataForHorizontalAlignment()
		{			
			return false;
		}

		/// <summary>
		/// An alignment other than Horizontal or Vertical returns false.
		/// </summary>
		protected override bool DrawLegends()
		{
			switch(LegendAlignment)
			{
				case LegendAlignmentType.Horizontal:
					return DrawHorizontalLegends();
				case LegendAlignmentType.Vertical:
					return DrawVerticalLegends();
				default:
					break;
			}
			return false;
		}
		
		#region Drawing Ticker and Ticker Text
		/// <summary>
		/// Switches ticker text to diagonal when labels would crowd. For horizontal bars that is
		/// when the summed legend text width exceeds 90% of the X span, e.g. over 360 for a
		/// 400-pixel span. For vertical bars it is when the widest label exceeds the left padding.
		/// Otherwise the current direction is kept.
		/// </summary>
		protected override void CalculateTickerTextDirection()
		{
			switch(GraphAlignment)
			{
				case Alignment.Horizontal:
					if(m_fTotalLegendTextWidth > (m_iXAxisSpan*0.9))
					{
						m_TickerTextDirection=TextDirectionType.Diagonal;
					}
					break;
				case Alignment.Vertical:
					if(m_fMaxLegendTextWidth > AxisPaddingLeft)
					{
						m_TickerTextDirection=TextDirectionType.Diagonal;
					}
					break;
			}
		}

		/// <summary>
		/// Finds the tick end point at the middle of a bar, the bar centre x for horizontal
		/// alignment or the centre y for vertical, and draws the label there with the X-axis label
		/// font and color. No tick line is drawn in this method. Errors are traced, and true is
		/// still returned.
		/// </summary>
		protected bool DrawChartTicker(Graphics obGraphics,
            double ptX, double ptY, double dWidth, double dHeight,
			short sLength,
			string strLegend,
			TextDirectionType direction, Alignment align,
			Color color)
		{
			Pen drawingPen=null;
			SolidBrush drawingBrush=null;
			PointF stPoint,endPoint;
			stPoint=new PointF();
			endPoint=new PointF();

			try
			{
				drawingBrush=new SolidBrush(color);
				drawingPen=new Pen(drawingBrush);

				switch(align)
				{
					case Alignment.Horizontal:
                        // For example, a bar at x 40 with width 20 anchors at 50, and the end
                        // point sits sLength pixels below ptY.
                        stPoint.X = (float)(ptX + dWidth / 2);
						endPoint.X=stPoint.X;
						stPoint.Y=(float)ptY;
						endPoint.Y=stPoint.Y+sLength;
						break;
					case Alignment.Vertical:
						stPoint.X = (float)(ptX);
						stPoint.Y = (float)(ptY + dHeight / 2);

						endPoint.X=stPoint.X-sLength;
						endPoint.Y=stPoint.Y;
						break;
					default:
						break;
				}

				switch(direction)
				{
					case TextDirectionType.Horizontal:
						DrawHorizontalTickerText(obGraphics,strLegend,endPoint,m_XAxisLabelFont,m_XAxisLabelColor,align);
						break;
					case TextDirectionType.Diagonal:
						DrawDiagonalTickerText(obGraphics,strLegend,endPoint,m_XAxisLabelFont,m_XAxisLabelColor,align);
						break;
					default:
						break;
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
			}
			finally
			{
				if(drawingPen!=null)
				{
					drawingPen.Dispose();
				}
				if(drawingBrush!=null)
				{
					drawingBrush.Dispose();
				}
			}
			return true;

		}



		/// <summary>
		/// Anchors at the bar's right edge for horizontal alignment, or at ptY itself for vertical.
		/// It draws the tick line with a pen of the given color. The text uses the X tick font and
		/// the tick color, not the passed color.
		/// </summary>
		protected bool DrawLeftVerticalChartTicker(Graphics obGraphics,
			double ptX, double ptY, double dWidth, double dHeight,
			short sLength,
			string strLegend,
			TextDirectionType direction, Alignment align,
			Color color)
		{
			Pen drawingPen=null;
			SolidBrush drawingBrush=null;
			PointF stPoint,endPoint;
			stPoint=new PointF();
			endPoint=new PointF();

			try
			{
				drawingBrush=new SolidBrush(color);
				drawingPen=new Pen(drawingBrush);

				switch(align)
				{
					case Alignment.Horizontal:
						stPoint.X = (float)(ptX + dWidth );
						endPoint.X=stPoint.X;
						stPoint.Y=(float)ptY;
						endPoint.Y=stPoint.Y+sLength;

						obGraphics.DrawLine(drawingPen,stPoint,endPoint);
						break;
					case Alignment.Vertical:
						stPoint.X = (float)(ptX);
						stPoint.Y = (float)(ptY);

						// Vertical ticks run sLength pixels left from ptX.
						endPoint.X=stPoint.X-sLength;
						endPoint.Y=stPoint.Y;

						obGraphics.DrawLine(drawingPen,stPoint,endPoint);
						break;
					default:
						break;
				}

				switch(direction)
				{
					case TextDirectionType.Horizontal:
						DrawHorizontalTickerText(obGraphics,strLegend,endPoint,m_XTickFont,m_TickColor,align);
						break;
					case TextDirectionType.Diagonal:
						DrawDiagonalTickerText(obGraphics,strLegend,endPoint,m_XTickFont,m_TickColor,align);
						break;
					default:
						break;
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
			}
			finally
			{
				if(drawingPen!=null)
				{
					drawingPen.Dispose();
				}
				if(drawingBrush!=null)
				{
					drawingBrush.Dispose();
				}
			}
			return true;

		}

		/// <summary>
		/// The vertical tick starts 3 pixels right of ptX. Horizontal text goes through
		/// DrawHorizontalTickerTextly, which moves it to the right of the anchor.
		/// </summary>
		protected bool DrawRightVerticalChartTicker(Graphics obGraphics,
			double ptX, double ptY, double dWidth, double dHeight,
			short sLength,
			string strLegend,
			TextDirectionType direction, Alignment align,
			Color color)
		{
			Pen drawingPen=null;
			SolidBrush drawingBrush=null;
			PointF stPoint,endPoint;
			stPoint=new PointF();
			endPoint=new PointF();

			try
			{
				drawingBrush=new SolidBrush(color);
				drawingPen=new Pen(drawingBrush);

				switch(align)
				{
					case Alignment.Horizontal:
						stPoint.X = (float)(ptX + dWidth );
						endPoint.X=stPoint.X;
						stPoint.Y=(float)ptY;
						endPoint.Y=stPoint.Y+sLength;

						obGraphics.DrawLine(drawingPen,stPoint,endPoint);
						break;
					case Alignment.Vertical:
						stPoint.X = (float)(ptX)+3;
						stPoint.Y = (float)(ptY);

						endPoint.X=stPoint.X-sLength;
						endPoint.Y=stPoint.Y;

						obGraphics.DrawLine(drawingPen,stPoint,endPoint);
						break;
					default:
						break;
				}

				switch(direction)
				{
					case TextDirectionType.Horizontal:
						DrawHorizontalTickerTextly(obGraphics,strLegend,endPoint,m_XTickFont,m_TickColor,align);
						break;
					case TextDirectionType.Diagonal:
						DrawDiagonalTickerText(obGraphics,strLegend,endPoint,m_XTickFont,m_TickColor,align);
						break;
					default:
						break;
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
			}
			finally
			{
				if(drawingPen!=null)
				{
					drawingPen.Dispose();
				}
				if(drawingBrush!=null)
				{
					drawingBrush.Dispose();
				}
			}
			return true;

		}



		#region DrawHorizontalTickerText
		/// <summary>
		/// Horizontal alignment centres the text on pt and clamps x at 0. A 40-pixel label at x 100
		/// starts at 80; at x 10 it would start at -10 and is clamped to 0. Vertical alignment
		/// draws right-to-left and centres the text vertically on pt. Exceptions are traced and
		/// swallowed.
		/// </summary>
		protected override void DrawHorizontalTickerText(
			Graphics obGraphics, 
			string strText,
			PointF pt,
			Font font,
			Color color,
			Alignment align)
		{
			StringFormat format=null;
			float strWidth=0;
			try
			{
				if(align==Alignment.Horizontal)
				{
					SizeF strSize=obGraphics.MeasureString(strText,font);
					strWidth=strSize.Width;

					pt.X-=(float)(strWidth/2);

					if(pt.X<0)
					{
						pt.X=0;
					}
				}
				else
				{
					format=new StringFormat();
					format.FormatFlags=StringFormatFlags.DirectionRightToLeft;

					SizeF strSize=obGraphics.MeasureString(strText,font);
					pt.Y -= (strSize.Height/2.0F);
				}
			
				if(format==null)
				{
					obGraphics.DrawString(strText,font,new SolidBrush(color),pt);
				}
				else
				{
					obGraphics.DrawString(strText,font,new SolidBrush(color),pt,format);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
			}
	
		}
		
		/// <summary>
		/// Places the text as DrawHorizontalTickerText does, then in both branches shifts x right
		/// by the text width plus 6. A 40-pixel label at x 100 goes to 80, then to 126.
		/// </summary>
		protected void DrawHorizontalTickerTextly(
			Graphics obGraphics, 
			string strText,
			PointF pt,
			Font font,
			Color color,
			Alignment align)
		{
			StringFormat format=null;
			float strWidth=0;
			try
			{
				SizeF strSize=obGraphics.MeasureString(strText,font);

				if(align==Alignment.Horizontal)
				{
					strWidth=strSize.Width;

					pt.X-=(float)(strWidth/2);

					if(pt.X<0)
					{
						pt.X=0;
					}
				}
				else
				{
					format=new StringFormat();
					format.FormatFlags=StringFormatFlags.DirectionRightToLeft;

					pt.Y -= (strSize.Height/2.0F);
				}
			
				if(format==null)
				{
					pt.X += (strSize.Width + 6.0F);
					obGraphics.DrawString(strText,font,new SolidBrush(color),pt);
				}
				else
				{
					pt.X += (strSize.Width + 6.0F);
					obGraphics.DrawString(strText,font,new SolidBrush(color),pt,format);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
			}
	
		}

		#endregion

		
		/// <summary>
		/// Draws text rotated about the anchor; positive angles turn clockwise on GDI+'s y-down
		/// surface. Horizontal labels are rotated 45 degrees at pt. Vertical labels are drawn
		/// right-to-left, moved 3 pixels left, centred vertically on pt, and rotated -45 degrees.
		/// </summary>
		protected override void DrawDiagonalTickerText(
			Graphics obGraphics, 
			string strText,
			PointF pt,
			Font font,
			Color color,
			Alignment align)
		{
            GraphicsContainer graphicsContainer = null;

			StringFormat format=null;
			try
			{
				SizeF strSize=obGraphics.MeasureString(strText,font);

                // The container isolates the translate, rotate and TextRenderingHint changes.
                // EndContainer in the finally block restores the previous state, so later drawing
                // is unaffected.
                graphicsContainer = obGraphics.BeginContainer();

				if(align==Alignment.Horizontal)
				{
					obGraphics.TranslateTransform(pt.X,pt.Y);

					obGraphics.RotateTransform(45.0F);
				}
				else
				{
					format=new StringFormat();

					format.FormatFlags=StringFormatFlags.DirectionRightToLeft;

					obGraphics.TranslateTransform(pt.X-3,pt.Y - (strSize.Height/2.0F));

					obGraphics.RotateTransform(-45.0F);
				}
				
				obGraphics.TextRenderingHint=TextRenderingHint.AntiAlias;
				
				if(format==null)
				{
					// After the transform, (-2, 0) is 2 pixels before the anchor along the rotated
					// baseline.
					obGraphics.DrawString(strText,font,new SolidBrush(color),new Point(-2,0));
				}
				else
				{
					obGraphics.DrawString(strText,font,new SolidBrush(color),new Point(-2,0),format);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
			}

			finally
			{
                if (graphicsContainer != null)
                {
                    obGraphics.EndContainer(graphicsContainer);
                }
			}
		}

		/// <summary>
		/// atan(1) is 45 degrees, and its cosine is about 0.7071. A diagonal of 100 therefore gives
		/// about 70.71, the side of a square with that diagonal.
		/// </summary>
		protected float GetTextRectangleWidth(float diagonal)
		{
			float iWidth=0;

			try
			{
				iWidth=(float)(diagonal* Math.Cos(Math.Atan(1)));
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
			}

			return iWidth;
		}
		/// <summary>
		/// The sine of 45 degrees equals its cosine, so this returns the same value as
		/// GetTextRectangleWidth.
		/// </summary>
		protected float GetTextRectangleHeight(float diagonal)
		{
			float iHeight=0;

			try
			{
				iHeight=(float)(diagonal* Math.Sin(Math.Atan(1)));
				
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
			}

			return iHeight;
		}

		#endregion

		/// <summary>
		/// Draws the legend box, then one row per legend: a colour swatch via DrawBar, the legend
		/// text, and, when HasLegendsTextValue, the value text in a column after the widest label.
		/// m_arrColors, m_LegendsList and m_LegendsTextValueList are indexed by row, so each needs
		/// at least m_sLegendCount entries. A shorter list throws, and the method returns false.
		/// </summary>
		protected override bool DrawVerticalLegends()
		{
			Pen drawingPen=null;
			SolidBrush backGroundBrush=null;
			SolidBrush drawingTextBrush=null;

			try
			{
				backGroundBrush=new SolidBrush(BackgroundColor);
				drawingPen=new Pen(new SolidBrush(Color.Black));
				drawingTextBrush=new SolidBrush(m_LegendColor);

				m_obGraphics.DrawRectangle(drawingPen,this.m_LegendRectangle);
				m_obGraphics.FillRectangle(backGroundBrush,this.m_LegendRectangle);

				PointF tempLoc;
				PointF tempLocVal;
				tempLoc=new PointF();
				tempLocVal=new PointF();

				//X position of the legend bars
				int iBarX = m_LegendRectangle.X + 2;

				//X position of the legend text
				tempLoc.X = (float)(iBarX + m_sLegendWidth + m_sLegendTextSpacing);

				//X position of the legend value
                tempLocVal.X = iBarX + m_sLegendWidth + m_sLegendTextSpacing + m_sLegendTextSpacing + m_fMaxLegendTextWidth;

				//Y position of the first legend row
				int iBarY = m_LegendRectangle.Y + 2;

				int iCurrentY = 0;

				for(short i=0;i<m_sLegendCount;++i)
				{
					// Rows are one legend height plus the vertical spacing apart. With Y at 50,
					// height 10 and spacing 4, rows sit at 52, 66 and 80.
					iCurrentY = iBarY + (i*(m_sLegendHeight + m_sVertcalLegendSpacing));
					tempLoc.Y = (float)(iBarY + (i*(m_sLegendHeight + m_sVertcalLegendSpacing)));
					tempLocVal.Y = (float)(iBarY + (i*(m_sLegendHeight + m_sVertcalLegendSpacing)));

					DrawBar(m_obGraphics,
						iBarX,iCurrentY,m_sLegendWidth,m_sLegendHeight,0,
						(Color)this.m_arrColors[i]);

					m_obGraphics.DrawString(
						(string)m_LegendsList[i],
						m_LegendFont,
						drawingTextBrush,
						tempLoc);

					if(HasLegendsTextValue)
					{
						m_obGraphics.DrawString(
							(string)m_LegendsTextValueList[i],
							m_LegendFont,
							drawingTextBrush, tempLocVal);
					}
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if(drawingPen!=null)
				{
					drawingPen.Dispose();
				}
				if(backGroundBrush!=null)
				{
					backGroundBrush.Dispose();
				}
				if(drawingTextBrush!=null)
				{
					drawingTextBrush.Dispose();
				}
			}
			return true;

		}

		/// <summary>
		/// Lays the legends in one row from left to right. Each entry starts after the previous
		/// entry's swatch, its text width and two spacings.
		/// </summary>
		protected override bool DrawHorizontalLegends()
		{
			Pen drawingPen=null;
			SolidBrush backGroundBrush=null;
			SolidBrush drawingTextBrush=null;

			try
			{
				backGroundBrush=new SolidBrush(BackgroundColor);
				drawingPen=new Pen(new SolidBrush(Color.Black));
				drawingTextBrush=new SolidBrush(m_LegendColor);

				m_obGraphics.DrawRectangle(drawingPen,this.m_LegendRectangle);
				m_obGraphics.FillRectangle(backGroundBrush,this.m_LegendRectangle);

				PointF tempLoc;

				tempLoc=new PointF();
				int iSrcLocX = m_LegendRectangle.X;

				tempLoc.X=(float)this.m_LegendRectangle.X;
				
				int iSrcLocY = m_LegendRectangle.Y + 2;
				
				//*****************
				//Left to right for nomral data!
				//*****************
				for(short i=0;i<m_sLegendCount;++i)
				{
					if(i>0)
					{
						// For example, starting at x 0 with a previous text width of 30, swatch
						// width 10 and spacing 5, the next entry starts at 0 + 30 + 5 + 10 + 5 =
						// 50.
						iSrcLocX += (int)((float)m_arrLegendTextWidth[i-1]) + m_sLegendTextSpacing;
						iSrcLocX += (m_sLegendWidth  + m_sLegendTextSpacing);
					}

					tempLoc.Y = (float)(m_LegendRectangle.Y + 2);
					tempLoc.X = (float)iSrcLocX;

                    DrawBar(m_obGraphics,
						iSrcLocX,
						iSrcLocY,
						m_sLegendWidth,
						m_sLegendHeight,
						0,
						(Color)m_arrColors[i]);

					tempLoc.X=iSrcLocX + m_sLegendTextSpacing + m_sLegendWidth;
					m_obGraphics.DrawString(
						(string)this.m_LegendsList[i],
						m_LegendFont,
						drawingTextBrush,
						tempLoc);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if(drawingPen!=null)
				{
					drawingPen.Dispose();
				}
				if(backGroundBrush!=null)
				{
					backGroundBrush.Dispose();
				}
				if(drawingTextBrush!=null)
				{
					drawingTextBrush.Dispose();
				}
			}
			return true;
		}

		/// <summary>
		/// Aims for about ten ticks: the Y range divided by 10 is passed to GetYTickSpacing, which
		/// picks the final spacing.
		/// </summary>
		protected override void SetYTickSpacing()
		{
			double tempTickSpacing=(m_dMaxYValue-m_dMinYValue) /10;

			m_iYTickSpacing = GetYTickSpacing(tempTickSpacing) ;
		}

		/// <summary>
		/// The right axis copies the left range and uses a quarter of it, with no rounding, so 0 to
		/// 100 gives 25. The value goes through a string and back before being stored.
		/// </summary>
		protected override void SetYTickSpacingRight()
		{
			m_dMaxYValueRight=m_dMaxYValue;
			m_dMinYValueRight=m_dMinYValue;

			double tempTickSpacing=(m_dMaxYValueRight-m_dMinYValueRight)/4;

			m_iYTickSpacingRight=float.Parse(tempTickSpacing.ToString());
		}

		/// <summary>
		/// Tick spacings are set first because the Y maximum below is rounded to them.
		/// </summary>
		protected override void SetDrawSystemValue()
		{
			SetYTickSpacing();
			
			SetXTickSpacing();
			
			SetYTickSpacingRight();
			
			// Rounds the maximum up to the next tick above it, so there is always headroom. A max
			// of 47 with spacing 10 gives (4 + 1) * 10 = 50, and a max of 50 gives 60.
			m_iMaxYVal=((int)(m_dMaxYValue/m_iYTickSpacing) + 1)  * m_iYTickSpacing;

			// The X range read from the data is replaced: X runs from 0 to the point count of the
			// largest island, so islands of 5 and 8 points give 8.
			m_dMinXValue = 0;
			m_dMaxXValue = 0;
			
			for (int i=0; i<m_obIslandList.Count;i++)
			{
				ArrayList tempIslandList=(ArrayList) m_obIslandList[i];        //取出当前的ArrayList

				if(tempIslandList.Count > m_dMaxXValue) m_dMaxXValue = tempIslandList.Count;
			}

            m_iMaxXVal=(float)m_dMaxXValue;

		}
	}
}
