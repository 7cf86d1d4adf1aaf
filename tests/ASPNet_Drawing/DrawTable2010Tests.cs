using System.Drawing;
using System.Drawing.Text;
using ASPNet_Drawing.Table;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
	// SPC_DrawTable_2010's tables: the cells show the statistics of the data (each cell compared with the
	// expected text drawn alone at the cell's place in the table's font).
	public class DrawTable2010Tests
	{
		private static void AssertShows(Bitmap obTable, string sText, float fSize, int x, int y, int iWidth)
		{
			using (Bitmap obExpected = new Bitmap(obTable.Width, obTable.Height))
			using (Graphics g = Graphics.FromImage(obExpected))
			using (Font obFont = new Font("Tahoma", fSize))
			{
				g.Clear(Color.White);
				g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				g.DrawString(sText, obFont, Brushes.Black, x, y);
				for (int i = x; i < x + iWidth; i++)
					for (int j = y + 1; j <= y + 10; j++)
						Assert.True(obExpected.GetPixel(i, j).ToArgb() == obTable.GetPixel(i, j).ToArgb(), sText + " at " + i + "," + j);
			}
		}

		[Fact]
		public void XR_table_on_a_graphics_and_Cpk_table_bitmap_show_the_statistics()
		{
			// 4 subgroups of 3; the third (10.5, 10.3, 10.1): sum 30.9, mean 10.3, range 0.4.
			// X-bar-bar 10.25, R-bar 0.325; with LSL 9.92 and USL 10.58:
			// Cp = 0.66 / (6 * 0.325/1.693) = 0.573; overall s = sqrt(0.27/11) = 0.15667, Pp = 0.66 / (6s) = 0.702
			double[] X = { 10.1, 10.3, 10.2, 10.4, 10.0, 10.2, 10.5, 10.3, 10.1, 10.2, 10.2, 10.5 };
			using (Bitmap obXR = new Bitmap(1000, 400 + 13 * 15 + 5))
			using (Graphics g = Graphics.FromImage(obXR))
			{
				g.Clear(Color.White);
				SPC_DrawTable_2010.Spc_Table_XR(X, 3, 9.92, 10.58, g);
				int x = 2 + 3 * (990 / 5) + 5;   // column of subgroup 3, left margin 5, table from y 400
				AssertShows(obXR, "30.9", 7, x, 400 + 4 + 4 * 15, 190);
				AssertShows(obXR, "10.3", 7, x, 400 + 4 + 5 * 15, 190);
				AssertShows(obXR, "0.4", 7, x, 400 + 4 + 6 * 15, 190);
				AssertShows(obXR, "10.25", 8, 35, 400 + 4 + 8 * 15, 80);
				AssertShows(obXR, "0.325", 8, 35, 400 + 4 + 9 * 15, 80);
				AssertShows(obXR, "0.573", 8, 155, 400 + 4 + 8 * 15, 70);
				AssertShows(obXR, "0.702", 8, 265, 400 + 4 + 8 * 15, 60);
			}

			using (Bitmap obCpk = SPC_DrawTable_2010.Spc_Table_Cpk(X, 3))
			{
				Assert.Equal(new Size(1000, (3 + 4) * 15 + 5), obCpk.Size);
				AssertShows(obCpk, "10.3", 7, 2 + 3 * 200, 4 + 5 * 15, 190);
			}
		}
	}
}
