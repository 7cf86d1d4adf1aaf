/*
 * Holds the bar chart settings as strings with built-in defaults, on top of the general settings
 * that the base constructor loads first. Read_Bar_Setting copies each Spc_Bar_* child of a chosen
 * node into the fields. Write_Bar_Setting does the reverse and saves the whole file back to the
 * same path. Both methods reload Setting.xml into InXmlDocument on every call, replacing whatever
 * was loaded before. Both also expect the node and every child element to exist already, because
 * nothing is created. The setters store values without checks, so a changed value reaches the file
 * only through a later write.
 */
using System;
using System.Xml;

namespace ASPNet_Drawing
{
	/// <summary>
	/// Each Spc_Bar_* property matches an element of the same name under the node whose name is
	/// passed to the read and write methods.
	/// </summary>
	public class Spc_Bar_RW_Chart_Config : RW_Chart_Config
	{

#region	Spc_Bar图象参数(柱形图)

		/// <summary>
		/// These defaults hold until Read_Bar_Setting runs. A read that throws partway leaves the
		/// fields before the failure updated and the later ones unchanged.
		/// </summary>
		private string m_Spc_Bar_title = "默认的图象名称";		// 图象标题
		public string Spc_Bar_title
		{
			get{return m_Spc_Bar_title;}
			set{m_Spc_Bar_title = value;}
		}

		/// <summary>
		/// The colour defaults are #rrggbb hex strings, kept as text like every other setting here.
		/// </summary>
		private string m_Spc_Bar_titlecolor = "#00ffff";		// 标题颜色
		public string Spc_Bar_titlecolor
		{
			get{return m_Spc_Bar_titlecolor;}
			set{m_Spc_Bar_titlecolor = value;}
		}

		private string m_Spc_Bar_titlesize = "12";		// 标题字体大小
		public string Spc_Bar_titlesize
		{
			get{return m_Spc_Bar_titlesize;}
			set{m_Spc_Bar_titlesize = value;}
		}

		private string m_Spc_Bar_TitlePaddingFromTop = "5";		// 标题离顶部的距离
		public string Spc_Bar_TitlePaddingFromTop
		{
			get{return m_Spc_Bar_TitlePaddingFromTop;}
			set{m_Spc_Bar_TitlePaddingFromTop = value;}
		}

		private string m_Spc_Bar_tickcolor = "#00ffff";		// 刻度线颜色
		public string Spc_Bar_tickcolor
		{
			get{return m_Spc_Bar_tickcolor;}
			set{m_Spc_Bar_tickcolor = value;}
		}

		/// <summary>
		/// Height, width and the paddings are numbers stored as text; nothing in this class checks
		/// that they parse.
		/// </summary>
		private string m_Spc_Bar_height = "300";		// 图表高度
		public string Spc_Bar_height
		{
			get{return m_Spc_Bar_height;}
			set{m_Spc_Bar_height = value;}
		}

		private string m_Spc_Bar_width = "400";		// 图表宽度
		public string Spc_Bar_width
		{
			get{return m_Spc_Bar_width;}
			set{m_Spc_Bar_width = value;}
		}

		private string m_Spc_Bar_paddingtop = "30";		// 上填充宽度
		public string Spc_Bar_paddingtop
		{
			get{return m_Spc_Bar_paddingtop;}
			set{m_Spc_Bar_paddingtop = value;}
		}

		private string m_Spc_Bar_paddingbottom = "30";		// 下填充宽度
		public string Spc_Bar_paddingbottom
		{
			get{return m_Spc_Bar_paddingbottom;}
			set{m_Spc_Bar_paddingbottom = value;}
		}

		private string m_Spc_Bar_paddingleft = "30";		// 左填充宽度
		public string Spc_Bar_paddingleft
		{
			get{return m_Spc_Bar_paddingleft;}
			set{m_Spc_Bar_paddingleft = value;}
		}

		private string m_Spc_Bar_paddingright = "30";		// 右填充宽度
		public string Spc_Bar_paddingright
		{
			get{return m_Spc_Bar_paddingright;}
			set{m_Spc_Bar_paddingright = value;}
		}

		private string m_Spc_Bar_xaxislabelcolor = "#00ffff";		// x轴标签颜色
		public string Spc_Bar_xaxislabelcolor
		{
			get{return m_Spc_Bar_xaxislabelcolor;}
			set{m_Spc_Bar_xaxislabelcolor = value;}
		}

		private string m_Spc_Bar_yaxislabelcolor = "#00ffff";		// y轴标签颜色
		public string Spc_Bar_yaxislabelcolor
		{
			get{return m_Spc_Bar_yaxislabelcolor;}
			set{m_Spc_Bar_yaxislabelcolor = value;}
		}

		private string m_Spc_Bar_xaxislabelsize = "10";		// x轴标签大小
		public string Spc_Bar_xaxislabelsize
		{
			get{return m_Spc_Bar_xaxislabelsize;}
			set{m_Spc_Bar_xaxislabelsize = value;}
		}

		private string m_Spc_Bar_yaxislabelsize = "10";		// y轴标签大小
		public string Spc_Bar_yaxislabelsize
		{
			get{return m_Spc_Bar_yaxislabelsize;}
			set{m_Spc_Bar_yaxislabelsize = value;}
		}

		private string m_Spc_Bar_xaxislabelNumdigit = "0";		// x轴小数位数
		public string Spc_Bar_xaxislabelNumdigit
		{
			get{return m_Spc_Bar_xaxislabelNumdigit;}
			set{m_Spc_Bar_xaxislabelNumdigit = value;}
		}

		private string m_Spc_Bar_yaxislabelNumdigitLeft = "2";		// y轴小数位数
		public string Spc_Bar_yaxislabelNumdigitLeft
		{
			get{return m_Spc_Bar_yaxislabelNumdigitLeft;}
			set{m_Spc_Bar_yaxislabelNumdigitLeft = value;}
		}

		private string m_Spc_Bar_mode = "01";		// 显示象限
		public string Spc_Bar_mode
		{
			get{return m_Spc_Bar_mode;}
			set{m_Spc_Bar_mode = value;}
		}

		private string m_Spc_Bar_mode_range = "0";		// 1 - 设置底色范围
		public string Spc_Bar_mode_range
		{
			get{return m_Spc_Bar_mode_range;}
			set{m_Spc_Bar_mode_range = value;}
		}

		private string m_Spc_Bar_bgcolor = "#00ffff";		// 背景颜色
		public string Spc_Bar_bgcolor
		{
			get{return m_Spc_Bar_bgcolor;}
			set{m_Spc_Bar_bgcolor = value;}
		}

		private string m_Spc_Bar_ftcolor1 = "";		// 渐变开始颜色
		public string Spc_Bar_ftcolor1
		{
			get{return m_Spc_Bar_ftcolor1;}
			set{m_Spc_Bar_ftcolor1 = value;}
		}

		private string m_Spc_Bar_ftcolor2 = "";		// 渐变结束颜色
		public string Spc_Bar_ftcolor2
		{
			get{return m_Spc_Bar_ftcolor2;}
			set{m_Spc_Bar_ftcolor2 = value;}
		}

		private string m_Spc_Bar_gradientfactor = "100";		// 渐变因子
		public string Spc_Bar_gradientfactor
		{
			get{return m_Spc_Bar_gradientfactor;}
			set{m_Spc_Bar_gradientfactor = value;}
		}

		private string m_Spc_Bar_hatchcolor = "#ffff00";		// 填充颜色
		public string Spc_Bar_hatchcolor
		{
			get{return m_Spc_Bar_hatchcolor;}
			set{m_Spc_Bar_hatchcolor = value;}
		}

		private string m_Spc_Bar_HasBorder = "0";		// 是否有边框
		public string Spc_Bar_HasBorder
		{
			get{return m_Spc_Bar_HasBorder;}
			set{m_Spc_Bar_HasBorder = value;}
		}

		private string m_Spc_Bar_BorderColor = "#ff0000";		// 边框颜色
		public string Spc_Bar_BorderColor
		{
			get{return m_Spc_Bar_BorderColor;}
			set{m_Spc_Bar_BorderColor = value;}
		}

		private string m_Spc_Bar_BorderSize = "2";		// 边框大小
		public string Spc_Bar_BorderSize
		{
			get{return m_Spc_Bar_BorderSize;}
			set{m_Spc_Bar_BorderSize = value;}
		}

		/// <summary>
		/// The data line colour and the line width have no counterpart among the general settings
		/// of the base class.
		/// </summary>
		private string m_Spc_Bar_DataLine_Color = "#ffff00";		// 数据线颜色
		public string Spc_Bar_DataLine_Color
		{
			get{return m_Spc_Bar_DataLine_Color;}
			set{m_Spc_Bar_DataLine_Color = value;}
		}

		private string m_Spc_Bar_LineWidth = "2";		// 线宽
		public string Spc_Bar_LineWidth
		{
			get{return m_Spc_Bar_LineWidth;}
			set{m_Spc_Bar_LineWidth = value;}
		}

#endregion


		/// <summary>
		/// The base constructor has already run by the time this empty body runs, so general
		/// settings come from Setting.xml when it exists.
		/// </summary>
		public Spc_Bar_RW_Chart_Config()
		{
		}


		/// <summary>
		/// 读Bar配置Setting.xml文件
		/// </summary>
		public bool Read_Bar_Setting(string nodename)
		{
			//  带有Setting.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			// As in the base class, external DTDs and entities in the file are not resolved.
			InXmlDocument.XmlResolver = null;
			if (this.GetPath()!=String.Empty)
			{
				InXmlDocument.Load(this.GetPath());
			}
			else
			{
				// false only means Setting.xml was not found. A missing node or element throws out
				// of this method instead, because it catches nothing.
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 读图象设置
			this.m_Spc_Bar_title = Parentnode["Spc_Bar_title"].InnerText.Trim();
			// The node name is put into a // XPath search, so the first element with that name at
			// any depth is used. Text is trimmed, and an empty element gives an empty string, not
			// the default.
			this.m_Spc_Bar_titlecolor = Parentnode["Spc_Bar_titlecolor"].InnerText.Trim();
			this.m_Spc_Bar_titlesize = Parentnode["Spc_Bar_titlesize"].InnerText.Trim();
			this.m_Spc_Bar_TitlePaddingFromTop = Parentnode["Spc_Bar_TitlePaddingFromTop"].InnerText.Trim();
			this.m_Spc_Bar_tickcolor = Parentnode["Spc_Bar_tickcolor"].InnerText.Trim();
			this.m_Spc_Bar_height = Parentnode["Spc_Bar_height"].InnerText.Trim();
			this.m_Spc_Bar_width = Parentnode["Spc_Bar_width"].InnerText.Trim();
			this.m_Spc_Bar_paddingtop = Parentnode["Spc_Bar_paddingtop"].InnerText.Trim();
			this.m_Spc_Bar_paddingbottom = Parentnode["Spc_Bar_paddingbottom"].InnerText.Trim();
			this.m_Spc_Bar_paddingleft = Parentnode["Spc_Bar_paddingleft"].InnerText.Trim();
			this.m_Spc_Bar_paddingright = Parentnode["Spc_Bar_paddingright"].InnerText.Trim();
			this.m_Spc_Bar_xaxislabelcolor = Parentnode["Spc_Bar_xaxislabelcolor"].InnerText.Trim();
			this.m_Spc_Bar_yaxislabelcolor = Parentnode["Spc_Bar_yaxislabelcolor"].InnerText.Trim();
			this.m_Spc_Bar_xaxislabelsize = Parentnode["Spc_Bar_xaxislabelsize"].InnerText.Trim();
			this.m_Spc_Bar_yaxislabelsize = Parentnode["Spc_Bar_yaxislabelsize"].InnerText.Trim();
			this.m_Spc_Bar_xaxislabelNumdigit = Parentnode["Spc_Bar_xaxislabelNumdigit"].InnerText.Trim();
			this.m_Spc_Bar_yaxislabelNumdigitLeft = Parentnode["Spc_Bar_yaxislabelNumdigitLeft"].InnerText.Trim();
			this.m_Spc_Bar_mode = Parentnode["Spc_Bar_mode"].InnerText.Trim();
			this.m_Spc_Bar_mode_range = Parentnode["Spc_Bar_mode_range"].InnerText.Trim();
			this.m_Spc_Bar_bgcolor = Parentnode["Spc_Bar_bgcolor"].InnerText.Trim();
			this.m_Spc_Bar_ftcolor1 = Parentnode["Spc_Bar_ftcolor1"].InnerText.Trim();
			this.m_Spc_Bar_ftcolor2 = Parentnode["Spc_Bar_ftcolor2"].InnerText.Trim();
			this.m_Spc_Bar_gradientfactor = Parentnode["Spc_Bar_gradientfactor"].InnerText.Trim();
			this.m_Spc_Bar_hatchcolor = Parentnode["Spc_Bar_hatchcolor"].InnerText.Trim();
			this.m_Spc_Bar_HasBorder = Parentnode["Spc_Bar_HasBorder"].InnerText.Trim();
			this.m_Spc_Bar_BorderColor = Parentnode["Spc_Bar_BorderColor"].InnerText.Trim();
			this.m_Spc_Bar_BorderSize = Parentnode["Spc_Bar_BorderSize"].InnerText.Trim();
			this.m_Spc_Bar_DataLine_Color = Parentnode["Spc_Bar_DataLine_Color"].InnerText.Trim();
			this.m_Spc_Bar_LineWidth = Parentnode["Spc_Bar_LineWidth"].InnerText.Trim();

			// true is returned only after every field has been read.
			return true;
		}


		/// <summary>
		/// 写Bar配置Setting.xml文件
		/// </summary>
		public bool Write_Bar_Setting(string nodename)
		{
			//  带有Setting.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			InXmlDocument.XmlResolver = null;
			if (this.GetPath()!=String.Empty)
			{
				InXmlDocument.Load(this.GetPath());
			}
			else
			{
				// When the file is missing nothing is written, and no new file is created.
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 写图象设置
			Parentnode["Spc_Bar_title"].InnerText = this.m_Spc_Bar_title.Trim();
			// Values are trimmed before writing, so spaces set through a property are not saved; a
			// property set to null throws at its Trim.
			Parentnode["Spc_Bar_titlecolor"].InnerText = this.m_Spc_Bar_titlecolor.Trim();
			Parentnode["Spc_Bar_titlesize"].InnerText = this.m_Spc_Bar_titlesize.Trim();
			Parentnode["Spc_Bar_TitlePaddingFromTop"].InnerText = this.m_Spc_Bar_TitlePaddingFromTop.Trim();
			Parentnode["Spc_Bar_tickcolor"].InnerText = this.m_Spc_Bar_tickcolor.Trim();
			Parentnode["Spc_Bar_height"].InnerText = this.m_Spc_Bar_height.Trim();
			Parentnode["Spc_Bar_width"].InnerText = this.m_Spc_Bar_width.Trim();
			Parentnode["Spc_Bar_paddingtop"].InnerText = this.m_Spc_Bar_paddingtop.Trim();
			Parentnode["Spc_Bar_paddingbottom"].InnerText = this.m_Spc_Bar_paddingbottom.Trim();
			Parentnode["Spc_Bar_paddingleft"].InnerText = this.m_Spc_Bar_paddingleft.Trim();
			Parentnode["Spc_Bar_paddingright"].InnerText = this.m_Spc_Bar_paddingright.Trim();
			Parentnode["Spc_Bar_xaxislabelcolor"].InnerText = this.m_Spc_Bar_xaxislabelcolor.Trim();
			Parentnode["Spc_Bar_yaxislabelcolor"].InnerText = this.m_Spc_Bar_yaxislabelcolor.Trim();
			Parentnode["Spc_Bar_xaxislabelsize"].InnerText = this.m_Spc_Bar_xaxislabelsize.Trim();
			Parentnode["Spc_Bar_yaxislabelsize"].InnerText = this.m_Spc_Bar_yaxislabelsize.Trim();
			Parentnode["Spc_Bar_xaxislabelNumdigit"].InnerText = this.m_Spc_Bar_xaxislabelNumdigit.Trim();
			Parentnode["Spc_Bar_yaxislabelNumdigitLeft"].InnerText = this.m_Spc_Bar_yaxislabelNumdigitLeft.Trim();
			Parentnode["Spc_Bar_mode"].InnerText = this.m_Spc_Bar_mode.Trim();
			Parentnode["Spc_Bar_mode_range"].InnerText = this.m_Spc_Bar_mode_range.Trim();
			Parentnode["Spc_Bar_bgcolor"].InnerText = this.m_Spc_Bar_bgcolor.Trim();
			Parentnode["Spc_Bar_ftcolor1"].InnerText = this.m_Spc_Bar_ftcolor1.Trim();
			Parentnode["Spc_Bar_ftcolor2"].InnerText = this.m_Spc_Bar_ftcolor2.Trim();
			Parentnode["Spc_Bar_gradientfactor"].InnerText = this.m_Spc_Bar_gradientfactor.Trim();
			Parentnode["Spc_Bar_hatchcolor"].InnerText = this.m_Spc_Bar_hatchcolor.Trim();
			Parentnode["Spc_Bar_HasBorder"].InnerText = this.m_Spc_Bar_HasBorder.Trim();
			Parentnode["Spc_Bar_BorderColor"].InnerText = this.m_Spc_Bar_BorderColor.Trim();
			Parentnode["Spc_Bar_BorderSize"].InnerText = this.m_Spc_Bar_BorderSize.Trim();
			Parentnode["Spc_Bar_DataLine_Color"].InnerText = this.m_Spc_Bar_DataLine_Color.Trim();
			Parentnode["Spc_Bar_LineWidth"].InnerText = this.m_Spc_Bar_LineWidth.Trim();

			// Save rewrites the whole document, keeping the other nodes as they were loaded at the
			// start of this call.
			InXmlDocument.Save(this.GetPath());
			return true;
		}
	}
}
