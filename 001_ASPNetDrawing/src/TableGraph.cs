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
		protected XmlDocument m_obTableGraphData;
		protected String m_TableGraphBgColor;     // 背景颜色
		protected float m_TableGraphRowHeigh;          // 行高, 以点为单位
		protected String m_TableGraphTextColor;   // 文本颜色
		protected float m_TableGraphTextSize;          // 文本字体大小, 以点为单位 
		protected String m_TableGraphFont;        // 文本字体类型

		protected float m_TableGraphLineWidth;         // 画线宽度, 以点为单位
		protected String m_TableGraphLineColor;  // 画线颜色

        public XmlDocument TableGraphData
        {
            set { m_obTableGraphData = value; }
        }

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
            ArrayList ais = ProcessChartDataDrawTable(tablename);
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
                XmlPath = ("//TableStyle/TableName[@Tablename =\"" + tablename + "\"]");

                XmlElement rootTableGraph = m_obTableGraphData.DocumentElement;
                XmlNode objNodeOption = rootTableGraph.SelectSingleNode(XmlPath);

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

                    for (int i = 0; i <= count - 1; i++)
                    {
                        XmlNode columnnode = columns[i];
                        if (columnnode != null)
                        {

                            GraphTableDataObject goGraphColumnDataObject = new GraphTableDataObject();

                            goGraphColumnDataObject.Ali = int.Parse(columnnode["ali"].InnerText);
                            goGraphColumnDataObject.ColumnName = columnnode["columnname"].InnerText;
                            goGraphColumnDataObject.ColumnName = columnnode["columntitle"].InnerText;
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
                String temp = e.ToString();
                return null;
            }

        }
	}
}
