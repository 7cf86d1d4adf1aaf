using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace ASPNet_Drawing
{
	// xaxis label 및 tickerText 관련
	public enum Alignment
	{
		Vertical, Horizontal
	}

	public enum TextDirectionType
	{
		Horizontal, Diagonal
	}

	// 관리도에서 필요
	public enum QuadrantType
	{
		Quad1 = 1, Quad2 = 2, Quad3 = 3, Quad4 = 4, Quad12 = 12, Quad23 = 23, Quad34 = 34, Quad14 = 14, Quad1234 = 1234
	}

	public class ChartAxis
	{
		private Point m_Origin;
		private Point m_X1_Point;
		private Point m_X2_Point;
		private Point m_Y1_Point;
		private Point m_Y2_Point;

		public Point Origin
		{
			get { return m_Origin; }
			set { m_Origin = value; }
		}

		public Point X1
		{
			get { return m_X1_Point; }
			set { m_X1_Point = value; }
		}

		public Point X2
		{
			get { return m_X2_Point; }
			set { m_X2_Point = value; }
		}

		public Point Y1
		{
			get { return m_Y1_Point; }
			set { m_Y1_Point = value; }
		}

		public Point Y2
		{
			get { return m_Y2_Point; }
			set { m_Y2_Point = value; }
		}
	}
}
