using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Xml;

namespace ASPNet_Drawing
{
	/// <summary>
	/// This class provides a spline graph which is suited and used widely for mathematical functions.
	/// </summary>
	public class SplineGraph: Graph
	{
		/// <summary>
		/// Scaling factor for the X axis.
		/// </summary>
		protected float m_fXScale;
		/// <summary>
		/// Scaling factor for the Y axis.
		/// </summary>
		protected float m_fYScale;

		/// <summary>
		/// Default constructor assigns the area graph type to the graph along with showing the first quadrant.
		/// </summary>
		public SplineGraph()
		{
			// Both scales start at 1 so a graph drawn before CalculateXScale or CalculateYScale
			// runs keeps data units as pixels.
			m_fXScale = 1.0f;
			m_fYScale = 1.0f;
			m_GraphType = Type.AreaGraph;
			m_QuadrantToShow = QuadrantType.Quad1;
		}

		/// <summary>
		/// This method calculates the scale factor for the X axis on which the spline is to be drawn.
		/// </summary>
		/// <returns>Success or failure.</returns>
		/// <exception cref="Exception">Generic exception.</exception>
		protected bool CalculateXScale()
		{
			try
			{
				// The operands are cast to float, so equal max and min give an infinite or NaN
				// scale instead of an exception. For example, a span of 400 over values 0 to 100
				// gives 4 pixels per unit.
				m_fXScale = (float)m_iXAxisSpan / (float)(m_iMaxXVal - m_iMinXVal);
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// This method calculates the scale factor for the Y axis on which the spline is to be drawn.
		/// </summary>
		/// <returns>Success or failure.</returns>
		/// <exception cref="Exception">Generic exception.</exception>
		protected bool CalculateYScale()
		{
			try
			{
				// As with the X scale, float division means an empty Y range does not throw. A
				// span of 300 over values 0 to 60 gives 5 pixels per unit.
				m_fYScale = (float)m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}


		/// <summary>
		/// This overriden method computes the axis location in graph space.
		/// This method computes the exact location for the horizontal and vertical axis lines to be drawn 
		/// after much of the graphics calculations have been performed in the base class.
		/// </summary>
		/// <returns>Success or failure.</returns>
		protected override bool CalculateAxisLocation()
		{
			if( CalculateAxis() == false )
				return false;

			return true;
		}

		/// <summary>
		/// This method processes the required chart data before drawing can be done. This method requires
		/// a valid document to be provided in the field, m_obGraphData.
		/// </summary>
		/// <param name="StringData">A ignored parameter.</param>
		/// <returns>Success or failure.</returns>
		/// <exception cref="Exception">Generic exception.</exception>
		protected override bool ProcessChartData(bool StringData)
		{
			if( m_obGraphData == null )
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}
			try
			{
				XmlElement  oRoot = m_obGraphData.DocumentElement;

				// The leading "//" matches chartdataisland elements at any depth, not only
				// children of the root.
				m_obDataIslandNodes = oRoot.SelectNodes( "//chartdataisland" );
				m_iNumberOfDataIslands = m_obDataIslandNodes.Count;
				if( m_iNumberOfDataIslands == 0 )
				{
					Trace.WriteLine("There is no data in the xml document.");
					return false;
				}
				// Islands with no chartdata nodes are skipped, so this list can hold fewer entries
				// than m_iNumberOfDataIslands.
				m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
				for(int loop=0; loop<m_iNumberOfDataIslands; loop++)
				{
					//Handle the chartdata node here
					XmlNode oDataIslandNode = m_obDataIslandNodes[loop];
					if( oDataIslandNode == null )
						continue;
					XmlNodeList oChartDataNodes = oDataIslandNode.SelectNodes("chartdata");
					if( oChartDataNodes == null )
						continue;
					int iChartData = oChartDataNodes.Count;
					if( iChartData == 0 )
						continue;

					ArrayList pslIList = new ArrayList(iChartData);
					for(int innerloop=0; innerloop<iChartData; innerloop++)
					{
						XmlNode oChartDataNode = oChartDataNodes[innerloop];
						if( oChartDataNode == null )
							continue;
						GraphDataObject oGraphData = new GraphDataObject();
						// A chartdata node without an x or y child, or with text that does not
						// parse, throws here. The catch below then fails the whole document.
						oGraphData.X = Convert.ToDouble(oChartDataNode["x"].InnerText);
						oGraphData.Y = Convert.ToDouble(oChartDataNode["y"].InnerText);

						//Calculate the max and min values for x and y.
						m_dMinXValue = (oGraphData.X < m_dMinXValue)?oGraphData.X:m_dMinXValue;
						// The running min and max start from whatever the fields already hold,
						// because they are not reset in this method.
						m_dMinYValue = (oGraphData.Y < m_dMinYValue)?oGraphData.Y:m_dMinYValue;
						m_dMaxXValue = (oGraphData.X > m_dMaxXValue)?oGraphData.X:m_dMaxXValue;
						m_dMaxYValue = (oGraphData.Y > m_dMaxYValue)?oGraphData.Y:m_dMaxYValue;
					
						pslIList.Add(oGraphData);
					}
					m_obIslandList.Add(pslIList);
				}
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			return true;
		}
		/// <summary>
		/// A base class overriden method to draw the graph axis.
		/// This method is responsible for drawing the complete structure of the graph and hence
		/// draws the horizontal and vertical axis as well as the labels for the axis.
		/// </summary>
		/// <returns>Success or failure.</returns>
		protected override bool DrawGraphAxis()
		{
			// Spans must exist before the scales, which divide by them. Axis locations must exist
			// before label locations and drawing.
			if( CalculateAxisSpan() == false )
				return false;
			if( CalculateXScale() == false )
				return false;
			if( CalculateYScale() == false )
				return false;

			if( CalculateAxisLocation() == false )
				return false;
			if( CalculateAxisLabelLocations() == false )
				return false;

			if( DrawAxisLines() == false )
				return false;
			if( DrawAxisLabels() == false )
				return false;

			return true;
		}

		/// <summary>
		/// This method is responsible for drawing the horizontal and vertical axis lines.
		/// It is also responsible for drawing the gridlines if they are requested for by the 
		/// caller application. This implementation provides only one quadrant showing.
		/// </summary>
		/// <returns>Success or failure.</returns>
		/// <exception cref="Exception">Generic exception.</exception>
		protected override bool DrawAxisLines()
		{
			Pen oXAxisPen = null, oYAxisPen = null;
			try
			{
				// The Y tick spacing is checked first because it is the divisor for the gridline
				// count.
				if( m_bHasGridLines == true && m_iYTickSpacing > 0 )
				{
					string strTemp = "";
					SizeF oSizeXStr;
					PointF ptXTick = new PointF(), ptYTick = new PointF();
					oYAxisPen = new Pen(m_GridColor);
					// With a range of 0 to 100 and a spacing of 20 this gives 5. The inclusive
					// loop then draws 6 lines, including both ends.
					int iNoOfPixels = (int)((m_iMaxYVal - m_iMinYVal)/m_iYTickSpacing);
					int iNoOfXPixels = (int)((m_iMaxXVal - m_iMinXVal)/m_iXTickSpacing);
					for(int j=0; j<=iNoOfPixels; j++)
					{
						ptXTick.X = m_ChartAxis.X1.X;
						ptYTick.X = ptXTick.X + m_iXAxisSpan;
						// Screen Y grows downward, so each higher tick is subtracted from the
						// bottom of the vertical axis.
						ptXTick.Y = m_ChartAxis.Y2.Y - (j*m_iYTickSpacing)*m_fYScale;
						ptYTick.Y = ptXTick.Y;
						m_obGraphics.DrawLine(oYAxisPen, ptXTick, ptYTick);

						//Add the string to the leftmost part of the X
						strTemp = (m_iMinYVal + j*m_iYTickSpacing).ToString();
						oSizeXStr = m_obGraphics.MeasureString(strTemp, m_YTickFont);
						// Each label is right-aligned so that it ends 2 pixels left of the
						// gridline's start.
						ptXTick.X = ptXTick.X - (oSizeXStr.Width + 2);
						m_obGraphics.DrawString(strTemp, m_YTickFont, new SolidBrush(m_TitleColor), ptXTick);
					}
					for(int j=0; j<=iNoOfXPixels; j++)
					{
						ptXTick.X = m_ChartAxis.Y2.X + (j*m_iXTickSpacing)*m_fXScale;
						ptXTick.Y = m_ChartAxis.Y2.Y;
						ptYTick.X = ptXTick.X;
						ptYTick.Y = m_ChartAxis.Y1.Y;
						m_obGraphics.DrawLine(oYAxisPen, ptXTick, ptYTick);

						//Add the string to the leftmost part of the X
						strTemp = (m_iMinXVal + j*m_iXTickSpacing).ToString();
						oSizeXStr = m_obGraphics.MeasureString(strTemp, m_YTickFont);
						// Each X label is shifted left by its measured width plus 2 pixels from
						// its gridline.
						ptXTick.X = ptXTick.X - (oSizeXStr.Width + 2);
						m_obGraphics.DrawString(strTemp, m_XTickFont, new SolidBrush(m_TitleColor), ptXTick);
					}
				}

				// The axis lines are drawn whether or not gridlines were requested, so they sit
				// over any gridlines.
				oXAxisPen = new Pen(new SolidBrush(Color.Black));
				m_obGraphics.DrawLine(oXAxisPen, m_ChartAxis.X1, m_ChartAxis.X2);
				m_obGraphics.DrawLine(oXAxisPen, m_ChartAxis.Y2, m_ChartAxis.Y1);
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if( oXAxisPen != null)
					oXAxisPen.Dispose();
			}
			return true;
		}
		/// <summary>
		/// This method draws the spline.
		/// </summary>
		/// <returns>Success or failure.</returns>
		/// <exception cref="Exception">Generic exception.</exception>
		protected override bool DrawData()
		{
			Pen oSplinePen = null;
			try
			{
				// Only the first data island is plotted.
				ArrayList pslList = (ArrayList)m_obIslandList[0];
				if( (pslList == null) || (pslList.Count == 0) )
				{
					Trace.WriteLine("There is no data list present in the array.");
					return false;
				}
				int iCount = pslList.Count;
				//Allocate PointF[]
				PointF[] PointArr = new PointF[iCount];
				oSplinePen = new Pen(new SolidBrush(Color.GreenYellow));
				//Populate the points with proper calculations.
				for(int i=0; i<iCount; i++)
				{
					GraphDataObject pslObj = (GraphDataObject)pslList[i];
					if( pslObj == null )
						continue;
					// X is mapped from the data range onto the axis span. With min 0, max 10 and a
					// span of 400, x = 2.5 lands 100 pixels right of the origin.
					PointArr[i].X = m_ChartAxis.Origin.X + (float)(pslObj.X - MinXValue) * m_iXAxisSpan /(MaxXValue - MinXValue);
					// Y is measured from the origin with the precomputed scale and subtracted
					// because screen Y grows downward.
					PointArr[i].Y = m_ChartAxis.Origin.Y - (float)(pslObj.Y * m_fYScale);
				}

				// A tension of 0.5 draws a cardinal spline that passes through every point in list
				// order.
				m_obGraphics.DrawCurve(oSplinePen, PointArr, 0.5f);
			}
			catch(Exception e)
			{
				Trace.WriteLine(e.Message);
				return false;
			}
			finally
			{
				if( oSplinePen != null )
					oSplinePen.Dispose();
			}
			return true;
		}
	}
}
