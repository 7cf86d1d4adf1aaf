/*
 * Keeps the trend chart's drawing settings as text and moves them between this object and the XML
 * settings file whose path the inherited GetPath returns. Read_Trend_Setting loads that file,
 * finds the element named by the caller and copies the trimmed text of each setting child into the
 * private fields. Write_Trend_Setting loads the same file again, puts the fields' trimmed text
 * into those same children and saves the whole document back to that path. Between the two calls,
 * callers read or change values through the properties, which pass strings through unchecked. Each
 * method replaces the inherited InXmlDocument with a fresh document every time it runs.
 */
using System;
using System.Xml;

namespace ASPNet_Drawing
{
	/// <summary>
	/// Each setting is a field with a default and a plain property. The defaults stay in force
	/// until a read succeeds, so a write made without a prior read stores these defaults into the
	/// file.
	/// </summary>
	public class Spc_Trend_RW_Chart_Config : RW_Chart_Config
	{

#region	Spc_Trend图象参数(趋势图)

		private string m_Spc_Trend_title = "默认的图象名称";		// 图象标题
		/// <summary>
		/// Setters keep the value as given; surrounding spaces are removed only when
		/// Write_Trend_Setting trims the value into the file.
		/// </summary>
		public string Spc_Trend_title
		{
			get{return m_Spc_Trend_title;}
			set{m_Spc_Trend_title = value;}
		}

		private string m_Spc_Trend_titlecolor = "#00ffff";		// 标题颜色
		public string Spc_Trend_titlecolor
		{
			get{return m_Spc_Trend_titlecolor;}
			set{m_Spc_Trend_titlecolor = value;}
		}

		private string m_Spc_Trend_titlesize = "12";		// 标题字体大小
		public string Spc_Trend_titlesize
		{
			get{return m_Spc_Trend_titlesize;}
			set{m_Spc_Trend_titlesize = value;}
		}

		private string m_Spc_Trend_TitlePaddingFromTop = "5";		// 标题离顶部的距离
		public string Spc_Trend_TitlePaddingFromTop
		{
			get{return m_Spc_Trend_TitlePaddingFromTop;}
			set{m_Spc_Trend_TitlePaddingFromTop = value;}
		}

		private string m_Spc_Trend_tickcolor = "#00ffff";		// 刻度线颜色
		public string Spc_Trend_tickcolor
		{
			get{return m_Spc_Trend_tickcolor;}
			set{m_Spc_Trend_tickcolor = value;}
		}

		/// <summary>
		/// Sizes, paddings and widths are numbers held as text. A value that is not a number is
		/// accepted here and written to the file unchanged.
		/// </summary>
		private string m_Spc_Trend_height = "300";		// 图表高度
		public string Spc_Trend_height
		{
			get{return m_Spc_Trend_height;}
			set{m_Spc_Trend_height = value;}
		}

		private string m_Spc_Trend_width = "400";		// 图表宽度
		public string Spc_Trend_width
		{
			get{return m_Spc_Trend_width;}
			set{m_Spc_Trend_width = value;}
		}

		private string m_Spc_Trend_paddingtop = "30";		// 上填充宽度
		public string Spc_Trend_paddingtop
		{
			get{return m_Spc_Trend_paddingtop;}
			set{m_Spc_Trend_paddingtop = value;}
		}

		private string m_Spc_Trend_paddingbottom = "30";		// 下填充宽度
		public string Spc_Trend_paddingbottom
		{
			get{return m_Spc_Trend_paddingbottom;}
			set{m_Spc_Trend_paddingbottom = value;}
		}

		private string m_Spc_Trend_paddingleft = "30";		// 左填充宽度
		public string Spc_Trend_paddingleft
		{
			get{return m_Spc_Trend_paddingleft;}
			set{m_Spc_Trend_paddingleft = value;}
		}

		private string m_Spc_Trend_paddingright = "30";		// 右填充宽度
		public string Spc_Trend_paddingright
		{
			get{return m_Spc_Trend_paddingright;}
			set{m_Spc_Trend_paddingright = value;}
		}

		private string m_Spc_Trend_xaxislabelcolor = "#00ffff";		// x轴标签颜色
		public string Spc_Trend_xaxislabelcolor
		{
			get{return m_Spc_Trend_xaxislabelcolor;}
			set{m_Spc_Trend_xaxislabelcolor = value;}
		}

		private string m_Spc_Trend_yaxislabelcolor = "#00ffff";		// y轴标签颜色
		public string Spc_Trend_yaxislabelcolor
		{
			get{return m_Spc_Trend_yaxislabelcolor;}
			set{m_Spc_Trend_yaxislabelcolor = value;}
		}

		private string m_Spc_Trend_xaxislabelsize = "10";		// x轴标签大小
		public string Spc_Trend_xaxislabelsize
		{
			get{return m_Spc_Trend_xaxislabelsize;}
			set{m_Spc_Trend_xaxislabelsize = value;}
		}

		private string m_Spc_Trend_yaxislabelsize = "10";		// y轴标签大小
		public string Spc_Trend_yaxislabelsize
		{
			get{return m_Spc_Trend_yaxislabelsize;}
			set{m_Spc_Trend_yaxislabelsize = value;}
		}

		private string m_Spc_Trend_yaxislabelNumdigitLeft = "2";		// y轴小数位数
		public string Spc_Trend_yaxislabelNumdigitLeft
		{
			get{return m_Spc_Trend_yaxislabelNumdigitLeft;}
			set{m_Spc_Trend_yaxislabelNumdigitLeft = value;}
		}

		/// <summary>
		/// The mode and range flags are compared nowhere in this class and are kept as the exact
		/// text in the file, so "01" and "1" stay distinct values.
		/// </summary>
		private string m_Spc_Trend_mode = "01";		// 显示象限
		public string Spc_Trend_mode
		{
			get{return m_Spc_Trend_mode;}
			set{m_Spc_Trend_mode = value;}
		}

		private string m_Spc_Trend_mode_range = "0";		// 1 - 设置底色范围
		public string Spc_Trend_mode_range
		{
			get{return m_Spc_Trend_mode_range;}
			set{m_Spc_Trend_mode_range = value;}
		}

		private string m_Spc_Trend_bgcolor = "#00ffff";		// 背景颜色
		public string Spc_Trend_bgcolor
		{
			get{return m_Spc_Trend_bgcolor;}
			set{m_Spc_Trend_bgcolor = value;}
		}

		/// <summary>
		/// Both gradient colours default to the empty string, so a write without a read stores
		/// empty text in their elements.
		/// </summary>
		private string m_Spc_Trend_ftcolor1 = "";		// 渐变开始颜色
		public string Spc_Trend_ftcolor1
		{
			get{return m_Spc_Trend_ftcolor1;}
			set{m_Spc_Trend_ftcolor1 = value;}
		}

		private string m_Spc_Trend_ftcolor2 = "";		// 渐变结束颜色
		public string Spc_Trend_ftcolor2
		{
			get{return m_Spc_Trend_ftcolor2;}
			set{m_Spc_Trend_ftcolor2 = value;}
		}

		private string m_Spc_Trend_gradientfactor = "100";		// 渐变因子
		public string Spc_Trend_gradientfactor
		{
			get{return m_Spc_Trend_gradientfactor;}
			set{m_Spc_Trend_gradientfactor = value;}
		}

		private string m_Spc_Trend_hatchcolor = "#ffff00";		// 填充颜色
		public string Spc_Trend_hatchcolor
		{
			get{return m_Spc_Trend_hatchcolor;}
			set{m_Spc_Trend_hatchcolor = value;}
		}

		/// <summary>
		/// The border flag defaults to the text "0"; this class never interprets it, so any string
		/// is kept and saved.
		/// </summary>
		private string m_Spc_Trend_HasBorder = "0";		// 是否有边框
		public string Spc_Trend_HasBorder
		{
			get{return m_Spc_Trend_HasBorder;}
			set{m_Spc_Trend_HasBorder = value;}
		}

		private string m_Spc_Trend_BorderColor = "#ff0000";		// 边框颜色
		public string Spc_Trend_BorderColor
		{
			get{return m_Spc_Trend_BorderColor;}
			set{m_Spc_Trend_BorderColor = value;}
		}

		private string m_Spc_Trend_BorderSize = "2";		// 边框大小
		public string Spc_Trend_BorderSize
		{
			get{return m_Spc_Trend_BorderSize;}
			set{m_Spc_Trend_BorderSize = value;}
		}

		private string m_Spc_Trend_LineWidth = "2";		// 线宽
		public string Spc_Trend_LineWidth
		{
			get{return m_Spc_Trend_LineWidth;}
			set{m_Spc_Trend_LineWidth = value;}
		}

		private string m_Spc_Trend_LineDot_Size = "2";		// 数据点大小
		public string Spc_Trend_LineDot_Size
		{
			get{return m_Spc_Trend_LineDot_Size;}
			set{m_Spc_Trend_LineDot_Size = value;}
		}

#endregion


		/// <summary>
		/// Does nothing, so every field keeps its default until Read_Trend_Setting is called.
		/// </summary>
		public Spc_Trend_RW_Chart_Config()
		{
		}


		/// <summary>
		/// 读Trend配置Setting.xml文件
		/// </summary>
		public bool Read_Trend_Setting(string nodename)
		{
			//  带有Setting.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			// With no resolver, the load fetches nothing that the file refers to outside itself,
			// such as an external DTD or entity.
			InXmlDocument.XmlResolver = null;
			// An empty path ends the call with false before any field changes, so earlier values
			// stay.
			if (this.GetPath()!=String.Empty)
			{
				// The file is parsed again on each call. Load throws if the file is missing or is
				// not well-formed XML, and then no value is returned.
				InXmlDocument.Load(this.GetPath());
			}
			else
			{
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 读图象设置
			this.m_Spc_Trend_title = Parentnode["Spc_Trend_title"].InnerText.Trim();
			// The node comes from a "//" search, which finds the first element with that name at
			// any depth; nodename "Trend1" finds a Trend1 element under any parent. If there is
			// none, Parentnode is null and the line above throws. Each child is looked up by
			// element name, and a missing child gives null and throws, so every one must exist.
			this.m_Spc_Trend_titlecolor = Parentnode["Spc_Trend_titlecolor"].InnerText.Trim();
			this.m_Spc_Trend_titlesize = Parentnode["Spc_Trend_titlesize"].InnerText.Trim();
			this.m_Spc_Trend_TitlePaddingFromTop = Parentnode["Spc_Trend_TitlePaddingFromTop"].InnerText.Trim();
			this.m_Spc_Trend_tickcolor = Parentnode["Spc_Trend_tickcolor"].InnerText.Trim();
			this.m_Spc_Trend_height = Parentnode["Spc_Trend_height"].InnerText.Trim();
			this.m_Spc_Trend_width = Parentnode["Spc_Trend_width"].InnerText.Trim();
			this.m_Spc_Trend_paddingtop = Parentnode["Spc_Trend_paddingtop"].InnerText.Trim();
			this.m_Spc_Trend_paddingbottom = Parentnode["Spc_Trend_paddingbottom"].InnerText.Trim();
			this.m_Spc_Trend_paddingleft = Parentnode["Spc_Trend_paddingleft"].InnerText.Trim();
			this.m_Spc_Trend_paddingright = Parentnode["Spc_Trend_paddingright"].InnerText.Trim();
			this.m_Spc_Trend_xaxislabelcolor = Parentnode["Spc_Trend_xaxislabelcolor"].InnerText.Trim();
			this.m_Spc_Trend_yaxislabelcolor = Parentnode["Spc_Trend_yaxislabelcolor"].InnerText.Trim();
			this.m_Spc_Trend_xaxislabelsize = Parentnode["Spc_Trend_xaxislabelsize"].InnerText.Trim();
			this.m_Spc_Trend_yaxislabelsize = Parentnode["Spc_Trend_yaxislabelsize"].InnerText.Trim();
			this.m_Spc_Trend_yaxislabelNumdigitLeft = Parentnode["Spc_Trend_yaxislabelNumdigitLeft"].InnerText.Trim();
			this.m_Spc_Trend_mode = Parentnode["Spc_Trend_mode"].InnerText.Trim();
			this.m_Spc_Trend_mode_range = Parentnode["Spc_Trend_mode_range"].InnerText.Trim();
			this.m_Spc_Trend_bgcolor = Parentnode["Spc_Trend_bgcolor"].InnerText.Trim();
			this.m_Spc_Trend_ftcolor1 = Parentnode["Spc_Trend_ftcolor1"].InnerText.Trim();
			this.m_Spc_Trend_ftcolor2 = Parentnode["Spc_Trend_ftcolor2"].InnerText.Trim();
			this.m_Spc_Trend_gradientfactor = Parentnode["Spc_Trend_gradientfactor"].InnerText.Trim();
			this.m_Spc_Trend_hatchcolor = Parentnode["Spc_Trend_hatchcolor"].InnerText.Trim();
			this.m_Spc_Trend_HasBorder = Parentnode["Spc_Trend_HasBorder"].InnerText.Trim();
			this.m_Spc_Trend_BorderColor = Parentnode["Spc_Trend_BorderColor"].InnerText.Trim();
			this.m_Spc_Trend_BorderSize = Parentnode["Spc_Trend_BorderSize"].InnerText.Trim();
			this.m_Spc_Trend_LineWidth = Parentnode["Spc_Trend_LineWidth"].InnerText.Trim();
			this.m_Spc_Trend_LineDot_Size = Parentnode["Spc_Trend_LineDot_Size"].InnerText.Trim();

			// True is returned only after every field was copied. An exception part way through
			// leaves the fields before it updated and the rest unchanged.
			return true;
		}


		/// <summary>
		/// 写Trend配置Setting.xml文件
		/// </summary>
		public bool Write_Trend_Setting(string nodename)
		{
			//  带有Setting.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			InXmlDocument.XmlResolver = null;
			// The existing file is loaded rather than a new one built, so every other node in it
			// survives the save and only these children's text changes.
			if (this.GetPath()!=String.Empty)
			{
				InXmlDocument.Load(this.GetPath());
			}
			else
			{
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 写图象设置
			Parentnode["Spc_Trend_title"].InnerText = this.m_Spc_Trend_title.Trim();
			// The lookup rules are the same as for the read: the node and each child must already
			// exist, because this method adds none. A property set to null makes Trim throw before
			// anything is saved.
			Parentnode["Spc_Trend_titlecolor"].InnerText = this.m_Spc_Trend_titlecolor.Trim();
			Parentnode["Spc_Trend_titlesize"].InnerText = this.m_Spc_Trend_titlesize.Trim();
			Parentnode["Spc_Trend_TitlePaddingFromTop"].InnerText = this.m_Spc_Trend_TitlePaddingFromTop.Trim();
			Parentnode["Spc_Trend_tickcolor"].InnerText = this.m_Spc_Trend_tickcolor.Trim();
			Parentnode["Spc_Trend_height"].InnerText = this.m_Spc_Trend_height.Trim();
			Parentnode["Spc_Trend_width"].InnerText = this.m_Spc_Trend_width.Trim();
			Parentnode["Spc_Trend_paddingtop"].InnerText = this.m_Spc_Trend_paddingtop.Trim();
			Parentnode["Spc_Trend_paddingbottom"].InnerText = this.m_Spc_Trend_paddingbottom.Trim();
			Parentnode["Spc_Trend_paddingleft"].InnerText = this.m_Spc_Trend_paddingleft.Trim();
			Parentnode["Spc_Trend_paddingright"].InnerText = this.m_Spc_Trend_paddingright.Trim();
			Parentnode["Spc_Trend_xaxislabelcolor"].InnerText = this.m_Spc_Trend_xaxislabelcolor.Trim();
			Parentnode["Spc_Trend_yaxislabelcolor"].InnerText = this.m_Spc_Trend_yaxislabelcolor.Trim();
			Parentnode["Spc_Trend_xaxislabelsize"].InnerText = this.m_Spc_Trend_xaxislabelsize.Trim();
			Parentnode["Spc_Trend_yaxislabelsize"].InnerText = this.m_Spc_Trend_yaxislabelsize.Trim();
			Parentnode["Spc_Trend_yaxislabelNumdigitLeft"].InnerText = this.m_Spc_Trend_yaxislabelNumdigitLeft.Trim();
			Parentnode["Spc_Trend_mode"].InnerText = this.m_Spc_Trend_mode.Trim();
			Parentnode["Spc_Trend_mode_range"].InnerText = this.m_Spc_Trend_mode_range.Trim();
			Parentnode["Spc_Trend_bgcolor"].InnerText = this.m_Spc_Trend_bgcolor.Trim();
			Parentnode["Spc_Trend_ftcolor1"].InnerText = this.m_Spc_Trend_ftcolor1.Trim();
			Parentnode["Spc_Trend_ftcolor2"].InnerText = this.m_Spc_Trend_ftcolor2.Trim();
			Parentnode["Spc_Trend_gradientfactor"].InnerText = this.m_Spc_Trend_gradientfactor.Trim();
			Parentnode["Spc_Trend_hatchcolor"].InnerText = this.m_Spc_Trend_hatchcolor.Trim();
			Parentnode["Spc_Trend_HasBorder"].InnerText = this.m_Spc_Trend_HasBorder.Trim();
			Parentnode["Spc_Trend_BorderColor"].InnerText = this.m_Spc_Trend_BorderColor.Trim();
			Parentnode["Spc_Trend_BorderSize"].InnerText = this.m_Spc_Trend_BorderSize.Trim();
			Parentnode["Spc_Trend_LineWidth"].InnerText = this.m_Spc_Trend_LineWidth.Trim();
			Parentnode["Spc_Trend_LineDot_Size"].InnerText = this.m_Spc_Trend_LineDot_Size.Trim();

			// Saving comes only after all elements are set, so a failure above leaves the file on
			// disk as it was.
			InXmlDocument.Save(this.GetPath());
			return true;
		}
	}
}
