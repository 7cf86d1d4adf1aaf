/*
 * Turns caller-built DataTables into the XML data-island document that the chart classes read. A
 * caller gets empty tables from the two Create methods and fills one title row per island and one
 * data table per island. It then calls ChangeDateTableToXML, which pairs row i of the title table
 * with data table i. Each title row becomes a chartdataisland row with defaults filled in. Each
 * data row becomes a chartdata row tied to that island plus an x row tied to the chartdata. The
 * filled XmlSchemaDataSet is serialized with GetXml and loaded into a new XmlDataDocument.
 */
using System;
using System.Data;
using System.Xml;

namespace ASPNet_Drawing
{
	/// <summary>
	/// 把图表的数据表转换成各图表类读的XML数据岛:
	/// chartdatalist/chartdataisland(title shape size ucl cl lcl)/chartdata(x(legend visible) y color)
	/// </summary>
	public class ChangeTableToXML
	{
		public ChangeTableToXML()
		{
		}

		/// <summary>
		/// 产生一个数据表(一个数据岛的数据点): x_Text, legend, visible, y, color
		/// </summary>
		public DataTable CreateChartdataDataTable()
		{
			// A caller's data table must carry these same columns, because the conversion reads
			// x_Text, legend, visible, y and color from every row by name.
			DataTable obTable = new DataTable(XmlSchemaDataSet.chartdata_TABLE);
			obTable.Columns.Add(XmlSchemaDataSet.x_Text_FIELD, typeof(string));
			obTable.Columns.Add(XmlSchemaDataSet.legend_FIELD, typeof(string));
			obTable.Columns.Add(XmlSchemaDataSet.visible_FIELD, typeof(string));
			obTable.Columns.Add(XmlSchemaDataSet.y_FIELD, typeof(string));
			obTable.Columns.Add(XmlSchemaDataSet.color_FIELD, typeof(string));
			return obTable;
		}

		/// <summary>
		/// 产生一个标题表(每行一个数据岛): title, shape, size, ucl, cl, lcl
		/// </summary>
		public DataTable CreateChartdataislandDataTable()
		{
			// All columns are strings, and any that are left null get defaults during conversion:
			// title "", shape "3", size "12" and each control limit "0".
			DataTable obTable = new DataTable(XmlSchemaDataSet.chartdataisland_TABLE);
			obTable.Columns.Add(XmlSchemaDataSet.title_FIELD, typeof(string));
			obTable.Columns.Add(XmlSchemaDataSet.shape_FIELD, typeof(string));
			obTable.Columns.Add(XmlSchemaDataSet.size_FIELD, typeof(string));
			obTable.Columns.Add(XmlSchemaDataSet.ucl_FIELD, typeof(string));
			obTable.Columns.Add(XmlSchemaDataSet.cl_FIELD, typeof(string));
			obTable.Columns.Add(XmlSchemaDataSet.lcl_FIELD, typeof(string));
			return obTable;
		}

		/// <summary>
		/// 一个数据表生成只有一个数据岛的XML,数据岛没有标题和控制限
		/// </summary>
		public XmlDataDocument ChangeDateTableToXML(DataTable InDataTable)
		{
			// A single row with every cell null makes each island attribute fall back to its
			// default, so the data appears as one untitled island with all control limits at 0.
			DataTable obIslandTable = CreateChartdataislandDataTable();
			obIslandTable.Rows.Add(obIslandTable.NewRow());
			return ChangeDateTableToXML(obIslandTable, new DataTable[] { InDataTable });
		}

		/// <summary>
		/// 标题表的第i行和第i个数据表生成第i个数据岛
		/// </summary>
		public XmlDataDocument ChangeDateTableToXML(DataTable InIslandTable, DataTable[] InDataTables)
		{
			XmlSchemaDataSet obDataSet = new XmlSchemaDataSet();
			DataTable obIslands = obDataSet.Tables[XmlSchemaDataSet.chartdataisland_TABLE];
			DataTable obChartdatas = obDataSet.Tables[XmlSchemaDataSet.chartdata_TABLE];
			DataTable obXs = obDataSet.Tables[XmlSchemaDataSet.x_TABLE];

			// The title rows decide how many islands there are. A title row with no matching table
			// still makes an island without points; the table is missing when the array is null,
			// too short or has a null entry. Data tables past the last title row are ignored.
			for (int i = 0; i < InIslandTable.Rows.Count; i++)
			{
				DataRow obSource = InIslandTable.Rows[i];
				DataRow obIsland = obIslands.NewRow();
				// 各图表类都读这些属性,调用者没有给的写默认值
				obIsland[XmlSchemaDataSet.title_FIELD] = GetText(obSource, XmlSchemaDataSet.title_FIELD, "");
				obIsland[XmlSchemaDataSet.shape_FIELD] = GetText(obSource, XmlSchemaDataSet.shape_FIELD, "3");
				obIsland[XmlSchemaDataSet.size_FIELD] = GetText(obSource, XmlSchemaDataSet.size_FIELD, "12");
				obIsland[XmlSchemaDataSet.ucl_FIELD] = GetText(obSource, XmlSchemaDataSet.ucl_FIELD, "0");
				obIsland[XmlSchemaDataSet.cl_FIELD] = GetText(obSource, XmlSchemaDataSet.cl_FIELD, "0");
				obIsland[XmlSchemaDataSet.lcl_FIELD] = GetText(obSource, XmlSchemaDataSet.lcl_FIELD, "0");
				obIslands.Rows.Add(obIsland);

				if (InDataTables == null || i >= InDataTables.Length || InDataTables[i] == null)
				{
					continue;
				}
				foreach (DataRow obData in InDataTables[i].Rows)
				{
					DataRow obChartdata = obChartdatas.NewRow();
					obChartdata[XmlSchemaDataSet.y_FIELD] = obData[XmlSchemaDataSet.y_FIELD];
					obChartdata[XmlSchemaDataSet.color_FIELD] = obData[XmlSchemaDataSet.color_FIELD];
					// SetParentRow ties the point to the island row it was read with, through the
					// data set's relation, so points stay grouped by island.
					obChartdata.SetParentRow(obIsland);
					obChartdatas.Rows.Add(obChartdata);

					// 每个x都带legend和visible(没给时为x的文字和1,即显示)
					DataRow obX = obXs.NewRow();
					obX[XmlSchemaDataSet.x_Text_FIELD] = obData[XmlSchemaDataSet.x_Text_FIELD];
					obX[XmlSchemaDataSet.legend_FIELD] = GetText(obData, XmlSchemaDataSet.legend_FIELD, obData[XmlSchemaDataSet.x_Text_FIELD].ToString());
					obX[XmlSchemaDataSet.visible_FIELD] = GetText(obData, XmlSchemaDataSet.visible_FIELD, "1");
					obX.SetParentRow(obChartdata);
					obXs.Rows.Add(obX);
				}
			}

			// The document is loaded from the data set's XML text, so later changes to the
			// returned document do not touch obDataSet.
			XmlDataDocument obDocument = new XmlDataDocument();
			obDocument.LoadXml(obDataSet.GetXml());
			return obDocument;
		}

		/// <summary>
		/// Returns sDefault only when the cell is DBNull; an empty string is not null, so it is
		/// kept as is. The column must exist in the row's table, or IsNull throws.
		/// </summary>
		private static string GetText(DataRow obRow, string sColumn, string sDefault)
		{
			if (obRow.IsNull(sColumn))
			{
				return sDefault;
			}
			return obRow[sColumn].ToString();
		}
	}
}
