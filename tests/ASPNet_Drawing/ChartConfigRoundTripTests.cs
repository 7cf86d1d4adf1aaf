/*
 * Checks that each chart configuration class writes its string properties to its own node of
 * Setting.xml and reads them back, and that a changed XR line colour and width reach the drawn
 * chart. Both tests keep the file's bytes and write them back in finally, so their edits never
 * reach other tests. The configuration classes are created by name, and their Read_/Write_ methods
 * are called by a built method name. Every node is written before any is read back, so a write
 * landing in another node's values would fail the check.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Xml;
using ASPNet_Drawing;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
	// Every *_RW_Chart_Config on the Setting.xml copied beside the test assembly (put back as it was after each test).
	// The Trend config's round trip is in ChartSettingTests.
	public class ChartConfigRoundTripTests
	{
		/// <summary>
		/// The same Setting.xml beside the test assembly that the configuration classes load and
		/// save.
		/// </summary>
		private static readonly string s_sSetting = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting.xml");

		// class, the X of Read_X_Setting/Write_X_Setting, the node
		private static readonly string[][] s_asConfigs = {
			new[] { "Spc_XR_RW_Chart_Config", "XR", "Spc_XR" },
			new[] { "Spc_XS_RW_Chart_Config", "XS", "Spc_XS" },
			new[] { "Spc_XZ_RW_Chart_Config", "XZ", "Spc_XZ" },
			new[] { "Spc_P_RW_Chart_Config", "P", "Spc_P" },
			new[] { "Spc_NP_RW_Chart_Config", "NP", "Spc_NP" },
			new[] { "Spc_PL_RW_Chart_Config", "PL", "Spc_PL" },
			new[] { "Spc_PL_RW_Chart_Config", "PL", "Spc_PL_BarBase" },
			new[] { "Spc_Pie_RW_Chart_Config", "Pie", "Spc_Pie" },
			new[] { "Spc_GXNL_RW_Chart_Config", "GXNL", "Spc_GXNL" },
			new[] { "Spc_Bar_RW_Chart_Config", "Bar", "Spc_Bar" },
			new[] { "Spc_TendencyChart_One_RW_Chart_Config", "TendencyChart_One", "Spc_TendencyChart_One" },
			new[] { "Spc_TendencyChart_Twenty_RW_Chart_Config", "TendencyChart_Twenty", "Spc_TendencyChart_Twenty" },
		};

		private static bool Call(object obConfig, string sVerb, string[] asConfig)
		{
			// Builds the method name from the verb and the table's middle entry, e.g. "Read" and
			// "XR" give Read_XR_Setting, and passes the node name, e.g. "Spc_XR"; a name with no
			// such method leaves obMethod null and the call throws.
			MethodInfo obMethod = obConfig.GetType().GetMethod(sVerb + "_" + asConfig[1] + "_Setting");
			return (bool)obMethod.Invoke(obConfig, new object[] { asConfig[2] });
		}

		[Fact]
		public void Every_setting_written_is_read_back_from_its_own_node()
		{
			// Restored byte for byte in the finally below, even when an assertion fails.
			byte[] abOriginal = File.ReadAllBytes(s_sSetting);
			try
			{
				// Each node gets values of its own (node name and a number) in every settable property.
				foreach (string[] asConfig in s_asConfigs)
				{
					// The class is looked up by full name in the assembly that holds Graph, under
					// namespace ASPNet_Drawing.
					object obWriter = Activator.CreateInstance(typeof(Graph).Assembly.GetType("ASPNet_Drawing." + asConfig[0]));
					// Reading first fills the properties left unchanged below, so writing back
					// keeps their values from the file.
					Assert.True(Call(obWriter, "Read", asConfig), asConfig[2]);
					int i = 0;
					// For node Spc_PL_BarBase the values are "Spc_PL_BarBase#0",
					// "Spc_PL_BarBase#1" and so on; DeclaredOnly skips inherited properties.
					foreach (PropertyInfo obProperty in obWriter.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						if (obProperty.CanWrite && obProperty.PropertyType == typeof(string))
							obProperty.SetValue(obWriter, asConfig[2] + "#" + i++);
					// Without this, a class with no settable string property would pass without
					// checking anything.
					Assert.True(i > 0, asConfig[2]);
					Assert.True(Call(obWriter, "Write", asConfig), asConfig[2]);
				}
				// Fresh instances after all writes; Spc_PL_RW_Chart_Config serves both Spc_PL and
				// Spc_PL_BarBase, so their distinct values show that neither node overwrote the
				// other.
				foreach (string[] asConfig in s_asConfigs)
				{
					object obReader = Activator.CreateInstance(typeof(Graph).Assembly.GetType("ASPNet_Drawing." + asConfig[0]));
					Assert.True(Call(obReader, "Read", asConfig), asConfig[2]);
					int i = 0;
					foreach (PropertyInfo obProperty in obReader.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						if (obProperty.CanWrite && obProperty.PropertyType == typeof(string))
							Assert.Equal(asConfig[2] + "#" + i++, (string)obProperty.GetValue(obReader));
				}
			}
			finally
			{
				File.WriteAllBytes(s_sSetting, abOriginal);
			}
		}

		[Fact]
		public void XR_chart_drawn_after_a_change_uses_the_written_line_colour_and_width()
		{
			byte[] abOriginal = File.ReadAllBytes(s_sSetting);
			try
			{
				Spc_XR_RW_Chart_Config obConfig = new Spc_XR_RW_Chart_Config();
				Assert.True(obConfig.Read_XR_Setting("Spc_XR"));
				obConfig.Spc_XR_DataLine_Color = "#12ab34";
				obConfig.Spc_XR_LineWidth = "8";
				Assert.True(obConfig.Write_XR_Setting("Spc_XR"));

				// subgroups of 2: (1,3) (3,1) (1,3) (3,1) -> every mean 2, so the data line is one horizontal line
				DataTable obData = new DataTable();
				obData.Columns.Add("v", typeof(double));
				foreach (double d in new double[] { 1, 3, 3, 1, 1, 3, 3, 1 })
					obData.Rows.Add(d);
				XmlDataDocument obX, obR;
				Assert.True(new StatisticalFunction(obData, 0).SPC_XR(2, 3, 3, 0, 0, out obX, out obR));

				Spc_XR_Graph2D obGraph = new Spc_XR_Graph2D();
				// Loading happens after the write, so the graph picks up the new colour and width
				// from the file.
				Assert.True(obGraph.LoadAndSetGraph());
				obGraph.SetGraphData(obX);
				Assert.True(obGraph.DrawGraph(ImageFormat.Png));

				// The thickest column of the written colour: a line 8 wide at a fractional y holds 7 or 8 whole pixels.
				Bitmap obBitmap = obGraph.m_obBitmap;
				// ToArgb includes an alpha of 255, so only fully opaque pixels of exactly this
				// colour are counted.
				int iColour = Color.FromArgb(0x12, 0xab, 0x34).ToArgb(), iMax = 0;
				for (int x = 0; x < obBitmap.Width; x++)
				{
					int iCount = 0;
					for (int y = 0; y < obBitmap.Height; y++)
						if (obBitmap.GetPixel(x, y).ToArgb() == iColour)
							iCount++;
					iMax = Math.Max(iMax, iCount);
				}
				Assert.InRange(iMax, 7, 8);
			}
			finally
			{
				File.WriteAllBytes(s_sSetting, abOriginal);
			}
		}
	}
}
