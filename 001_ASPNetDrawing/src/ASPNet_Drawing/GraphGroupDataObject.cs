/*
 * Stores one island's title, the shape code and size of its point markers, and its UCL, CL and LCL
 * values. Each property reads or writes its protected field without checks.
 */
namespace ASPNet_Drawing
{
	/// <summary>
	/// 一个数据岛的属性: 标题, 数据点形状及大小, 控制限 (UCL, CL, LCL).
	/// </summary>
	public class GraphGroupDataObject
	{
		protected string m_sTitle;
		protected int m_iShape;
		protected float m_fSize;
		protected float m_fUcl;
		protected float m_fCl;
		protected float m_fLcl;

		public string Title
		{
			set { m_sTitle = value; }
			get { return m_sTitle; }
		}

		public int Shape
		{
			set { m_iShape = value; }
			get { return m_iShape; }
		}

		public float Size
		{
			set { m_fSize = value; }
			get { return m_fSize; }
		}

		public float Ucl
		{
			set { m_fUcl = value; }
			get { return m_fUcl; }
		}

		public float Cl
		{
			set { m_fCl = value; }
			get { return m_fCl; }
		}

		public float Lcl
		{
			set { m_fLcl = value; }
			get { return m_fLcl; }
		}
	}
}
