/*
 * Holds the drawing settings for the np control chart as strings: title, size, padding, axis
 * labels, background, border, lines and data points. It copies them between these fields and the
 * child elements of a named node in the settings XML file located by the inherited GetPath.
 * Read_NP_Setting and Write_NP_Setting each create a new XmlDataDocument in the inherited
 * InXmlDocument and load the file again, so neither relies on an earlier call. Reading overwrites
 * all 33 fields in field order. Writing sets the same 33 elements and saves the file back to the
 * same path.
 */
using System;
using System.Xml;

namespace ASPNet_Drawing
{
	public class Spc_NP_RW_Chart_Config : RW_Chart_Config
	{

#region	Spc_NP图象参数(NP控制图)

		/// <summary>
		/// Each initializer is the value reported until a read succeeds. Every setting is kept as
		/// text, and nothing in this class parses, converts or range-checks it.
		/// </summary>
		private string m_Spc_NP_title = "默认的图象名称";		// 图象标题
		public string Spc_NP_title
		{
			get{return m_Spc_NP_title;}
			// Setters store the value as given, without trimming. The write method calls Trim on
			// each field, so a null assigned through any property makes that write fail.
			set{m_Spc_NP_title = value;}
		}

		private string m_Spc_NP_titlecolor = "#00ffff";		// 标题颜色
		public string Spc_NP_titlecolor
		{
			get{return m_Spc_NP_titlecolor;}
			set{m_Spc_NP_titlecolor = value;}
		}

		private string m_Spc_NP_titlesize = "12";		// 标题字体大小
		public string Spc_NP_titlesize
		{
			get{return m_Spc_NP_titlesize;}
			set{m_Spc_NP_titlesize = value;}
		}

		private string m_Spc_NP_TitlePaddingFromTop = "5";		// 标题离顶部的距离
		public string Spc_NP_TitlePaddingFromTop
		{
			get{return m_Spc_NP_TitlePaddingFromTop;}
			set{m_Spc_NP_TitlePaddingFromTop = value;}
		}

		private string m_Spc_NP_tickcolor = "#00ffff";		// 刻度线颜色
		public string Spc_NP_tickcolor
		{
			get{return m_Spc_NP_tickcolor;}
			set{m_Spc_NP_tickcolor = value;}
		}

		/// <summary>
		/// Height and width are numbers held as strings, and a non-numeric value passes through
		/// these properties, the read and the write untouched.
		/// </summary>
		private string m_Spc_NP_height = "300";		// 图表高度
		public string Spc_NP_height
		{
			get{return m_Spc_NP_height;}
			set{m_Spc_NP_height = value;}
		}

		private string m_Spc_NP_width = "400";		// 图表宽度
		public string Spc_NP_width
		{
			get{return m_Spc_NP_width;}
			set{m_Spc_NP_width = value;}
		}

		private string m_Spc_NP_paddingtop = "30";		// 上填充宽度
		public string Spc_NP_paddingtop
		{
			get{return m_Spc_NP_paddingtop;}
			set{m_Spc_NP_paddingtop = value;}
		}

		private string m_Spc_NP_paddingbottom = "30";		// 下填充宽度
		public string Spc_NP_paddingbottom
		{
			get{return m_Spc_NP_paddingbottom;}
			set{m_Spc_NP_paddingbottom = value;}
		}

		private string m_Spc_NP_paddingleft = "30";		// 左填充宽度
		public string Spc_NP_paddingleft
		{
			get{return m_Spc_NP_paddingleft;}
			set{m_Spc_NP_paddingleft = value;}
		}

		private string m_Spc_NP_paddingright = "30";		// 右填充宽度
		public string Spc_NP_paddingright
		{
			get{return m_Spc_NP_paddingright;}
			set{m_Spc_NP_paddingright = value;}
		}

		private string m_Spc_NP_xaxislabelcolor = "#00ffff";		// x轴标签颜色
		public string Spc_NP_xaxislabelcolor
		{
			get{return m_Spc_NP_xaxislabelcolor;}
			set{m_Spc_NP_xaxislabelcolor = value;}
		}

		private string m_Spc_NP_yaxislabelcolor = "#00ffff";		// y轴标签颜色
		public string Spc_NP_yaxislabelcolor
		{
			get{return m_Spc_NP_yaxislabelcolor;}
			set{m_Spc_NP_yaxislabelcolor = value;}
		}

		private string m_Spc_NP_xaxislabelsize = "10";		// x轴标签大小
		public string Spc_NP_xaxislabelsize
		{
			get{return m_Spc_NP_xaxislabelsize;}
			set{m_Spc_NP_xaxislabelsize = value;}
		}

		private string m_Spc_NP_yaxislabelsize = "10";		// y轴标签大小
		public string Spc_NP_yaxislabelsize
		{
			get{return m_Spc_NP_yaxislabelsize;}
			set{m_Spc_NP_yaxislabelsize = value;}
		}

		private string m_Spc_NP_yaxislabelNumdigitLeft = "2";		// y轴小数位数
		public string Spc_NP_yaxislabelNumdigitLeft
		{
			get{return m_Spc_NP_yaxislabelNumdigitLeft;}
			set{m_Spc_NP_yaxislabelNumdigitLeft = value;}
		}

		/// <summary>
		/// Because the mode is text, the leading zero in "01" survives storage; read and write only
		/// strip surrounding whitespace.
		/// </summary>
		private string m_Spc_NP_mode = "01";		// 显示象限
		public string Spc_NP_mode
		{
			get{return m_Spc_NP_mode;}
			set{m_Spc_NP_mode = value;}
		}

		/// <summary>
		/// This flag is copied as text like the rest, so "1" and " 1" stay different until a read
		/// or write trims them.
		/// </summary>
		private string m_Spc_NP_mode_range = "0";		// 1 - 设置底色范围
		public string Spc_NP_mode_range
		{
			get{return m_Spc_NP_mode_range;}
			set{m_Spc_NP_mode_range = value;}
		}

		private string m_Spc_NP_bgcolor = "#00ffff";		// 背景颜色
		public string Spc_NP_bgcolor
		{
			get{return m_Spc_NP_bgcolor;}
			set{m_Spc_NP_bgcolor = value;}
		}

		private string m_Spc_NP_ftcolor1 = "";		// 渐变开始颜色
		public string Spc_NP_ftcolor1
		{
			get{return m_Spc_NP_ftcolor1;}
			set{m_Spc_NP_ftcolor1 = value;}
		}

		private string m_Spc_NP_ftcolor2 = "";		// 渐变结束颜色
		public string Spc_NP_ftcolor2
		{
			get{return m_Spc_NP_ftcolor2;}
			set{m_Spc_NP_ftcolor2 = value;}
		}

		private string m_Spc_NP_gradientfactor = "100";		// 渐变因子
		public string Spc_NP_gradientfactor
		{
			get{return m_Spc_NP_gradientfactor;}
			set{m_Spc_NP_gradientfactor = value;}
		}

		private string m_Spc_NP_hatchcolor = "#ffff00";		// 填充颜色
		public string Spc_NP_hatchcolor
		{
			get{return m_Spc_NP_hatchcolor;}
			set{m_Spc_NP_hatchcolor = value;}
		}

		/// <summary>
		/// HasBorder is text as well, and nothing in this class interprets "0" or any other value.
		/// </summary>
		private string m_Spc_NP_HasBorder = "0";		// 是否有边框
		public string Spc_NP_HasBorder
		{
			get{return m_Spc_NP_HasBorder;}
			set{m_Spc_NP_HasBorder = value;}
		}

		private string m_Spc_NP_BorderColor = "#ff0000";		// 边框颜色
		public string Spc_NP_BorderColor
		{
			get{return m_Spc_NP_BorderColor;}
			set{m_Spc_NP_BorderColor = value;}
		}

		private string m_Spc_NP_BorderSize = "2";		// 边框大小
		public string Spc_NP_BorderSize
		{
			get{return m_Spc_NP_BorderSize;}
			set{m_Spc_NP_BorderSize = value;}
		}

		/// <summary>
		/// The data line, limit and centre colours share the same default string but are stored,
		/// read and written separately.
		/// </summary>
		private string m_Spc_NP_DataLine_Color = "#ffff00";		// 数据线颜色
		public string Spc_NP_DataLine_Color
		{
			get{return m_Spc_NP_DataLine_Color;}
			set{m_Spc_NP_DataLine_Color = value;}
		}

		private string m_Spc_NP_UCL_LCL_Color = "#ffff00";		// 控制限线颜色
		public string Spc_NP_UCL_LCL_Color
		{
			get{return m_Spc_NP_UCL_LCL_Color;}
			set{m_Spc_NP_UCL_LCL_Color = value;}
		}

		private string m_Spc_NP_CL_Color = "#ffff00";		// 中心线颜色
		public string Spc_NP_CL_Color
		{
			get{return m_Spc_NP_CL_Color;}
			set{m_Spc_NP_CL_Color = value;}
		}

		private string m_Spc_NP_LineWidth = "2";		// 线宽
		public string Spc_NP_LineWidth
		{
			get{return m_Spc_NP_LineWidth;}
			set{m_Spc_NP_LineWidth = value;}
		}

		private string m_Spc_NP_LineDot_Color = "#ff0000";		// 数据点颜色
		public string Spc_NP_LineDot_Color
		{
			get{return m_Spc_NP_LineDot_Color;}
			set{m_Spc_NP_LineDot_Color = value;}
		}

		private string m_Spc_NP_LineDot_shape = "2";		// 数据点形状
		public string Spc_NP_LineDot_shape
		{
			get{return m_Spc_NP_LineDot_shape;}
			set{m_Spc_NP_LineDot_shape = value;}
		}

		private string m_Spc_NP_LineDot_Size = "2";		// 数据点大小
		public string Spc_NP_LineDot_Size
		{
			get{return m_Spc_NP_LineDot_Size;}
			set{m_Spc_NP_LineDot_Size = value;}
		}

#endregion


		/// <summary>
		/// The constructor does nothing itself; the field initializers above supply every default
		/// before any read.
		/// </summary>
		public Spc_NP_RW_Chart_Config()
		{
		}


		/// <summary>
		/// 读NP配置Setting.xml文件
		/// </summary>
		public bool Read_NP_Setting(string nodename)
		{
			//  带有Setting.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			// A null resolver keeps the loader from fetching external entities or DTDs referenced
			// by the file.
			InXmlDocument.XmlResolver = null;
			// GetPath comes from the base class. An empty result is the only case this method
			// reports as false.
			if (this.GetPath()!=String.Empty)
			{
				InXmlDocument.Load(this.GetPath());
			}
			else
			{
				// This return happens before any field is touched, so the earlier values stay in
				// place.
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 读图象设置
			this.m_Spc_NP_title = Parentnode["Spc_NP_title"].InnerText.Trim();
			// The node comes from "//" + nodename, which uses the first match anywhere in the
			// file, so nodename must be a plain element name. If the node or a named child is
			// missing, the indexer yields null and the method stops with an exception instead of
			// returning false. Fields above the failing line are already replaced by then.
			this.m_Spc_NP_titlecolor = Parentnode["Spc_NP_titlecolor"].InnerText.Trim();
			this.m_Spc_NP_titlesize = Parentnode["Spc_NP_titlesize"].InnerText.Trim();
			this.m_Spc_NP_TitlePaddingFromTop = Parentnode["Spc_NP_TitlePaddingFromTop"].InnerText.Trim();
			this.m_Spc_NP_tickcolor = Parentnode["Spc_NP_tickcolor"].InnerText.Trim();
			this.m_Spc_NP_height = Parentnode["Spc_NP_height"].InnerText.Trim();
			this.m_Spc_NP_width = Parentnode["Spc_NP_width"].InnerText.Trim();
			this.m_Spc_NP_paddingtop = Parentnode["Spc_NP_paddingtop"].InnerText.Trim();
			this.m_Spc_NP_paddingbottom = Parentnode["Spc_NP_paddingbottom"].InnerText.Trim();
			this.m_Spc_NP_paddingleft = Parentnode["Spc_NP_paddingleft"].InnerText.Trim();
			this.m_Spc_NP_paddingright = Parentnode["Spc_NP_paddingright"].InnerText.Trim();
			this.m_Spc_NP_xaxislabelcolor = Parentnode["Spc_NP_xaxislabelcolor"].InnerText.Trim();
			this.m_Spc_NP_yaxislabelcolor = Parentnode["Spc_NP_yaxislabelcolor"].InnerText.Trim();
			this.m_Spc_NP_xaxislabelsize = Parentnode["Spc_NP_xaxislabelsize"].InnerText.Trim();
			this.m_Spc_NP_yaxislabelsize = Parentnode["Spc_NP_yaxislabelsize"].InnerText.Trim();
			this.m_Spc_NP_yaxislabelNumdigitLeft = Parentnode["Spc_NP_yaxislabelNumdigitLeft"].InnerText.Trim();
			// The mode, background, border, line and dot settings follow the same rule. Each
			// element name must match exactly, case included, since XML element names are
			// case-sensitive.
			this.m_Spc_NP_mode = Parentnode["Spc_NP_mode"].InnerText.Trim();
			this.m_Spc_NP_mode_range = Parentnode["Spc_NP_mode_range"].InnerText.Trim();
			this.m_Spc_NP_bgcolor = Parentnode["Spc_NP_bgcolor"].InnerText.Trim();
			this.m_Spc_NP_ftcolor1 = Parentnode["Spc_NP_ftcolor1"].InnerText.Trim();
			this.m_Spc_NP_ftcolor2 = Parentnode["Spc_NP_ftcolor2"].InnerText.Trim();
			this.m_Spc_NP_gradientfactor = Parentnode["Spc_NP_gradientfactor"].InnerText.Trim();
			this.m_Spc_NP_hatchcolor = Parentnode["Spc_NP_hatchcolor"].InnerText.Trim();
			this.m_Spc_NP_HasBorder = Parentnode["Spc_NP_HasBorder"].InnerText.Trim();
			this.m_Spc_NP_BorderColor = Parentnode["Spc_NP_BorderColor"].InnerText.Trim();
			this.m_Spc_NP_BorderSize = Parentnode["Spc_NP_BorderSize"].InnerText.Trim();
			this.m_Spc_NP_DataLine_Color = Parentnode["Spc_NP_DataLine_Color"].InnerText.Trim();
			this.m_Spc_NP_UCL_LCL_Color = Parentnode["Spc_NP_UCL_LCL_Color"].InnerText.Trim();
			this.m_Spc_NP_CL_Color = Parentnode["Spc_NP_CL_Color"].InnerText.Trim();
			this.m_Spc_NP_LineWidth = Parentnode["Spc_NP_LineWidth"].InnerText.Trim();
			this.m_Spc_NP_LineDot_Color = Parentnode["Spc_NP_LineDot_Color"].InnerText.Trim();
			this.m_Spc_NP_LineDot_shape = Parentnode["Spc_NP_LineDot_shape"].InnerText.Trim();
			this.m_Spc_NP_LineDot_Size = Parentnode["Spc_NP_LineDot_Size"].InnerText.Trim();

			// True is reached only after all 33 elements were found and copied.
			return true;
		}


		/// <summary>
		/// 写NP配置Setting.xml文件
		/// </summary>
		public bool Write_NP_Setting(string nodename)
		{
			//  带有Setting.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			// The writer loads the file with the same resolver setting as the reader before
			// changing it.
			InXmlDocument.XmlResolver = null;
			if (this.GetPath()!=String.Empty)
			{
				InXmlDocument.Load(this.GetPath());
			}
			else
			{
				// On an empty path no file is opened, so the settings file is left untouched.
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 写图象设置
			Parentnode["Spc_NP_title"].InnerText = this.m_Spc_NP_title.Trim();
			// Only the text of existing elements is replaced, and nothing here creates a missing
			// node or element. The file must already hold every child under nodename.
			Parentnode["Spc_NP_titlecolor"].InnerText = this.m_Spc_NP_titlecolor.Trim();
			Parentnode["Spc_NP_titlesize"].InnerText = this.m_Spc_NP_titlesize.Trim();
			Parentnode["Spc_NP_TitlePaddingFromTop"].InnerText = this.m_Spc_NP_TitlePaddingFromTop.Trim();
			Parentnode["Spc_NP_tickcolor"].InnerText = this.m_Spc_NP_tickcolor.Trim();
			Parentnode["Spc_NP_height"].InnerText = this.m_Spc_NP_height.Trim();
			Parentnode["Spc_NP_width"].InnerText = this.m_Spc_NP_width.Trim();
			Parentnode["Spc_NP_paddingtop"].InnerText = this.m_Spc_NP_paddingtop.Trim();
			Parentnode["Spc_NP_paddingbottom"].InnerText = this.m_Spc_NP_paddingbottom.Trim();
			Parentnode["Spc_NP_paddingleft"].InnerText = this.m_Spc_NP_paddingleft.Trim();
			Parentnode["Spc_NP_paddingright"].InnerText = this.m_Spc_NP_paddingright.Trim();
			Parentnode["Spc_NP_xaxislabelcolor"].InnerText = this.m_Spc_NP_xaxislabelcolor.Trim();
			Parentnode["Spc_NP_yaxislabelcolor"].InnerText = this.m_Spc_NP_yaxislabelcolor.Trim();
			Parentnode["Spc_NP_xaxislabelsize"].InnerText = this.m_Spc_NP_xaxislabelsize.Trim();
			Parentnode["Spc_NP_yaxislabelsize"].InnerText = this.m_Spc_NP_yaxislabelsize.Trim();
			Parentnode["Spc_NP_yaxislabelNumdigitLeft"].InnerText = this.m_Spc_NP_yaxislabelNumdigitLeft.Trim();
			// The write order mirrors the read order field for field. A new setting needs a field,
			// a property, a line in each method and an element in the file.
			Parentnode["Spc_NP_mode"].InnerText = this.m_Spc_NP_mode.Trim();
			Parentnode["Spc_NP_mode_range"].InnerText = this.m_Spc_NP_mode_range.Trim();
			Parentnode["Spc_NP_bgcolor"].InnerText = this.m_Spc_NP_bgcolor.Trim();
			Parentnode["Spc_NP_ftcolor1"].InnerText = this.m_Spc_NP_ftcolor1.Trim();
			Parentnode["Spc_NP_ftcolor2"].InnerText = this.m_Spc_NP_ftcolor2.Trim();
			Parentnode["Spc_NP_gradientfactor"].InnerText = this.m_Spc_NP_gradientfactor.Trim();
			Parentnode["Spc_NP_hatchcolor"].InnerText = this.m_Spc_NP_hatchcolor.Trim();
			Parentnode["Spc_NP_HasBorder"].InnerText = this.m_Spc_NP_HasBorder.Trim();
			Parentnode["Spc_NP_BorderColor"].InnerText = this.m_Spc_NP_BorderColor.Trim();
			Parentnode["Spc_NP_BorderSize"].InnerText = this.m_Spc_NP_BorderSize.Trim();
			Parentnode["Spc_NP_DataLine_Color"].InnerText = this.m_Spc_NP_DataLine_Color.Trim();
			Parentnode["Spc_NP_UCL_LCL_Color"].InnerText = this.m_Spc_NP_UCL_LCL_Color.Trim();
			Parentnode["Spc_NP_CL_Color"].InnerText = this.m_Spc_NP_CL_Color.Trim();
			Parentnode["Spc_NP_LineWidth"].InnerText = this.m_Spc_NP_LineWidth.Trim();
			Parentnode["Spc_NP_LineDot_Color"].InnerText = this.m_Spc_NP_LineDot_Color.Trim();
			Parentnode["Spc_NP_LineDot_shape"].InnerText = this.m_Spc_NP_LineDot_shape.Trim();
			Parentnode["Spc_NP_LineDot_Size"].InnerText = this.m_Spc_NP_LineDot_Size.Trim();

			// Save writes the whole loaded document back to the same path. Nodes other than
			// nodename are kept as loaded, and only these elements change.
			InXmlDocument.Save(this.GetPath());
			// True follows only a completed save; a failure while saving surfaces as an exception
			// rather than as false.
			return true;
		}
	}
}
