/*
 * Loads and saves the settings for one pie-style chart as a set of strings that map one-to-one
 * onto child elements of a named node in an XML file. The file path and the document object come
 * from the base class RW_Chart_Config. Read_Pie_Setting fills the fields from the file. Callers
 * then use the properties to read or change values. Write_Pie_Setting reloads the same file,
 * overwrites the matching elements with the current field values and saves it back.
 */
using System;
using System.Xml;
namespace ASPNet_Drawing
{
	/// <summary>
	/// Every setting is kept as a raw string, including sizes, paddings and flags. Nothing here
	/// parses or range-checks them, so a malformed value such as "abc" for a width is stored and
	/// written back unchanged.
	/// </summary>
	public class Spc_Pie_RW_Chart_Config:RW_Chart_Config
	{
		/// <summary>
		/// These initial values are what an instance holds until Read_Pie_Setting succeeds. If the
		/// path is empty the read returns false and all of them stay in place.
		/// </summary>
		private string m_Spc_Pie_title="默认的图象名称";
		private string m_Spc_Pie_titlecolor="#ffffff";
		private string m_Spc_Pie_titlesize="12";
		private string m_Spc_Pie_TitlePaddingFromTop="5";
		private string m_Spc_Pie_height="400";
		private string m_Spc_Pie_width="600";
		private string m_Spc_Pie_paddingtop="30";
		private string m_Spc_Pie_paddingbottom="30";
		private string m_Spc_Pie_paddingleft="30";
		private string m_Spc_Pie_paddingright="30";
		private string m_Spc_Pie_xaxislabelcolor="#00ffff";
		private string m_Spc_Pie_yaxislabelcolor="#00ffff";
		private string m_Spc_Pie_xaxislabelsize="10";
		private string m_Spc_Pie_yaxislabelsize="10";
		private string m_Spc_Pie_yaxislabelNumdigitLeft="2";
		/// <summary>
		/// Held as text, so the leading zero in "01" survives a read/write round trip; an integer
		/// field would turn it into 1.
		/// </summary>
		private string m_Spc_Pie_mode="01";
		private string m_Spc_Pie_mode_range="0";
		private string m_Spc_Pie_bgcolor="#00ffff";
		/// <summary>
		/// The only settings that start as null. Write_Pie_Setting turns null into an empty
		/// element, and a later read of an empty element yields "" rather than null.
		/// </summary>
		private string m_Spc_Pie_ftcolor1=null;
		private string m_Spc_Pie_ftcolor2=null;
		private string m_Spc_Pie_gradientfactor="100";
		private string m_Spc_Pie_hatchcolor="#ffff00";
		private string m_Spc_Pie_HasBorder="0";
		private string m_Spc_Pie_BorderColor="#ff0000";
		private string m_Spc_Pie_BorderSize="2";
		private string m_Spc_Pie_DataLine_Color="#ffff00";
		private string m_Spc_Pie_LineWidth="2";
		private string m_Spc_Pie_ContentFontColor="#ff0000";
		private string m_Spc_Pie_ContentFontSize="12";

		/// <summary>
		/// All properties below simply store or return their backing field. Setting one changes
		/// only the in-memory object until Write_Pie_Setting is called.
		/// </summary>
		public string Spc_Pie_title
		{
			set
			{
				this.m_Spc_Pie_title=value;
			}
			get
			{
				return m_Spc_Pie_title;
			}
		}
		public string Spc_Pie_titlecolor
		{
			set
			{
				this.m_Spc_Pie_titlecolor=value;
			}
			get
			{
				return m_Spc_Pie_titlecolor;
			}
		}
		public string Spc_Pie_titlesize
		{
			set
			{
				this.m_Spc_Pie_titlesize=value;
			}
			get
			{
				return m_Spc_Pie_titlesize;
			}
		}
		public string Spc_Pie_TitlePaddingFromTop
		{
			set
			{
				this.m_Spc_Pie_TitlePaddingFromTop=value;
			}
			get
			{
				return m_Spc_Pie_TitlePaddingFromTop;
			}
		}
		public string Spc_Pie_height
		{
			set
			{
				this.m_Spc_Pie_height=value;
			}
			get
			{
				return m_Spc_Pie_height;
			}
		}
		public string Spc_Pie_width
		{
			set
			{
				this.m_Spc_Pie_width=value;
			}
			get
			{
				return m_Spc_Pie_width;
			}
		}
		public string Spc_Pie_paddingtop
		{
			set
			{
				this.m_Spc_Pie_paddingtop=value;
			}
			get
			{
				return m_Spc_Pie_paddingtop;
			}
		}
		public string Spc_Pie_paddingbottom
		{
			set
			{
				this.m_Spc_Pie_paddingbottom=value;
			}
			get
			{
				return m_Spc_Pie_paddingbottom;
			}
		}
		public string Spc_Pie_paddingleft
		{
			set
			{
				this.m_Spc_Pie_paddingleft=value;
			}
			get
			{
				return m_Spc_Pie_paddingleft;
			}
		}
		public string Spc_Pie_paddingright
		{
			set
			{
				this.m_Spc_Pie_paddingright=value;
			}
			get
			{
				return m_Spc_Pie_paddingright;
			}
		}

		public string Spc_Pie_xaxislabelcolor
		{
			set
			{
				this.m_Spc_Pie_xaxislabelcolor=value;
			}
			get
			{
				return m_Spc_Pie_xaxislabelcolor;
			}
		}
		public string Spc_Pie_yaxislabelcolor
		{
			set
			{
				this.m_Spc_Pie_yaxislabelcolor=value;
			}
			get
			{
				return m_Spc_Pie_yaxislabelcolor;
			}
		}
		public string Spc_Pie_xaxislabelsize
		{
			set
			{
				this.m_Spc_Pie_xaxislabelsize=value;
			}
			get
			{
				return m_Spc_Pie_xaxislabelsize;
			}
		}
		public string Spc_Pie_yaxislabelsize
		{
			set
			{
				this.m_Spc_Pie_yaxislabelsize=value;
			}
			get
			{
				return m_Spc_Pie_yaxislabelsize;
			}
		}
		public string Spc_Pie_yaxislabelNumdigitLeft
		{
			set
			{
				this.m_Spc_Pie_yaxislabelNumdigitLeft=value;
			}
			get
			{
				return m_Spc_Pie_yaxislabelNumdigitLeft;
			}
		}

		public string Spc_Pie_mode
		{
			set
			{
				this.m_Spc_Pie_mode=value;
			}
			get
			{
				return m_Spc_Pie_mode;
			}
		}
		public string Spc_Pie_mode_range
		{
			set
			{
				this.m_Spc_Pie_mode_range=value;
			}
			get
			{
				return m_Spc_Pie_mode_range;
			}
		}
		public string Spc_Pie_bgcolor
		{
			set
			{
				this.m_Spc_Pie_bgcolor=value;
			}
			get
			{
				return m_Spc_Pie_bgcolor;
			}
		}
		/// <summary>
		/// This property can return null on a fresh instance, unlike the others, so callers must
		/// handle both null and "".
		/// </summary>
		public string Spc_Pie_ftcolor1
		{
			set
			{
				this.m_Spc_Pie_ftcolor1=value;
			}
			get
			{
				return m_Spc_Pie_ftcolor1;
			}
		}
		public string Spc_Pie_ftcolor2
		{
			set
			{
				this.m_Spc_Pie_ftcolor2=value;
			}
			get
			{
				return m_Spc_Pie_ftcolor2;
			}
		}
		public string Spc_Pie_gradientfactor
		{
			set
			{
				this.m_Spc_Pie_gradientfactor=value;
			}
			get
			{
				return m_Spc_Pie_gradientfactor;
			}
		}
		public string Spc_Pie_hatchcolor
		{
			set
			{
				this.m_Spc_Pie_hatchcolor=value;
			}
			get
			{
				return m_Spc_Pie_hatchcolor;
			}
		}
     
		public string Spc_Pie_DataLine_Color
		{
			set
			{
				this.m_Spc_Pie_DataLine_Color=value;
			}
			get
			{
				return m_Spc_Pie_DataLine_Color;
			}
		}
		public string Spc_Pie_LineWidth
		{
			set
			{
				this.m_Spc_Pie_LineWidth=value;
			}
			get
			{
				return m_Spc_Pie_LineWidth;
			}
		}
		public string Spc_Pie_ContentFontColor
		{
			set
			{
				this.m_Spc_Pie_ContentFontColor=value;
			}
			get
			{
				return m_Spc_Pie_ContentFontColor;
			}
		}
		public string Spc_Pie_ContentFontSize
		{
			set
			{
				this.m_Spc_Pie_ContentFontSize=value;
			}
			get
			{
				return m_Spc_Pie_ContentFontSize;
			}
		}
		public string Spc_Pie_HasBorder
		{
			set
			{
				this.m_Spc_Pie_HasBorder=value;
			}
			get
			{
				return m_Spc_Pie_HasBorder;
			}
		}
		public string Spc_Pie_BorderColor
		{
			set
			{
				this.m_Spc_Pie_BorderColor=value;
			}
			get
			{
				return m_Spc_Pie_BorderColor;
			}
		}
		public string Spc_Pie_BorderSize
		{
			set
			{
				this.m_Spc_Pie_BorderSize=value;
			}
			get
			{
				return m_Spc_Pie_BorderSize;
			}
		}

		
//读取Pie_图象的各种参数
		public bool Read_Pie_Setting(string nodename)
		{
			//初始化XmlDocument,并将xml文件加载进来
			this.InXmlDocument=new XmlDataDocument();
			// With no resolver, Load does not fetch external DTDs or entities referenced by the
			// file.
			this.InXmlDocument.XmlResolver=null;
			// An empty path ends the method with false before anything is loaded, leaving every
			// field as it was.
			if(this.GetPath()!=string.Empty)
			{
				this.InXmlDocument.Load(this.GetPath());
			}
			else
				return false;

			//取得对应节点的Element
			XmlElement root=this.InXmlDocument.DocumentElement;
			// The "//" prefix searches the whole document and takes the first element with that
			// name in document order. For example, nodename "Pie" becomes the XPath "//Pie", and
			// an element of that name nested anywhere qualifies.
			XmlNode node=root.SelectSingleNode("//"+nodename);

			// Each listed child element must exist under the node, because the indexer returns the
			// first child with that exact name. Trim drops surrounding whitespace, so a stored "
			// 12 " becomes "12".
			this.m_Spc_Pie_title=node["Spc_Pie_title"].InnerText.Trim();
			this.m_Spc_Pie_titlesize=node["Spc_Pie_titlesize"].InnerText.Trim();
			this.m_Spc_Pie_TitlePaddingFromTop=node["Spc_Pie_TitlePaddingFromTop"].InnerText.Trim();
			this.m_Spc_Pie_titlecolor=node["Spc_Pie_titlecolor"].InnerText.Trim();
			this.m_Spc_Pie_paddingtop=node["Spc_Pie_paddingtop"].InnerText.Trim();
			this.m_Spc_Pie_paddingbottom=node["Spc_Pie_paddingbottom"].InnerText.Trim();
			this.m_Spc_Pie_paddingleft=node["Spc_Pie_paddingleft"].InnerText.Trim();
			this.m_Spc_Pie_paddingright=node["Spc_Pie_paddingright"].InnerText.Trim();
			this.m_Spc_Pie_xaxislabelcolor=node["Spc_Pie_xaxislabelcolor"].InnerText.Trim();
			this.m_Spc_Pie_yaxislabelcolor=node["Spc_Pie_yaxislabelcolor"].InnerText.Trim();
			this.m_Spc_Pie_xaxislabelsize=node["Spc_Pie_xaxislabelsize"].InnerText.Trim();
			this.m_Spc_Pie_yaxislabelsize=node["Spc_Pie_yaxislabelsize"].InnerText.Trim();
			this.m_Spc_Pie_yaxislabelNumdigitLeft=node["Spc_Pie_yaxislabelNumdigitLeft"].InnerText.Trim();
			this.m_Spc_Pie_height=node["Spc_Pie_height"].InnerText.Trim();
			this.m_Spc_Pie_width=node["Spc_Pie_width"].InnerText.Trim();
			this.m_Spc_Pie_mode=node["Spc_Pie_mode"].InnerText.Trim();
			this.m_Spc_Pie_mode_range=node["Spc_Pie_mode_range"].InnerText.Trim();
			this.m_Spc_Pie_bgcolor=node["Spc_Pie_bgcolor"].InnerText.Trim();
			// An empty <Spc_Pie_ftcolor1/> element reads back as "". That replaces the null
			// default.
			this.m_Spc_Pie_ftcolor1=node["Spc_Pie_ftcolor1"].InnerText.Trim();
			this.m_Spc_Pie_ftcolor2=node["Spc_Pie_ftcolor2"].InnerText.Trim();
			this.m_Spc_Pie_gradientfactor=node["Spc_Pie_gradientfactor"].InnerText.Trim();
			this.m_Spc_Pie_hatchcolor=node["Spc_Pie_hatchcolor"].InnerText.Trim();
			this.m_Spc_Pie_HasBorder=node["Spc_Pie_HasBorder"].InnerText.Trim();
			this.m_Spc_Pie_BorderColor=node["Spc_Pie_BorderColor"].InnerText.Trim();
			this.m_Spc_Pie_BorderSize=node["Spc_Pie_BorderSize"].InnerText.Trim();

			// These four settings are read after the border group; the order of the assignments
			// has no effect on the result.
			this.m_Spc_Pie_DataLine_Color=node["Spc_Pie_DataLine_Color"].InnerText.Trim();
			this.m_Spc_Pie_LineWidth=node["Spc_Pie_LineWidth"].InnerText.Trim();
			this.m_Spc_Pie_ContentFontColor=node["Spc_Pie_ContentFontColor"].InnerText.Trim();
			this.m_Spc_Pie_ContentFontSize=node["Spc_Pie_ContentFontSize"].InnerText.Trim();

			// True means only that the file was loaded and every element was copied; the values
			// themselves are never checked.
			return true;
		}
		
//将Pie_图象的参数写入XML文件
		public bool Write_Pie_Setting(string nodename)
		{
			//初始化XmlDocument,并将xml文件加载进来
			this.InXmlDocument=new XmlDataDocument();
			// The document is reloaded from disk rather than reused from an earlier read. Any
			// edits made to the file since then are therefore kept for elements this method does
			// not touch.
			this.InXmlDocument.XmlResolver=null;
			if(this.GetPath()!=string.Empty)
			{
				this.InXmlDocument.Load(this.GetPath());
			}
			else
				return false;

			//取得对应节点的Element
			XmlElement root=this.InXmlDocument.DocumentElement;
			// This is the same lookup as in Read_Pie_Setting, so reading and writing with the same
			// nodename address the same element.
			XmlNode node=root.SelectSingleNode("//"+nodename);

			// Only the text of existing child elements is replaced; no elements are created. The
			// file must already contain the full set of names.
			node["Spc_Pie_title"].InnerText=this.m_Spc_Pie_title.Trim();
			node["Spc_Pie_titlesize"].InnerText=this.m_Spc_Pie_titlesize.Trim();
			node["Spc_Pie_TitlePaddingFromTop"].InnerText=this.m_Spc_Pie_TitlePaddingFromTop.Trim();
			node["Spc_Pie_titlecolor"].InnerText=this.m_Spc_Pie_titlecolor.Trim();
			node["Spc_Pie_paddingtop"].InnerText=this.m_Spc_Pie_paddingtop.Trim();
			node["Spc_Pie_paddingbottom"].InnerText=this.m_Spc_Pie_paddingbottom.Trim();
			node["Spc_Pie_paddingleft"].InnerText=this.m_Spc_Pie_paddingleft.Trim();
			node["Spc_Pie_paddingright"].InnerText=this.m_Spc_Pie_paddingright.Trim();
			node["Spc_Pie_xaxislabelcolor"].InnerText=this.m_Spc_Pie_xaxislabelcolor.Trim();
			node["Spc_Pie_yaxislabelcolor"].InnerText=this.m_Spc_Pie_yaxislabelcolor.Trim();
			node["Spc_Pie_xaxislabelsize"].InnerText=this.m_Spc_Pie_xaxislabelsize.Trim();
			node["Spc_Pie_yaxislabelsize"].InnerText=this.m_Spc_Pie_yaxislabelsize.Trim();
			node["Spc_Pie_yaxislabelNumdigitLeft"].InnerText=this.m_Spc_Pie_yaxislabelNumdigitLeft.Trim();
			node["Spc_Pie_height"].InnerText=this.m_Spc_Pie_height.Trim();
			node["Spc_Pie_width"].InnerText=this.m_Spc_Pie_width.Trim();
			node["Spc_Pie_mode"].InnerText=this.m_Spc_Pie_mode.Trim();
			node["Spc_Pie_mode_range"].InnerText=this.m_Spc_Pie_mode_range.Trim();
			node["Spc_Pie_bgcolor"].InnerText=this.m_Spc_Pie_bgcolor.Trim();
			// The ?? guard lets an unset color be written as an empty element instead of calling
			// Trim on null.
			node["Spc_Pie_ftcolor1"].InnerText=(this.m_Spc_Pie_ftcolor1 ?? string.Empty).Trim();
			node["Spc_Pie_ftcolor2"].InnerText=(this.m_Spc_Pie_ftcolor2 ?? string.Empty).Trim();
			node["Spc_Pie_gradientfactor"].InnerText=this.m_Spc_Pie_gradientfactor.Trim();
			node["Spc_Pie_hatchcolor"].InnerText=this.m_Spc_Pie_hatchcolor.Trim();
			node["Spc_Pie_HasBorder"].InnerText=this.m_Spc_Pie_HasBorder.Trim();
			node["Spc_Pie_BorderColor"].InnerText=this.m_Spc_Pie_BorderColor.Trim();
			node["Spc_Pie_BorderSize"].InnerText=this.m_Spc_Pie_BorderSize.Trim();

			node["Spc_Pie_DataLine_Color"].InnerText=this.m_Spc_Pie_DataLine_Color.Trim();
			node["Spc_Pie_LineWidth"].InnerText=this.m_Spc_Pie_LineWidth.Trim();
			node["Spc_Pie_ContentFontColor"].InnerText=this.m_Spc_Pie_ContentFontColor.Trim();
			node["Spc_Pie_ContentFontSize"].InnerText=this.m_Spc_Pie_ContentFontSize.Trim();
			// Save rewrites the whole document to the path it was loaded from, so nodes outside
			// the target keep their previous content.
			this.InXmlDocument.Save(this.GetPath());

			return true;
		}
		/// <summary>
		/// The constructor does nothing, so a new instance carries the field defaults until
		/// Read_Pie_Setting runs.
		/// </summary>
		public Spc_Pie_RW_Chart_Config()
		{
		}
	}
}
