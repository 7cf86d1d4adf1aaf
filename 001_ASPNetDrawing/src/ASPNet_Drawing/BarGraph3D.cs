using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.Diagnostics;
using System.Drawing.Drawing2D;

namespace ASPNet_Drawing
{
	/// <summary>
	/// Three dimensional bar graph.
	/// </summary>
	public class BarGraph3D : BarGraph
	{
		protected float		 m_fDepthFactor;

		public BarGraph3D()
		{
			this.m_GraphType = Type.BarGraph3D;
			this.m_QuadrantToShow = QuadrantType.Quad1;
			this.m_fDepthFactor = 0.02f;
		}

		#region Parse xml data
		protected override bool ProcessChartData(bool StringData)
		{
			if(this.m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			string strLegend = "";
			string strColor = "";
			try
			{
				// populte m_iNumberOfDataIslands, m_obDataIslandNodes
				XmlElement rootData =  m_obGraphData.DocumentElement;
				string rootDataXML = rootData.OuterXml;
				m_obDataIslandNodes	= rootData.SelectNodes("//chartdataisland");
				m_iNumberOfDataIslands = m_obDataIslandNodes.Count;
				if(m_iNumberOfDataIslands == 0)
				{
					Trace.WriteLine("There is no data in the xml document.");
					return false;
				}

				// instantiate the ArrayList
				m_obIslandList = new ArrayList(m_iNumberOfDataIslands);

				// initialize the colors and legends list
				this.InitializeLegendsCollection();
				this.InitializeColorsCollection();

				for(int i=0; i<m_iNumberOfDataIslands; i++)
				{	
					// get the ith island
					XmlNode islandNode = (XmlNode) m_obDataIslandNodes[i];
					if(islandNode != null)
					{
						// get the chart data items for the ith node
						XmlNodeList chartdataNodes = islandNode.SelectNodes("chartdata");
						if(chartdataNodes != null)
						{
							// get the number of data items
							int iCount =(int) chartdataNodes.Count;

							// set the count of legends to that of the first island, the one drawn
							if(m_obIslandList.Count == 0) m_sLegendCount = (short)iCount;

							// if there are more than zero data items
							// go through all data items in this node
							if(iCount > 0)
							{
								ArrayList obDataList = new ArrayList(iCount);
								for(int j=0; j<iCount; j++)
								{
									// get the ith data item
									XmlNode dataItemNode = chartdataNodes[j];
									if(dataItemNode != null)
									{
										// instantiate a graph data object
										GraphDataObject obGraphData = new GraphDataObject();
										obGraphData.X = Convert.ToDouble(dataItemNode["x"].InnerText);
										obGraphData.Y = Convert.ToDouble(dataItemNode["y"].InnerText);

										// extract the legend and Y value
										strLegend = dataItemNode["x"].Attributes["legend"].Value;
										AddLegendTextToCollection(strLegend);
										AddLegendTextToCollection(obGraphData.Y);

										// extract and set the color
										strColor = dataItemNode["color"].InnerText;
										AddColorTextToCollection(strColor);

										// calculate the min/max values of x and y on the fly
										m_dMinXValue = (obGraphData.X<m_dMinXValue) ? obGraphData.X : m_dMinXValue;
										m_dMinYValue = (obGraphData.Y<m_dMinYValue) ? obGraphData.Y : m_dMinYValue;
										m_dMaxXValue = (obGraphData.X>m_dMaxXValue) ? obGraphData.X : m_dMaxXValue;
										m_dMaxYValue = (obGraphData.Y>m_dMaxYValue) ? obGraphData.Y : m_dMaxYValue;

										// add the data item to the graph data array list
										obDataList.Add(obGraphData);
									}
								}
								m_obIslandList.Add(obDataList);
							}
						}
					}
				}
				
				// calculate the rectangle for displaying legends
				this.CalculateLegendsRectangle(m_sLegendCount);
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}
		#endregion

		protected override bool DrawGridLines()
		{
			if(m_bHasGridLines == false)
				return true;
			// no grid lines for this type of graph
			return true;

		}

		protected override bool DrawTickers()
		{
			return true;
		}

		protected override bool DrawBar(System.Drawing.Graphics obGraphics, int iLeftX, int iLeftY, float iWidth, float iHeight, double dThickness, System.Drawing.Color faceColor)
		{

			SolidBrush        blackBrush = null;
			SolidBrush        darkgrayBrush = null;
			SolidBrush        whiteBrush = null;
			SolidBrush        grayBrush = null;
			SolidBrush		  colorBrush=null;
			SolidBrush		  darkerColorBrush=null;
			PointF[]		  frontPolys=null;
			PointF[]		  rightPolys=null;
			PointF[]		  leftPolys=null;
			PointF[]		  botPolys=null;
			PointF[]		  topPolys=null;
			PointF[]		  backPolys=null;
			
			try
			{
				colorBrush = new SolidBrush(faceColor);
				darkerColorBrush = new SolidBrush(GetDarkColor(faceColor, -2));
				whiteBrush = new SolidBrush(GetDarkColor(faceColor, 30));
				blackBrush = new SolidBrush(GetDarkColor(faceColor, -5));
				darkgrayBrush = new SolidBrush(GetDarkColor(faceColor, -10));
				grayBrush = new SolidBrush(GetDarkColor(faceColor, -20));

				// instantiate the arrays
  				frontPolys = new PointF[4];
				rightPolys = new PointF[4];
				botPolys = new PointF[4];
				leftPolys = new PointF[4];
				topPolys = new PointF[4];
				backPolys = new PointF[4];

				frontPolys[0].X = iLeftX;
				frontPolys[0].Y = iLeftY;
				frontPolys[1].X = frontPolys[0].X + iWidth;
				frontPolys[1].Y = frontPolys[0].Y;
				frontPolys[2].X = frontPolys[1].X;
				frontPolys[2].Y = frontPolys[1].Y + iHeight;
				frontPolys[3].X = frontPolys[2].X - iWidth;
				frontPolys[3].Y = frontPolys[2].Y;

				backPolys[0].X = frontPolys[1].X;
				backPolys[0].Y = frontPolys[1].Y;
				backPolys[1].X = (float) (backPolys[0].X + dThickness);
				backPolys[1].Y = (float) (backPolys[0].Y - dThickness);
				backPolys[2].X = backPolys[1].X;
				backPolys[2].Y = backPolys[1].Y + iHeight;
				backPolys[3].X = backPolys[0].X;
				backPolys[3].Y = backPolys[0].Y + iHeight;

				leftPolys[0].X = frontPolys[0].X;
				leftPolys[0].Y = frontPolys[0].Y;
				leftPolys[1].X = (float) (leftPolys[0].X + dThickness);
				leftPolys[1].Y = (float) (leftPolys[0].Y - dThickness);
				leftPolys[2].X = leftPolys[1].X;
				leftPolys[2].Y = leftPolys[1].Y + iHeight;
				leftPolys[3].X = leftPolys[0].X;
				leftPolys[3].Y = leftPolys[0].Y + iHeight;

				botPolys[0].X = leftPolys[1].X;
				botPolys[0].Y = leftPolys[1].Y;
				botPolys[1].X = backPolys[1].X;
				botPolys[1].Y = backPolys[1].Y;
				botPolys[2].X = backPolys[2].X;
				botPolys[2].Y = backPolys[2].Y;
				botPolys[3].X = leftPolys[2].X;
				botPolys[3].Y = leftPolys[2].Y;

				topPolys[0].X = frontPolys[0].X;
				topPolys[0].Y = frontPolys[0].Y;
				topPolys[1].X = frontPolys[1].X;
				topPolys[1].Y = frontPolys[1].Y;
				topPolys[2].X = backPolys[1].X;
				topPolys[2].Y = backPolys[1].Y;
				topPolys[3].X = leftPolys[1].X;
				topPolys[3].Y = leftPolys[1].Y;

				rightPolys[0].X = frontPolys[3].X;
				rightPolys[0].Y = frontPolys[3].Y;
				rightPolys[1].X = frontPolys[2].X;
				rightPolys[1].Y = frontPolys[2].Y;
				rightPolys[2].X = botPolys[2].X;
				rightPolys[2].Y = botPolys[2].Y;
				rightPolys[3].X = botPolys[3].X;
				rightPolys[3].Y = botPolys[3].Y;

				// fill the polygons
				obGraphics.FillPolygon(blackBrush,topPolys);
				obGraphics.FillPolygon(darkerColorBrush,leftPolys);
				obGraphics.FillPolygon(darkgrayBrush,botPolys);
				obGraphics.FillPolygon(colorBrush,frontPolys);
				obGraphics.FillPolygon(grayBrush,backPolys);

				obGraphics.FillPolygon(whiteBrush,rightPolys);			
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if(colorBrush != null)
				{
					colorBrush.Dispose();
				}
				if(whiteBrush != null)
				{
					whiteBrush.Dispose();
				}
				if(blackBrush != null)
				{
					blackBrush.Dispose();
				}
				if(darkerColorBrush != null)
				{
					darkerColorBrush.Dispose();
				}
				if(darkgrayBrush != null)
				{
					darkgrayBrush.Dispose();
				}
				if(grayBrush != null)
				{
					grayBrush.Dispose();
				}
				colorBrush = null;
				darkerColorBrush = null;
				whiteBrush = null;
				blackBrush = null;
				darkgrayBrush = null;
				grayBrush = null;
			}
			return true;
		}

		protected override bool DrawAxisLines()
		{
			bool bRetVal = false;
			if(this.GraphAlignment == Alignment.Vertical)
			{
				bRetVal = DrawAxisForVerticalAlignment(); 
			}
			else
			{
				bRetVal = DrawAxisForHorizontalAlignment();
			}
			return bRetVal;
		}
		#region Functions to compute properties of the type
		/// <summary>
		/// Method to draw the bars of the graph
		/// </summary>
		/// <returns>True if all bars are drawn successfully
		/// False if any error occurs</returns>
		protected override bool DrawData()
		{
			bool bRetVal = false;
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
					Trace.WriteLine("Failed to geenrate ColorsFromColorText");
					return false;
				}

				PointF obLeftPoint = new PointF();
				obLeftPoint.X = m_ChartAxis.Origin.X;
				obLeftPoint.Y = m_ChartAxis.Origin.Y;
				double iDepthFactor = m_iXAxisSpan * m_fDepthFactor;
				double iWidth = 0;
				double iHeight = 0;
				double iDiffBarWidth = m_dEqualBarWidth - m_dDrawBarWidth;

				for(int i=0; i<iDataItemsCount; i++)
				{
					Color faceColor = (Color) m_arrColors[i];
					SolidBrush obFaceBrush = new SolidBrush(faceColor);
					GraphDataObject obData = (GraphDataObject) obGraphDataList[i];
					if(obData != null)
					{
						obLeftPoint.Y = (float)(m_ChartAxis.Origin.Y - ((i+1) * m_dEqualBarWidth) + iDiffBarWidth);
						iWidth = m_dDrawBarWidth;
						iHeight = obData.Y * m_dBarHeightScale;
						DrawBar(m_obGraphics, (int)obLeftPoint.X, (int)obLeftPoint.Y, (float)iHeight, (float)iWidth, iDepthFactor, faceColor);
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
					Trace.WriteLine("Failed to geenrate ColorsFromColorText");
					return false;
				}

				double iDepthFactor = m_iYAxisSpan * m_fDepthFactor;
				int iHeight = 0;
				int iWidth = 0;
				int iX = 0;
				int iY = 0;

				for(int i=0; i<iDataItemsCount; i++)
				{
					Color faceColor = (Color) m_arrColors[i];
					GraphDataObject obData = (GraphDataObject) obGraphDataList[i];
					if(obData != null)
					{
						iHeight = (int)(obData.Y * m_dBarHeightScale);
						iWidth = (int)m_dDrawBarWidth;
						iX = (int)(m_ChartAxis.Origin.X + (i * m_dEqualBarWidth));
						iY = m_ChartAxis.Origin.Y - iHeight;
						DrawBar(m_obGraphics, iX, iY, iWidth, iHeight, iDepthFactor, faceColor);
						
						// draw ticker
						DrawChartTicker(m_obGraphics
							, iX
							, iY+iHeight
							, iWidth
							, iHeight
							, 3
							, (string) m_LegendsList[i]
							, m_TickerTextDirection
							, this.GraphAlignment
							, this.m_TickColor);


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
		#endregion


		protected override bool DrawAxisForVerticalAlignment()
		{
			Pen blackPen = null;
			Pen gridPen = null;
			
			// set the depth factor
			int iDepthFactor = (int)(this.m_iYAxisSpan * this.m_fDepthFactor);

			try
			{
				// axis related stuff
				Point obX1Pt = new Point(m_ChartAxis.X1.X, m_ChartAxis.X1.Y);
				Point obY1Pt = new Point(m_ChartAxis.X2.X, m_ChartAxis.X2.Y);
				Point obX2Pt = new Point(m_ChartAxis.Y1.X, m_ChartAxis.Y1.Y);
				Point obY2Pt = new Point(m_ChartAxis.Y2.X, m_ChartAxis.Y2.Y);
				blackPen = new Pen(new SolidBrush(Color.Black));
				m_obGraphics.DrawLine(blackPen, obX1Pt, obY1Pt);
				m_obGraphics.DrawLine(blackPen, obX2Pt, obY2Pt);
				// 2D guide
				Point pt2dX1 = obX1Pt + new Size(iDepthFactor, -iDepthFactor);
				Point pt2dY1 = obY1Pt + new Size(iDepthFactor, -iDepthFactor);
				Point pt2dX2 = obX2Pt + new Size(iDepthFactor, -iDepthFactor);
				Point pt2dY2 = obY2Pt + new Size(iDepthFactor, -iDepthFactor);
				
				// temp string to draw the tickerr
				string strTemp = "";

				// draw grid lines if needed
				if(m_bHasGridLines && m_iYTickSpacing>0)
				{
					// temperory pt for grid lines
					SizeF sizeF;
					PointF ptF = new PointF();
					PointF ptFDept2d = new PointF();
					PointF ptFDept2dC = new PointF();
					PointF ptFAxis = new PointF();
					PointF ptFAxis2d = new PointF();
					PointF ptFMax = new PointF();

					gridPen = new Pen(m_GridColor);

					// calculate the number of horizontal grid lines
					int iNumOfGridLines = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					float fYUnitSpan = m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
					float fXUnitSpan = m_iXAxisSpan / (float)(m_iMaxXVal - m_iMinXVal);
					
					for(int i=0; i<=iNumOfGridLines; i++)
					{
						ptF.X = (float)obY2Pt.X;
						ptF.Y = obY2Pt.Y - (i * m_iYTickSpacing * fYUnitSpan);

						ptFDept2d.X = ptF.X + iDepthFactor;
						ptFDept2d.Y = ptF.Y - iDepthFactor;
						ptFDept2dC.X = ptFDept2d.X + m_iXAxisSpan;
						ptFDept2dC.Y = ptFDept2d.Y;

						// create the units drawing
						m_obGraphics.DrawLine(gridPen, ptF, ptFDept2d);
						ptFAxis.X = obX1Pt.X + (i * m_iXTickSpacing * fXUnitSpan);
						ptFAxis.Y = obX1Pt.Y;
						ptFAxis2d.X = pt2dX1.X + (i * m_iXTickSpacing * fXUnitSpan);
						ptFAxis2d.Y = pt2dX1.Y;

						ptFMax.X = ptFAxis2d.X;
						ptFMax.Y = ptFAxis2d.Y -  this.m_iYAxisSpan;

						//Create the X axis grid lines
						m_obGraphics.DrawLine(gridPen, ptFAxis, ptFAxis2d);
						m_obGraphics.DrawLine(gridPen, ptFAxis2d, ptFMax);
						// fill the ticker string
						strTemp = (m_iMinYVal + (i * m_iYTickSpacing)).ToString();

						// measure the string to draw it at proper point
						sizeF = m_obGraphics.MeasureString(strTemp, this.m_YTickFont);
						ptF.X = ptF.X - (sizeF.Width+2);
						m_obGraphics.DrawString(strTemp, this.m_YTickFont, new SolidBrush(this.m_TitleColor), (PointF) ptF);
					}
				}

				// draw the 2d guide lines
				m_obGraphics.DrawLine(blackPen, obY2Pt, pt2dX1);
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

		protected override bool DrawAxisForHorizontalAlignment()
		{
			Pen blackPen = null;
			Pen gridPen = null;
			
			// set the depth factor
			int iDepthFactor = (int)(this.m_iYAxisSpan * this.m_fDepthFactor);

			try
			{
				// axis related stuff
				Point obX1Pt = new Point(m_ChartAxis.X1.X, m_ChartAxis.X1.Y);
				Point obY1Pt = new Point(m_ChartAxis.X2.X, m_ChartAxis.X2.Y);
				Point obX2Pt = new Point(m_ChartAxis.Y1.X, m_ChartAxis.Y1.Y);
				Point obY2Pt = new Point(m_ChartAxis.Y2.X, m_ChartAxis.Y2.Y);
				blackPen = new Pen(new SolidBrush(Color.Black));
				m_obGraphics.DrawLine(blackPen, obX1Pt, obY1Pt);
				m_obGraphics.DrawLine(blackPen, obX2Pt, obY2Pt);
				// 2D guide
				Point pt2dX1 = obX1Pt + new Size(iDepthFactor, -iDepthFactor);
				Point pt2dY1 = obY1Pt + new Size(iDepthFactor, -iDepthFactor);
				Point pt2dX2 = obX2Pt + new Size(iDepthFactor, -iDepthFactor);
				Point pt2dY2 = obY2Pt + new Size(iDepthFactor, -iDepthFactor);

				// temp string to draw the tickerr
				string strTemp = "";

				// draw grid lines if needed
				if(m_bHasGridLines && m_iYTickSpacing>0)
				{
					// temperory pt for grid lines
					SizeF sizeF;
					PointF ptF = new PointF();
					PointF ptFDept2d = new PointF();
					PointF ptFDept2dC = new PointF();

					gridPen = new Pen(m_GridColor);

					// calculate the number of horizontal grid lines
					int iNumOfGridLines = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					float fYUnitSpan = m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);

					for(int i=0; i<=iNumOfGridLines; i++)
					{
						ptF.X = (float)obY2Pt.X;
						ptF.Y = obY2Pt.Y - (i * m_iYTickSpacing * fYUnitSpan);

						ptFDept2d.X = ptF.X + iDepthFactor;
						ptFDept2d.Y = ptF.Y - iDepthFactor;
						ptFDept2dC.X = ptFDept2d.X + m_iXAxisSpan;
						ptFDept2dC.Y = ptFDept2d.Y;

						// create the units drawing
						m_obGraphics.DrawLine(gridPen, ptF, ptFDept2d);
						m_obGraphics.DrawLine(gridPen, ptFDept2d, ptFDept2dC);

						// fill the ticker string
						strTemp = (m_iMinYVal + (i * m_iYTickSpacing)).ToString();

						// measure the string to draw it at proper point
						sizeF = m_obGraphics.MeasureString(strTemp, this.m_YTickFont);
						ptF.X = ptF.X - (sizeF.Width+2);
						m_obGraphics.DrawString(strTemp, this.m_YTickFont, new SolidBrush(this.m_TitleColor), (PointF) ptF);
					}
				}

				// draw the back surface of the graph bars
				m_obGraphics.DrawRectangle(blackPen, (float)pt2dX1.X, (float)pt2dX2.Y, (float)this.m_iXAxisSpan, (float)this.m_iYAxisSpan);

				// draw the vertical guide line right
				m_obGraphics.DrawLine(blackPen, obX2Pt, obY2Pt);

				// draw the 2d guide lines
				m_obGraphics.DrawLine(blackPen, obY2Pt, pt2dX1);
				m_obGraphics.DrawLine(blackPen, obX1Pt, pt2dX1);
				m_obGraphics.DrawLine(blackPen, obY1Pt, pt2dY1);
				m_obGraphics.DrawLine(blackPen, obX2Pt, pt2dX2);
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
