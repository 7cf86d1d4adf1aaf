using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using ASPNet_Drawing;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
    // The generic chart classes drawn as the web start draws them: ChartHandler.DrawGraph(class name, XML data islands).
    // Every picture is 600 x 400; plot area from x 60 and y 40 down to the X axis at y 350 (310 px high), 470 px wide
    // without a legend; a legend of one-letter names (26 px wide) at the right leaves 434 px.
    public class ChartClassTests
    {
        private static string Island(string title, params string[] points)
        {
            return "<chartdataisland title=\"" + title + "\" shape=\"2\" size=\"3\" ucl=\"16\" cl=\"12\" lcl=\"8\">" + string.Concat(points) + "</chartdataisland>";
        }

        private static string Point(string legend, int x, double y, string color)
        {
            return "<chartdata><x legend=\"" + legend + "\" visible=\"1\">" + x + "</x><y>" + y + "</y><color>" + color + "</color></chartdata>";
        }

        private static Bitmap Draw(string graph, params string[] islands)
        {
            Bitmap bitmap = ChartHandler.DrawGraph(graph, "<chart>" + string.Concat(islands) + "</chart>");
            Assert.NotNull(bitmap);
            return bitmap;
        }

        private static bool Is(Color expected, Bitmap bitmap, int x, int y)
        {
            return bitmap.GetPixel(x, y).ToArgb() == expected.ToArgb();
        }

        // an anti-aliased line of that colour passes within 2 px of (x, y): a pixel there is nearer that colour than white
        private static bool Near(Color expected, Bitmap bitmap, int x, int y)
        {
            for (int i = x - 2; i <= x + 2; i++)
                for (int j = y - 2; j <= y + 2; j++)
                {
                    Color c = bitmap.GetPixel(i, j);
                    int toColor = Math.Abs(c.R - expected.R) + Math.Abs(c.G - expected.G) + Math.Abs(c.B - expected.B);
                    if (toColor < (255 - c.R) + (255 - c.G) + (255 - c.B))
                        return true;
                }
            return false;
        }

        [Fact]
        public void BarGraph3D_front_faces_rise_to_their_values()
        {
            string island = Island("t", Point("A", 1, 2, "Red"), Point("B", 2, 6, "Blue"), Point("C", 3, 4, "Lime"));

            // alone, and before a shorter island: the first island is the one drawn, in its own colours
            foreach (Bitmap bitmap in new Bitmap[] { Draw("BarGraph3D", island), Draw("BarGraph3D", island, Island("u", Point("X", 1, 1, "Orange"))) })
            {
                // Y 0..6 over 310 px; bars 434/3 = 144.67 apart, faces 122 wide from x 60, 204, 349; tops at 350 - (int)(y * 51.67).
                Assert.True(Is(Color.Red, bitmap, 121, 300));    // A = 2: top 247
                Assert.False(Is(Color.Red, bitmap, 121, 235));
                Assert.True(Is(Color.Blue, bitmap, 265, 50));    // B = 6: top 40
                Assert.True(Is(Color.Lime, bitmap, 410, 160));   // C = 4: top 144
                Assert.False(Is(Color.Lime, bitmap, 410, 130));
            }
        }

        [Fact]
        public void StackBarGraph2D_stacks_the_values_on_an_axis_to_their_sum()
        {
            Bitmap bitmap = Draw("StackBarGraph2D", Island("t", Point("A", 1, 3, "Red"), Point("B", 2, 7, "Blue"), Point("C", 3, 5, "Lime")));

            // Sum 15: Y 0..16 (tick 1), 19.375 px a unit; one bar x 204..326 in the middle.
            // A 350..292, B 292..157, C 157..61.
            Assert.True(Is(Color.Red, bitmap, 265, 320));
            Assert.True(Is(Color.Blue, bitmap, 265, 200));
            Assert.True(Is(Color.Lime, bitmap, 265, 70));
            Assert.False(Is(Color.Lime, bitmap, 265, 55));
            // the grid line of 15 (y 59.4) beside the bar: the axis is scaled to the sum, not to the largest value 7
            Assert.NotEqual(Color.White.ToArgb(), bitmap.GetPixel(100, 59).ToArgb());

            // set vertical by a caller, 2D and 3D: one bar across the middle, the values side by side on the X axis 0..16
            // (27.125 px a unit): A 60..141, B 141..331, C 331..467, the bar 143..230 high
            foreach (BarGraph graph in new BarGraph[] { new StackBarGraph2D(), new StackBarGraph3D() })
            {
                graph.LoadAndSetGraph();
                graph.GraphAlignment = Alignment.Vertical;
                XmlDocument data = new XmlDocument();
                data.LoadXml("<chart>" + Island("t", Point("A", 1, 3, "Red"), Point("B", 2, 7, "Blue"), Point("C", 3, 5, "Lime")) + "</chart>");
                graph.SetGraphData(data);
                Assert.True(graph.DrawGraph(ImageFormat.Png));
                Assert.True(Is(Color.Red, graph.m_obBitmap, 100, 190));
                Assert.True(Is(Color.Blue, graph.m_obBitmap, 235, 190));
                Assert.True(Is(Color.Lime, graph.m_obBitmap, 400, 190));
                Assert.False(Is(Color.Lime, graph.m_obBitmap, 485, 190));
                Assert.False(Is(Color.Lime, graph.m_obBitmap, 400, 100));
            }
        }

        [Fact]
        public void BarGroupGraph2D_and_BarGraph2D_scale_to_the_largest_value_of_all_islands()
        {
            string g1 = Island("G1", Point("A", 1, 6, "Red"), Point("B", 2, 2, "Blue"));
            string g2 = Island("G2", Point("A", 1, 3, "Red"), Point("B", 2, 4, "Blue"));
            Bitmap bitmap = Draw("BarGroupGraph2D", g1, g2);

            // Y 0..6 (51.67 px a unit); bars (434 - 10) / 4 = 106 apart, 90 wide: G1 at x 60, 166; G2 at x 282, 388.
            Assert.True(Is(Color.Red, bitmap, 105, 45));     // G1 A = 6: top 40
            Assert.False(Is(Color.Red, bitmap, 105, 35));
            Assert.True(Is(Color.Blue, bitmap, 211, 255));   // G1 B = 2: top 247
            Assert.False(Is(Color.Blue, bitmap, 211, 240));
            Assert.True(Is(Color.Red, bitmap, 327, 200));    // G2 A = 3: top 195
            Assert.True(Is(Color.Blue, bitmap, 433, 150));   // G2 B = 4: top 144
            Assert.False(Is(Color.Blue, bitmap, 433, 100));

            // set vertical by a caller, each island is a group of bars of its own, one group above the other
            foreach (BarGroupGraph graph in new BarGroupGraph[] { new BarGroupGraph2D(), new BarGroupGraph3D() })
            {
                graph.LoadAndSetGraph();
                graph.GraphAlignment = Alignment.Vertical;
                XmlDocument data = new XmlDocument();
                data.LoadXml("<chart>" + g1 + g2 + "</chart>");
                graph.SetGraphData(data);
                Assert.True(graph.DrawGraph(ImageFormat.Png));
                int redBars = 0;
                for (int y = 1; y < graph.m_obBitmap.Height; y++)
                    if (Is(Color.Red, graph.m_obBitmap, 70, y) && !Is(Color.Red, graph.m_obBitmap, 70, y - 1))
                        redBars++;
                Assert.Equal(2, redBars);
            }

            // BarGraph2D draws the first island only: bars 217 apart, 184 wide
            bitmap = Draw("BarGraph2D", g1, g2);
            Assert.True(Is(Color.Red, bitmap, 150, 45));     // A = 6: top 40
            Assert.False(Is(Color.Red, bitmap, 150, 35));
            Assert.True(Is(Color.Blue, bitmap, 370, 255));   // B = 2: top 247
            Assert.False(Is(Color.Blue, bitmap, 370, 240));
            // ... in its own colours when the last island is shorter
            bitmap = Draw("BarGraph2D", g1, g2, Island("G3", Point("A", 1, 1, "Orange")));
            Assert.True(Is(Color.Red, bitmap, 150, 45));
            Assert.True(Is(Color.Blue, bitmap, 370, 255));
        }

        [Fact]
        public void BlocksChart2D_draws_a_block_per_hundred_and_the_rest_on_top()
        {
            Bitmap bitmap = Draw("BlocksChart2D", Island("t", Point("A", 1, 250, "Red"), Point("B", 2, 120, "Blue")));

            // Y 0..260 (tick 20); blocks of 100 are (int)(100 * (310 - 1.6 * 2) / 260) = 118 px high, 2 px apart;
            // bars 217 apart, 184 wide. A: blocks 350..232, 230..112, rest 50 -> 59 px 110..51. B: block 350..232, rest 20 -> 23 px 230..207.
            Assert.True(Is(Color.Red, bitmap, 150, 290));
            Assert.True(Is(Color.Red, bitmap, 150, 170));
            Assert.False(Is(Color.Red, bitmap, 150, 231));
            Assert.True(Is(Color.Red, bitmap, 150, 80));
            Assert.False(Is(Color.Red, bitmap, 150, 45));
            Assert.True(Is(Color.Blue, bitmap, 370, 290));
            Assert.True(Is(Color.Blue, bitmap, 370, 220));
            Assert.False(Is(Color.Blue, bitmap, 370, 200));
        }

        [Fact]
        public void AreaGraph_SplineGraph_SplineAreaGraph_follow_the_points()
        {
            string island = Island("t", Point("1", 1, 2, "Red"), Point("2", 2, 6, "Red"), Point("3", 3, 3, "Red"), Point("4", 4, 5, "Red"));

            // X 0..4 over 470 px (117.5 a unit), Y 0..6 over 310 px (51.67 a unit): (1,2) -> (177.5, 246.7),
            // (2,6) -> (295, 40), (3,3) -> (412.5, 195), (4,5) -> (530, 91.7).
            Bitmap area = Draw("AreaGraph", island);
            Assert.True(Is(Color.DarkBlue, area, 295, 50));
            Assert.True(Is(Color.DarkBlue, area, 236, 200));    // under the edge (1,2)-(2,6), at y 143.8 there
            Assert.False(Is(Color.DarkBlue, area, 236, 130));
            Assert.False(Is(Color.DarkBlue, area, 120, 300));   // left of the first point
            // the first island is the one drawn
            area = Draw("AreaGraph", island, Island("u", Point("1", 1, 1, "Red")));
            Assert.True(Is(Color.DarkBlue, area, 295, 50));

            Bitmap spline = Draw("SplineGraph", island);
            Assert.True(Near(Color.GreenYellow, spline, 295, 40));
            Assert.True(Near(Color.GreenYellow, spline, 412, 195));
            Assert.True(Near(Color.GreenYellow, spline, 530, 92));
            Assert.False(Near(Color.GreenYellow, spline, 412, 150));

            Bitmap splineArea = Draw("SplineAreaGraph", island);
            Assert.True(Is(Color.DarkBlue, splineArea, 295, 50));
            Assert.True(Is(Color.DarkBlue, splineArea, 412, 230));
            Assert.False(Is(Color.DarkBlue, splineArea, 412, 150));
        }

        [Fact]
        public void LineSpcGraph2D_draws_the_first_island_in_its_slots_and_its_limits_across_it()
        {
            // the first island is the one drawn, with its own limits
            string other = "<chartdataisland title=\"o\" shape=\"2\" size=\"3\" ucl=\"30\" cl=\"20\" lcl=\"10\">" + Point("1", 1, 10, "Red") + Point("2", 2, 14, "Red") + "</chartdataisland>";
            Bitmap bitmap = Draw("LineSpcGraph2D", Island("t", Point("1", 1, 11, "Blue"), Point("2", 2, 15, "Blue"), Point("3", 3, 9, "Blue"), Point("4", 4, 13, "Blue")), other);

            // Y 0..18 (tick 2, 17.22 px a unit); X 0..4 (117.5 px a slot), a point in the middle of its slot:
            // x 118.75, 236.25, 353.75, 471.25; y 160.6, 91.7, 195, 126.1. A dot spans 12.4 px from 2 px above-left of its point.
            Assert.True(Is(Color.Red, bitmap, 240, 96));       // (2, 15)
            Assert.True(Is(Color.Red, bitmap, 358, 199));      // (3, 9)
            Assert.True(Near(Color.Blue, bitmap, 177, 126));   // the line (1, 11)-(2, 15) halfway
            // UCL 16, CL 12, LCL 8 at y 74.4, 143.3, 212.2 from the first point to the last
            Assert.True(Near(Color.Blue, bitmap, 125, 74));
            Assert.True(Near(Color.Blue, bitmap, 465, 143));
            Assert.True(Near(Color.Blue, bitmap, 300, 212));
            Assert.False(Near(Color.Blue, bitmap, 300, 60));
            Assert.False(Near(Color.Blue, bitmap, 500, 74));
        }
    }
}
