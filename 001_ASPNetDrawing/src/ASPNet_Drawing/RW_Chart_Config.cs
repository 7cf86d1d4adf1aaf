/*
 * Supplies the chart settings that the chart-specific config classes share. Each general setting
 * has a default value, which is replaced by the text of the general node in Setting.xml when that
 * file can be found. The constructor uses GetPath, which looks in the web root during an HTTP
 * request and in the application base directory otherwise. Subclasses reuse GetPath and the
 * protected InXmlDocument to read and write their own nodes. Every value is kept as a trimmed
 * string; nothing here parses them into numbers or colours.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Web;
using System.Xml;

namespace ASPNet_Drawing
{
	/// <summary>
	/// 各图表设置类(*_RW_Chart_Config)的基类:Setting.xml的位置,和各图表设置为空时用的general节点的通用设置
	/// </summary>
	public class RW_Chart_Config
	{
		// 带有Setting.xml内容的XmlDocument
		protected XmlDataDocument InXmlDocument = null;

#region general通用图象参数
		/// <summary>
		/// These defaults are used when Setting.xml is absent. They also stay for every field the
		/// loader had not yet reached when an error stopped it.
		/// </summary>
		private string m_general_title = "SPC控制图";
		public string general_title
		{
			get{return m_general_title;}
		}

		private string m_general_titlecolor = "#000080";
		public string general_titlecolor
		{
			get{return m_general_titlecolor;}
		}

		private string m_general_titlesize = "14";
		public string general_titlesize
		{
			get{return m_general_titlesize;}
		}

		private string m_general_TitlePaddingFromTop = "8";
		public string general_TitlePaddingFromTop
		{
			get{return m_general_TitlePaddingFromTop;}
		}

		private string m_general_tickcolor = "#404040";
		public string general_tickcolor
		{
			get{return m_general_tickcolor;}
		}

		private string m_general_height = "600";
		public string general_height
		{
			get{return m_general_height;}
		}

		private string m_general_width = "800";
		public string general_width
		{
			get{return m_general_width;}
		}

		private string m_general_paddingtop = "60";
		public string general_paddingtop
		{
			get{return m_general_paddingtop;}
		}

		private string m_general_paddingbottom = "60";
		public string general_paddingbottom
		{
			get{return m_general_paddingbottom;}
		}

		private string m_general_paddingleft = "80";
		public string general_paddingleft
		{
			get{return m_general_paddingleft;}
		}

		private string m_general_paddingright = "90";
		public string general_paddingright
		{
			get{return m_general_paddingright;}
		}

		private string m_general_xaxislabelcolor = "#000000";
		public string general_xaxislabelcolor
		{
			get{return m_general_xaxislabelcolor;}
		}

		private string m_general_yaxislabelcolor = "#000000";
		public string general_yaxislabelcolor
		{
			get{return m_general_yaxislabelcolor;}
		}

		private string m_general_xaxislabelsize = "10";
		public string general_xaxislabelsize
		{
			get{return m_general_xaxislabelsize;}
		}

		private string m_general_yaxislabelsize = "10";
		public string general_yaxislabelsize
		{
			get{return m_general_yaxislabelsize;}
		}

		private string m_general_xaxislabelNumdigit = "0";
		public string general_xaxislabelNumdigit
		{
			get{return m_general_xaxislabelNumdigit;}
		}

		private string m_general_yaxislabelNumdigitLeft = "2";
		public string general_yaxislabelNumdigitLeft
		{
			get{return m_general_yaxislabelNumdigitLeft;}
		}

		private string m_general_yaxislabelNumdigitRight = "2";
		public string general_yaxislabelNumdigitRight
		{
			get{return m_general_yaxislabelNumdigitRight;}
		}

		private string m_general_XAxisTitleLabelSize = "11";
		public string general_XAxisTitleLabelSize
		{
			get{return m_general_XAxisTitleLabelSize;}
		}

		private string m_general_YAxisTitleLabelSize = "11";
		public string general_YAxisTitleLabelSize
		{
			get{return m_general_YAxisTitleLabelSize;}
		}

		private string m_general_XAxisTitleLabelPadding = "10";
		public string general_XAxisTitleLabelPadding
		{
			get{return m_general_XAxisTitleLabelPadding;}
		}

		private string m_general_YAxisTitleLabelPadding = "10";
		public string general_YAxisTitleLabelPadding
		{
			get{return m_general_YAxisTitleLabelPadding;}
		}

		private string m_general_mode = "01";
		public string general_mode
		{
			get{return m_general_mode;}
		}

		private string m_general_mode_range = "0";
		public string general_mode_range
		{
			get{return m_general_mode_range;}
		}

		private string m_general_bgcolor = "#ffffff";
		public string general_bgcolor
		{
			get{return m_general_bgcolor;}
		}

		/// <summary>
		/// The two gradient colours default to empty text, unlike the other colour settings.
		/// </summary>
		private string m_general_ftcolor1 = "";
		public string general_ftcolor1
		{
			get{return m_general_ftcolor1;}
		}

		private string m_general_ftcolor2 = "";
		public string general_ftcolor2
		{
			get{return m_general_ftcolor2;}
		}

		private string m_general_gradientfactor = "100";
		public string general_gradientfactor
		{
			get{return m_general_gradientfactor;}
		}

		private string m_general_hatchcolor = "#4169e1";
		public string general_hatchcolor
		{
			get{return m_general_hatchcolor;}
		}

		private string m_general_HasBorder = "1";
		public string general_HasBorder
		{
			get{return m_general_HasBorder;}
		}

		private string m_general_BorderColor = "#808080";
		public string general_BorderColor
		{
			get{return m_general_BorderColor;}
		}

		private string m_general_BorderSize = "1";
		public string general_BorderSize
		{
			get{return m_general_BorderSize;}
		}
#endregion

		/// <summary>
		/// 读Setting.xml的general节点;没有Setting.xml时保留默认值
		/// </summary>
		public RW_Chart_Config()
		{
			// Without Setting.xml the constructor returns at once, leaving InXmlDocument null and
			// every general value at its default.
			if (GetPath() == String.Empty)
			{
				return;
			}
			try
			{
				InXmlDocument = new XmlDataDocument();
				// With a null resolver the load does not fetch external DTDs or entities named in
				// the file.
				InXmlDocument.XmlResolver = null;
				InXmlDocument.Load(GetPath());
				XmlNode Parentnode = InXmlDocument.DocumentElement.SelectSingleNode("//general");

				// Without a general node Parentnode is null, so this first read throws and all
				// defaults stay. A later missing element throws at its own line, leaving the
				// fields before it already replaced and the ones after it at their defaults.
				m_general_title = Parentnode["general_title"].InnerText.Trim();
				m_general_titlecolor = Parentnode["general_titlecolor"].InnerText.Trim();
				m_general_titlesize = Parentnode["general_titlesize"].InnerText.Trim();
				m_general_TitlePaddingFromTop = Parentnode["general_TitlePaddingFromTop"].InnerText.Trim();
				m_general_tickcolor = Parentnode["general_tickcolor"].InnerText.Trim();
				m_general_height = Parentnode["general_height"].InnerText.Trim();
				m_general_width = Parentnode["general_width"].InnerText.Trim();
				m_general_paddingtop = Parentnode["general_paddingtop"].InnerText.Trim();
				m_general_paddingbottom = Parentnode["general_paddingbottom"].InnerText.Trim();
				m_general_paddingleft = Parentnode["general_paddingleft"].InnerText.Trim();
				m_general_paddingright = Parentnode["general_paddingright"].InnerText.Trim();
				m_general_xaxislabelcolor = Parentnode["general_xaxislabelcolor"].InnerText.Trim();
				m_general_yaxislabelcolor = Parentnode["general_yaxislabelcolor"].InnerText.Trim();
				m_general_xaxislabelsize = Parentnode["general_xaxislabelsize"].InnerText.Trim();
				m_general_yaxislabelsize = Parentnode["general_yaxislabelsize"].InnerText.Trim();
				m_general_xaxislabelNumdigit = Parentnode["general_xaxislabelNumdigit"].InnerText.Trim();
				m_general_yaxislabelNumdigitLeft = Parentnode["general_yaxislabelNumdigitLeft"].InnerText.Trim();
				m_general_yaxislabelNumdigitRight = Parentnode["general_yaxislabelNumdigitRight"].InnerText.Trim();
				m_general_XAxisTitleLabelSize = Parentnode["general_XAxisTitleLabelSize"].InnerText.Trim();
				m_general_YAxisTitleLabelSize = Parentnode["general_YAxisTitleLabelSize"].InnerText.Trim();
				m_general_XAxisTitleLabelPadding = Parentnode["general_XAxisTitleLabelPadding"].InnerText.Trim();
				m_general_YAxisTitleLabelPadding = Parentnode["general_YAxisTitleLabelPadding"].InnerText.Trim();
				m_general_mode = Parentnode["general_mode"].InnerText.Trim();
				m_general_mode_range = Parentnode["general_mode_range"].InnerText.Trim();
				m_general_bgcolor = Parentnode["general_bgcolor"].InnerText.Trim();
				m_general_ftcolor1 = Parentnode["general_ftcolor1"].InnerText.Trim();
				m_general_ftcolor2 = Parentnode["general_ftcolor2"].InnerText.Trim();
				m_general_gradientfactor = Parentnode["general_gradientfactor"].InnerText.Trim();
				m_general_hatchcolor = Parentnode["general_hatchcolor"].InnerText.Trim();
				m_general_HasBorder = Parentnode["general_HasBorder"].InnerText.Trim();
				m_general_BorderColor = Parentnode["general_BorderColor"].InnerText.Trim();
				m_general_BorderSize = Parentnode["general_BorderSize"].InnerText.Trim();
			}
			catch (Exception oException)
			{
				// Errors are written to the trace and not rethrown, so a bad or incomplete file
				// does not make construction fail.
				Trace.WriteLine(oException.Message);
			}
		}

		/// <summary>
		/// Setting.xml的路径:请求中在网站根目录,否则在运行程序的目录;没有该文件时为String.Empty
		/// </summary>
		public string GetPath()
		{
			// The result is not cached; each call checks the disk again, so the constructor's two
			// calls can disagree if the file appears or disappears in between.
			string sPath;
			if (HttpContext.Current != null)
			{
				// MapPath resolves the ~ path against the application root of the current request.
				sPath = HttpContext.Current.Server.MapPath("~/Setting.xml");
			}
			else
			{
				// Outside a request there is no HttpContext, so the file is looked for in the
				// application domain's base directory.
				sPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setting.xml");
			}
			if (File.Exists(sPath))
			{
				return sPath;
			}
			return String.Empty;
		}
	}
}
