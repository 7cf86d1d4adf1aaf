/*
 * Builds a chart from an XML document of data islands. ProcessChartData reads each
 * chartdataisland's control-limit attributes and its chartdata points into per-island lists,
 * tracking the Y minimum and maximum and the X extremes across all islands. SetDrawSystemValue
 * then rounds the Y range to a tick spacing chosen by GetYTickSpacing and sets the X range to the
 * first island's point count. DrawGraphAxis runs the span, scale, axis-location and label steps in
 * a fixed order. DrawAxisLines then uses the resulting pixel scales and axis points to draw grid
 * lines, labels, tick marks and axis lines. Most steps trace any exception and return false
 * instead of throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Collections;
using System.Diagnostics;

using System.Globalization;


namespace ASPNet_Drawing
{
	/// <summary>
	/// Summary description for Spc_P_Graph.
	/// </summary>
	public class Spc_P_Graph : Graph
	{
		/// <summary>
		/// Pixels per X data unit, set by CalculateXScale. With the X range running from 0 to the
		/// point count, it is the pixel width of one point's slot.
		/// </summary>
		protected float		m_fXScale;
		/// <summary>
		/// Pixels per Y data unit, set by CalculateYScale and used to place each Y tick above the
		/// bottom of the Y axis.
		/// </summary>
		protected float		m_fYScale;
		protected float		m_fThicknessRatio ;

		public Spc_P_Graph()
		{
			m_fXScale				= 1.0f;
			m_fYScale				= 1.0f;
			m_fThicknessRatio = 0.02f;

			// One X unit per data point, matching the X range that SetDrawSystemValue sets from
			// the point count.
			m_iXTickSpacing			=  1;
			// Starts far above any real value so the first data point's Y becomes the minimum in
			// ProcessChartData.
			m_dMinYValue			= 1e+99;

			HasGridLines = true;
			HasLegends = true;
			HasGridLinesHorizontal = false;
			HasGridLinesVertical = false;
		}

		protected bool CalculateXScale() 
		{
			try
			{
				// Example: a 400-pixel span over an X range of 0 to 20 points gives 20 pixels per
				// point.
				m_fXScale = m_iXAxisSpan / (m_iMaxXVal - m_iMinXVal);				
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		protected bool CalculateYScale() 
		{
			try
			{
				// Example: a 300-pixel span over a Y range of 0 to 60 gives 5 pixels per unit.
				m_fYScale = m_iYAxisSpan / (m_iMaxYVal - m_iMinYVal);
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}


		protected override  bool ProcessChartData(bool StringData)
		{			
			if(m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}
			//Process the graph data obtained, and store it . 
			//all data stored in here...
			try
			{
				string sGroupTitle;
				int iShape;
				float fSize;
				float fUCL;
				float fCL;
				float fLCL;

				XmlElement obDocElement = m_obGraphData.DocumentElement;
				// The leading // selects chartdataisland elements at any depth, not only children
				// of the root.
				m_obDataIslandNodes		= obDocElement.SelectNodes("//chartdataisland");
				m_iNumberOfDataIslands	= m_obDataIslandNodes.Count;
				if(m_iNumberOfDataIslands == 0 )
				{
					Trace.WriteLine("There is no data in the xml document.");
					return false;
				}

				m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
				InitializeGroupTitleCollection();

				for(int i=0; i< m_iNumberOfDataIslands; i++)
				{
					XmlNode obIslandNode = m_obDataIslandNodes[i];
					// A missing attribute or unparsable number throws here, and the catch returns
					// false with the collections only partly filled.
					sGroupTitle = obIslandNode.Attributes["title"].InnerText;
					iShape		= int.Parse(obIslandNode.Attributes["shape"].InnerText);
					fSize		= float.Parse(obIslandNode.Attributes["size"].InnerText);
					fUCL		= float.Parse(obIslandNode.Attributes["ucl"].InnerText);
					fCL			= float.Parse(obIslandNode.Attributes["cl"].InnerText);
					fLCL		= float.Parse(obIslandNode.Attributes["lcl"].InnerText);
					
					// The title is registered for every island, even one that turns out to have no
					// points.
					AddGroupTitleToCollection(sGroupTitle,iShape,fSize,fUCL,fCL,fLCL);
					if(obIslandNode != null)
					{
						XmlNodeList obNodes = obIslandNode.SelectNodes("chartdata");

						if(obNodes != null)
						{
							int iCount = obNodes.Count;
							InitializeColorsCollection();
							// An island with no chartdata elements adds nothing to m_obIslandList,
							// so that list can be shorter than the group title collection.
							if(iCount > 0 )
							{
								ArrayList obDataList  = new ArrayList(iCount);								
								for(int j=0; j < iCount; j++)
								{
									XmlNode obDataNode = obNodes[j];
									if(obDataNode != null)
									{
										GraphDataObject graphData = new GraphDataObject();
										graphData.X			= Convert.ToDouble(obDataNode["x"].InnerText);
										graphData.Y			= Convert.ToDouble(obDataNode["y"].InnerText);
										// legend and visible are attributes of the x element,
										// while color is a sibling element. The legend later
										// becomes this point's X axis label.
										graphData.Legend	= obDataNode["x"].Attributes["legend"].Value;
										graphData.Color		= obDataNode["color"].InnerText;
										graphData.Visible	= Convert.ToInt32(obDataNode["x"].Attributes["visible"].Value);
										
										AddColorTextToCollection(graphData.Color);
										// The extrema run across all islands, so the axis range
										// covers every island's points.
										m_dMinXValue		= graphData.X < m_dMinXValue ? graphData.X : m_dMinXValue;
										m_dMinYValue		= graphData.Y < m_dMinYValue ? graphData.Y : m_dMinYValue;
										m_dMaxXValue		= graphData.X > m_dMaxXValue ? graphData.X : m_dMaxXValue;
										m_dMaxYValue		= graphData.Y > m_dMaxYValue ? graphData.Y : m_dMaxYValue;	
										obDataList.Add(graphData);
									}
								}
								m_obIslandList.Add(obDataList);
							}
						}
						// Pulling the minimum down to the center line keeps the CL inside the Y
						// range even when every point lies above it.
						m_dMinYValue		= fCL < m_dMinYValue ? fCL : m_dMinYValue;										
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
	
		#region Draw Graph
		
		/// <summary>
		/// used the calculated values and draw the graph.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawGraphAxis()
		{
			// Order matters: the scales divide the spans from CalculateAxisSpan, and axis
			// placement and drawing need both.
			if(!CalculateAxisSpan()) return false;
			if(!CalculateXScale()) return false;
			if(!CalculateYScale()) return false;
			
			if(!CalculateAxisLocation()) return false;
			if(!CalculateAxisLabelLocations()) return false;
			if(!DrawAxisLines()) return false;
			if(!DrawAxisLabels()) return false;

			return true;
		}

		protected override bool  DrawAxisLines()
		{
			Pen tickPen = null;
			Pen gridPen = null;
			try
			{
				
				tickPen				= new Pen(this.m_TickColor);
				gridPen				= new Pen(m_GridColor);

				// Labels and X legends are drawn only inside this block, so turning off
				// HasGridLines also removes the axis labels.
				if(m_bHasGridLines && m_iYTickSpacing > 0)
				{
					SizeF  obAxisLabelSize;
					String sAxisLabel		 = "";
					
					PointF obStart			 = new PointF();
					PointF obEnd			 = new PointF();
					
					// Truncated count of Y intervals. Example: a range of 7 to 50 with spacing 5
					// gives 8, so nine labels from 7 to 47.
					int iNumberOfTicks		 = (int)((m_iMaxYVal - m_iMinYVal)/m_iYTickSpacing);
					int iNumberOfValuePoints = (int)((m_iMaxXVal - m_iMinXVal)/m_iXTickSpacing);
						
					//Draw horizontal ticks and Grid lines
					for(int i =0; i <= iNumberOfTicks; i++)
					{
						obStart.X		= (float)m_ChartAxis.X1.X;
						obEnd.X			= obStart.X + m_iXAxisSpan;
						// Y2 holds the lower end of the Y axis, so each tick sits i spacings times
						// the pixels per unit above it.
						obStart.Y		= m_ChartAxis.Y2.Y - i * m_iYTickSpacing * m_fYScale;
						obEnd.Y			= obStart.Y;
						// HasGridLinesVertical governs these horizontal lines, and
						// HasGridLinesHorizontal governs the vertical ones below.
						if(this.HasGridLinesVertical)
						{
							m_obGraphics.DrawLine(gridPen,obStart,obEnd);
						}						

						double dTotalYVal				  = double.Parse(this.m_iYTickSpacing.ToString());
						System.Globalization.CultureInfo info =new System.Globalization.CultureInfo("en-US", false);
						System.Globalization.NumberFormatInfo nf=info.NumberFormat;
						nf.NumberDecimalDigits = m_YAxisLabelNumDigitLeft;
						// The label is the axis minimum plus i spacings, in en-US "N" format with
						// m_YAxisLabelNumDigitLeft decimals. Example: min 7, spacing 5, i 2 gives
						// "17.00" for 2 digits.
						sAxisLabel						= (m_iMinYVal + i * dTotalYVal).ToString("N",nf);
						
						//determining length of vertical scale string
						obAxisLabelSize					= m_obGraphics.MeasureString(sAxisLabel,m_YAxisLabelFont); 
						// Moves the text left of the axis by its measured width plus 2 pixels.
						// obStart.X is reset at the top of each pass.
						obStart.X						= obStart.X- (obAxisLabelSize.Width + 2);
						m_obGraphics.DrawString(sAxisLabel ,m_YAxisLabelFont,new SolidBrush(m_YAxisLabelColor),obStart);
					}			
						
					// X legends come only from the first island's list. An empty island list
					// throws here, and the method returns false.
					ArrayList dataList							= (ArrayList)m_obIslandList[0];
					//Check the text orientation
					CalculateTickerTextDirection(dataList);
					//Draw vertical ticks and Grid lines
					for(int i =1; i <=  iNumberOfValuePoints; i++) 
					{
						// Position i is the right edge of slot i and carries the legend of point
						// i-1. With an X range of 0 to count, this labels every point once.
						obStart.X				= (float)m_ChartAxis.Y2.X + i * m_iXTickSpacing * m_fXScale;
						obStart.Y				= (float)m_ChartAxis.Y2.Y;
						obEnd.X					= obStart.X;
						obEnd.Y					= (float)m_ChartAxis.Y1.Y;
						if(this.HasGridLinesHorizontal)
						{					
							m_obGraphics.DrawLine(gridPen,obStart,obEnd);	
						}
						
						GraphDataObject data	= (GraphDataObject)dataList[i-1];
						sAxisLabel			    = data.Legend;
						
						switch(m_TickerTextDirection)
						{
							case TextDirectionType.Horizontal:
								this.DrawHorizontalTickerText(m_obGraphics,sAxisLabel,obStart, m_XAxisLabelFont, m_XAxisLabelColor,Alignment.Horizontal);
								break;
							case TextDirectionType.Diagonal:
								this.DrawDiagonalTickerText(m_obGraphics,sAxisLabel, obStart, this.m_XAxisLabelFont,this.m_XAxisLabelColor,Alignment.Horizontal);
								break;
							
						}
					}
				}

				//Draw the ticks
				if(m_iYTickSpacing > 0)
				{	  // Draw horizontal lines
					
					System.Drawing.PointF obStart;
					System.Drawing.PointF obEnd;
					obStart							= new System.Drawing.PointF();
					obEnd							= new System.Drawing.PointF();
					
					gridPen							= new Pen(m_GridColor);
					// Tick marks repeat the counts above but are drawn even without grid lines.
					// They are 3-pixel ticks left of the Y axis, and below the X axis from i = 0,
					// so the origin is included.
					int iNumberOfTicks				= (int)((m_iMaxYVal-m_iMinYVal)/m_iYTickSpacing);
					int iNumberOfValuePoints		= (int)((m_iMaxXVal - m_iMinXVal)/m_iXTickSpacing);
					for(int i=0; i <= iNumberOfTicks ;i++)
					{
						obStart.X					= (float)m_ChartAxis.X1.X;
						obEnd.X						= obStart.X - 3 ;
						obStart.Y					= m_ChartAxis.Y2.Y - i * m_iYTickSpacing * m_fYScale;
						obEnd.Y						= obStart.Y;						
						m_obGraphics.DrawLine(tickPen,obStart,obEnd);						
					}
					
					// Draw vertical lines 
					for(int i=0;i <= iNumberOfValuePoints ;i++)
					{
						obStart.X					= m_ChartAxis.Y2.X + i * m_iXTickSpacing * m_fXScale;
						obStart.Y					= (float)m_ChartAxis.Y2.Y;
						obEnd.X						= obStart.X;
						obEnd.Y						= obStart.Y + 3;
						m_obGraphics.DrawLine(tickPen,obStart,obEnd);
					}
				}
				
				//Draw axis lines
				System.Drawing.Point obPoint	= new System.Drawing.Point();
				// Paired with Y1, this draws a horizontal line at the top of the Y axis across the
				// full X width. Together with the X and Y axis lines, it closes the frame.
				obPoint.X						= m_ChartAxis.X2.X;
				obPoint.Y						= m_ChartAxis.Y1.Y;

				m_obGraphics.DrawLine(tickPen,m_ChartAxis.X1,m_ChartAxis.X2);//draw x axis
				m_obGraphics.DrawLine(tickPen,obPoint,m_ChartAxis.Y1);	//draw y1 axis
				m_obGraphics.DrawLine(tickPen,m_ChartAxis.Y2,m_ChartAxis.Y1);//draw y2 axis
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally 
			{
				// Pens hold GDI+ resources and are disposed whether drawing succeeds or fails.
				if(tickPen != null ) 	tickPen.Dispose();
				if(gridPen != null )	gridPen.Dispose();				
			}
			return true;
		}

		#endregion

		protected override bool CalculateAxisLocation()
		{		
			if(!CalculateAxis())
				return false;
		
			return true;			
		}		

		protected override bool CalculateAxis()
		{	
			try			
			{
				System.Drawing.Point obX1,obX2,obY1,obY2;
				int offsetvalue = 0;
				
				obX1				= new System.Drawing.Point();
				obX2				= new System.Drawing.Point();
				obY1				= new System.Drawing.Point();
				obY2				= new System.Drawing.Point();
				m_Origin			= new System.Drawing.Point();

				// Ratio of the rounded Y minimum to the range from MaxYValue and MinYValue, scaled
				// to pixels. Only Quad14 uses the result, moving its origin down.
				double dMinOffsetMax = (double)((double)m_iMinYVal/(MaxYValue - MinYValue));
				offsetvalue = (int)(this.m_iYAxisSpan*dMinOffsetMax);
				 
				// Each case places the origin and the axis end points X1, X2, Y1 and Y2 in pixels
				// from the paddings and spans. A quadrant without a case leaves every point at
				// (0,0).
				switch(m_QuadrantToShow)
				{
					case QuadrantType.Quad1:
						// Example: padding left 50, bottom 40 and top 20, height 300 and X span
						// 400 give an origin of (50,260). The X axis then runs from (50,260) to
						// (450,260), and the Y axis from (50,20) to (50,260).
						m_Origin.X		= m_iAxisPaddingLeft;
						m_Origin.Y		= m_iHeight - m_iAxisPaddingBottom;
						obY1.X = obY2.X = m_Origin.X;
						obX1.X			= obY2.X;
						obY2.Y = obX1.Y	= m_Origin.Y;
						obX2.X			= (int)(obX1.X + this.m_iXAxisSpan);
						obX2.Y			= obX1.Y;
						obY1.Y			= this.m_iAxisPaddingTop; 
						break;
					case QuadrantType.Quad2:
						m_Origin.X		= (int)(m_iAxisPaddingLeft  + this.m_iXAxisSpan);
						m_Origin.Y		= m_iHeight - m_iAxisPaddingBottom;
						obX1.X			= m_iAxisPaddingLeft;
						obY2.Y = obX2.Y = m_Origin.Y;
						obX1.Y			= obX2.Y;
						obY2.X = obY1.X	= m_Origin.X;
						obX2.X			= obY1.X;
						obY1.Y			= m_iAxisPaddingTop; 
						break;	
					case QuadrantType.Quad3:
						m_Origin.X		= (int)(m_iAxisPaddingLeft + this.m_iXAxisSpan);
						m_Origin.Y		= m_iAxisPaddingTop;
						obX1.X			= m_iAxisPaddingLeft;
						obY1.Y = obX2.Y = m_Origin.Y;
						obX1.Y			= obX2.Y;
						obY2.X = obY1.X	= m_Origin.X;
						obX2.X			= obY1.X;
						obY2.Y			= (int)(obY1.Y + m_iYAxisSpan); 
						break;
					case QuadrantType.Quad4:
						m_Origin.X		= m_iAxisPaddingLeft;
						m_Origin.Y		= m_iAxisPaddingTop;
						obY2.X = obY1.X = m_Origin.X;
						obX1.X			= obY1.X;
						obX2.Y = obY1.Y	= m_Origin.Y;
						obX1.Y			= obY1.Y;
						obX2.X			= (int)(obX1.X + this.m_iXAxisSpan);
						obY2.Y			= (int)(obY1.Y + m_iYAxisSpan); 
						break;
					case QuadrantType.Quad12:
						m_Origin.X		= (int)(m_iAxisPaddingLeft  + this.m_iXAxisSpan/2);
						m_Origin.Y		= m_iHeight - m_iAxisPaddingBottom;
						obX1.X			= this.m_iAxisPaddingLeft; 
						obX2.Y = obY2.Y = m_Origin.Y;
						obX1.Y			= obY2.Y;
						obX2.X			= (int)(obX1.X + m_iXAxisSpan);
						obY1.X = obY2.X = m_Origin.X;
						obY1.Y			= m_iAxisPaddingTop; 
						break;
					case QuadrantType.Quad23:
						m_Origin.X		= (int)(m_iAxisPaddingLeft  + this.m_iXAxisSpan);
						m_Origin.Y		= (int)(m_iHeight - m_iAxisPaddingBottom - this.m_iYAxisSpan/2);
						obX1.X			= m_iAxisPaddingLeft;
						obX2.Y = obX1.Y	= m_Origin.Y;
						obY2.X = obY1.X	= m_Origin.X;
						obX2.X			= obY1.X;
						obY1.Y			= m_iAxisPaddingTop; 
						obY2.Y			= (int)(obY1.Y + m_iYAxisSpan);
						break;
					case QuadrantType.Quad34:
						m_Origin.X		= (int)(m_iAxisPaddingLeft  + m_iXAxisSpan/2);
						m_Origin.Y		= m_iAxisPaddingTop;
						obX1.X			= m_iAxisPaddingLeft; 
						obY1.Y = obX2.Y = m_Origin.Y;
						obX1.Y			= obX2.Y;
						obY2.X = obY1.X = m_Origin.X;
						obX2.X			= (int)(obX1.X + m_iXAxisSpan);
						obY2.Y			= (int)(obY1.Y + m_iYAxisSpan); 
						break;
					case QuadrantType.Quad14:
						m_Origin.X		= m_iAxisPaddingLeft;
						// Moves the X axis down by the pixel offset computed above, while the Y
						// axis keeps its fixed top and span.
						m_Origin.Y		= m_iHeight - m_iAxisPaddingBottom + offsetvalue;
						obY2.X = obY1.X = m_Origin.X;
						obX1.X			= obY1.X;
						obX2.Y = obX1.Y	= m_Origin.Y;
						obX2.X			= (int)(obX1.X + m_iXAxisSpan);
						obY1.Y			= m_iAxisPaddingTop;
						obY2.Y			= (int)(obY1.Y + m_iYAxisSpan);
						break;
					case QuadrantType.Quad1234:
						m_Origin.X		= (int)(m_iAxisPaddingLeft + this.m_iXAxisSpan/2);
						m_Origin.Y		= (int)(m_iHeight - m_iAxisPaddingBottom - this.m_iYAxisSpan/2); 
						obX1.X			= m_iAxisPaddingLeft;
						obX2.X			= (int)(obX1.X + m_iXAxisSpan);
						obX2.Y = obX1.Y	= m_Origin.Y;
						obY2.X = obY1.X	= m_Origin.X;
						obY1.Y			= m_iAxisPaddingTop;
						obY2.Y			= (int)(obY1.Y + m_iYAxisSpan);
						break;
				}

				
				m_ChartAxis.Origin = m_Origin;
				m_ChartAxis.X1	 = obX1;
				m_ChartAxis.X2	 = obX2;
				m_ChartAxis.Y1	 = obY1;
				m_ChartAxis.Y2	 = obY2;

			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}
				
		protected override void SetDrawSystemValue()
		{
			// Tick spacing must be set first, because both Y bounds below are built from it.
			SetYTickSpacing();
			// Rounds the maximum to a whole number of ticks with one spare tick above. Example:
			// max 47, spacing 5: 47/5 + 0.5 = 9.9, truncated to 9, plus 1 gives 50.
			m_iMaxYVal		 = ((int)(m_dMaxYValue/m_iYTickSpacing + 0.5) + 1) * m_iYTickSpacing;
			// Puts the bound one spacing below the smallest value, truncated toward zero and not
			// aligned to a tick multiple. Example: min 12 gives 7.
			m_iMinYVal		 = (int)(m_dMinYValue - m_iYTickSpacing);	
			m_dMinXValue	 = 0;
			m_dMaxXValue	 = 0;	
			ArrayList dataList		= (ArrayList)m_obIslandList[0];
			// X runs from 0 to the first island's point count, giving each point one X unit.
			m_dMaxXValue	 = (double)(dataList.Count);
			m_iMaxXVal		 = (float)m_dMaxXValue;	
		}	
		

		protected override void SetYTickSpacing() 
		{
			double dTemp;			
			// Aims at about eight intervals across the data's Y range before rounding.
			dTemp				= (m_dMaxYValue - m_dMinYValue) / 8;
			m_iYTickSpacing		= GetYTickSpacing(dTemp);				
		}

		protected void CalculateTickerTextDirection(ArrayList dataList)
		{
			SizeF obLegendSize;
			GraphDataObject data;	

			for(int j=0; j < dataList.Count; j++ )
			{
				data						= (GraphDataObject)dataList[j];
				// The widest width is kept in m_fMaxLegendTextWidth across calls and is never
				// lowered here.
				obLegendSize				= m_obGraphics.MeasureString(data.Legend, this.LegendFont);			
				if(obLegendSize.Width > this.m_fMaxLegendTextWidth)
				{
					m_fMaxLegendTextWidth	= obLegendSize.Width;
				}
			}
			// Switches to diagonal text when the widest legend exceeds 90% of one slot's pixel
			// width; 20-pixel slots allow 18 pixels. Nothing here sets the direction back to
			// horizontal.
			if(m_fMaxLegendTextWidth > (m_iXTickSpacing * m_fXScale) * 0.9f)
			{
				m_TickerTextDirection	= TextDirectionType.Diagonal;
			}
		}
		
		protected override float GetYTickSpacing(double d_value)
		{
			string sTemp;
			string sLeft , sRight;		// right:post index;left : value	
			
			// The "E" format gives one digit, six decimals and a signed three-digit exponent;
			// 15.375 becomes "1.537500E+001".
			sTemp						= d_value.ToString("E");
			int iStringLen				= sTemp.Length;
			int iNumOfFirstDigit		= 4;		// Set the default value to 4.
			// The first three characters give the mantissa to one decimal ("1.5"), and the last
			// four give the signed exponent ("+001").
			sLeft						= sTemp.Substring(0,3);
			sRight						= sTemp.Substring(iStringLen - iNumOfFirstDigit,iNumOfFirstDigit);	
			d_value						= double.Parse(sLeft);

			//assumed modified in 0.5x10^n,and x=2,or 5,or 10. 
			if(d_value >= 1 & d_value < 1.5)
			{
				d_value					= 1;
			} 
			if(d_value >= 1.5 & d_value < 3.5) 
			{
				d_value					= 2;
			}
			if(d_value >= 3.5 & d_value < 6.5) 
			{
				d_value					= 5;
			}
			if(d_value >= 6.5 & d_value < 9.9) 
			{
				d_value					= 10;
			}						
			// Example: 1.5 rounds to 2, times 10^1, giving a spacing of 20. A zero input stays 0,
			// and DrawAxisLines then skips its grid and tick blocks.
			d_value						= d_value * Math.Pow(10,double.Parse(sRight));	

			return (float)d_value;			
		}		
		
	}
}
