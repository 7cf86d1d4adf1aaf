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
		/// <summary>
		/// The expected text is drawn alone on white in the same font, then compared over rows y +
		/// 1 to y + 10 and columns x + iSkip to x + iWidth. Stray ink inside that box also fails.
		/// </summary>
		private static void AssertShows(Bitmap obTable, string sText, float fSize, int x, int y, int iWidth, int iSkip = 0)
		{
			using (Bitmap obExpected = new Bitmap(obTable.Width, obTable.Height))
			using (Graphics g = Graphics.FromImage(obExpected))
			using (Font obFont = new Font("Tahoma", fSize))
			{
				g.Clear(Color.White);
				g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				g.DrawString(sText, obFont, Brushes.Black, x, y);
				for (int i = x + iSkip; i < x + iWidth; i++)
					for (int j = y + 1; j <= y + 10; j++)
						Assert.True(obExpected.GetPixel(i, j).ToArgb() == obTable.GetPixel(i, j).ToArgb(), sText + " at " + i + "," + j);
			}
		}

		[Fact]
		public void XR_table_on_a_graphics_and_Cpk_table_bitmap_show_the_statistics()
		{
			// 4 subgroups of 3; the third (10.5, 10.3, 10.1): sum 30.9, mean 10.3, range 0.4.
			// X-bar-bar 10.25, R-bar 0.325; with LSL 10 and USL 10.6 (not the X-bar limits 10.58 / 9.92):
			// Cp = 0.6 / (6 * 0.325/1.693) = 0.521; overall s = sqrt(0.27/11) = 0.15667, Pp = 0.6 / (6s) = 0.638
			double[] X = { 10.1, 10.3, 10.2, 10.4, 10.0, 10.2, 10.5, 10.3, 10.1, 10.2, 10.2, 10.5 };
			// 400 for the chart, plus 13 table rows of 15, plus 5: 600 high.
			using (Bitmap obXR = new Bitmap(1000, 400 + 13 * 15 + 5))
			using (Graphics g = Graphics.FromImage(obXR))
			{
				g.Clear(Color.White);
				SPC_DrawTable_2010.Spc_Table_XR(X, 3, 10, 10.6, g);
				// 2 + 3 * 198 + 5 = 601.
				int x = 2 + 3 * (990 / 5) + 5;   // column of subgroup 3, left margin 5, table from y 400
				AssertShows(obXR, "30.9", 7, x, 400 + 4 + 4 * 15, 190);
				AssertShows(obXR, "10.3", 7, x, 400 + 4 + 5 * 15, 190);
				AssertShows(obXR, "0.4", 7, x, 400 + 4 + 6 * 15, 190);
				AssertShows(obXR, "10.25", 8, 35, 400 + 4 + 8 * 15, 80);
				AssertShows(obXR, "0.325", 8, 35, 400 + 4 + 9 * 15, 80);
				AssertShows(obXR, "0.521", 8, 155, 400 + 4 + 8 * 15, 70);
				AssertShows(obXR, "0.638", 8, 265, 400 + 4 + 8 * 15, 60);
				AssertShows(obXR, "10", 8, 45, 400 + 4 + 11 * 15, 40, 3);   // LSL, right of the "LSL=" that it touches
			}

			using (Bitmap obCpk = SPC_DrawTable_2010.Spc_Table_Cpk(X, 3))
			{
				// 7 rows of 15, plus 5: 110 high.
				Assert.Equal(new Size(1000, (3 + 4) * 15 + 5), obCpk.Size);
				AssertShows(obCpk, "10.3", 7, 2 + 3 * 200, 4 + 5 * 15, 190);
			}
		}
	}
}
