using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;

namespace ASPNet_Drawing
{
	/// <summary>
	/// Summary description for StackBarGraph2D.
	/// </summary>
	public class StackBarGraph2D: BarGraph2D
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public StackBarGraph2D()
		{
			m_GraphType = Type.StackBarGraph2D;
			m_QuadrantToShow = QuadrantType.Quad1;

		}

		/// <summary>
		/// Overriden method from the base class. 
		/// This method draws the actual data on the graph.
		/// </summary>
		/// <returns>Success or failure.</returns>
		/// <exception cref="Exception">Generic execption.</exception>
		protected override bool DrawData()
		{
			try
			{
			    ArrayList pslList = (ArrayList)m_obIslandList[0];
			    if( (pslList == null) || (pslList.Count == 0) )
			    {
					Trace.WriteLine("There is no data list present in the array.");
				    return false;
			    }

			    int iDataCount = pslList.Count;
				if( CalculateBarWidth(iDataCount) == false )
				{
					Trace.WriteLine("Failed to calculate bar width");
					return false;
				}
				if( CalculateBarHeightScale() == false )
				{
					Trace.WriteLine("Failed to calculate the scale factor");
					return false;
				}

				if(GenerateColorsFromColorText() == false)
				{
					Trace.WriteLine("Failed to geenrate random color");
					return false;
				}
				//Get the starting point of the bar
				PointF ptXAxis = new PointF();
				ptXAxis.X = (float)(m_ChartAxis.Origin.X + (m_iXAxisSpan/2.0) - (m_dEqualBarWidth/2.0));
				ptXAxis.Y = m_ChartAxis.Origin.Y;
				if( GraphAlignment == Alignment.Vertical )
				{
					ptXAxis.X = m_ChartAxis.Origin.X;
					ptXAxis.Y = (float)(m_ChartAxis.Origin.Y - (m_iYAxisSpan/2.0) - (m_dEqualBarWidth/2.0));
				}

				//Get the height of the bar (y axis height).
				int iBarHeight = 0;
				int iBarWidth = 0;
				for(int loop=0; loop<iDataCount; loop++)
				{
					Color oBarColor = (Color)m_arrColors[loop];
					SolidBrush aDataBarBrush = new SolidBrush(oBarColor);
					GraphDataObject pslObj = (GraphDataObject) pslList[loop];
					if( pslObj != null )
					{
						iBarHeight = (int)(pslObj.Y * m_dBarHeightScale);
						iBarWidth = (int)m_dDrawBarWidth;
						if( GraphAlignment == Alignment.Vertical )
						{
							DrawBar(m_obGraphics, (int)ptXAxis.X, (int)ptXAxis.Y, iBarHeight, iBarWidth, 
								0.0, oBarColor);
							ptXAxis.X += iBarHeight;
						}
						else
						{
							ptXAxis.Y -= iBarHeight;
							DrawBar(m_obGraphics, (int)ptXAxis.X, (int)ptXAxis.Y, iBarWidth, iBarHeight, 
								0.0, oBarColor);
						}
					}
					aDataBarBrush.Dispose();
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
		/// This method overrides the calculation for the YMaxValue.
		/// For stack graghs the Y value for the Max is the sum of all the y axis values.
		/// </summary>
		/// <returns>Success or failure.</returns>
		/// <exception cref="Exception">Generic exception.</exception>
		protected override bool CalculateBarHeightScale()
		{
			ArrayList pslList = (ArrayList)m_obIslandList[0];
			if( (pslList == null) || (pslList.Count == 0) )
			{
				Trace.WriteLine("There is no data list present in the array.");
				return false;
			}
			m_dMaxYValue = 0;
			int iCount = pslList.Count;
			for(int j=0; j<iCount; j++)
			{
				GraphDataObject pslObj = (GraphDataObject) pslList[j];
				m_dMaxYValue += pslObj.Y;
			}
			m_iMaxYVal = ((int)((m_dMaxYValue/m_iYTickSpacing) + 0.5) + 1)*m_iYTickSpacing;
			if( GraphAlignment == Alignment.Vertical )
			{
				m_dBarHeightScale = (double)m_iXAxisSpan/(MaxYValue-MinYValue);
			}
			else
			{
				m_dBarHeightScale = (double)m_iYAxisSpan/(MaxYValue-MinYValue);
			}
			return true;
		}
	}
}
