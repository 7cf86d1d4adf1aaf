/*
 * Reads an XML document into per-island point lists and per-island title records holding shape,
 * size and three limit values (ucl, cl, lcl), then lays out and draws the axes for a line chart.
 * ProcessChartData fills the island list and the running X/Y minimum and maximum. SetYTickSpacing
 * and SetDrawSystemValue turn those extremes into a rounded tick spacing, a Y axis maximum and an
 * X range of one unit per point. DrawGraphAxis then computes spans, scales, axis placement and
 * label placement, and draws lines and labels, in that order, stopping at the first step that
 * returns false. The scale fields set here are read by LineSpcGraph2D when it maps points to
 * pixels, and every step reports exceptions through Trace and returns false instead of throwing.
 */
using System;
using System.Drawing;
using System.Diagnostics;


namespace ASPNet_Drawing
{
	public class LineSpcGraph : Graph
	{
		/// <summary>
		/// Pixels per X data unit, written by CalculateXScale and read when placing X ticks and
		/// data points; it stays 1 until the axis is drawn.
		/// </summary>
		protected float	m_fXScale;
		/// <summary>
		/// Pixels per Y data unit, written by CalculateYScale; Y tick positions and plotted points
		/// multiply data values by it.
		/// </summary>
		protected float	m_fYScale;
		protected float	m_fThicknessRatio;

		public LineSpcGraph():base()
		{
			m_fXScale				= 1;
			m_fYScale				= 1;
			// An X tick spacing of 1 gives one tick per point, because SetDrawSystemValue makes
			// the X range equal to the point count.
			m_fThicknessRatio	= .02F;
			m_iXTickSpacing = 1;
			// The minimum starts very high so that the first Y value read in ProcessChartData
			// replaces it.
			m_dMinYValue = 1e+99;
			// HasGridLines turns on the tick labels in DrawAxisLines; with both direction flags
			// off, only the labels are drawn and the grid lines themselves are not.
			HasGridLines = true;
			HasLegends = true;
			HasGridLinesHorizontal = false;
			HasGridLinesVertical = false;
		}

		/// <summary>
		/// Divides the X axis length in pixels by the X value range. For example, a 400-pixel span
		/// over a range of 0 to 20 gives 20 pixels per unit. Any exception is traced and reported
		/// as false.
		/// </summary>
		protected bool CalculateXScale()
		{
			try 
			{
				m_fXScale = m_iXAxisSpan / (m_iMaxXVal-m_iMinXVal);
			} 
			catch (Exception ex) 
			{
				Trace.WriteLine (ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same as CalculateXScale for Y. For example, a 400-pixel span over a range of 0 to 80
		/// gives 5 pixels per unit.
		/// </summary>
		protected bool CalculateYScale()
		{
			try 
			{
				m_fYScale = m_iYAxisSpan / (m_iMaxYVal-m_iMinYVal);
			} 
			catch (Exception ex) 
			{
				Trace.WriteLine (ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Each chartdataisland must carry title, shape, size, ucl, cl and lcl attributes, and each
		/// chartdata child must have x, y and color elements. A missing node or an unparsable
		/// number throws, the catch returns false, and whatever was collected up to that point
		/// stays in the collections.
		/// </summary>
		protected override bool ProcessChartData(bool StringData)
		{
			if(m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			string strLegendText = "";
			string str;
			int shape;
			float size;
			float ucl, lcl, cl;
			System.Xml.XmlElement elemRoot;

			try 
			{
				elemRoot			= (System.Xml.XmlElement)m_obGraphData.DocumentElement;
				// The "//" path selects islands at any depth below the root, in document order.
				m_obDataIslandNodes	= elemRoot.SelectNodes ("//chartdataisland");
				m_iNumberOfDataIslands  = m_obDataIslandNodes.Count;
				if(m_iNumberOfDataIslands == 0)
				{
					Trace.WriteLine ("There is no data in the xml document.");
					return false;
				}
				InitializeGroupTitleCollection();

				m_obIslandList	  = new System.Collections.ArrayList(m_iNumberOfDataIslands);		
				InitializeColorsCollection();
				for(int i = 0; i < m_iNumberOfDataIslands; i++)
				{
					System.Xml.XmlNode nodeDataIsland = m_obDataIslandNodes[i];
					str = nodeDataIsland.Attributes["title"].InnerText;
					shape = int.Parse(nodeDataIsland.Attributes["shape"].InnerText);
					size = float.Parse(nodeDataIsland.Attributes["size"].InnerText);
					ucl = float.Parse(nodeDataIsland.Attributes["ucl"].InnerText);
					cl = float.Parse(nodeDataIsland.Attributes["cl"].InnerText);
					lcl = float.Parse(nodeDataIsland.Attributes["lcl"].InnerText);
					// One title record is added per island even when the island has no chartdata,
					// so m_obIslandList can end up shorter than the title collection.
					AddGroupTitleToCollection(str, shape, size, ucl, cl, lcl);

					if(nodeDataIsland != null)
					{
						System.Xml.XmlNodeList xmlnodeList = nodeDataIsland.SelectNodes ("chartdata");
						if(xmlnodeList != null)
						{
							int iCount = xmlnodeList.Count;
							if(iCount > 0)
							{
								System.Collections.ArrayList alObjData = new System.Collections.ArrayList(iCount);
								for(int j = 0; j < iCount; j++)
								{
									System.Xml.XmlNode node = xmlnodeList[j];
									if(node != null)
									{
										GraphDataObject m_objData = new GraphDataObject();
										m_objData.X  = Convert.ToDouble(node["x"].InnerText);
										m_objData.Y  = Convert.ToDouble(node["y"].InnerText);
						
										strLegendText  = node["color"].InnerText;
										// Color texts are appended in reading order across all
										// islands, so in the first island point j lines up with
										// color j.
										AddColorTextToCollection (strLegendText);

										// The extremes are tracked over all islands, not just the
										// one being read.
										m_dMinXValue   = m_objData.X < m_dMinXValue ?m_objData.X:m_dMinXValue;
										m_dMinYValue   = m_objData.Y < m_dMinYValue ?m_objData.Y:m_dMinYValue;

										m_dMaxXValue   = m_objData.X > m_dMaxXValue ?m_objData.X:m_dMaxXValue;
										m_dMaxYValue   = m_objData.Y > m_dMaxYValue ?m_objData.Y:m_dMaxYValue;

										alObjData.Add(m_objData);
									}
								}
								m_obIslandList.Add(alObjData);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// The scales divide the spans, so CalculateAxisSpan must run first, and the axis location
		/// and labels use the scales, so they come after.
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
		/// Tick labels, and optionally grid lines, are drawn only when HasGridLines is set and the
		/// Y spacing is positive; the two black axis lines are drawn in either case.
		/// </summary>
		protected override bool DrawAxisLines()
		{
			Pen linePen = null, gridPen = null;
			try
			{
				if (m_bHasGridLines && m_iYTickSpacing > 0)
				{
					SizeF size;
					String title = "";
					PointF titleOrigin = new PointF();
					PointF pt = new PointF();
					gridPen = new Pen (m_GridColor);
					// The tick counts are truncated. For example, a Y range of 0 to 80 with
					// spacing 20 gives 4, so the loop below draws 5 labels: 0, 20, 40, 60 and 80.
					int yTicNum = (int)((m_iMaxYVal-m_iMinYVal) / m_iYTickSpacing);
					int xTicNum = (int)((m_iMaxXVal-m_iMinXVal) / m_iXTickSpacing);
					for(int i = 0; i <= yTicNum; i++)
					{
						titleOrigin.X  = m_ChartAxis.X1.X;
						pt.X = titleOrigin.X + m_iXAxisSpan;
						// Y2 is the lower end of the vertical axis, so each tick moves up by
						// spacing × scale pixels from it.
						titleOrigin.Y  = m_ChartAxis.Y2.Y-i*m_iYTickSpacing*m_fYScale;
						pt.Y  = titleOrigin.Y;
						// For each Y tick, HasGridLinesVertical controls the grid line running
						// across the full X span.
						if(HasGridLinesVertical)
						{
							m_obGraphics.DrawLine (gridPen, titleOrigin, pt);
						}
						title = (m_iMinYVal + i*m_iYTickSpacing).ToString();
						size = m_obGraphics.MeasureString (title, m_YTickFont);
						// Shifts the label left by its measured width plus 2 pixels so it ends
						// just left of the axis.
						titleOrigin.X = titleOrigin.X - (size.Width+2);
						m_obGraphics.DrawString (title, m_YTickFont, new SolidBrush (m_TitleColor), titleOrigin);
					}

					for(int i = 0; i <= xTicNum; i++)
					{
						// X ticks start at the lower end of the vertical axis, and each label is
						// shifted left by its width plus 2 pixels, like the Y labels.
						titleOrigin.X  = m_ChartAxis.Y2.X+ i*m_iXTickSpacing*m_fXScale;
						titleOrigin.Y  = m_ChartAxis.Y2.Y;  
						pt.X   = titleOrigin.X;
						pt.Y   = m_ChartAxis.Y1.Y;  
						if(HasGridLinesHorizontal)
						{
							m_obGraphics.DrawLine (gridPen, titleOrigin, pt);
						}
						title  = (m_iMinXVal + i*m_iXTickSpacing).ToString();
						size   = m_obGraphics.MeasureString (title, m_XTickFont);
						titleOrigin.X = titleOrigin.X - (size.Width+2);
						m_obGraphics.DrawString (title, m_XTickFont, new SolidBrush (m_TitleColor), titleOrigin);
					}
				}
				

				linePen = new Pen (new SolidBrush(Color.Black));
				m_obGraphics.DrawLine (linePen, m_ChartAxis.X1, m_ChartAxis.X2);
				m_obGraphics.DrawLine (linePen, m_ChartAxis.Y2, m_ChartAxis.Y1);
			} 
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}	
			finally
			{
				// The line pen is disposed here even when drawing throws partway.
				if (linePen != null)
				{
					linePen.Dispose();
				}
			}

			return true;
		}

		/// <summary>
		/// Axis placement is delegated to CalculateAxis, with its result passed through unchanged.
		/// </summary>
		protected override bool CalculateAxisLocation()
		{
			if(!CalculateAxis())
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Calculates the location and parameters of the graph axis, via the quadrant 
		/// provided. The calculated value are plased in member variables.
		/// </summary>
		protected override bool CalculateAxis()
		{
			try 
			{
				// maxLine and minLine are only scratch values that carry coordinates through the
				// chained assignments below.
				int maxLine, minLine, blank;
				Point ptY_1 = new Point(), 
					  ptY_2 = new Point(), 
					  ptX_1 = new Point(), 
					  ptX_2 = new Point();
				m_Origin    = new Point();

				// blank is the pixel height that m_iMinYVal takes on the Y axis. For example, a
				// minimum of 20 over a MaxYValue−MinYValue range of 80 with a 400-pixel span gives
				// a gap of 0.25 and a blank of 100. Only Quad14 uses it, to push the origin below
				// the plot area.
				double gap=(double)m_iMinYVal/(MaxYValue-MinYValue);
				blank=(int)(m_iYAxisSpan*gap);
				// Each case places the origin where the chosen quadrants meet: Quad1 at the
				// bottom-left, Quad2 at the bottom-right, Quad3 at the top-right, Quad4 at the
				// top-left, the paired cases at the middle of an edge, and Quad1234 at the center.
				switch(m_QuadrantToShow)
				{
					case QuadrantType.Quad1:
						m_Origin.X		= m_iAxisPaddingLeft;
						m_Origin.Y		= m_iHeight-m_iAxisPaddingBottom;
						ptY_2.X = maxLine = m_Origin.X;
						ptY_1.X = minLine = maxLine;
						ptX_1.X = minLine;
						ptY_1.Y = minLine = m_Origin.Y;
						ptX_1.Y = minLine;
						ptX_2.X = (int)(ptX_1.X+m_iXAxisSpan);
						ptX_2.Y = ptX_1.Y;
						ptY_2.Y = m_iAxisPaddingTop;
						break;

					case QuadrantType.Quad2:
						m_Origin.X		= (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y		= m_iHeight-m_iAxisPaddingBottom;
						ptX_1.X			= m_iAxisPaddingLeft;
						ptX_1.Y = minLine		= m_Origin.Y;
						ptX_2.Y	= maxLine     = minLine;
						ptY_1.Y	= minLine;
						ptY_1.X = minLine		= m_Origin.X;
						ptY_2.X	= maxLine     = minLine;
						ptX_2.X	= maxLine;
						ptY_2.Y = m_iAxisPaddingTop;
						break;

					case QuadrantType.Quad3:
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y = m_iAxisPaddingTop;
						ptX_1.X    = m_iAxisPaddingLeft;
						ptY_2.Y = minLine = m_Origin.Y;
						ptX_2.Y = maxLine = minLine;
						ptX_1.Y = minLine;
						ptY_1.X = minLine = m_Origin.X;
						ptY_2.X = maxLine = minLine;
						ptX_2.X = maxLine;
						ptY_1.Y = (int)(ptY_2.Y + m_iYAxisSpan);
						break;

					case QuadrantType.Quad4:
						m_Origin.X    = m_iAxisPaddingLeft;
						m_Origin.Y    = m_iAxisPaddingTop;
						ptY_1.X = minLine = m_Origin.X;
						ptY_2.X = maxLine = minLine;
						ptX_1.X = maxLine = minLine;
						ptX_2.Y = minLine = m_Origin.Y;
						ptY_2.Y = maxLine = minLine;
						ptX_1.Y = maxLine = minLine;
						ptX_2.X = (int)(ptX_1.X + m_iXAxisSpan);
						ptY_1.Y = (int)(ptY_2.Y + m_iYAxisSpan);
						break;

					case QuadrantType.Quad12:
						m_Origin.X		= (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2);
						m_Origin.Y		= m_iHeight-m_iAxisPaddingBottom;
						ptX_1.X			= m_iAxisPaddingLeft;
						ptX_2.Y = minLine = m_Origin.Y;
						ptY_1.Y	= maxLine = minLine;
						ptX_1.Y = minLine;
						ptX_2.X	= (int)(ptX_1.X + m_iXAxisSpan);
						ptY_2.X = maxLine = m_Origin.X;
						ptY_1.X = maxLine;
						ptY_2.Y = m_iAxisPaddingTop;
						break;

					case QuadrantType.Quad23:
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
						m_Origin.Y = (int)(m_iHeight-m_iAxisPaddingBottom-m_iYAxisSpan/2);
						ptX_1.X    = m_iAxisPaddingLeft;
						ptX_2.Y = maxLine = m_Origin.Y;
						ptX_1.Y = minLine = maxLine;
						ptY_1.X = minLine = m_Origin.X;
						ptY_2.X = maxLine = minLine;
						ptX_2.X = maxLine;
						ptY_2.Y = m_iAxisPaddingTop;
						ptY_1.Y = (int)(ptY_2.Y + m_iYAxisSpan);
						break;

					case QuadrantType.Quad34:
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2);
						m_Origin.Y = m_iAxisPaddingTop;
						ptX_1.X    = m_iAxisPaddingLeft;
						ptY_2.Y = minLine = m_Origin.Y;
						ptX_2.Y = maxLine = minLine;
						ptX_1.Y = minLine;
						ptY_1.X = maxLine = m_Origin.X;
						ptY_2.X = maxLine;
						ptX_2.X = (int)(ptX_1.X + m_iXAxisSpan);
						ptY_1.Y = (int)(ptY_2.Y + m_iYAxisSpan);
						break;

					case QuadrantType.Quad14:
						m_Origin.X		= m_iAxisPaddingLeft;
						m_Origin.Y		= m_iHeight-m_iAxisPaddingBottom+blank;
						ptY_1.X = minLine=m_Origin.X;
						ptY_2.X = maxLine = minLine;
						ptX_1.X = maxLine = minLine;
						ptX_2.Y = minLine=m_Origin.Y;
						ptX_1.Y	= maxLine = minLine;
						ptX_2.X=(int)(ptX_1.X+m_iXAxisSpan);
						ptY_2.Y = m_iAxisPaddingTop;
						ptY_1.Y = (int)(ptY_2.Y + m_iYAxisSpan);
						break;

					case QuadrantType.Quad1234:
						m_Origin.X = (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2);
						m_Origin.Y = (int)(m_iHeight-m_iAxisPaddingBottom-m_iYAxisSpan/2);
						ptX_1.X    = m_iAxisPaddingLeft;
						ptX_2.X    = (int)(ptX_1.X + m_iXAxisSpan);
						ptX_2.Y = minLine = m_Origin.Y;
						ptX_1.Y = maxLine = minLine;
						ptY_1.X = maxLine = m_Origin.X;
						ptY_2.X = maxLine;
						ptY_2.Y = m_iAxisPaddingTop;
						ptY_1.Y = (int)(ptY_2.Y + m_iYAxisSpan);
						break;
					// An unlisted quadrant leaves the origin and all four axis points at (0,0).
					default:
						break;
				}
				m_ChartAxis.Origin = m_Origin;
				m_ChartAxis.X1 = ptX_1;
				m_ChartAxis.X2 = ptX_2;
				// In every case ptY_2 is the upper end of the vertical axis, so Y1 is stored as
				// the top end and Y2 as the bottom end.
				m_ChartAxis.Y1 = ptY_2;
				m_ChartAxis.Y2 = ptY_1;
			} 
			catch(Exception ex)
			{
				Trace.WriteLine (ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// For example, with Y values from 10 to 50 the spacing becomes 20, and the Y maximum
		/// becomes ((int)(50/20 + 0.5) + 1) × 20 = 80. The X range becomes 0 to the number of
		/// points in the first island, so that island must exist.
		/// </summary>
		protected override void SetDrawSystemValue()
		{
			SetYTickSpacing();
			m_iMaxYVal = ((int)(m_dMaxYValue / m_iYTickSpacing+0.5)+1) * m_iYTickSpacing;

			m_dMinXValue = 0;
			m_dMaxXValue = 0;

			System.Collections.ArrayList objDataList = (System.Collections.ArrayList)m_obIslandList[0];
			
			m_dMaxXValue = objDataList.Count;
			m_iMaxXVal = (float)m_dMaxXValue;
		}

		/// <summary>
		/// Half the Y range is rounded into a tick spacing; a zero range (all Y equal) falls back
		/// to 1 so the rounding has a value to work on.
		/// </summary>
		protected override void SetYTickSpacing()
		{
			double d_value;
			d_value = (m_dMaxYValue- m_dMinYValue) /2;
			if (d_value == 0) d_value = 1;
			m_iYTickSpacing = (float)GetYTickSpacing(d_value);
		}

		/// <summary>
		/// Rounds a value to a 1, 2, 5 or 10 multiple of a power of ten using its
		/// scientific-notation text. For example, 2500 formats as "2.500000E+003"; the first three
		/// characters give 2.5, which rounds to 2, and the last four give +003, so the result is
		/// 2000.
		/// </summary>
		protected override float GetYTickSpacing(double d_value)
		{
			string strd_value=d_value.ToString("E");
			string strXiosu;
			string strZhishu;
			int ilength=strd_value.Length;
			int istep=4;
			strXiosu=strd_value.Substring(0,3);
			strZhishu=strd_value.Substring(ilength-istep,istep);
			
			d_value=double.Parse(strXiosu);
			// These bands map the leading digits onto 1, 2, 5 or 10; a value outside every band
			// keeps its leading digits unchanged.
			if(d_value>=1&d_value<1.5)
			{
				d_value=1;
			}
			if(d_value>=1.5&d_value<3.5)
			{
				d_value=2;
			}
			if(d_value>=3.5&d_value<6.5)
			{
				d_value=5;
			}
			if(d_value>=6.5&d_value<9.9)
			{
				d_value=10;
			}
			d_value=d_value*Math.Pow(10,double.Parse(strZhishu));


			return (float)d_value;
		}
	}

}
