/*
 * Holds one parsed chart point: its X and Y values, legend text, colour text and a visibility flag
 * that Graph.DrawData checks.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ASPNet_Drawing
{
		/// <summary>
		/// Summary description for GraphDataObject.
		/// </summary>
	public class GraphDataObject
	{
		protected string m_sLegend;
		protected string m_sColor;
		protected int m_iVisible;
		protected double m_dX;
		protected double m_dY;

		public double X
		{
			set
			{
				m_dX = value;	
			}

			get
			{
				return m_dX;
			}
		}

		public double Y
		{
			set
			{
				m_dY = value;
			}
			get
			{
				return m_dY;
			}
		}

		/// <summary>
		/// Graph.DrawData draws a point only when this is exactly 1; base parsing fills in 1 when
		/// the attribute is absent.
		/// </summary>
		public int Visible
		{
			set
			{
				m_iVisible = value;
			}
			get
			{
				return m_iVisible;
			}
		}

		public string Legend
		{
			set
			{
				m_sLegend = value;
			}
			get
			{
				return m_sLegend;
			}
		}

		public string Color
		{
			set
			{
				m_sColor = value;
			}
			get
			{
				return m_sColor;
			}
		}
	}
}
