/*
 * Describes one table column: the column name, the title shown for it, its width and an alignment
 * code. Each property is a plain get/set over a protected field.
 */
namespace ASPNet_Drawing
{
	/// <summary>
	/// 表格的一列: 列名, 列标题, 宽度, 对齐方式.
	/// </summary>
	public class GraphTableDataObject
	{
		protected string m_sColumnName;
		protected string m_sColumnTitle;
		protected float m_fWidth;
		protected int m_iAli;

		public string ColumnName
		{
			set { m_sColumnName = value; }
			get { return m_sColumnName; }
		}

		public string ColumnTitle
		{
			set { m_sColumnTitle = value; }
			get { return m_sColumnTitle; }
		}

		public float Width
		{
			set { m_fWidth = value; }
			get { return m_fWidth; }
		}

		public int Ali
		{
			set { m_iAli = value; }
			get { return m_iAli; }
		}
	}
}
