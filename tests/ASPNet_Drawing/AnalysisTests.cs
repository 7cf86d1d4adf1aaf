/*
 * These tests build small DataTables, run a StatisticalFunction analysis on them, and read the
 * XmlDataDocument it returns. Each check looks for chartdataisland elements anywhere in the
 * output. It then compares an island's numeric attributes (ucl, cl, lcl) and each chartdata
 * point's x, y, legend and color against hand-worked values. The tests pass 0 as the constructor's
 * second argument with a single-column table and 1 with the two-column Named layout.
 */
using System;
using System.Data;
using System.Xml;
using ASPNet_Drawing;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
	// StatisticalFunction's analyses, their XML read the way the chart classes read it (x, y, legend, color, island attributes).
	public class AnalysisTests
	{
		private static DataTable Values(params double[] dValues)
		{
			// The table has one double column, and each argument becomes one row in order, so row
			// order is the order the analyses read.
			DataTable obTable = new DataTable();
			obTable.Columns.Add("v", typeof(double));
			foreach (double d in dValues)
				obTable.Rows.Add(d);
			return obTable;
		}

		// name column, then value column (the layout SPC_H, SPC_Pie, SPC_PL and SPC_Trend read: value at DataColumnCount, name before it)
		private static DataTable Named(params object[] obPairs)
		{
			DataTable obTable = new DataTable();
			obTable.Columns.Add("name", typeof(string));
			obTable.Columns.Add("v", typeof(double));
			// The loop steps two at a time, so an odd-length argument list throws on obPairs[i +
			// 1] rather than dropping the last name.
			for (int i = 0; i < obPairs.Length; i += 2)
				obTable.Rows.Add(obPairs[i], obPairs[i + 1]);
			return obTable;
		}

		private static XmlNodeList Islands(XmlDocument obDoc)
		{
			// The XPath "//" matches at any depth in document order, so index 0 is the first
			// island the analysis wrote.
			return obDoc.DocumentElement.SelectNodes("//chartdataisland");
		}

		private static double Attr(XmlNode obIsland, string sName)
		{
			return Convert.ToDouble(obIsland.Attributes[sName].InnerText);
		}

		private static void AssertPoints(XmlNode obIsland, double[] dX, double[] dY, string[] sLegends, int iDigits)
		{
			XmlNodeList obPoints = obIsland.SelectNodes("chartdata");
			// The count is checked before the loop, so extra or missing points fail here instead
			// of as an index error.
			Assert.Equal(dY.Length, obPoints.Count);
			for (int i = 0; i < dY.Length; i++)
			{
				// This xUnit overload rounds both values to iDigits decimals before comparing
				// them, so the expected values need only that many digits.
				Assert.Equal(dX[i], Convert.ToDouble(obPoints[i]["x"].InnerText), iDigits);
				Assert.Equal(dY[i], Convert.ToDouble(obPoints[i]["y"].InnerText), iDigits);
				// Passing null for sLegends skips the legend check for analyses whose points carry
				// no legend.
				if (sLegends != null)
					Assert.Equal(sLegends[i], obPoints[i]["x"].Attributes["legend"].Value);
			}
		}

		[Fact]
		public void XS_means_and_standard_deviations_with_A3_B3_B4_limits()
		{
			// subgroups of 2: (1,3) (2,4) (5,5): means 2,3,5; s = sqrt(2), sqrt(2), 0; S-bar = 0.943, X-bar = 3.333
			// n=2: A3 2.659, B3 0, B4 3.267 -> UCL 3.333 + 2.659*0.943 = 5.840, LCL 0.826; UCL_S 3.081, LCL_S 0
			XmlDataDocument obX, obS;
			Assert.True(new StatisticalFunction(Values(1, 3, 2, 4, 5, 5), 0).SPC_XS(2, 3, 3, 0, 0, out obX, out obS));
			XmlNode obIsland = Islands(obX)[0];
			Assert.Equal(5.840, Attr(obIsland, "ucl"), 3);
			Assert.Equal(3.333, Attr(obIsland, "cl"), 3);
			Assert.Equal(0.826, Attr(obIsland, "lcl"), 3);
			// x numbers the subgroups 1..3, and y is each subgroup's mean.
			AssertPoints(obIsland, new double[] { 1, 2, 3 }, new double[] { 2, 3, 5 }, null, 3);

			obIsland = Islands(obS)[0];
			Assert.Equal("标准偏差控制图的数据", obIsland.Attributes["title"].InnerText);
			Assert.Equal(3.081, Attr(obIsland, "ucl"), 3);
			Assert.Equal(0.943, Attr(obIsland, "cl"), 3);
			// B3 is 0 for n = 2, so the S chart's LCL is B3 * S-bar = 0.
			Assert.Equal(0, Attr(obIsland, "lcl"), 3);
			// sqrt(2) = 1.41421 rounds to 1.414 at three decimals.
			AssertPoints(obIsland, new double[] { 1, 2, 3 }, new double[] { 1.414, 1.414, 0 }, null, 3);
		}

		[Fact]
		public void P_per_sample_limits_and_NP_limits()
		{
			// sample size, nonconforming: (50,5) (100,10) (150,3); p-bar = 18/300 = 0.06, p(1-p) = 0.0564
			// UCL_i = 0.06 + 3*sqrt(0.0564/n_i): 0.160757, 0.131246, 0.118172;
			// LCL_i = 0.06 - the same: below 0 -> 0, 0, then 0.001828
			DataTable obTable = new DataTable();
			obTable.Columns.Add("n", typeof(int));
			obTable.Columns.Add("d", typeof(int));
			obTable.Rows.Add(50, 5);
			obTable.Rows.Add(100, 10);
			obTable.Rows.Add(150, 3);
			StatisticalFunction obFunction = new StatisticalFunction(obTable, 0);
			double[] dX = { 1, 2, 3 };

			XmlDataDocument obP;
			Assert.True(obFunction.SPC_P(out obP));
			XmlNodeList obIslands = Islands(obP);
			// The islands are, in order, the per-sample UCL line, the sample proportions and the
			// per-sample LCL line.
			Assert.Equal(3, obIslands.Count);
			AssertPoints(obIslands[0], dX, new double[] { 0.160757, 0.131246, 0.118172 }, null, 6);
			// The proportions are 5/50 = 0.1, 10/100 = 0.1 and 3/150 = 0.02. The CL is carried on
			// this island.
			AssertPoints(obIslands[1], dX, new double[] { 0.1, 0.1, 0.02 }, null, 6);
			AssertPoints(obIslands[2], dX, new double[] { 0, 0, 0.001828 }, null, 6);
			Assert.Equal(0.06, Attr(obIslands[1], "cl"), 6);

			// NP: CL = 18/3 = 6, UCL = 6 + 3*sqrt(6*0.94) = 13.124605, LCL below 0 -> 0
			XmlDataDocument obNP;
			Assert.True(obFunction.SPC_NP(out obNP));
			XmlNode obIsland = Islands(obNP)[0];
			Assert.Equal(6, Attr(obIsland, "cl"), 6);
			Assert.Equal(13.124605, Attr(obIsland, "ucl"), 6);
			Assert.Equal(0, Attr(obIsland, "lcl"), 6);
			// The NP chart plots the nonconforming counts themselves.
			AssertPoints(obIsland, dX, new double[] { 5, 10, 3 }, null, 6);
		}

		[Fact]
		public void Pie_percentages_Bar_class_counts_PL_descending()
		{
			StatisticalFunction obFunction = new StatisticalFunction(Named("A", 10, "B", 30, "C", 60), 1);
			double[] dX = { 1, 2, 3 };
			XmlDataDocument obPie, obPL, obBar;
			Assert.True(obFunction.SPC_Pie(out obPie));
			XmlNode obIsland = Islands(obPie)[0];
			// These values sum to 100, so each raw value and its percentage are the same number
			// here.
			AssertPoints(obIsland, dX, new double[] { 10, 30, 60 }, new string[] { "A", "B", "C" }, 6);
			Assert.Equal("Chocolate", obIsland.SelectSingleNode("chartdata/color").InnerText);

			Assert.True(obFunction.SPC_PL(out obPL));
			// The points are sorted by value from largest to smallest, and each legend stays with
			// its value.
			AssertPoints(Islands(obPL)[0], dX, new double[] { 60, 30, 10 }, new string[] { "C", "B", "A" }, 6);

			// 6 values -> 1 + round(3.32*log10 6 = 2.58) = 4 classes of width 1 from 1: [1,2] [2,3] [3,4] [4,5],
			// a value on a border counts in the lower class; the legend is the class's lower border, cl the maximum
			Assert.True(new StatisticalFunction(Values(1, 3, 2, 4, 5, 5), 0).SPC_Bar(out obBar));
			obIsland = Islands(obBar)[0];
			// With the lower-class rule, class [1,2] holds 1 and 2, [2,3] holds 3, [3,4] holds 4
			// and [4,5] holds 5 and 5, giving 2, 1, 1 and 2.
			AssertPoints(obIsland, new double[] { 1, 2, 3, 4 }, new double[] { 2, 1, 1, 2 }, new string[] { "1", "2", "3", "4" }, 6);
			Assert.Equal(5, Attr(obIsland, "cl"), 6);
		}

		[Fact]
		public void H_passes_values_and_GXNL_capability_and_islands()
		{
			XmlDataDocument obH;
			Assert.True(new StatisticalFunction(Named("A", 7.5, "B", 2), 1).SPC_H(out obH));
			XmlNode obIsland = Islands(obH)[0];
			AssertPoints(obIsland, new double[] { 1, 2 }, new double[] { 7.5, 2 }, new string[] { "A", "B" }, 6);
			Assert.Equal("YellowGreen", obIsland.SelectNodes("chartdata")[1]["color"].InnerText);

			// 1,3,2,4,5,5 with LSL 0, USL 6: mean 3.333, range 4, sigma = sqrt(13.333/6) = 1.490712,
			// Cp = 6/(6*1.490712) = 0.671, K = 0.333*2/6 = 0.111, Cpk = (1-K)*Cp = 0.596
			XmlDataDocument obDoc;
			string[] sParams;
			Assert.True(new StatisticalFunction(Values(1, 3, 2, 4, 5, 5), 0).GXNL_Analysis(6, 0, 3, out obDoc, out sParams));
			// The 5 and 1 equal the data's maximum and minimum.
			Assert.Equal(new string[] { "3.333", "4", "1.491", "5", "1", "0.671", "0.596", "6", "0", "0", "0", "0" }, sParams);

			XmlNodeList obIslands = Islands(obDoc);
			Assert.Equal(5, obIslands.Count);
			// normal curve: mean -3,-2,-1,-0.5,0,... sigma; peak = largest class share 2/6, the ends 1/3*e^-4.5
			XmlNodeList obCurve = obIslands[0].SelectNodes("chartdata");
			Assert.Equal(9, obCurve.Count);
			// The first curve point is at the mean minus 3 sigma: 3.333333 - 3 * 1.490712 =
			// -1.138803.
			Assert.Equal(-1.138803, Convert.ToDouble(obCurve[0]["x"].InnerText), 5);
			Assert.Equal(3.333333, Convert.ToDouble(obCurve[4]["x"].InnerText), 5);
			Assert.Equal(0.333333, Convert.ToDouble(obCurve[4]["y"].InnerText), 5);
			// The last point is the peak times e^-4.5: 0.333333 * 0.011109 = 0.003703.
			Assert.Equal(0.003703, Convert.ToDouble(obCurve[8]["y"].InnerText), 5);
			// The histogram island repeats the class tallies from the SPC_Bar case.
			AssertPoints(obIslands[1], new double[] { 1, 2, 3, 4 }, new double[] { 2, 1, 1, 2 }, null, 6);
			// upper limit, target (the mean), lower limit: one hidden point each at y 0
			AssertPoints(obIslands[2], new double[] { 6 }, new double[] { 0 }, new string[] { "上控制限" }, 5);
			AssertPoints(obIslands[3], new double[] { 3.333333 }, new double[] { 0 }, new string[] { "目标值" }, 5);
			AssertPoints(obIslands[4], new double[] { 0 }, new double[] { 0 }, new string[] { "下控制限" }, 5);
			Assert.Equal("0", obIslands[2].SelectSingleNode("chartdata/x").Attributes["visible"].Value);
		}

		[Fact]
		public void Trend_one_island_per_table_named_or_numbered()
		{
			XmlDataDocument obDoc;
			DataTable[] obTables = { Named("一月", 3, "二月", 4), Named("一月", 5, "二月", 1) };
			// The third argument gives the island titles in table order. A null entry falls back
			// to the numbered title checked below.
			Assert.True(new StatisticalFunction(obTables, 1, new string[] { "甲线", null }).SPC_Trend(out obDoc));
			XmlNodeList obIslands = Islands(obDoc);
			Assert.Equal(2, obIslands.Count);
			Assert.Equal("甲线", obIslands[0].Attributes["title"].InnerText);
			// The fallback title numbers the series from 1, so the second table becomes series 2.
			Assert.Equal("数据系列2", obIslands[1].Attributes["title"].InnerText);
			Assert.Equal("2", obIslands[1].Attributes["shape"].InnerText);
			string[] sLegends = { "一月", "二月" };
			AssertPoints(obIslands[0], new double[] { 1, 2 }, new double[] { 3, 4 }, sLegends, 6);
			AssertPoints(obIslands[1], new double[] { 1, 2 }, new double[] { 5, 1 }, sLegends, 6);
			Assert.Equal("YellowGreen", obIslands[1].SelectSingleNode("chartdata/color").InnerText);
		}
	}
}
