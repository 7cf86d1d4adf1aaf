using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Web;
using ASPNet_Drawing;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
    // The SPC chart jobs as the web start runs them: ChartHandler.DrawChart with the query of a GET.
    // Setting.xml: 800 x 500 charts, data points in #0000ff, UCL/LCL #ff0000, CL #008000; out-of-limit points red.
    public class ChartHandlerTests
    {
        // 5 subgroups of 5; subgroup 4 (mean 11.28) lies above the X chart's UCL.
        private const string X = "10.1,10.3,9.8,10.0,10.2,9.9,10.4,10.1,9.7,10.0,10.2,10.1,9.9,10.0,10.3,11.5,11.2,11.4,11.0,11.3,10.0,9.8,10.1,10.2,9.9";
        /// <summary>
        /// The exact Setting.xml colours; Is compares a pixel with these, alpha included.
        /// </summary>
        private static readonly Color Red = Color.FromArgb(255, 0, 0), Green = Color.FromArgb(0, 128, 0), Blue = Color.FromArgb(0, 0, 255);

        /// <summary>
        /// Copies the bitmap once, so the many per-pixel lookups below avoid GetPixel.
        /// </summary>
        private class Pixels
        {
            public int Width, Height;
            private int[] m_Argb;

            public Pixels(Bitmap bitmap)
            {
                Width = bitmap.Width;
                Height = bitmap.Height;
                m_Argb = new int[Width * Height];
                // LockBits in Format32bppArgb gives one int per pixel; rows are copied one by one
                // at Stride, so index y * Width + x holds whatever the row padding.
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < Height; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, m_Argb, y * Width, Width);
                bitmap.UnlockBits(data);
            }

            public bool Is(int x, int y, Color color)
            {
                return m_Argb[y * Width + x] == color.ToArgb();
            }

            // antialiased lines: the colour's strongest channel stands out by more than 40
            private bool Like(int x, int y, Color color)
            {
                Color p = Color.FromArgb(m_Argb[y * Width + x]);
                int[] have = { p.R, p.G, p.B }, want = { color.R, color.G, color.B };
                // Index of the colour's largest channel: Red 0, Green 1, Blue 2. For Green
                // (0,128,0), a pixel (60,120,60) matches because 120 - 60 > 40.
                int main = Array.IndexOf(want, want.Max());
                return have[main] - Math.Max(have[(main + 1) % 3], have[(main + 2) % 3]) > 40;
            }

            // rows (or columns) of [from, to) in which at least 40% of the pixels have the colour: drawn lines
            public List<int> Lines(Color color, int from, int to, bool vertical)
            {
                List<int> lines = new List<int>();
                // -2 makes the first matching row start a line; neighbouring matching rows join
                // one line, which is listed by its first row.
                int previous = -2;
                for (int i = from; i < to; i++)
                {
                    int count = 0, length = vertical ? Height : Width;
                    for (int j = 0; j < length; j++)
                        if (vertical ? Like(i, j, color) : Like(j, i, color))
                            count++;
                    // On an 800 wide chart a row needs 320 pixels, so dots and text do not count
                    // as lines.
                    if (count < length * 0.4)
                        continue;
                    if (previous < i - 1)
                        lines.Add(i);
                    previous = i;
                }
                return lines;
            }

            // centres of the filled dots (a 7 x 7 square of the colour) between rows from and to
            public List<Point> Dots(Color color, int from, int to)
            {
                List<Point> dots = new List<Point>();
                // A 7 x 7 square fully in the colour is a dot; a square whose centre lies within
                // 12 px of a dot already found is skipped.
                for (int y = from; y + 7 <= to; y++)
                    for (int x = 0; x + 7 <= Width; x++)
                    {
                        bool filled = true;
                        for (int k = 0; k < 49 && filled; k++)
                            filled = Is(x + k % 7, y + k / 7, color);
                        Point centre = new Point(x + 3, y + 3);
                        if (filled && !dots.Exists(p => Math.Abs(p.X - centre.X) < 12 && Math.Abs(p.Y - centre.Y) < 12))
                            dots.Add(centre);
                    }
                // Sorted by X, so the list runs in sample order.
                dots.Sort((a, b) => a.X.CompareTo(b.X));
                return dots;
            }

            // the most pixels of the colour in one column: the height of the tallest bar
            public List<int> ColumnCounts(Color color)
            {
                List<int> counts = new List<int>();
                for (int x = 0; x < Width; x++)
                {
                    int count = 0;
                    for (int y = 0; y < Height; y++)
                        if (Is(x, y, color))
                            count++;
                    counts.Add(count);
                }
                return counts;
            }
        }

        private static Pixels Draw(string query)
        {
            Bitmap bitmap = ChartHandler.DrawChart(HttpUtility.ParseQueryString(query));
            Assert.NotNull(bitmap);
            return new Pixels(bitmap);
        }

        // UCL, CL and LCL rows of one control chart: (LCL - CL) / (CL - UCL) in pixels is (CL - LCL) / (UCL - CL) in values
        private static void AssertLimits(Pixels chart, int top, int bottom, double ucl, double cl, double lcl)
        {
            List<int> limits = chart.Lines(Red, top, bottom, false);
            List<int> centre = chart.Lines(Green, top, bottom, false);
            Assert.Equal(2, limits.Count);
            Assert.Single(centre);
            // limits[0] is the upper row, since y grows downward. For the XS X chart, 0.274 /
            // 0.274 = 1.0, and the range allows 0.06 either way.
            Assert.InRange((limits[1] - centre[0]) / (double)(centre[0] - limits[0]), (cl - lcl) / (ucl - cl) - 0.06, (cl - lcl) / (ucl - cl) + 0.06);
        }

        [Fact]
        public void XSChartHasItsLimitsAndTheOutOfControlSubgroup()
        {
            Pixels chart = Draw("chart=XS&n=5&lsl=9&usl=11.5&x=" + X);
            Assert.Equal(800, chart.Width);
            Assert.Equal(500, chart.Height);
            // X chart: UCL 10.570, CL 10.296, LCL 10.022; S chart: UCL 0.401, CL 0.192, LCL 0
            AssertLimits(chart, 0, 250, 10.570, 10.296, 10.022);
            // S chart: 0.192 / 0.209 = 0.92.
            AssertLimits(chart, 250, 500, 0.401, 0.192, 0);
            // subgroup 4 (11.28) is drawn red above the UCL, subgroups 2 (10.02) and 5 (10.00) red below the LCL
            List<int> limits = chart.Lines(Red, 0, 250, false);
            List<Point> outside = chart.Dots(Red, 0, 250);
            Assert.Equal(3, outside.Count);
            // The dots are ordered by X (subgroups 2, 4, 5), so outside[1] is subgroup 4; a
            // smaller Y than the UCL row means it lies above it.
            Assert.True(outside[1].Y < limits[0]);
            Assert.Equal(5, chart.Dots(Blue, 250, 500).Count);
        }

        [Fact]
        public void PNPChartsHaveTheirLimitsAndTheTableBelow()
        {
            Pixels chart = Draw("chart=NP&x=3,5,2,4,12,3,2,4,5,3&n=100&k=10");
            // p chart, np chart and the four-row table
            Assert.Equal(800, chart.Width);
            // 500 for the two charts, plus 4 table rows of 18, plus 5: 577.
            Assert.Equal(500 + 4 * 18 + 5, chart.Height);
            AssertLimits(chart, 0, 250, 0.104, 0.043, 0);
            AssertLimits(chart, 250, 500, 10.386, 4.3, 0);
            // p is x / 100; only 12 / 100 = 0.12 is above the UCL of 0.104, and the other 9 np
            // points are blue.
            Assert.Single(chart.Dots(Red, 0, 250));
            Assert.Equal(9, chart.Dots(Blue, 250, 500).Count);
        }

        [Fact]
        public void CpkChartHasTheSpecificationLimitsAroundTheTarget()
        {
            Pixels chart = Draw("chart=Cpk&n=5&lsl=9&usl=11.5&x=" + X);
            List<int> limits = chart.Lines(Red, 0, chart.Width, true);
            List<int> target = chart.Lines(Green, 0, chart.Width, true);
            // LSL 9 at the axis, target 10.25 halfway, USL 11.5: the X axis runs over the data, not from 0
            Assert.Equal(2, limits.Count);
            Assert.Single(target);
            // The two specification lines are more than a quarter of the width apart.
            Assert.True(limits[1] - limits[0] > chart.Width / 4);
            // The target 10.25 is the middle of 9 and 11.5, so its line lies within 2 px of
            // halfway between them.
            Assert.InRange(target[0] - limits[0] - (limits[1] - target[0]), -2, 2);
        }

        [Fact]
        public void CpkChartSpreadsTheHistogramOfDataFarFromZero()
        {
            // a bore of 25.00 mm +/- 0.05: the X ticks come from the data's range, so the bars are no sliver at the left axis
            Pixels chart = Draw("chart=Cpk&n=4&lsl=24.95&usl=25.05&x=25.01,24.99,25.00,25.02,24.98,25.00,25.01,24.99,25.03,25.00,24.97,25.01,25.00,25.02,24.99,25.01,25.00,24.98,25.02,25.01");
            // the two axes are the tallest black columns; the bars, from the first class mark to the last, lie between them
            List<int> black = chart.ColumnCounts(Color.Black), bars = chart.ColumnCounts(Color.FromArgb(70, 130, 180));
            int axis = black.Max();
            // The axes are the columns whose black count is above 90% of the tallest; plot is the
            // distance from the first such column to the last.
            int plot = black.FindLastIndex(c => c > axis * 0.9) - black.FindIndex(c => c > axis * 0.9);
            Assert.True(bars.FindLastIndex(c => c > 0) - bars.FindIndex(c => c > 0) > plot / 3);
        }

        [Fact]
        public void BarCpkChartHasOneBarPerClassAndTheTable()
        {
            Pixels chart = Draw("chart=BarCpk&n=5&x=" + X);
            Assert.True(chart.Height > 400 + 5 * 15);
            // 5 classes hold 10, 10, 0, 1 and 4 of the 25 values: bars 40%, 40%, 0, 4%, 16%
            List<int> counts = chart.ColumnCounts(Color.FromArgb(70, 130, 180));
            int tallest = counts.Max();
            // The tallest bar holds 10 values: the 4-value bar is 0.4 of it and the 1-value bar
            // 0.1, each within 4 px.
            Assert.Contains(counts, c => Math.Abs(c - tallest * 0.4) <= 4);
            Assert.Contains(counts, c => Math.Abs(c - tallest * 0.1) <= 4);
        }

        [Fact]
        public void ParetoAndBarChartsOrderTheirBarsAndCumulate()
        {
            GenerateColor colors = new GenerateColor();
            Pixels pareto = Draw("chart=PL&x=8,30,5,22,15&legend=a,b,c,d,e");
            // the cumulative points 30, 52, 67, 75, 80 rise from left to right
            List<Point> points = pareto.Dots(Blue, 0, pareto.Height);
            Assert.Equal(5, points.Count);
            // A smaller Y is higher, so every cumulative point lies above the one to its left.
            for (int i = 1; i < 5; i++)
                Assert.True(points[i].Y < points[i - 1].Y);
            // bars sorted high to low: the first colour is the 30 bar
            Pixels bars = Draw("chart=BarBase&x=30,22,15,8,5&legend=a,b,c,d,e");
            double first = bars.ColumnCounts(colors.GetColor(0)).Max();
            double last = bars.ColumnCounts(colors.GetColor(4)).Max();
            // The 5 bar against the 30 bar: 5 / 30 = 0.167, within 0.03.
            Assert.InRange(last / first, 5 / 30.0 - 0.03, 5 / 30.0 + 0.03);
        }

        [Fact]
        public void TrendChartDrawsEverySeries()
        {
            GenerateColor colors = new GenerateColor();
            Pixels chart = Draw("chart=Trend&s0=10.1,10.3,9.8,10.0&s1=9.5,9.7,9.9,10.6&names=A,B");
            Assert.True(chart.ColumnCounts(colors.GetColor(0)).Sum() > 200);
            Assert.True(chart.ColumnCounts(colors.GetColor(1)).Sum() > 200);
        }

        [Fact]
        public void TendencyPicturesDrawEveryValue()
        {
            foreach (string picture in new string[] { "One", "Twenty" })
            {
                Pixels chart = Draw("chart=" + picture + "&x=" + X);
                // All 25 values of X are drawn as red dots.
                Assert.Equal(25, chart.Dots(Red, 0, chart.Height).Count);

                // equal values: the axis is scaled around them, so the dots stand in the plot, not on the X axis
                chart = Draw("chart=" + picture + "&x=10,10,10,10,10,10,10,10");
                List<Point> dots = chart.Dots(Red, 0, chart.Height);
                Assert.Equal(8, dots.Count);
                // Every dot lies within the middle half of the height.
                Assert.All(dots, dot => Assert.InRange(dot.Y, chart.Height / 4, chart.Height * 3 / 4));
            }

            // the limits that the data island carries are drawn at their values
            string island = "<chartdatalist><chartdataisland title=\"均值控制图\" shape=\"1\" size=\"4\" ucl=\"10.5\" cl=\"10.05\" lcl=\"9.6\">";
            string[] values = X.Split(',');
            for (int i = 0; i < 15; i++)
                island += "<chartdata><x legend=\"" + (i + 1) + "\" visible=\"1\">" + (i + 1) + "</x><y>" + values[i] + "</y><color>Blue</color></chartdata>";
            island += "</chartdataisland></chartdatalist>";
            foreach (string graph in new string[] { "TendencyChart_OnePicture_Graph2D", "TendencyChart_TwentyPicture_Graph2D" })
            {
                Pixels chart = new Pixels(ChartHandler.DrawGraph(graph, island));
                AssertLimits(chart, 0, chart.Height, 10.5, 10.05, 9.6);
            }
        }

        [Fact]
        public void UnknownChartOrGraphIsABadRequest()
        {
            StringWriter writer = new StringWriter();
            HttpContext context = new HttpContext(new HttpRequest("chart.ashx", "http://127.0.0.1/chart.ashx", "chart=ZZ"), new HttpResponse(writer));
            // An unknown chart name answers with status 400.
            new ChartHandler().ProcessRequest(context);
            Assert.Equal(400, context.Response.StatusCode);
            // An unknown graph name gives null instead of a bitmap.
            Assert.Null(ChartHandler.DrawGraph("String", "<chart/>"));
        }
    }
}
