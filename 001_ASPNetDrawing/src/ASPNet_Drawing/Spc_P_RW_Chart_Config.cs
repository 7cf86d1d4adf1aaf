/*
 * Holds the drawing settings for the p control chart as strings: title, size, padding, axis
 * labels, background, border, lines and data points. It copies them between these fields and the
 * child elements of a named node in the settings XML file located by the inherited GetPath.
 * Read_P_Setting and Write_P_Setting each put a new XmlDataDocument into the inherited
 * InXmlDocument and reload the file, so the two can be called in either order. Reading replaces
 * all 33 fields, and writing sets the same 33 elements and saves the file back to where it came
 * from.
 */
using System;
using System.Xml;

namespace ASPNet_Drawing
{
	public class Spc_P_RW_Chart_Config : RW_Chart_Config
	{

#region	Spc_P图象参数(P控制图)

		/// <summary>
		/// These initializers are what the properties return until a read succeeds. All settings
		/// stay text, and this class never parses or validates them.
		/// </summary>
		private string m_Spc_P_title = "默认的图象名称";		// 图象标题
		public string Spc_P_title
		{
			get{return m_Spc_P_title;}
			// The setter keeps whatever string it gets, untrimmed. Write_P_Setting trims every
			// field, so a null set here makes that write fail.
			set{m_Spc_P_title = value;}
		}

		private string m_Spc_P_titlecolor = "#00ffff";		// 标题颜色
		public string Spc_P_titlecolor
		{
			get{return m_Spc_P_titlecolor;}
			set{m_Spc_P_titlecolor = value;}
		}

		private string m_Spc_P_titlesize = "12";		// 标题字体大小
		public string Spc_P_titlesize
		{
			get{return m_Spc_P_titlesize;}
			set{m_Spc_P_titlesize = value;}
		}

		private string m_Spc_P_TitlePaddingFromTop = "5";		// 标题离顶部的距离
		public string Spc_P_TitlePaddingFromTop
		{
			get{return m_Spc_P_TitlePaddingFromTop;}
			set{m_Spc_P_TitlePaddingFromTop = value;}
		}

		private string m_Spc_P_tickcolor = "#00ffff";		// 刻度线颜色
		public string Spc_P_tickcolor
		{
			get{return m_Spc_P_tickcolor;}
			set{m_Spc_P_tickcolor = value;}
		}

		/// <summary>
		/// Height and width are held as text, so a value that is not a number is stored and written
		/// back unchanged.
		/// </summary>
		private string m_Spc_P_height = "300";		// 图表高度
		public string Spc_P_height
		{
			get{return m_Spc_P_height;}
			set{m_Spc_P_height = value;}
		}

		private string m_Spc_P_width = "400";		// 图表宽度
		public string Spc_P_width
		{
			get{return m_Spc_P_width;}
			set{m_Spc_P_width = value;}
		}

		private string m_Spc_P_paddingtop = "30";		// 上填充宽度
		public string Spc_P_paddingtop
		{
			get{return m_Spc_P_paddingtop;}
			set{m_Spc_P_paddingtop = value;}
		}

		private string m_Spc_P_paddingbottom = "30";		// 下填充宽度
		public string Spc_P_paddingbottom
		{
			get{return m_Spc_P_paddingbottom;}
			set{m_Spc_P_paddingbottom = value;}
		}

		private string m_Spc_P_paddingleft = "30";		// 左填充宽度
		public string Spc_P_paddingleft
		{
			get{return m_Spc_P_paddingleft;}
			set{m_Spc_P_paddingleft = value;}
		}

		private string m_Spc_P_paddingright = "30";		// 右填充宽度
		public string Spc_P_paddingright
		{
			get{return m_Spc_P_paddingright;}
			set{m_Spc_P_paddingright = value;}
		}

		private string m_Spc_P_xaxislabelcolor = "#00ffff";		// x轴标签颜色
		public string Spc_P_xaxislabelcolor
		{
			get{return m_Spc_P_xaxislabelcolor;}
			set{m_Spc_P_xaxislabelcolor = value;}
		}

		private string m_Spc_P_yaxislabelcolor = "#00ffff";		// y轴标签颜色
		public string Spc_P_yaxislabelcolor
		{
			get{return m_Spc_P_yaxislabelcolor;}
			set{m_Spc_P_yaxislabelcolor = value;}
		}

		private string m_Spc_P_xaxislabelsize = "10";		// x轴标签大小
		public string Spc_P_xaxislabelsize
		{
			get{return m_Spc_P_xaxislabelsize;}
			set{m_Spc_P_xaxislabelsize = value;}
		}

		private string m_Spc_P_yaxislabelsize = "10";		// y轴标签大小
		public string Spc_P_yaxislabelsize
		{
			get{return m_Spc_P_yaxislabelsize;}
			set{m_Spc_P_yaxislabelsize = value;}
		}

		private string m_Spc_P_yaxislabelNumdigitLeft = "2";		// y轴小数位数
		public string Spc_P_yaxislabelNumdigitLeft
		{
			get{return m_Spc_P_yaxislabelNumdigitLeft;}
			set{m_Spc_P_yaxislabelNumdigitLeft = value;}
		}

		/// <summary>
		/// Storing the mode as text keeps the leading zero of "01"; read and write only remove
		/// surrounding whitespace.
		/// </summary>
		private string m_Spc_P_mode = "01";		// 显示象限
		public string Spc_P_mode
		{
			get{return m_Spc_P_mode;}
			set{m_Spc_P_mode = value;}
		}

		/// <summary>
		/// The range flag is text too, so a stray space keeps "1" and "1 " apart until a trim.
		/// </summary>
		private string m_Spc_P_mode_range = "0";		// 1 - 设置底色范围
		public string Spc_P_mode_range
		{
			get{return m_Spc_P_mode_range;}
			set{m_Spc_P_mode_range = value;}
		}

		private string m_Spc_P_bgcolor = "#00ffff";		// 背景颜色
		public string Spc_P_bgcolor
		{
			get{return m_Spc_P_bgcolor;}
			set{m_Spc_P_bgcolor = value;}
		}

		private string m_Spc_P_ftcolor1 = "";		// 渐变开始颜色
		public string Spc_P_ftcolor1
		{
			get{return m_Spc_P_ftcolor1;}
			set{m_Spc_P_ftcolor1 = value;}
		}

		private string m_Spc_P_ftcolor2 = "";		// 渐变结束颜色
		public string Spc_P_ftcolor2
		{
			get{return m_Spc_P_ftcolor2;}
			set{m_Spc_P_ftcolor2 = value;}
		}

		private string m_Spc_P_gradientfactor = "100";		// 渐变因子
		public string Spc_P_gradientfactor
		{
			get{return m_Spc_P_gradientfactor;}
			set{m_Spc_P_gradientfactor = value;}
		}

		private string m_Spc_P_hatchcolor = "#ffff00";		// 填充颜色
		public string Spc_P_hatchcolor
		{
			get{return m_Spc_P_hatchcolor;}
			set{m_Spc_P_hatchcolor = value;}
		}

		/// <summary>
		/// Nothing in this class interprets the border flag; "0" is just the stored default text.
		/// </summary>
		private string m_Spc_P_HasBorder = "0";		// 是否有边框
		public string Spc_P_HasBorder
		{
			get{return m_Spc_P_HasBorder;}
			set{m_Spc_P_HasBorder = value;}
		}

		private string m_Spc_P_BorderColor = "#ff0000";		// 边框颜色
		public string Spc_P_BorderColor
		{
			get{return m_Spc_P_BorderColor;}
			set{m_Spc_P_BorderColor = value;}
		}

		private string m_Spc_P_BorderSize = "2";		// 边框大小
		public string Spc_P_BorderSize
		{
			get{return m_Spc_P_BorderSize;}
			set{m_Spc_P_BorderSize = value;}
		}

		/// <summary>
		/// The data line, limit and centre colours start with the same string but are stored and
		/// saved independently.
		/// </summary>
		private string m_Spc_P_DataLine_Color = "#ffff00";		// 数据线颜色
		public string Spc_P_DataLine_Color
		{
			get{return m_Spc_P_DataLine_Color;}
			set{m_Spc_P_DataLine_Color = value;}
		}

		private string m_Spc_P_UCL_LCL_Color = "#ffff00";		// 控制限线颜色
		public string Spc_P_UCL_LCL_Color
		{
			get{return m_Spc_P_UCL_LCL_Color;}
			set{m_Spc_P_UCL_LCL_Color = value;}
		}

		private string m_Spc_P_CL_Color = "#ffff00";		// 中心线颜色
		public string Spc_P_CL_Color
		{
			get{return m_Spc_P_CL_Color;}
			set{m_Spc_P_CL_Color = value;}
		}

		private string m_Spc_P_LineWidth = "2";		// 线宽
		public string Spc_P_LineWidth
		{
			get{return m_Spc_P_LineWidth;}
			set{m_Spc_P_LineWidth = value;}
		}

		private string m_Spc_P_LineDot_Color = "#ff0000";		// 数据点颜色
		public string Spc_P_LineDot_Color
		{
			get{return m_Spc_P_LineDot_Color;}
			set{m_Spc_P_LineDot_Color = value;}
		}

		private string m_Spc_P_LineDot_shape = "2";		// 数据点形状
		public string Spc_P_LineDot_shape
		{
			get{return m_Spc_P_LineDot_shape;}
			set{m_Spc_P_LineDot_shape = value;}
		}

		private string m_Spc_P_LineDot_Size = "2";		// 数据点大小
		public string Spc_P_LineDot_Size
		{
			get{return m_Spc_P_LineDot_Size;}
			set{m_Spc_P_LineDot_Size = value;}
		}

#endregion


		/// <summary>
		/// Nothing runs in the constructor; the field initializers above provide all defaults.
		/// </summary>
		public Spc_P_RW_Chart_Config()
		{
		}


		/// <summary>
		/// 读P配置Setting.xml文件
		/// </summary>
		public bool Read_P_Setting(string nodename)
		{
			//  带有Setting.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			// Setting the resolver to null stops the document from loading external entities or
			// DTDs named in the file.
			InXmlDocument.XmlResolver = null;
			// An empty path from the base class is the one case answered with false.
			if (this.GetPath()!=String.Empty)
			{
				InXmlDocument.Load(this.GetPath());
			}
			else
			{
				// Leaving here happens before any field is assigned, so current values remain.
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 读图象设置
			this.m_Spc_P_title = Parentnode["Spc_P_title"].InnerText.Trim();
			// The node is the first element named nodename anywhere in the file, because nodename
			// is placed straight after "//" in the XPath and must be a plain name. A missing node
			// or child makes the indexer return null, and the method then throws instead of
			// returning false. Fields assigned before that line keep their new values.
			this.m_Spc_P_titlecolor = Parentnode["Spc_P_titlecolor"].InnerText.Trim();
			this.m_Spc_P_titlesize = Parentnode["Spc_P_titlesize"].InnerText.Trim();
			this.m_Spc_P_TitlePaddingFromTop = Parentnode["Spc_P_TitlePaddingFromTop"].InnerText.Trim();
			this.m_Spc_P_tickcolor = Parentnode["Spc_P_tickcolor"].InnerText.Trim();
			this.m_Spc_P_height = Parentnode["Spc_P_height"].InnerText.Trim();
			this.m_Spc_P_width = Parentnode["Spc_P_width"].InnerText.Trim();
			this.m_Spc_P_paddingtop = Parentnode["Spc_P_paddingtop"].InnerText.Trim();
			this.m_Spc_P_paddingbottom = Parentnode["Spc_P_paddingbottom"].InnerText.Trim();
			this.m_Spc_P_paddingleft = Parentnode["Spc_P_paddingleft"].InnerText.Trim();
			this.m_Spc_P_paddingright = Parentnode["Spc_P_paddingright"].InnerText.Trim();
			this.m_Spc_P_xaxislabelcolor = Parentnode["Spc_P_xaxislabelcolor"].InnerText.Trim();
			this.m_Spc_P_yaxislabelcolor = Parentnode["Spc_P_yaxislabelcolor"].InnerText.Trim();
			this.m_Spc_P_xaxislabelsize = Parentnode["Spc_P_xaxislabelsize"].InnerText.Trim();
			this.m_Spc_P_yaxislabelsize = Parentnode["Spc_P_yaxislabelsize"].InnerText.Trim();
			this.m_Spc_P_yaxislabelNumdigitLeft = Parentnode["Spc_P_yaxislabelNumdigitLeft"].InnerText.Trim();
			// The remaining settings depend on the same lookup. Each child name must match
			// exactly, including case, because XML element names are case-sensitive.
			this.m_Spc_P_mode = Parentnode["Spc_P_mode"].InnerText.Trim();
			this.m_Spc_P_mode_range = Parentnode["Spc_P_mode_range"].InnerText.Trim();
			this.m_Spc_P_bgcolor = Parentnode["Spc_P_bgcolor"].InnerText.Trim();
			this.m_Spc_P_ftcolor1 = Parentnode["Spc_P_ftcolor1"].InnerText.Trim();
			this.m_Spc_P_ftcolor2 = Parentnode["Spc_P_ftcolor2"].InnerText.Trim();
			this.m_Spc_P_gradientfactor = Parentnode["Spc_P_gradientfactor"].InnerText.Trim();
			this.m_Spc_P_hatchcolor = Parentnode["Spc_P_hatchcolor"].InnerText.Trim();
			this.m_Spc_P_HasBorder = Parentnode["Spc_P_HasBorder"].InnerText.Trim();
			this.m_Spc_P_BorderColor = Parentnode["Spc_P_BorderColor"].InnerText.Trim();
			this.m_Spc_P_BorderSize = Parentnode["Spc_P_BorderSize"].InnerText.Trim();
			this.m_Spc_P_DataLine_Color = Parentnode["Spc_P_DataLine_Color"].InnerText.Trim();
			this.m_Spc_P_UCL_LCL_Color = Parentnode["Spc_P_UCL_LCL_Color"].InnerText.Trim();
			this.m_Spc_P_CL_Color = Parentnode["Spc_P_CL_Color"].InnerText.Trim();
			this.m_Spc_P_LineWidth = Parentnode["Spc_P_LineWidth"].InnerText.Trim();
			this.m_Spc_P_LineDot_Color = Parentnode["Spc_P_LineDot_Color"].InnerText.Trim();
			this.m_Spc_P_LineDot_shape = Parentnode["Spc_P_LineDot_shape"].InnerText.Trim();
			this.m_Spc_P_LineDot_Size = Parentnode["Spc_P_LineDot_Size"].InnerText.Trim();

			// True means all 33 elements were present and copied.
			return true;
		}


		/// <summary>
		/// 写P配置Setting.xml文件
		/// </summary>
		public bool Write_P_Setting(string nodename)
		{
			//  带有Setting.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			// The write path disables external resolution in the same way before loading the file
			// it will change.
			InXmlDocument.XmlResolver = null;
			if (this.GetPath()!=String.Empty)
			{
				InXmlDocument.Load(this.GetPath());
			}
			else
			{
				// With no path there is nothing to load or save, and the file stays unchanged.
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 写图象设置
			Parentnode["Spc_P_title"].InnerText = this.m_Spc_P_title.Trim();
			// Existing elements get new text; nothing here adds a node or element that is absent.
			// Every child named below must already exist under nodename.
			Parentnode["Spc_P_titlecolor"].InnerText = this.m_Spc_P_titlecolor.Trim();
			Parentnode["Spc_P_titlesize"].InnerText = this.m_Spc_P_titlesize.Trim();
			Parentnode["Spc_P_TitlePaddingFromTop"].InnerText = this.m_Spc_P_TitlePaddingFromTop.Trim();
			Parentnode["Spc_P_tickcolor"].InnerText = this.m_Spc_P_tickcolor.Trim();
			Parentnode["Spc_P_height"].InnerText = this.m_Spc_P_height.Trim();
			Parentnode["Spc_P_width"].InnerText = this.m_Spc_P_width.Trim();
			Parentnode["Spc_P_paddingtop"].InnerText = this.m_Spc_P_paddingtop.Trim();
			Parentnode["Spc_P_paddingbottom"].InnerText = this.m_Spc_P_paddingbottom.Trim();
			Parentnode["Spc_P_paddingleft"].InnerText = this.m_Spc_P_paddingleft.Trim();
			Parentnode["Spc_P_paddingright"].InnerText = this.m_Spc_P_paddingright.Trim();
			Parentnode["Spc_P_xaxislabelcolor"].InnerText = this.m_Spc_P_xaxislabelcolor.Trim();
			Parentnode["Spc_P_yaxislabelcolor"].InnerText = this.m_Spc_P_yaxislabelcolor.Trim();
			Parentnode["Spc_P_xaxislabelsize"].InnerText = this.m_Spc_P_xaxislabelsize.Trim();
			Parentnode["Spc_P_yaxislabelsize"].InnerText = this.m_Spc_P_yaxislabelsize.Trim();
			Parentnode["Spc_P_yaxislabelNumdigitLeft"].InnerText = this.m_Spc_P_yaxislabelNumdigitLeft.Trim();
			// The order matches the read method line for line. Adding a setting means a field, a
			// property, one line here, one in the reader and an element in the file.
			Parentnode["Spc_P_mode"].InnerText = this.m_Spc_P_mode.Trim();
			Parentnode["Spc_P_mode_range"].InnerText = this.m_Spc_P_mode_range.Trim();
			Parentnode["Spc_P_bgcolor"].InnerText = this.m_Spc_P_bgcolor.Trim();
			Parentnode["Spc_P_ftcolor1"].InnerText = this.m_Spc_P_ftcolor1.Trim();
			Parentnode["Spc_P_ftcolor2"].InnerText = this.m_Spc_P_ftcolor2.Trim();
			Parentnode["Spc_P_gradientfactor"].InnerText = this.m_Spc_P_gradientfactor.Trim();
			Parentnode["Spc_P_hatchcolor"].InnerText = this.m_Spc_P_hatchcolor.Trim();
			Parentnode["Spc_P_HasBorder"].InnerText = this.m_Spc_P_HasBorder.Trim();
			Parentnode["Spc_P_BorderColor"].InnerText = this.m_Spc_P_BorderColor.Trim();
			Parentnode["Spc_P_BorderSize"].InnerText = this.m_Spc_P_BorderSize.Trim();
			Parentnode["Spc_P_DataLine_Color"].InnerText = this.m_Spc_P_DataLine_Color.Trim();
			Parentnode["Spc_P_UCL_LCL_Color"].InnerText = this.m_Spc_P_UCL_LCL_Color.Trim();
			Parentnode["Spc_P_CL_Color"].InnerText = this.m_Spc_P_CL_Color.Trim();
			Parentnode["Spc_P_LineWidth"].InnerText = this.m_Spc_P_LineWidth.Trim();
			Parentnode["Spc_P_LineDot_Color"].InnerText = this.m_Spc_P_LineDot_Color.Trim();
			Parentnode["Spc_P_LineDot_shape"].InnerText = this.m_Spc_P_LineDot_shape.Trim();
			Parentnode["Spc_P_LineDot_Size"].InnerText = this.m_Spc_P_LineDot_Size.Trim();

			// The whole loaded document is saved over the same path. Content outside nodename is
			// written back as it was loaded.
			InXmlDocument.Save(this.GetPath());
			// True is returned only once Save has finished; an error during saving raises an
			// exception rather than returning false.
			return true;
		}
	}
}
