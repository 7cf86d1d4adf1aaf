using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Xml;
using ASPNet_Drawing;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
	// SPC chart classes drawn from XML data islands as the web start draws them (ChartHandler.DrawGraph),
	// with the colours of Setting.xml: limits #ff0000, centre line #008000, data line and dots #0000ff.
	public class SpcChartClassTests
	{
		private static string Point(int x, double y, string color)
		{
			return "<chartdata><x legend=\"" + x + "\" visible=\"1\">" + x + "</x><y>" + y + "</y><color>" + color + "</color></chartdata>";
		}

		private static string Island(string title, double ucl, double cl, double lcl, string color, params double[] y)
		{
			string text = "<chartdataisland title=\"" + title + "\" shape=\"2\" size=\"6\" ucl=\"" + ucl + "\" cl=\"" + cl + "\" lcl=\"" + lcl + "\">";
			for (int i = 0; i < y.Length; i++)
				text += Point(i + 1, y[i], color);
			return text + "</chartdataisland>";
		}

		private static Bitmap Draw(string name, params string[] islands)
		{
			Bitmap bitmap = ChartHandler.DrawGraph(name, "<chart>" + string.Join("", islands) + "</chart>");
			Assert.NotNull(bitmap);
			return bitmap;
		}

		private static void Near(double expected, double actual, double tolerance)
		{
			Assert.InRange(actual, expected - tolerance, expected + tolerance);
		}

		private static bool Red(Color c) { return c.R > 150 && c.G < c.R - 80 && c.B < c.R - 80; }
		private static bool Green(Color c) { return c.G > 100 && c.R < c.G - 50 && c.B < c.G - 50; }
		private static bool Blue(Color c) { return c.B > 150 && c.R < c.B - 80 && c.G < c.B - 80; }

		// centres of the bands of rows holding at least iMin pixels that match (horizontal lines), top to bottom
		private static List<double> Lines(Bitmap bitmap, Func<Color, bool> match, int iMin)
		{
			List<double> lines = new List<double>();
			int iFirst = -1;
			for (int y = 0; y <= bitmap.Height; y++)
			{
				int iCount = 0;
				for (int x = 0; y < bitmap.Height && x < bitmap.Width; x++)
					if (match(bitmap.GetPixel(x, y))) iCount++;
				if (iCount >= iMin && iFirst < 0) iFirst = y;
				if (iCount < iMin && iFirst >= 0)
				{
					lines.Add((iFirst + y - 1) / 2.0);
					iFirst = -1;
				}
			}
			return lines;
		}

		// pixels that match inside a rectangle
		private static int Count(Bitmap bitmap, Func<Color, bool> match, int x0, int y0, int x1, int y1)
		{
			int iCount = 0;
			for (int x = Math.Max(0, x0); x < Math.Min(x1, bitmap.Width); x++)
				for (int y = Math.Max(0, y0); y < Math.Min(y1, bitmap.Height); y++)
					if (match(bitmap.GetPixel(x, y))) iCount++;
			return iCount;
		}

		[Fact]
		public void XS_NP_and_XZ_lines_at_their_values_and_a_point_beyond_UCL_red()
		{
			// UCL 6, CL 5, LCL 4: the red limits one CL-to-UCL step either side of the green CL; the point at 7
			// (two steps above CL) is red, so red pixels lie above the UCL line
			foreach (string name in new string[] { "Spc_XS_Graph2D", "Spc_NP_Graph2D" })
			{
				Bitmap bitmap = Draw(name, Island("均值控制图", 6, 5, 4, "Red", 5, 5.5, 4.5, 7));
				List<double> red = Lines(bitmap, Red, 300);
				List<double> green = Lines(bitmap, Green, 300);
				Assert.Equal(2, red.Count);
				Assert.Single(green);
				double step = green[0] - red[0];
				Assert.True(step > 40, name);
				Near(step, red[1] - green[0], 1.5);
				Assert.True(Count(bitmap, Red, 0, (int)(red[0] - 1.5 * step), bitmap.Width, (int)red[0] - 3) > 20, name);
			}

			// XZ: one blue level per point, placed by value: top to bottom 7, 5, 4 (two steps, then one)
			List<double> levels = Lines(Draw("Spc_XZ_Graph2D", Island("XZ", 8, 5, 3, "Red", 4, 5, 7)), Blue, 60);
			Assert.Equal(3, levels.Count);
			Near(levels[1] - levels[0], 2 * (levels[2] - levels[1]), 2);
		}

		[Fact]
		public void P_limits_step_per_sample_and_the_last_sample_has_its_dot()
		{
			// UCL 0.16 (sample 1), 0.12 (samples 2-4); p 0.1 0.05 0.08 0.2; LCL 0; CL 0.06 (the data island's)
			Bitmap bitmap = Draw("Spc_P_Graph2D",
				Island("UCL", 0, 0.06, 0, "Blue", 0.16, 0.12, 0.12, 0.12),
				Island("不合格品率", 0, 0.06, 0, "Red", 0.1, 0.05, 0.08, 0.2),
				Island("LCL", 0, 0.06, 0, "Blue", 0, 0, 0, 0));
			List<double> red = Lines(bitmap, Red, 100);
			List<double> green = Lines(bitmap, Green, 300);
			Assert.Equal(3, red.Count);
			Assert.Single(green);
			// rows 0.16, 0.12, 0: 0.04 is a third of 0.12; CL 0.06 halfway between 0.12 and 0
			Near((red[2] - red[1]) / 3, red[1] - red[0], 1.5);
			Near((red[1] + red[2]) / 2, green[0], 1.5);
			// the last sample (0.2 > 0.12) is a red dot above the top UCL step
			Assert.True(Count(bitmap, Red, 0, 0, bitmap.Width, (int)red[0] - 3) > 20);
		}

		[Fact]
		public void Bar_heights_by_value_each_in_its_colour()
		{
			// histogram classes 4, 2, 1, 3 high: each bar's colour reaches down to the axis, its height in proportion
			string[] colors = { "Orange", "Purple", "Teal", "Olive" };
			double[] values = { 4, 2, 1, 3 };
			string island = "<chartdataisland title=\"直方图\" shape=\"1\" size=\"12\" ucl=\"0\" cl=\"5\" lcl=\"0\">";
			for (int i = 0; i < 4; i++)
				island += Point(i + 1, values[i], colors[i]);
			Bitmap bitmap = Draw("Spc_Bar_Graph2D", island + "</chartdataisland>");

			double[] heights = new double[4];
			int[] columns = new int[4];
			for (int i = 0; i < 4; i++)
			{
				int argb = Color.FromName(colors[i]).ToArgb();
				int top = -1, bottom = -1;
				for (int x = 0; x < bitmap.Width - 100 && top < 0; x++)	// right of the plot: the legend
					for (int y = 0; y < bitmap.Height; y++)
						if (bitmap.GetPixel(x, y).ToArgb() == argb)
						{
							if (top < 0) { top = y; columns[i] = x; }
							bottom = y;
						}
				Assert.True(top >= 0, colors[i]);
				heights[i] = bottom - top;
			}
			Assert.True(columns[0] < columns[1] && columns[1] < columns[2] && columns[2] < columns[3]);
			for (int i = 1; i < 4; i++)
				Near(values[i] / 4, heights[i] / heights[0], 0.03);
		}

		[Fact]
		public void Pie_from_SPC_Pie_slices_by_share_and_legend_beside_the_pie()
		{
			// 10, 30, 60 -> 10%, 30%, 60% of the disc in the colours SPC_Pie gives (Chocolate, YellowGreen, Olive)
			DataTable table = new DataTable();
			table.Columns.Add("name", typeof(string));
			table.Columns.Add("v", typeof(double));
			table.Rows.Add("划伤", 10);
			table.Rows.Add("气孔", 30);
			table.Rows.Add("裂纹", 60);
			XmlDataDocument document;
			Assert.True(new StatisticalFunction(table, 1).SPC_Pie(out document));
			XmlNodeList colors = document.SelectNodes("//chartdata/color");
			// alone, and before a second island: the first island is the pie drawn
			string second = "<chartdataisland title=\"u\" shape=\"3\" size=\"12\"><chartdata><x legend=\"L\" visible=\"1\">1</x><y>100</y><color>Lime</color></chartdata></chartdataisland>";
			foreach (string xml in new string[] { document.OuterXml, document.OuterXml.Replace("</chartdataisland>", "</chartdataisland>" + second) })
			{
				Bitmap bitmap = ChartHandler.DrawGraph("Spc_Pie_Graph2D", xml);
				int[] counts = new int[3];
				for (int i = 0; i < 3; i++)
				{
					int argb = Color.FromName(colors[i].InnerText).ToArgb();
					counts[i] = Count(bitmap, c => c.ToArgb() == argb, 0, 0, bitmap.Width, bitmap.Height);
					// the legend box is not in the top left corner but right of the pie
					Assert.Equal(0, Count(bitmap, c => c.ToArgb() == argb, 0, 0, 60, 60));
					Assert.True(Count(bitmap, c => c.ToArgb() == argb, bitmap.Width - 80, 0, bitmap.Width, bitmap.Height) > 50);
				}
				Near(3.0, (double)counts[1] / counts[0], 0.3);
				Near(2.0, (double)counts[2] / counts[1], 0.2);
			}
		}

		[Fact]
		public void GXNL_and_PL_analyses_drawn_by_their_chart_classes()
		{
			// GXNL_Analysis: class counts 2, 1, 1, 2 (1,3,2,4,5,5) on the right axis, the bars inside the plot,
			// the 2-high bars twice the 1-high ones
			DataTable values = new DataTable();
			values.Columns.Add("v", typeof(double));
			foreach (double d in new double[] { 1, 3, 2, 4, 5, 5 })
				values.Rows.Add(d);
			XmlDataDocument document;
			string[] parameters;
			Assert.True(new StatisticalFunction(values, 0).GXNL_Analysis(6, 0, 3, out document, out parameters));
			Bitmap bitmap = ChartHandler.DrawGraph("Spc_GXNL_Graph2D", document.OuterXml);
			int bar = ColorTranslator.FromHtml("#4682b4").ToArgb();
			List<int> tops = new List<int>();
			int bottom = 0;
			for (int x = 0; x < bitmap.Width; x++)
			{
				int top = -1;
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).ToArgb() == bar)
					{
						if (top < 0) top = y;
						bottom = Math.Max(bottom, y);
					}
				if (top >= 0) tops.Add(top);
			}
			tops.Sort();
			Assert.True(tops[0] > 20);	// below the axis titles, not from the picture's top edge
			Near(2.0, (bottom - tops[0]) / (double)(bottom - tops[tops.Count - 1]), 0.15);

			// SPC_PL: the cumulative line ends (the total, 100%) where the right axis' 100% tick falls, four 25% steps up
			DataTable named = new DataTable();
			named.Columns.Add("name", typeof(string));
			named.Columns.Add("v", typeof(double));
			named.Rows.Add("A", 20);
			named.Rows.Add("B", 50);
			named.Rows.Add("C", 30);
			Assert.True(new StatisticalFunction(named, 1).SPC_PL(out document));
			bitmap = ChartHandler.DrawGraph("Spc_PL_Graph2D", document.OuterXml);
			// the right axis: the rightmost column dark over half the height; its ticks (0%, 25%, ...) reach 3 px right of it
			int axis = 0;
			for (int x = 0; x < bitmap.Width; x++)
				if (Count(bitmap, c => c.GetBrightness() < 0.3, x, 0, x + 1, bitmap.Height) > bitmap.Height / 2) axis = x;
			int bottom0 = bitmap.Height / 2;
			while (bitmap.GetPixel(axis, bottom0 + 1).GetBrightness() < 0.3)
				bottom0++;
			List<int> ticks = new List<int>();	// the lowest row of each tick, 0% first
			for (int y = bottom0 + 1; y > 0; y--)
			{
				Color c = bitmap.GetPixel(axis + 2, y);
				if (c.GetBrightness() < 0.7 && !Blue(c) && !Red(c) && bitmap.GetPixel(axis + 2, y + 1).GetBrightness() >= 0.7)
					ticks.Add(y);
			}
			double hundred = ticks[0] - 4 * (ticks[0] - ticks[1]);
			int dotTop = -1, dotBottom = -1;
			for (int y = 0; y < bitmap.Height / 2; y++)	// above the bars, whose outline is blue too
				if (Blue(bitmap.GetPixel(axis - 1, y)))
				{
					if (dotTop < 0) dotTop = y;
					dotBottom = y;
				}
			Assert.True(dotTop > 0);
			Near(hundred, (dotTop + dotBottom) / 2.0, 3);
		}
	}
}
