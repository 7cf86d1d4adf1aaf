using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using ASPNet_Drawing;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
    // Charts drawn through Graph.DrawGraph from XML data islands.
    // Default layout: paddings left 60, right 70, top 40, bottom 50; a legend at the right takes its width + 10 more on the right.
    public class GraphTests
    {
        private static XmlDocument Xml(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        private static string Point(int x, double y, string color)
        {
            // The legend is "P" followed by the x value.
            return "<chartdata><x legend=\"P" + x + "\" visible=\"1\">" + x + "</x><y>" + y + "</y><color>" + color + "</color></chartdata>";
        }

        private static void AssertColor(Color expected, Bitmap bitmap, int x, int y)
        {
            Assert.Equal(expected.ToArgb(), bitmap.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void BarGraphDrawsOneBarPerDataPoint()
        {
            BarGraph2D graph = new BarGraph2D();
            graph.Width = 400;
            graph.Height = 300;
            graph.SetGraphData(Xml("<chart><chartdataisland>" + Point(1, 3, "Red") + Point(2, 5, "Lime") + Point(3, 2, "Blue")
                + "</chartdataisland></chart>"));

            Assert.True(graph.DrawGraph(ImageFormat.Png));
            Bitmap bitmap = graph.m_obBitmap;
            Assert.Equal(new Size(400, 300), bitmap.Size);

            // Plot area x 60..288 (legend 42 px wide). Y axis 0..5 (tick 0.5) over 210 px: 42 px a unit.
            // Three bars share 228 px: 76 px each, drawn 64 px wide.
            AssertColor(Color.Red, bitmap, 92, 187);     // A = 3: x 60..124, y 124..250
            AssertColor(Color.Lime, bitmap, 168, 145);   // B = 5: x 136..200, y 40..250
            AssertColor(Color.Blue, bitmap, 244, 208);   // C = 2: x 212..276, y 166..250
            // y 114 lies above bar A's top at 124, but inside bar B, which reaches up to 40.
            Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(92, 114).ToArgb());
            AssertColor(Color.Lime, bitmap, 168, 114);
        }

        [Fact]
        public void LineGroupGraphDrawsEachIslandFromTheOrigin()
        {
            LineGroupGraph2D graph = new LineGroupGraph2D();
            graph.Width = 400;
            graph.Height = 300;
            graph.SetGraphData(Xml("<chart>"
                + "<chartdataisland title=\"one\" shape=\"2\" size=\"3\">" + Point(1, 3, "Red") + Point(2, 5, "Red") + Point(3, 2, "Red") + "</chartdataisland>"
                + "<chartdataisland title=\"two\" shape=\"1\" size=\"3\">" + Point(1, 1, "Blue") + Point(2, 4, "Blue") + "</chartdataisland>"
                + "</chart>"));

            Assert.True(graph.DrawGraph(ImageFormat.Png));

            // X 0..3 over 222 px (74 a unit, beside the legend), Y 0..5 over 210 px (42 a unit), origin (60, 250).
            AssertColor(Color.Red, graph.m_obBitmap, 208, 41);    // (2, 5)
            AssertColor(Color.Blue, graph.m_obBitmap, 208, 82);   // (2, 4)
            AssertColor(Color.Blue, graph.m_obBitmap, 134, 208);  // (1, 1)
        }

        [Fact]
        public void DrawGraphFailsWithoutDataIslands()
        {
            BarGraph2D graph = new BarGraph2D();
            // With no data set, DrawGraph gives false.
            Assert.False(graph.DrawGraph(ImageFormat.Png));

            // Data points outside any chartdataisland still give false.
            graph.SetGraphData(Xml("<chart><chartdata><x>1</x><y>2</y></chartdata></chart>"));
            Assert.False(graph.DrawGraph(ImageFormat.Png));
        }
    

        [Fact]
        public void XRChartHasTheConfiguredSizeAndItsDataLines()
        {
            Spc_XR_RW_Chart_Config config = new Spc_XR_RW_Chart_Config();
            Assert.True(config.Read_XR_Setting("Spc_XR"));
            int width = int.Parse(config.Spc_XR_width);
            int height = int.Parse(config.Spc_XR_height);
            int paddingRight = int.Parse(config.Spc_XR_paddingright);
            int lineColor = ColorTranslator.FromHtml(config.Spc_XR_DataLine_Color).ToArgb();

            double[] x = { 10.2, 10.5, 9.8, 10.1, 10.9, 9.6, 10.3, 10.0, 10.4, 11.6, 10.2, 9.9, 10.1, 10.6, 9.7, 10.0 };
            Bitmap chart = Spc_Draw.DrawXRChart(x, 4, 9.0, 11.5);

            // The X chart above the R chart, each half the configured height.
            Assert.Equal(new Size(width, height), chart.Size);
            // top takes 0 and then height / 2: the X chart, then the R chart.
            for (int top = 0; top < height; top += height / 2)
            {
                // Plot area: left padding 60, top padding 40, bottom padding 50.
                int count = 0;
                // The right edge is the width less the configured right padding.
                for (int px = 60; px < width - paddingRight; px++)
                    for (int py = top + 40; py < top + height / 2 - 50; py++)
                        if (chart.GetPixel(px, py).ToArgb() == lineColor)
                            count++;
                // Each half needs more than 100 pixels of the exact line colour.
                Assert.True(count > 100, "data line pixels: " + count);
            }
        }
    }
}
