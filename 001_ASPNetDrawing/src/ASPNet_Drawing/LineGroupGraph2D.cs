/*
 * Draws a 2D line graph with one polyline per data island, using the point lists and group
 * settings prepared by the LineGroupGraph base. DrawData walks each island's points in order and
 * maps each one to pixels from the chart origin and scale factors. It joins consecutive points
 * with lines in each point's named colour and marks both ends of every segment with DrawLineDot,
 * using the island's shape and size.
 */
using System;
using System.Drawing;
using System.Diagnostics;

namespace ASPNet_Drawing
{
	public class LineGroupGraph2D : LineGroupGraph
	{
		protected Color m_LineColor;
        public LineGroupGraph2D()
		{
			m_LineColor = Color.Blue;
			m_GraphType		= Graph.Type.LineGraph2D;
			m_QuadrantToShow = QuadrantType.Quad1;
		}
		public Color LineColor
		{
			get 
			{
				return m_LineColor;
			}
			set 
			{
				m_LineColor = value;
			}
		}
		protected override bool DrawData()
		{
			try 
			{
				string str;
				int    shape;
				float  size;

				// The same index i selects the island's group settings and its point list, so both
				// collections must be in island order.
				for(int i = 0;i < m_iNumberOfDataIslands; i++)
				{
					System.Xml.XmlNode xmlnodeDataIsland = m_obDataIslandNodes[i];
					GraphGroupDataObject objGroupDataObject = (GraphGroupDataObject)m_GroupTitleList[i];
					str = objGroupDataObject.Title;
					shape = objGroupDataObject.Shape;
					size = objGroupDataObject.Size;
					System.Collections.ArrayList alObjData = (System.Collections.ArrayList)m_obIslandList[i];

					// An empty island stops the whole drawing with false, even when earlier
					// islands were already drawn.
					if(alObjData == null || alObjData.Count == 0)
					{
						Trace.WriteLine ("There is no data list present in the array.");
						return false;
					}

					if(!GenerateColorsFromColorText())
					{
						Trace.WriteLine ("Failed to geenrate ColorsFromColorText");
						return false;
					}
				
					int iCount   = alObjData.Count;
					PointF ptStart  = new PointF();
					PointF ptEnd	= new PointF();
					RectangleF rect = new RectangleF();
					rect.Height     = (float)(m_iYAxisSpan*0.02);
					rect.Width      = (float)(m_iYAxisSpan*0.02);
					Pen obPen   = new Pen (new SolidBrush(m_LineColor));
					SolidBrush obBrush = new SolidBrush(Color.Red);
					
					// Segments run from point j to j+1, so n points give n-1 lines and a
					// single-point island draws nothing. A segment is drawn only when the later
					// point has Visible equal to 1, and it takes the earlier point's colour.
					for (int j = 0; j < iCount-1; j++)
					{
						GraphDataObject objData = (GraphDataObject)alObjData[j];
						GraphDataObject objDataNext = (GraphDataObject)alObjData[j+1];

						if(objDataNext.Visible == 1)
						{
							Color color = Color.FromName(objData.Color);
							obPen = new Pen (new SolidBrush(color), m_fLineWidth);
							if(objData != null && objDataNext != null)
							{
								// Screen Y grows downward, so data Y is subtracted from the
								// origin: origin (50, 300) with scales 10 and 5 maps point (3, 4)
								// to (80, 280).
								ptStart.X = m_ChartAxis.Origin.X + (float)(objData.X*m_fXScale);
								ptStart.Y = m_ChartAxis.Origin.Y - (float)(objData.Y*m_fYScale);
								ptEnd.X   = m_ChartAxis.Origin.X + (float)(objDataNext.X*m_fXScale);
								ptEnd.Y   = m_ChartAxis.Origin.Y - (float)(objDataNext.Y*m_fYScale);
								m_obGraphics.DrawLine (obPen, ptStart, ptEnd);
								rect.X = ptStart.X - 2;
								rect.Y = ptStart.Y - 2;
								DrawLineDot (shape, ptStart.X, ptStart.Y, size, color);
								DrawLineDot (shape, ptEnd.X, ptEnd.Y, size, color);
								rect.X = ptEnd.X - 2;
								rect.Y = ptEnd.Y - 2;
							}
						}
					}
					if(obPen != null)
						obPen.Dispose();
					obBrush.Dispose();
				}
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}
	}
}
