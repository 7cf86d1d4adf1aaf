/*
 * Serves as the shared base for pie charts: it reads XML data islands into point lists, legend
 * texts and color texts, then lays out a centered cross of axes without drawing it. Each point's
 * legend text and its Y value are both added to the legend collection, and the point count of the
 * first non-empty island becomes the legend count. The quadrant is always forced to Quad1234, so
 * the origin sits at the center of the plot area. DrawChartTicker draws a labeled callout from a
 * slice's rim, temporarily switching the Graphics object to high-quality smoothing.
 */
using System;
using System.Drawing;
using System.Collections;

namespace ASPNet_Drawing
{
	abstract public class PieGraph : Graph
	{
		/// <summary>
		/// The bounding square defaults to 150 and the radial ticker buffer to 12;
		/// RadialTickerBuffer is the kind of gap DrawChartTicker takes between the rim and the bend
		/// in its callout.
		/// </summary>
		protected int m_iBoundingSquareSize;
		protected float m_fRadialTickerBuffer;
		public PieGraph():base()
		{
			m_iBoundingSquareSize = 150;
			m_fRadialTickerBuffer = 12;
			m_QuadrantToShow = QuadrantType.Quad1234;
		}

		public int BoundingSquareSize
		{
			get {return m_iBoundingSquareSize;}
			set {m_iBoundingSquareSize = value;}
		}

		public float RadialTickerBuffer
		{
			get{return m_fRadialTickerBuffer;}
			set{m_fRadialTickerBuffer = value;}
		}

		/// <summary>
		/// Each chartdata child must have x and y elements, a legend attribute on x, and a color
		/// element; anything missing or unparsable throws, and the catch returns false.
		/// </summary>
		protected override bool ProcessChartData(bool StringData)
		{
			if(m_obGraphData == null)
			{
				System.Diagnostics.Trace.WriteLine("Null XML document provided");
				return false;
			}

			string strLegendText = "";
			System.Xml.XmlElement elemRoot;

			try 
			{
				elemRoot			= (System.Xml.XmlElement)m_obGraphData.DocumentElement;
				m_obDataIslandNodes	= elemRoot.SelectNodes ("//chartdataisland");

				m_iNumberOfDataIslands =  m_obDataIslandNodes.Count;
				if(m_iNumberOfDataIslands == 0)
				{
					System.Diagnostics.Trace.WriteLine ("There is no data in the xml document.");
					return false;
				}
			
				m_obIslandList		= new System.Collections.ArrayList(m_iNumberOfDataIslands);		
				InitializeLegendsCollection();
				InitializeColorsCollection();
				for(int i = 0; i < m_iNumberOfDataIslands; i++)
				{
					System.Xml.XmlNode nodeDataIsland = m_obDataIslandNodes[i];
					if(nodeDataIsland != null)
					{
						System.Xml.XmlNodeList xmlnodeList = nodeDataIsland.SelectNodes ("chartdata");
						if(xmlnodeList != null)
						{
							int iCount = xmlnodeList.Count;
							// The count is set while the island list is still empty, so it ends up
							// as the point count of the first island that has any points, or 0 if
							// none does.
							if(m_obIslandList.Count == 0) m_sLegendCount	= (short)iCount;
							if(iCount > 0)
							{
								System.Collections.ArrayList alObjData =  new System.Collections.ArrayList(iCount);
								for(int j = 0; j < iCount; j++)
								{
									System.Xml.XmlNode node = xmlnodeList[j];
									if(node != null)
									{
										GraphDataObject m_objData =  new GraphDataObject();
										m_objData.X  = Convert.ToDouble(node["x"].InnerText);
										m_objData.Y  = Convert.ToDouble(node["y"].InnerText);

										strLegendText  = node["x"].Attributes["legend"].Value;
										AddLegendTextToCollection (strLegendText);
										// Two entries go into the legend collection per point: the
										// legend text, then the Y value.
										AddLegendTextToCollection (m_objData.Y);
						
										string strColor = node["color"].InnerText;
										AddColorTextToCollection (strColor);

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
				System.Diagnostics.Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Whatever the data, the pie layout always uses all four quadrants.
		/// </summary>
		protected override bool CalculateQudarantToShow()
		{
			m_QuadrantToShow = QuadrantType.Quad1234;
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

		/// <summary>
		/// The origin is the center of the plot area; the horizontal axis crosses it from the left
		/// padding, and the vertical axis runs down from the top padding. Y1 is stored as the top
		/// end and Y2 as the bottom end, as in the line graph.
		/// </summary>
		protected override bool CalculateAxis()
		{
			Point	ptY_1 = new Point(), 
					ptY_2 = new Point(), 
					ptX_1 = new Point(), 
					ptX_2 = new Point();
			m_Origin   = new Point();

			try 
			{
				m_Origin.X		= (int)(m_iAxisPaddingLeft + m_iXAxisSpan/2);
				m_Origin.Y		= (int)(m_iHeight - m_iAxisPaddingBottom - m_iYAxisSpan/2);
				ptX_1.X			= m_iAxisPaddingLeft;
				ptX_2.X			= (int)(ptX_1.X + m_iXAxisSpan);
				ptX_2.Y = ptX_1.Y = m_Origin.Y;
				ptY_1.X = ptY_2.X = m_Origin.X;
				ptY_2.Y = m_iAxisPaddingTop;
				ptY_1.Y = (int)(ptY_2.Y + m_iYAxisSpan);
			} 
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine (ex.Message);
				return false;
			}

			m_ChartAxis.Origin = m_Origin;
			m_ChartAxis.X1 = ptX_1;
			m_ChartAxis.X2 = ptX_2;
			m_ChartAxis.Y1 = ptY_2;
			m_ChartAxis.Y2 = ptY_1;
		
			return true;
		}

		/// <summary>
		/// Only the layout is computed here, and no axis lines or labels are drawn, because a pie
		/// has no visible axes.
		/// </summary>
		protected override bool DrawGraphAxis()
		{

			if(!CalculateAxisSpan())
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

			return true;
		}
		
		/// <summary>
		/// Angles are in degrees. For example, with center (100,100), radius 50, buffer 12 and
		/// angle 0, the line runs from the rim at (150,100) to (162,100), then 4 pixels right to
		/// (166,100). The description is drawn above that end, starting at x 167, and the data text
		/// is centered below the description.
		/// </summary>
		protected bool DrawChartTicker (System.Drawing.Graphics ob, System.Drawing.SolidBrush obBrush, System.Drawing.Pen obPen, Point ptCenter,
			float fRadius, float fRadialBuffer, float fAngle, string strData, string strTickerDesc)
		{
			float fx = 0;
			float fy = 0;
			float fAngleRad = 0;
			System.Drawing.Drawing2D.SmoothingMode oldSmoothMode = ob.SmoothingMode;
			try
			{
				float fTickerOffset = fRadius + fRadialBuffer;

				PointF ptBeginLine   = new PointF();
				PointF ptLocationText= new PointF();
				PointF ptLocationData= new PointF();
				Point ptBeginCircle  = new Point();
				Point ptEndCircle    = new Point();

				// Screen Y grows downward, so a positive sine moves the point down, and angles
				// from 0 to 90 land in the lower-right part of the circle.
				fAngleRad = (float)(fAngle*Math.PI/180);
				ptBeginCircle.X = ptCenter.X + (int)(fRadius * Math.Cos(fAngleRad));
				ptBeginCircle.Y = ptCenter.Y + (int)(fRadius * Math.Sin(fAngleRad));
				fx = (float)(fTickerOffset * Math.Cos (fAngleRad));
				fy = (float)(fTickerOffset * Math.Sin (fAngleRad));
				ptBeginLine.X = ptCenter.X + (fx);
				ptBeginLine.Y = ptCenter.Y + (fy);

				SizeF dataSize = ob.MeasureString (strData, m_TickerDataFont);
				SizeF textSize = ob.MeasureString (strTickerDesc, m_TickerDescFont);

				// Angles from 0 to 90, or 270 and above, put the callout and text to the right;
				// any other angle, including a negative one, puts them to the left, with the text
				// ending at the callout's end.
				if((fAngle >= 0 && fAngle <=90) || (fAngle >= 0 && fAngle >= 270))
				{
					ptEndCircle.X = (int)(ptBeginLine.X + 4) ;
					ptEndCircle.Y = (int)(ptBeginLine.Y);

					ptLocationText.X = ptEndCircle.X + 1;
					ptLocationText.Y = ptEndCircle.Y - textSize.Height;

					ptLocationData.X = ptLocationText.X + (float)(textSize.Width/2 - dataSize.Width/2);
					ptLocationData.Y = ptLocationText.Y + textSize.Height;
				}
				else
				{
					ptEndCircle.X = (int)(ptBeginLine.X - 4) ;
					ptEndCircle.Y = (int)(ptBeginLine.Y);

					ptLocationText.X = ptEndCircle.X - textSize.Width;
					ptLocationText.Y = ptEndCircle.Y - textSize.Height;

					ptLocationData.X = ptLocationText.X + (float)(textSize.Width/2 - dataSize.Width/2);
					ptLocationData.Y = ptLocationText.Y + textSize.Height;
				}

				ob.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				ob.DrawLine (obPen, ptBeginCircle, ptBeginLine);
				ob.DrawLine (obPen, ptBeginLine, ptEndCircle);
				ob.DrawString (strTickerDesc, m_TickerDescFont, obBrush, ptLocationText);
				ob.DrawString (strData, m_TickerDataFont, obBrush, ptLocationData);
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine (ex.Message);
				return false;
			}
			finally
			{
				// The caller's smoothing mode is restored even when drawing throws.
				ob.SmoothingMode = oldSmoothMode;
			}

			return true;
		}
	}
}
