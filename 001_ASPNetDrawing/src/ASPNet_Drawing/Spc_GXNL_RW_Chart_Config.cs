/*
 * Holds the drawing settings for the process capability chart as strings and copies them to and
 * from a named node of the settings XML file found through the inherited GetPath. Each read or
 * write builds a fresh document into the inherited InXmlDocument and loads the file again, so
 * neither call depends on an earlier one. Reading replaces the six fields with the trimmed text of
 * matching child elements. Writing puts the fields back into those elements and saves the whole
 * document to the same path.
 */
using System;
using System.Xml;

namespace ASPNet_Drawing
{
	public class Spc_GXNL_RW_Chart_Config : RW_Chart_Config
	{

#region	Spc_GXNL图象参数(过程能力图)

		/// <summary>
		/// These initializers hold until a read succeeds. Nothing in this class parses or checks
		/// the colour and number texts.
		/// </summary>
		private string m_Spc_GXNL_UCL_LCL_Color = "#ffff00";		// 规格限线颜色
		public string Spc_GXNL_UCL_LCL_Color
		{
			get{return m_Spc_GXNL_UCL_LCL_Color;}
			set{m_Spc_GXNL_UCL_LCL_Color = value;}
		}

		private string m_Spc_GXNL_CL_Color = "#ffff00";		// 中心线颜色
		public string Spc_GXNL_CL_Color
		{
			get{return m_Spc_GXNL_CL_Color;}
			set{m_Spc_GXNL_CL_Color = value;}
		}

		private string m_Spc_GXNL_Curve_Color = "#ff0000";		// 正态曲线颜色
		public string Spc_GXNL_Curve_Color
		{
			get{return m_Spc_GXNL_Curve_Color;}
			set{m_Spc_GXNL_Curve_Color = value;}
		}

		private string m_Spc_GXNL_Bar_Color = "#00ffff";		// 直方图颜色
		public string Spc_GXNL_Bar_Color
		{
			get{return m_Spc_GXNL_Bar_Color;}
			set{m_Spc_GXNL_Bar_Color = value;}
		}

		private string m_Spc_GXNL_LineWidth = "2";		// 线宽
		public string Spc_GXNL_LineWidth
		{
			get{return m_Spc_GXNL_LineWidth;}
			set{m_Spc_GXNL_LineWidth = value;}
		}

		private string m_Spc_GXNL_ParamDigits = "3";		// 参数小数位数
		public string Spc_GXNL_ParamDigits
		{
			get{return m_Spc_GXNL_ParamDigits;}
			set{m_Spc_GXNL_ParamDigits = value;}
		}

#endregion


		public Spc_GXNL_RW_Chart_Config()
		{
		}


		/// <summary>
		/// 读GXNL配置Setting.xml文件
		/// </summary>
		public bool Read_GXNL_Setting(string nodename)
		{
			//  带有Setting.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			// A null resolver keeps the loader from fetching external entities or DTDs referenced
			// by the file.
			InXmlDocument.XmlResolver = null;
			if (this.GetPath()!=String.Empty)
			{
				InXmlDocument.Load(this.GetPath());
			}
			else
			{
				// False is returned before any field changes, so defaults or previously read
				// values stay.
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 读图象设置
			this.m_Spc_GXNL_UCL_LCL_Color = Parentnode["Spc_GXNL_UCL_LCL_Color"].InnerText.Trim();
			// nodename is spliced into the XPath after "//", so it must be a plain element name,
			// and the first match anywhere is used. If that node or one of these children is
			// missing, the indexer yields null and the method stops with an exception, leaving
			// fields above the failing line already replaced.
			this.m_Spc_GXNL_CL_Color = Parentnode["Spc_GXNL_CL_Color"].InnerText.Trim();
			this.m_Spc_GXNL_Curve_Color = Parentnode["Spc_GXNL_Curve_Color"].InnerText.Trim();
			this.m_Spc_GXNL_Bar_Color = Parentnode["Spc_GXNL_Bar_Color"].InnerText.Trim();
			this.m_Spc_GXNL_LineWidth = Parentnode["Spc_GXNL_LineWidth"].InnerText.Trim();
			this.m_Spc_GXNL_ParamDigits = Parentnode["Spc_GXNL_ParamDigits"].InnerText.Trim();

			return true;
		}


		/// <summary>
		/// 写GXNL配置Setting.xml文件
		/// </summary>
		public bool Write_GXNL_Setting(string nodename)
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
				return false;
			}
			// 取根元素
			XmlElement root = InXmlDocument.DocumentElement;

			// 找nodename节点
			XmlNode Parentnode = root.SelectSingleNode("//"+nodename);

			// 写图象设置
			Parentnode["Spc_GXNL_UCL_LCL_Color"].InnerText = this.m_Spc_GXNL_UCL_LCL_Color.Trim();
			// Element names here must match those read above. A new setting needs a field, a
			// property, a line in both methods and an element in the file.
			Parentnode["Spc_GXNL_CL_Color"].InnerText = this.m_Spc_GXNL_CL_Color.Trim();
			Parentnode["Spc_GXNL_Curve_Color"].InnerText = this.m_Spc_GXNL_Curve_Color.Trim();
			Parentnode["Spc_GXNL_Bar_Color"].InnerText = this.m_Spc_GXNL_Bar_Color.Trim();
			Parentnode["Spc_GXNL_LineWidth"].InnerText = this.m_Spc_GXNL_LineWidth.Trim();
			Parentnode["Spc_GXNL_ParamDigits"].InnerText = this.m_Spc_GXNL_ParamDigits.Trim();

			// Save rewrites the entire loaded document, so nodes other than nodename are kept as
			// loaded.
			InXmlDocument.Save(this.GetPath());
			return true;
		}
	}
}
