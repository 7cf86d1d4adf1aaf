/*
 * Checks the XML built by StatisticalFunction.SPC_XR and ChangeTableToXML by reading it back with
 * XPath. Each data table becomes one chartdataisland whose attributes are title, shape, size, ucl,
 * cl and lcl. Each row becomes a chartdata with x (carrying legend and visible), y and color. It
 * also checks the defaults filled in for missing values and how island rows are paired with data
 * tables.
 */
using System;
using System.Data;
using System.Xml;
using ASPNet_Drawing;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
	// ChangeTableToXML's XML read back the way the chart classes' ProcessChartData read it.
	public class ChartXmlTests
	{
		[Fact]
		public void XR_data_from_StatisticalFunction_reads_as_the_charts_read_it()
		{
			// subgroups of 2: (1,3) (2,4) (5,5) -> means 2,3,5; ranges 2,2,0
			// Xbar = 10/3 = 3.333, Rbar = 4/3 = 1.333, A2(n=2) = 1.88
			// UCL = 3.333 + 1.88*1.333 = 5.839, LCL = 3.333 - 2.506 = 0.827
			DataTable obData = new DataTable();
			obData.Columns.Add("v", typeof(double));
			foreach (double d in new double[] { 1, 3, 2, 4, 5, 5 })
				obData.Rows.Add(d);
			XmlDataDocument obX, obR;
			// Only the X-chart document is checked; obR is not used.
			Assert.True(new StatisticalFunction(obData, 0).SPC_XR(2, 3, 3, 0, 0, out obX, out obR));

			XmlNodeList obIslands = obX.DocumentElement.SelectNodes("//chartdataisland");
			Assert.Equal(1, obIslands.Count);
			XmlNode obIsland = obIslands[0];
			Assert.Equal("均值控制图的数据", obIsland.Attributes["title"].InnerText);
			Assert.Equal(3, int.Parse(obIsland.Attributes["shape"].InnerText));
			Assert.Equal(12f, float.Parse(obIsland.Attributes["size"].InnerText));
			// The limits are checked at three decimals, e.g. UCL 3.333 + 1.88 * 1.333 = 5.839.
			Assert.Equal(5.839f, float.Parse(obIsland.Attributes["ucl"].InnerText));
			Assert.Equal(3.333f, float.Parse(obIsland.Attributes["cl"].InnerText));
			Assert.Equal(0.827f, float.Parse(obIsland.Attributes["lcl"].InnerText));

			XmlNodeList obPoints = obIsland.SelectNodes("chartdata");
			double[] dMeans = { 2, 3, 5 };
			Assert.Equal(3, obPoints.Count);
			for (int i = 0; i < 3; i++)
			{
				// x is the one-based subgroup number, and its legend is the same number as text.
				Assert.Equal(i + 1, Convert.ToDouble(obPoints[i]["x"].InnerText));
				Assert.Equal(dMeans[i], Convert.ToDouble(obPoints[i]["y"].InnerText));
				Assert.Equal("Red", obPoints[i]["color"].InnerText);
				Assert.Equal((i + 1).ToString(), obPoints[i]["x"].Attributes["legend"].Value);
				Assert.Equal(1, Convert.ToInt32(obPoints[i]["x"].Attributes["visible"].Value));
			}
		}

		[Fact]
		public void Defaults_and_island_table_pairing()
		{
			ChangeTableToXML obChange = new ChangeTableToXML();
			DataTable obTable = obChange.CreateChartdataDataTable();
			DataRow obRow = obTable.NewRow();
			// This row leaves legend and visible empty, so the checks below see the defaults:
			// legend taken from x_Text and visible "1".
			obRow["x_Text"] = 1; obRow["y"] = 7; obRow["color"] = "Red";
			obTable.Rows.Add(obRow);
			obRow = obTable.NewRow();
			obRow["x_Text"] = 2; obRow["y"] = 8; obRow["color"] = "Red"; obRow["legend"] = "上控制限"; obRow["visible"] = "0";
			obTable.Rows.Add(obRow);

			// one table alone (OnePicture_Drawing): one island whose attributes all parse, every x has legend and visible
			XmlNode obIsland = obChange.ChangeDateTableToXML(obTable).DocumentElement.SelectSingleNode("//chartdataisland");
			Assert.Equal("", obIsland.Attributes["title"].InnerText);
			foreach (string sName in new string[] { "shape", "size", "ucl", "cl", "lcl" })
				Single.Parse(obIsland.Attributes[sName].InnerText);
			XmlNodeList obPoints = obIsland.SelectNodes("chartdata");
			Assert.Equal("1", obPoints[0]["x"].Attributes["legend"].Value);
			Assert.Equal("1", obPoints[0]["x"].Attributes["visible"].Value);
			Assert.Equal("上控制限", obPoints[1]["x"].Attributes["legend"].Value);
			Assert.Equal("0", obPoints[1]["x"].Attributes["visible"].Value);

			// island row i takes table i; a longer, partly empty table array (as BarCpk passes) adds nothing
			DataTable obIslands = obChange.CreateChartdataislandDataTable();
			// Positional values: title, shape and size.
			obIslands.Rows.Add("直方图", "1", "12");
			obIslands.Rows.Add("频数直方图", "1", "12");
			DataTable obSecond = obChange.CreateChartdataDataTable();
			// Positional values; the checks below show the first is written as x, the fourth as y
			// and the fifth as color.
			obSecond.Rows.Add("5", null, null, "9", "Yellow");
			// Two island rows with four table slots: only tables 0 and 1 produce islands, and the
			// null slots produce none.
			XmlNodeList obNodes = obChange.ChangeDateTableToXML(obIslands, new DataTable[] { obTable, obSecond, null, null })
				.DocumentElement.SelectNodes("//chartdataisland");
			Assert.Equal(2, obNodes.Count);
			Assert.Equal(2, obNodes[0].SelectNodes("chartdata").Count);
			Assert.Equal("频数直方图", obNodes[1].Attributes["title"].InnerText);
			Assert.Equal("9", obNodes[1].SelectSingleNode("chartdata/y").InnerText);
			Assert.Equal("5", obNodes[1].SelectSingleNode("chartdata/x").InnerText);
		}
	}
}
