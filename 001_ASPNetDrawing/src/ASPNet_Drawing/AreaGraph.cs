namespace ASPNet_Drawing
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Collections;
	using System.Xml;
	
	/// <summary>
	/// This class handles the creation, data processing and drawing of an area graph, with
	/// all the associated drawing.
	/// </summary>
	public class AreaGraph : Graph 
	{
		protected float m_fXScale;
		protected float m_fYScale;
		
		/// <summary>
		/// This is the constructor for the class, all it really does is do basic initialization of
		/// the internal variables.
		/// </summary>
		public AreaGraph()
		{
			m_fXScale = 1;
			m_fYScale = 1;
			m_GraphType = Type.AreaGraph;
			m_QuadrantToShow = QuadrantType.Quad1;
		}

		/// <summary>
		/// This function caclulates the ratio of between the span of the X Axis and the indicated range
		/// of points to be used for graphing, for this type of graph there is only one scale since there is
		/// only one range.
		/// </summary>
		/// <returns>True or false.</returns>
		protected bool CalculateXScale()
		{
			try
			{
				m_fXScale = ((float) m_iXAxisSpan / (float)(m_iMaxXVal - m_iMinXVal));
			}
			catch (Exception errMessage)
			{
				Trace.WriteLine(errMessage.Message);
				return(false);
			}
			return(true);		
		}

		/// <summary>
		/// This function caclulates the ratio of between the span of the Y Axis and the indicated range
		/// of points to be used for graphing, for this type of graph there is only one scale since there is
		/// only one range.
		/// </summary>
		/// <returns>True or false.</returns>
		protected bool CalculateYScale()
		{
			try
			{
				m_fYScale = ((float)m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal));
			}
			catch (Exception errMessage)
			{
				Trace.WriteLine(errMessage.Message);
				return(false);
			}
			return(true);		
		}

		/// <summary>
		/// This function determines the location of the X and Y axis around the data to be graphed.
		/// </summary>
		/// <returns>True or false.</returns>
		protected override bool CalculateAxisLocation()
		{
			if (!CalculateAxis())
			{
				return(false);
			}
			return(true);
		}

		/// <summary>
		/// This function processes the XML data that was provided to the function when
		/// the Graph was created.  It analyzes for the options necessry to create the graph
		/// as well as the location in which to place the data.
		/// </summary>
		/// <returns> Returns True or False on success/failure.</returns>
		protected override bool ProcessChartData(bool StringData)
		{
			if (m_obGraphData == null)
			{
				//File doesn't exist so return without crash.
				Trace.WriteLine("Null XML document provided");
				return(false);
			}

			try
			{
				//Select Base node for cycling.
				XmlElement rootElement = m_obGraphData.DocumentElement;
				m_obDataIslandNodes = rootElement.SelectNodes("//chartdataisland");
				m_iNumberOfDataIslands = m_obDataIslandNodes.Count;
				if (m_iNumberOfDataIslands == 0)
				{
					//There is no "//chartdataisland" present to pull data from.
					Trace.WriteLine("There is no data in the xml document.");
					return(false);
				}

				//Data sets are not overlapable for this type of graph.  Only one DataIsland
				//Will be processed.
				m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
				for(int cycle = 0; cycle < m_iNumberOfDataIslands; cycle++)
				{
					XmlNode dataIslandNode = m_obDataIslandNodes[cycle];
					if (dataIslandNode != null)
					{
						XmlNodeList dataNodes = dataIslandNode.SelectNodes("chartdata");

						//Retrieve the point from within "chartdata" node, the [#] will give the attribute text of child node.
						if (dataNodes != null)
						{
							int totalDataPoints = dataNodes.Count;
							if (totalDataPoints > 0)
							{
								//next loop in all the data points selected.
								ArrayList obDataPointList = new ArrayList(totalDataPoints);
								for (int dpCycle = 0; dpCycle < totalDataPoints; dpCycle++)
								{
									XmlNode dataNodePoint = dataNodes[dpCycle];
									if (dataNodePoint != null)
									{
										GraphDataObject TempPoint = new GraphDataObject();
										TempPoint.X = Convert.ToDouble(dataNodePoint["x"].InnerText);
										TempPoint.Y = Convert.ToDouble(dataNodePoint["y"].InnerText);
										
										//If value is smaller it will overwrite the existing minimum, same is true for maximum.
										m_dMinXValue = (TempPoint.X < m_dMinXValue)? TempPoint.X : m_dMinXValue;
										m_dMinYValue = (TempPoint.Y < m_dMinYValue)? TempPoint.Y : m_dMinYValue;
										m_dMaxXValue = (TempPoint.X > m_dMaxXValue)? TempPoint.X : m_dMaxXValue;
										m_dMaxYValue = (TempPoint.Y > m_dMaxYValue)? TempPoint.Y : m_dMaxYValue;
									
										//Put the new point into the list to be graphed.
										obDataPointList.Add(TempPoint);
									}
								}
								//Each datapointlist will be added to the overall ArrayList of data islands.
								m_obIslandList.Add(obDataPointList);
							}
						}
					}
				} // closes the for(int cycle = 0; cycle < m_iNumberOfDataIslands; cycle++)
			}
			catch (Exception errMessage)
			{
				Trace.WriteLine(errMessage.Message);
				return(false);
			}
			return(true);
		}

		/// <summary>
		/// This function combines all the other functions necessary for Graphing a graph, 
		/// it honestly isn't neccesary since it will always perform the same acts, but it makes
		/// for some "cleaner" code.
		///		Calculate the Axis Span
		///		Calculate the X and Y Scale
		///		Calculate Axis Location
		///		Calculate Axis Label Location
		///		Draw Axis 
		///		Draw Axis Labels
		/// </summary>
		/// <returns>True or False</returns>
		protected override bool DrawGraphAxis()
		{
			if (!CalculateAxisSpan())		
			{
				return(false);
			}
			
			//Determine the scale difference factor
			if (!CalculateXScale())
			{
				return(false);
			}
			
			//Determine the scale difference factor
			if (!CalculateYScale())
			{
				return(false);
			}
			
			if (!CalculateAxisLocation())
			{
				return(false);
			}
			
			if (!CalculateAxisLabelLocations())
			{
				return(false);
			}
			
			if (!DrawAxisLines())		
			{
				return(false);
			}
			
			if (!DrawAxisLabels())		
			{
				return(false);
			}
			return(true);
		}

		/// <summary>
		/// This function draws the Axis for the graph, using all the functions necessary to do it.
		/// </summary>
		/// <returns>True or False</returns>
		protected override bool DrawAxisLines()
		{
			Pen obPen = null;
			Pen obGridLines = null;
			try
			{
				//Draw the gridlines if they are to be drawn.
				if (m_bHasGridLines && m_iYTickSpacing > 0)
				{
					string	szLabel = String.Empty;
					SizeF	textSpan;
					PointF	Point1 = new PointF();
					PointF	Point2 = new PointF();
					obGridLines = new Pen(m_GridColor);
					int YLines = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					int XLines = (int)((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);
					
					for (int cycle = 0;cycle <= YLines; cycle++)
					{
						//These will do a horizontal line for each tick-mark sized division.
						Point1.X = (float)m_ChartAxis.X1.X;
						Point2.X = Point1.X + m_iXAxisSpan;
						Point1.Y = m_ChartAxis.Y2.Y - cycle * m_iYTickSpacing * m_fYScale;
						Point2.Y = Point1.Y;
						m_obGraphics.DrawLine(obGridLines, Point1, Point2);
						szLabel = (cycle * m_iYTickSpacing + m_iMinYVal).ToString();
						textSpan = m_obGraphics.MeasureString(szLabel, m_YTickFont);
						Point1.X = Point1.X - (textSpan.Width + 2);
						m_obGraphics.DrawString(szLabel, m_YTickFont, new SolidBrush(m_TitleColor), Point1);
					}
					for (int cycle = 0;cycle <= XLines; cycle++)
					{
						//These will do a vertical line for each tick-mark sized division. 
						Point1.X = m_ChartAxis.Y2.X + cycle * m_iXTickSpacing * m_fXScale;
						Point1.Y = m_ChartAxis.Y2.Y;
						Point2.X = Point1.X;
						Point2.Y = m_ChartAxis.Y1.Y;
						m_obGraphics.DrawLine(obGridLines, Point1, Point2);
						szLabel = (cycle * m_iXTickSpacing + m_iMinXVal).ToString();
						textSpan = m_obGraphics.MeasureString(szLabel, m_YTickFont);
						Point1.X = Point1.X - (textSpan.Width + 2);
						m_obGraphics.DrawString(szLabel, m_XTickFont, new SolidBrush(m_TitleColor), Point1);
					}
				}
				
				//Continue on with the axis labels by initiating the pen
				obPen = new Pen(new SolidBrush(Color.Black));
				m_obGraphics.DrawLine(obPen, m_ChartAxis.X1, m_ChartAxis.X2);
				m_obGraphics.DrawLine(obPen, m_ChartAxis.Y2, m_ChartAxis.Y1);
			}
			catch(Exception errMessage)
			{
				Trace.WriteLine(errMessage.Message);
				return(false);
			}
			finally
			{
				if (obPen != null)
				{
					obPen.Dispose();
				}
				if (obGridLines != null)
				{
					obGridLines.Dispose();
				}
			}
			return(true);
		}

		/// <summary>
		/// This function draws the filled area for the graph.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawData()
		{
			SolidBrush obBrush = null;
			try
			{
				ArrayList LineSet = (ArrayList)m_obIslandList[0];
				if (LineSet == null || LineSet.Count == 0)
				{
					Trace.WriteLine("There is no data list present in the array.");
					return(false);
				}
				
				int totalPoints = LineSet.Count;
				int cycle = 0;
				PointF[]	GraphPoint = new PointF[totalPoints + 2];
				obBrush = new SolidBrush(Color.DarkBlue);

				for (cycle = 0; cycle < totalPoints; cycle++)
				{
					GraphDataObject ObjPoint = (GraphDataObject)LineSet[cycle];
					if (ObjPoint != null)
					{
						GraphPoint[cycle+1].X = m_ChartAxis.Origin.X + (float)(ObjPoint.X * m_fXScale);
						GraphPoint[cycle+1].Y = m_ChartAxis.Origin.Y - (float)(ObjPoint.Y * m_fYScale);
					}
				}
				
				GraphPoint[0].X = GraphPoint[1].X;
				GraphPoint[0].Y = m_ChartAxis.Origin.Y;
				GraphPoint[totalPoints + 1].X = GraphPoint[totalPoints].X;
				GraphPoint[totalPoints + 1].Y = m_ChartAxis.Origin.Y;
				
				m_obGraphics.FillPolygon(obBrush, GraphPoint);
			}
			catch(Exception errMessage)
			{
				Trace.WriteLine(errMessage.Message);
				return(false);
			}
			finally
			{
				if (obBrush != null)
				{
					obBrush.Dispose();
				}
			}
			return(true);
		}
	}
}
