/*
 * Draws a two-data-row table from a style built in code and checks the bitmap pixel by pixel. The
 * style holds two named tables, and only "缸径" gets columns and a 2-pixel line width, so drawing by
 * that name must pick the right entry rather than the first one. The style is serialised to an
 * XmlDocument and handed to TableGraph. The DataTable lists its columns in a different order from
 * the style, so cells must be matched by column name. TextPixels then finds blue text pixels in
 * each cell to check where the text sits for each alignment.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Xml;
using ASPNet_Drawing;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
	// A table style made through XmlTableSchemaDataSet (DrawGraph.xsd), drawn by TableGraph.DrawTable with a DataTable.
	public class TableGraphTests
	{
		// Blue text pixels (TextColor #0000ff, antialiased) inside [x0,x1) x [y0,y1): count, leftmost and rightmost x.
		private static int TextPixels(Bitmap obBitmap, int x0, int x1, int y0, int y1, out int iLeft, out int iRight)
		{
			// iLeft starts above any x and iRight below any x, so when nothing matches iLeft ends
			// greater than iRight.
			int iCount = 0;
			iLeft = int.MaxValue; iRight = -1;
			for (int x = x0; x < x1; x++)
				for (int y = y0; y < y1; y++)
				{
					Color c = obBitmap.GetPixel(x, y);
					// The threshold accepts antialiased blue text but rejects the red lines (R
					// 255), the #ffffcc background (R and G 255) and transparent pixels (B 0).
					if (c.B > 150 && c.R < 120 && c.G < 120)
					{
						iCount++;
						iLeft = Math.Min(iLeft, x);
						iRight = Math.Max(iRight, x);
					}
				}
			return iCount;
		}

		[Fact]
		public void Named_style_draws_titles_rows_alignment_and_lines()
		{
			// The current directory is switched to the test output folder only while the style set
			// is constructed, so any relative path its constructor reads resolves there; the
			// finally block restores it even if construction throws, so later tests are not
			// affected.
			string sDirectory = Directory.GetCurrentDirectory();
			XmlTableSchemaDataSet obStyle;
			Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
			try { obStyle = new XmlTableSchemaDataSet(); }
			finally { Directory.SetCurrentDirectory(sDirectory); }

			// This row's TableStyle_Id value becomes the parent key of both TableName rows.
			DataRow obTableStyle = obStyle.Tables[XmlTableSchemaDataSet.TableStyle_TABLE].Rows.Add();
			foreach (string sName in new string[] { "其他", "缸径" })
			{
				DataRow obName = obStyle.Tables["TableName"].NewRow();
				obName[XmlTableSchemaDataSet.TableName_FIELD] = sName;
				obName[XmlTableSchemaDataSet.BgColor_FIELD] = "#ffffcc";
				obName[XmlTableSchemaDataSet.RowHeigh_FIELD] = "20";
				obName[XmlTableSchemaDataSet.TextColor_FIELD] = "#0000ff";
				obName[XmlTableSchemaDataSet.TextSize_FIELD] = "12";
				obName[XmlTableSchemaDataSet.Font_FIELD] = "WenQuanYi Micro Hei";
				// "其他" gets width 9, so if the wrong entry were drawn, the 2-pixel line checks
				// below would fail.
				obName[XmlTableSchemaDataSet.LineWidth_FIELD] = sName == "缸径" ? "2" : "9";
				obName[XmlTableSchemaDataSet.LineColor_FIELD] = "#ff0000";
				obName[XmlTableSchemaDataSet.TableStyle_Id_FIELD] = obTableStyle[XmlTableSchemaDataSet.TableStyle_Id_FIELD];
				obStyle.Tables["TableName"].Rows.Add(obName);
				// Only "缸径" gets column rows; "其他" is left without any.
				if (sName != "缸径")
					continue;
				// columns: no 40 wide centred, d 100 wide right-aligned, ok 60 wide left-aligned
				foreach (string[] asColumn in new string[][] { new[] { "no", "序号", "40", "1" }, new[] { "d", "缸径", "100", "2" }, new[] { "ok", "判定", "60", "0" } })
				{
					DataRow obColumn = obStyle.Tables[XmlTableSchemaDataSet.column_TABLE].NewRow();
					obColumn[XmlTableSchemaDataSet.columnname_FIELD] = asColumn[0];
					obColumn[XmlTableSchemaDataSet.columntitle_FIELD] = asColumn[1];
					obColumn[XmlTableSchemaDataSet.width_FIELD] = asColumn[2];
					// ali codes: "1" centred, "2" right-aligned, "0" left-aligned, as the
					// assertions below check.
					obColumn[XmlTableSchemaDataSet.ali_FIELD] = asColumn[3];
					// Links each column row to the "缸径" TableName row.
					obColumn[XmlTableSchemaDataSet.Tablename_Id_FIELD] = obName[XmlTableSchemaDataSet.Tablename_Id_FIELD];
					obStyle.Tables[XmlTableSchemaDataSet.column_TABLE].Rows.Add(obColumn);
				}
			}
			XmlDocument obDocument = new XmlDocument();
			obDocument.LoadXml(obStyle.GetXml());

			// Columns are declared as ok, d, no, the reverse of the style order, and d is typed
			// double.
			DataTable obData = new DataTable();
			obData.Columns.Add("ok");
			obData.Columns.Add("d", typeof(double));
			obData.Columns.Add("no");
			obData.Rows.Add("合格", 92.01, "1");
			// The empty "ok" value makes the third drawn row's last cell blank.
			obData.Rows.Add("", 91.98, "2");

			TableGraph obGraph = new TableGraph();
			obGraph.Width = 300;
			// 300 x 120 is larger than the table (it ends near 201 x 61), so the area outside the
			// grid must stay transparent.
			obGraph.Height = 120;
			obGraph.TableGraphData = obDocument;
			obGraph.DrawTable("缸径", obData);
			Bitmap obBitmap = obGraph.m_obBitmap;

			// Line width 2 from (1,1): columns at x 1, 41, 141, 201, rows at y 1, 21, 41, 61 -> pixels n-1 and n.
			int iRed = Color.FromArgb(255, 0, 0).ToArgb();
			// Vertical lines sit at x 1, 41 (1 + 40), 141 (+100) and 201 (+60); sampled at y 10,
			// inside the header row.
			foreach (int x in new int[] { 0, 1, 40, 41, 140, 141, 200, 201 })
				Assert.Equal(iRed, obBitmap.GetPixel(x, 10).ToArgb());
			// Horizontal lines sit at y 1, 21, 41 and 61, one per 20-pixel row (a header and two
			// data rows); sampled at x 170, inside the ok column.
			foreach (int y in new int[] { 0, 1, 20, 21, 40, 41, 60, 61 })
				Assert.Equal(iRed, obBitmap.GetPixel(170, y).ToArgb());
			// (3,3) lies inside the header cell, so it shows the #ffffcc background, which is
			// (255,255,204).
			Assert.Equal(Color.FromArgb(255, 255, 204).ToArgb(), obBitmap.GetPixel(3, 3).ToArgb());
			// Just right of the last vertical line and just below the last horizontal line,
			// nothing is painted, so alpha is 0.
			Assert.Equal(0, obBitmap.GetPixel(203, 10).A);
			Assert.Equal(0, obBitmap.GetPixel(170, 63).A);

			// Text in every cell but the empty one, placed as the column aligns it.
			int iLeft, iRight;
			// Row 0 is the header with the column titles; rows 1 and 2 hold the data.
			for (int iRow = 0; iRow < 3; iRow++)
			{
				// y0 starts just below each row's top line, and the 18-pixel band stays above the
				// next line.
				int y0 = 2 + iRow * 20;
				Assert.True(TextPixels(obBitmap, 2, 40, y0, y0 + 18, out iLeft, out iRight) > 4);
				// Centred text keeps more than 4 pixels clear of both edges of the 2..40 cell.
				Assert.True(iLeft > 2 + 4 && iRight < 40 - 4, "centred: " + iLeft + ".." + iRight);
				Assert.True(TextPixels(obBitmap, 42, 140, y0, y0 + 18, out iLeft, out iRight) > 4);
				// In the 42..140 cell, right-aligned text starts past the midpoint 91 and reaches
				// within 10 pixels of the right edge.
				Assert.True(iLeft > 91 && iRight > 130, "right: " + iLeft + ".." + iRight);
				int iCount = TextPixels(obBitmap, 142, 200, y0, y0 + 18, out iLeft, out iRight);
				// iRow 2 is the second data row, whose ok value is empty, so no text pixels are
				// expected there.
				if (iRow == 2)
					Assert.Equal(0, iCount);
				else
					Assert.True(iCount > 4 && iLeft < 146 && iRight < 171, "left: " + iLeft + ".." + iRight);
			}
		}
	}
}
