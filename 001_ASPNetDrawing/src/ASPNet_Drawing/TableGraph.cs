/*
 * Draws a ruled text table in the top-left corner of the inherited bitmap, using a style looked up
 * by table name in an XML document. A caller first sets TableGraphData, then calls DrawTable.
 * ProcessChartDataDrawTable reads the style attributes into the fields and builds a list of column
 * descriptions, and DrawTableData paints one header row of column titles followed by one row per
 * DataTable row. Failures are caught: lookup problems turn into null and a "No table style."
 * trace, while drawing problems are traced and reported as false.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml;

using System.Web;

using System.Data;

namespace ASPNet_Drawing
{
	/// <summary>
	/// 绘制表格
	/// </summary>
	public class TableGraph : Graph
	{
		/// <summary>
		/// This must be assigned through TableGraphData before DrawTable. If it is still null, the
		/// lookup throws, the exception is caught, and nothing is drawn.
		/// </summary>
		protected XmlDocument m_obTableGraphData;
		protected String m_TableGraphBgColor;     // 背景颜色
		protected float m_TableGraphRowHeigh;          // 行高, 以点为单位
		protected String m_TableGraphTextColor;   // 文本颜色
		protected float m_TableGraphTextSize;          // 文本字体大小, 以点为单位 
		protected String m_TableGraphFont;        // 文本字体类型

		protected float m_TableGraphLineWidth;         // 画线宽度, 以点为单位
		protected String m_TableGraphLineColor;  // 画线颜色

        /// <summary>
        /// This setter is write-only and keeps only the reference. Later changes to the document
        /// are seen by the next DrawTable.
        /// </summary>
        public XmlDocument TableGraphData
        {
            set { m_obTableGraphData = value; }
        }

		/// <summary>
		/// These defaults apply only until a style is found. The lookup overwrites all of them
		/// before any drawing happens.
		/// </summary>
		public TableGraph()
		{
			m_TableGraphBgColor = "White";
			m_TableGraphRowHeigh = 10;
			m_TableGraphTextColor = "Black";
			m_TableGraphTextSize = 10;
			m_TableGraphFont = "Arial";
			m_TableGraphLineWidth = 1;
			m_TableGraphLineColor = "Black";
		}


        /// <summary>
        /// 绘制表格
        /// </summary>
        /// <param name="tablename"></param>
        public void DrawTable(String tablename)
        {
            // With no DataTable, DrawTableData draws just the header row of column titles.
            ArrayList ais = ProcessChartDataDrawTable(tablename);
            DrawTableData(ais, null);
        }

        /// <summary>
        /// 绘制表格
        /// 传送数据源
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="m_dataTable"></param>
        public void DrawTable(String tablename,DataTable m_dataTable)
        {
            ArrayList ais = ProcessChartDataDrawTable(tablename);
            DrawTableData(ais, m_dataTable);
        }
        
        
        /// <summary>
        /// 绘制表格
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        private ArrayList ProcessChartDataDrawTable(String tablename)
        {

            try
            {

                String XmlPath;
                // Matches the first TableName element under any TableStyle whose Tablename
                // attribute equals tablename exactly.
                XmlPath = ("//TableStyle/TableName[@Tablename =\"" + tablename + "\"]");

                XmlElement rootTableGraph = m_obTableGraphData.DocumentElement;
                XmlNode objNodeOption = rootTableGraph.SelectSingleNode(XmlPath);

                // If no element matched, objNodeOption is null and this throws. The catch then
                // returns null, so DrawTableData traces "No table style." and draws nothing.
                m_TableGraphBgColor = objNodeOption.Attributes["BgColor"].Value;
                m_TableGraphRowHeigh = float.Parse(objNodeOption.Attributes["RowHeigh"].Value);

                m_TableGraphTextSize = float.Parse(objNodeOption.Attributes["TextSize"].Value);
                m_TableGraphTextColor = objNodeOption.Attributes["TextColor"].Value;
                m_TableGraphFont = objNodeOption.Attributes["Font"].Value;

                m_TableGraphLineWidth = float.Parse(objNodeOption.Attributes["LineWidth"].Value);
                m_TableGraphLineColor = objNodeOption.Attributes["LineColor"].Value;


                XmlNodeList columns = objNodeOption.SelectNodes("column");

                if (columns != null)
                {
                    int count = columns.Count;
                    ArrayList columnlist = new ArrayList(count);

                    // Each column needs ali, columnname, columntitle and width child elements. A
                    // missing element or an unparsable number throws, and the whole lookup returns
                    // null rather than a partial list.
                    for (int i = 0; i <= count - 1; i++)
                    {
                        XmlNode columnnode = columns[i];
                        if (columnnode != null)
                        {

                            GraphTableDataObject goGraphColumnDataObject = new GraphTableDataObject();

                            goGraphColumnDataObject.Ali = int.Parse(columnnode["ali"].InnerText);
                            goGraphColumnDataObject.ColumnName = columnnode["columnname"].InnerText;
                            goGraphColumnDataObject.ColumnTitle = columnnode["columntitle"].InnerText;
                            goGraphColumnDataObject.Width = float.Parse(columnnode["width"].InnerText);

                            columnlist.Add(goGraphColumnDataObject);
                        }
                    }
                    return columnlist;
                }
                else
                {

                    return null;
                }
            }
            catch (Exception e)
            {
                // The exception text is kept only in a local variable, so callers see a null
                // result with no reason attached.
                String temp = e.ToString();
                return null;
            }

        }

        /// <summary>
        /// 按表格样式在 m_obBitmap 的左上角画表格: 第一行为列标题, 其后每行为 obTable 的一行 (按列名取值);
        /// ali 0 左对齐, 1 居中, 2 右对齐. 还没有图时按 Width x Height 新建.
        /// </summary>
        protected bool DrawTableData(ArrayList columnlist, DataTable obTable)
        {
            if (columnlist == null)
            {
                System.Diagnostics.Trace.WriteLine("No table style.");
                return false;
            }
            try
            {
                // The bitmap is created on first use with the inherited width and height. If an
                // earlier drawing already made one, the table is drawn over it.
                if (m_obBitmap == null)
                {
                    m_obBitmap = new Bitmap(m_iWidth, m_iHeight);
                    m_obGraphics = Graphics.FromImage(m_obBitmap);
                }
                // The extra row is the header. For example, a table with 3 data rows gives iRows =
                // 4.
                int iRows = 1 + (obTable == null ? 0 : obTable.Rows.Count);
                // Starting half a line width in keeps the outer lines fully inside the bitmap.
                // With LineWidth 2, the origin is (1, 1).
                float fLeft = m_TableGraphLineWidth / 2, fTop = m_TableGraphLineWidth / 2, fWidth = 0;
                foreach (GraphTableDataObject column in columnlist)
                    fWidth += column.Width;
                // For example, a RowHeigh of 10 and 4 rows gives a height of 40.
                float fHeight = iRows * m_TableGraphRowHeigh;

                using (SolidBrush obBgBrush = new SolidBrush(ColorTranslator.FromHtml(m_TableGraphBgColor)))
                using (SolidBrush obTextBrush = new SolidBrush(ColorTranslator.FromHtml(m_TableGraphTextColor)))
                using (Pen obPen = new Pen(ColorTranslator.FromHtml(m_TableGraphLineColor), m_TableGraphLineWidth))
                using (Font obFont = new Font(m_TableGraphFont, m_TableGraphTextSize, GraphicsUnit.Pixel))
                using (StringFormat obFormat = new StringFormat())
                {
                    // Only the table rectangle is filled, so the rest of the bitmap keeps whatever
                    // it held.
                    m_obGraphics.FillRectangle(obBgBrush, fLeft, fTop, fWidth, fHeight);
                    obFormat.LineAlignment = StringAlignment.Center;
                    float x = fLeft;
                    foreach (GraphTableDataObject column in columnlist)
                    {
                        // The ali value is cast straight to StringAlignment, and LineAlignment
                        // (set above) centers each cell's text vertically.
                        obFormat.Alignment = (StringAlignment)column.Ali;
                        for (int i = 0; i < iRows; i++)
                        {
                            // Row 0 shows the column title, and row i shows obTable.Rows[i - 1].
                            // Convert.ToString turns DBNull into an empty string. A columnname the
                            // DataTable lacks throws and is caught below, after some cells may
                            // already be drawn.
                            String text = (i == 0) ? column.ColumnTitle : Convert.ToString(obTable.Rows[i - 1][column.ColumnName]);
                            RectangleF rect = new RectangleF(x, fTop + i * m_TableGraphRowHeigh, column.Width, m_TableGraphRowHeigh);
                            m_obGraphics.DrawString(text, obFont, obTextBrush, rect, obFormat);
                        }
                        // The left line of each column is drawn before x moves on. With LineWidth
                        // 1 and widths 50 and 80, the vertical lines fall at 0.5, 50.5 and, after
                        // the loop, 130.5.
                        m_obGraphics.DrawLine(obPen, x, fTop, x, fTop + fHeight);
                        x += column.Width;
                    }
                    m_obGraphics.DrawLine(obPen, x, fTop, x, fTop + fHeight);
                    // iRows + 1 horizontal lines close every row: 4 rows give 5 lines.
                    for (int i = 0; i <= iRows; i++)
                        m_obGraphics.DrawLine(obPen, fLeft, fTop + i * m_TableGraphRowHeigh, x, fTop + i * m_TableGraphRowHeigh);
                }
            }
            catch (Exception e)
            {
                // False can come after part of the table has been drawn. The bitmap is not
                // cleared.
                System.Diagnostics.Trace.WriteLine(e.Message);
                return false;
            }
            return true;
        }
	}
}
