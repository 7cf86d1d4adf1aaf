/*
 * Tests reading and writing Setting.xml through the Trend and P/XR configuration classes. One test
 * writes a Trend node, edits a general value directly in the XML, and checks that a new reader
 * sees both. The other moves the file away and expects every read and write to return false. Each
 * test puts the file back in finally.
 */
using System;
using System.IO;
using System.Xml;
using ASPNet_Drawing;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
	// The Setting.xml copied beside the test assembly, which GetPath finds; each test puts it back as it was.
	public class ChartSettingTests
	{
		private static readonly string s_sSetting = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting.xml");

		[Fact]
		public void Setting_written_is_read_back_and_general_comes_from_the_file()
		{
			byte[] abOriginal = File.ReadAllBytes(s_sSetting);
			try
			{
				Spc_Trend_RW_Chart_Config obWriter = new Spc_Trend_RW_Chart_Config();
				Assert.True(obWriter.Read_Trend_Setting("Spc_Trend"));
				obWriter.Spc_Trend_title = "发动机缸径趋势";
				obWriter.Spc_Trend_LineWidth = "5";
				Assert.True(obWriter.Write_Trend_Setting("Spc_Trend"));

				XmlDocument obDocument = new XmlDocument();
				obDocument.Load(s_sSetting);
				// Changed by XPath, outside the configuration class, so the reader's general_width
				// of "640" can only come from the file.
				obDocument.SelectSingleNode("//general/general_width").InnerText = "640";
				obDocument.Save(s_sSetting);

				Spc_Trend_RW_Chart_Config obReader = new Spc_Trend_RW_Chart_Config();
				Assert.True(obReader.Read_Trend_Setting("Spc_Trend"));
				Assert.Equal("发动机缸径趋势", obReader.Spc_Trend_title);
				Assert.Equal("5", obReader.Spc_Trend_LineWidth);
				// Height was never set, so it must read back unchanged.
				Assert.Equal(obWriter.Spc_Trend_height, obReader.Spc_Trend_height);
				Assert.Equal("640", obReader.general_width);
			}
			finally
			{
				File.WriteAllBytes(s_sSetting, abOriginal);
			}
		}

		[Fact]
		public void Without_Setting_xml_read_and_write_give_false()
		{
			// Moved aside rather than deleted, so the finally can move it back.
			string sAside = s_sSetting + ".aside";
			File.Move(s_sSetting, sAside);
			try
			{
				Spc_P_RW_Chart_Config obConfig = new Spc_P_RW_Chart_Config();
				Assert.Equal(String.Empty, obConfig.GetPath());
				Assert.False(obConfig.Read_P_Setting("Spc_P"));
				Assert.False(obConfig.Write_P_Setting("Spc_P"));
				Assert.False(new Spc_XR_RW_Chart_Config().Read_XR_Setting("Spc_XR"));
				// A failed write must not create the file.
				Assert.False(File.Exists(s_sSetting));
			}
			finally
			{
				File.Move(sAside, s_sSetting);
			}
		}
	}
}
