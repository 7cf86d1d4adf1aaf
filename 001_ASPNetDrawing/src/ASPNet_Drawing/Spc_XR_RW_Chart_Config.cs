/*
 * Holds the display settings of an XR chart as strings with built-in defaults, and loads or stores
 * them under one named element of an XML settings file. Read_XR_Setting loads the file found by
 * the inherited GetPath, finds the element named by the caller and copies each child's trimmed
 * text into the matching field. Write_XR_Setting does the reverse, then saves the whole document
 * back to the same path. Both methods assign the inherited InXmlDocument, so it holds whichever
 * document the last call loaded. No value is parsed or checked here, and neither method adds a
 * missing child element.
 */
using System;
using System.Drawing.Imaging;
using System.Xml;
using System.Xml.Serialization;


using System.Xml.Xsl;   


namespace ASPNet_Drawing
{
	/// <summary>
	/// Relies on the base RW_Chart_Config for GetPath and the InXmlDocument field. Each property is
	/// a plain pass-through to its backing field, so callers may set any text, including null.
	/// </summary>
	public class Spc_XR_RW_Chart_Config : RW_Chart_Config
	{
	


#region	Spc_XR图象参数



		/// <summary>
		/// Every default here stays in effect until a successful Read_XR_Setting overwrites it.
		/// </summary>
		private string m_Spc_XR_title = "默认的图象名称";
		public string Spc_XR_title
		{
			get{return m_Spc_XR_title;}
			set{m_Spc_XR_title = value;}
		}

		/// <summary>
		/// Colour defaults are written as "#rrggbb" hex text. Nothing in this class checks that a
		/// value read from the file keeps that form.
		/// </summary>
		private string m_Spc_XR_titlecolor = "#00ffff";
		public string Spc_XR_titlecolor
		{
			get{return m_Spc_XR_titlecolor;}
			set{m_Spc_XR_titlecolor = value;}
		}

		/// <summary>
		/// Sizes, paddings and counts are numeric text such as "12". They are stored and written
		/// back unchanged apart from trimming.
		/// </summary>
		private string m_Spc_XR_titlesize = "12";
		public string Spc_XR_titlesize
		{
			get{return m_Spc_XR_titlesize;}
			set{m_Spc_XR_titlesize = value;}
		}

		private string m_Spc_XR_TitlePaddingFromTop = "5";
		public string Spc_XR_TitlePaddingFromTop
		{
			get{return m_Spc_XR_TitlePaddingFromTop;}
			set{m_Spc_XR_TitlePaddingFromTop = value;}
		}

		private string m_Spc_XR_tickcolor = "#00ffff";
		public string Spc_XR_tickcolor
		{
			get{return m_Spc_XR_tickcolor;}
			set{m_Spc_XR_tickcolor= value;}
		}

		/// <summary>
		/// Height and width default to "300" by "400" as text. Read_XR_Setting replaces them with
		/// whatever the file holds.
		/// </summary>
		private string m_Spc_XR_height = "300";
		public string Spc_XR_height
		{
			get{return m_Spc_XR_height;}
			set{m_Spc_XR_height= value;}
		}

		private string m_Spc_XR_width = "400";
		public string Spc_XR_width
		{
			get{return m_Spc_XR_width;}
			set{m_Spc_XR_width= value;}
		}

		/// <summary>
		/// The four padding values each default to "30".
		/// </summary>
		private string m_Spc_XR_paddingtop = "30";
		public string Spc_XR_paddingtop
		{
			get{return m_Spc_XR_paddingtop;}
			set{m_Spc_XR_paddingtop= value;}
		}
		private string  m_Spc_XR_paddingbottom = "30";
		public string Spc_XR_paddingbottom
		{
			get{return  m_Spc_XR_paddingbottom;}
			set{ m_Spc_XR_paddingbottom= value;}
		}
		private string m_Spc_XR_paddingleft = "30";
		public string Spc_XR_paddingleft
		{
			get{return m_Spc_XR_paddingleft;}
			set{m_Spc_XR_paddingleft = value;}
		}
		private string m_Spc_XR_paddingright = "30";
		public string Spc_XR_paddingright
		{
			get{return m_Spc_XR_paddingright;}
			set{m_Spc_XR_paddingright = value;}
		}

		private string m_Spc_XR_xaxislabelcolor = "#00ffff";
		public string Spc_XR_xaxislabelcolor
		{
			get{return m_Spc_XR_xaxislabelcolor;}
			set{m_Spc_XR_xaxislabelcolor =value;}
		}

		private string m_Spc_XR_yaxislabelcolor = "#00ffff";
		public string Spc_XR_yaxislabelcolor
		{
			get{return m_Spc_XR_yaxislabelcolor;}
			set{m_Spc_XR_yaxislabelcolor =value;}
		}

		private string m_Spc_XR_xaxislabelsize = "10";
		public string Spc_XR_xaxislabelsize
		{
			get{return m_Spc_XR_xaxislabelsize;}
			set{m_Spc_XR_xaxislabelsize =value;}
		}

		private string m_Spc_XR_yaxislabelsize = "10";
		public string Spc_XR_yaxislabelsize
		{
			get{return m_Spc_XR_yaxislabelsize;}
			set{m_Spc_XR_yaxislabelsize =value;}
		}

		/// <summary>
		/// Default "2", kept as text like every other setting.
		/// </summary>
		private string m_Spc_XR_yaxislabelNumdigitLeft = "2";
		public string Spc_XR_yaxislabelNumdigitLeft
		{
		    get{return m_Spc_XR_yaxislabelNumdigitLeft;}
		    set{m_Spc_XR_yaxislabelNumdigitLeft =value;}
		}
		
		/// <summary>
		/// Because mode is a string, a value such as "01" keeps its leading zero through a read and
		/// write cycle.
		/// </summary>
		private string m_Spc_XR_mode = "01";
		public string Spc_XR_mode
		{
			get{return m_Spc_XR_mode;}
			set{m_Spc_XR_mode =value;}
		}

		private string m_Spc_XR_mode_range = "0";
		public string Spc_XR_mode_range
		{
			get{return m_Spc_XR_mode_range;}
			set{m_Spc_XR_mode_range =value;}
		}

		private string m_Spc_XR_bgcolor = "#00ffff";
		public string Spc_XR_bgcolor
		{
			get{return m_Spc_XR_bgcolor;}
			set{m_Spc_XR_bgcolor =value;}
		}

		/// <summary>
		/// ftcolor1 and ftcolor2 are the only settings whose default is null. After a successful
		/// read they hold the element's text, which may be empty but is never null.
		/// </summary>
		private string m_Spc_XR_ftcolor1 =null;
		public string Spc_XR_ftcolor1
		{
			get{return m_Spc_XR_ftcolor1;}
			set{m_Spc_XR_ftcolor1 =value;}
		}

		private string m_Spc_XR_ftcolor2 =null;
		public string Spc_XR_ftcolor2
		{
			get{return m_Spc_XR_ftcolor2;}
			set{m_Spc_XR_ftcolor2 =value;}
		}

		private string m_Spc_XR_gradientfactor = "100";
		public string Spc_XR_gradientfactor
		{
			get{return m_Spc_XR_gradientfactor;}
			set{m_Spc_XR_gradientfactor =value;}
		}

		private string m_Spc_XR_hatchcolor = "#ffff00";
		public string Spc_XR_hatchcolor
		{
			get{return m_Spc_XR_hatchcolor;}
			set{m_Spc_XR_hatchcolor =value;}
		}


		/// <summary>
		/// The border flag is text, "0" by default. It is stored and written as given.
		/// </summary>
		private string m_Spc_XR_HasBorder = "0";
		public string Spc_XR_HasBorder
		{
			get{return m_Spc_XR_HasBorder;}
			set{m_Spc_XR_HasBorder =value;}
		}

		private string m_Spc_XR_BorderColor = "#ff0000";
		public string Spc_XR_BorderColor
		{
			get{return m_Spc_XR_BorderColor;}
			set{m_Spc_XR_BorderColor =value;}
		}

		private string m_Spc_XR_BorderSize = "2";
		public string Spc_XR_BorderSize
		{
			get{return m_Spc_XR_BorderSize;}
			set{m_Spc_XR_BorderSize =value;}
		}






		// Spc_XR专用数据
		private string m_Spc_XR_DataLine_Color  = "#ffff00";
		/// <summary>
		/// The settings from here to the end of the region are read and written the same way as
		/// those above.
		/// </summary>
		public string Spc_XR_DataLine_Color 
		{
			get{return m_Spc_XR_DataLine_Color ;}
			set{m_Spc_XR_DataLine_Color =value;}
	    }

		private string m_Spc_XR_UCL_LCL_Color  = "#ffff00";
		public string Spc_XR_UCL_LCL_Color 
		{
			get{return m_Spc_XR_UCL_LCL_Color ;}
			set{m_Spc_XR_UCL_LCL_Color =value;}
	    }

		private string m_Spc_XR_CL_Color  = "#ffff00";
		public string Spc_XR_CL_Color 
		{
			get{return m_Spc_XR_CL_Color ;}
			set{m_Spc_XR_CL_Color =value;}
	    }

		private string m_Spc_XR_LineWidth  = "2";
		public string Spc_XR_LineWidth 
		{
			get{return m_Spc_XR_LineWidth ;}
			set{m_Spc_XR_LineWidth =value;}
	    }

		private string m_Spc_XR_LineDot_Color  = "#ff0000";
		public string Spc_XR_LineDot_Color 
		{
			get{return m_Spc_XR_LineDot_Color ;}
			set{m_Spc_XR_LineDot_Color =value;}
	    }

		private string m_Spc_XR_LineDot_shape  = "2";
		public string Spc_XR_LineDot_shape 
		{
			get{return m_Spc_XR_LineDot_shape ;}
			set{m_Spc_XR_LineDot_shape =value;}
	    }

		private string m_Spc_XR_LineDot_Size  = "2";
		public string Spc_XR_LineDot_Size 
		{
			get{return m_Spc_XR_LineDot_Size ;}
			set{m_Spc_XR_LineDot_Size =value;}
	    }



		/// <summary>
		/// X and R digit counts default to "3" each.
		/// </summary>
		private string m_Spc_XR_X_Digits  = "3";
		public string Spc_XR_X_Digits 
		{
			get{return m_Spc_XR_X_Digits ;}
			set{m_Spc_XR_X_Digits =value;}
	    }

		private string m_Spc_XR_R_Digits  = "3";
		public string Spc_XR_R_Digits 
		{
			get{return m_Spc_XR_R_Digits ;}
			set{m_Spc_XR_R_Digits =value;}
	    }


#endregion


		/// <summary>
		/// Does no work, so a new instance carries only the field defaults until Read_XR_Setting is
		/// called.
		/// </summary>
		public Spc_XR_RW_Chart_Config()
		{
		}



		/// <summary>
		/// 读XR配置Setting.xml文件
		/// </summary>
		public bool Read_XR_Setting(string nodename)
		{
		
			//  带有Config.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			// With no resolver, external resources referenced by the file, such as a DTD, are not
			// fetched while loading.
			InXmlDocument.XmlResolver = null;
			// An empty path returns false before any field changes. InXmlDocument has already been
			// replaced by an empty document at this point.
			if (this.GetPath()!=String.Empty)
			{				
				// Errors from Load, such as a missing file or malformed XML, are not caught and
				// reach the caller.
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
			this.m_Spc_XR_title = Parentnode["Spc_XR_title"].InnerText.Trim();
			// Parentnode comes from the XPath "//" plus nodename; for example "XR1" gives "//XR1",
			// which matches the first such element anywhere in the document. If nothing matches,
			// Parentnode is null. If a child element is absent, its indexer returns null. Either
			// case throws a NullReferenceException partway through this list, and fields assigned
			// before that point keep their new values.
			this.m_Spc_XR_titlesize = Parentnode["Spc_XR_titlesize"].InnerText.Trim();
			this.m_Spc_XR_TitlePaddingFromTop = Parentnode["Spc_XR_TitlePaddingFromTop"].InnerText.Trim();
			this.m_Spc_XR_titlecolor = Parentnode["Spc_XR_titlecolor"].InnerText.Trim();
			this.m_Spc_XR_tickcolor = Parentnode["Spc_XR_tickcolor"].InnerText.Trim();
			
			// Trim strips surrounding whitespace, so an element holding " 30 " stores "30".
			this.m_Spc_XR_paddingtop = Parentnode["Spc_XR_paddingtop"].InnerText.Trim();
			this.m_Spc_XR_paddingbottom = Parentnode["Spc_XR_paddingbottom"].InnerText.Trim();
			this.m_Spc_XR_paddingleft = Parentnode["Spc_XR_paddingleft"].InnerText.Trim();
			this.m_Spc_XR_paddingright = Parentnode["Spc_XR_paddingright"].InnerText.Trim();

			this.m_Spc_XR_xaxislabelcolor = Parentnode["Spc_XR_xaxislabelcolor"].InnerText.Trim();
			this.m_Spc_XR_yaxislabelcolor = Parentnode["Spc_XR_yaxislabelcolor"].InnerText.Trim();
			this.m_Spc_XR_xaxislabelsize = Parentnode["Spc_XR_xaxislabelsize"].InnerText.Trim();
			this.m_Spc_XR_yaxislabelsize = Parentnode["Spc_XR_yaxislabelsize"].InnerText.Trim();
			this.m_Spc_XR_yaxislabelNumdigitLeft = Parentnode["Spc_XR_yaxislabelNumdigitLeft"].InnerText.Trim();

			this.m_Spc_XR_height =Parentnode["Spc_XR_height"].InnerText.Trim();
			this.m_Spc_XR_width = Parentnode["Spc_XR_width"].InnerText.Trim();
			this.m_Spc_XR_mode = Parentnode["Spc_XR_mode"].InnerText.Trim();
			this.m_Spc_XR_mode_range = Parentnode["Spc_XR_mode_range"].InnerText.Trim();
			this.m_Spc_XR_bgcolor = Parentnode["Spc_XR_bgcolor"].InnerText.Trim();
			// Unlike Write_XR_Setting, these lines need no null handling, because InnerText of an
			// existing element is at least an empty string.
			this.m_Spc_XR_ftcolor1 = Parentnode["Spc_XR_ftcolor1"].InnerText.Trim();
			this.m_Spc_XR_ftcolor2 = Parentnode["Spc_XR_ftcolor2"].InnerText.Trim();
			this.m_Spc_XR_gradientfactor = Parentnode["Spc_XR_gradientfactor"].InnerText.Trim();
			this.m_Spc_XR_hatchcolor = Parentnode["Spc_XR_hatchcolor"].InnerText.Trim();

			this.m_Spc_XR_HasBorder =Parentnode["Spc_XR_HasBorder"].InnerText.Trim();
			this.m_Spc_XR_BorderColor = Parentnode["Spc_XR_BorderColor"].InnerText.Trim();
			this.m_Spc_XR_BorderSize = Parentnode["Spc_XR_BorderSize"].InnerText.Trim();

			this.m_Spc_XR_DataLine_Color = Parentnode["Spc_XR_DataLine_Color"].InnerText.Trim();
			this.m_Spc_XR_UCL_LCL_Color = Parentnode["Spc_XR_UCL_LCL_Color"].InnerText.Trim();
			this.m_Spc_XR_CL_Color = Parentnode["Spc_XR_CL_Color"].InnerText.Trim();
			this.m_Spc_XR_LineWidth = Parentnode["Spc_XR_LineWidth"].InnerText.Trim();
			this.m_Spc_XR_LineDot_Color = Parentnode["Spc_XR_LineDot_Color"].InnerText.Trim();		
			this.m_Spc_XR_LineDot_shape = Parentnode["Spc_XR_LineDot_shape"].InnerText.Trim();
			this.m_Spc_XR_LineDot_Size = Parentnode["Spc_XR_LineDot_Size"].InnerText.Trim();		

			// The two digit counts are the last values read. Reaching the return below means every
			// field came from the file.
			this.m_Spc_XR_X_Digits = Parentnode["Spc_XR_X_Digits"].InnerText.Trim();				
			this.m_Spc_XR_R_Digits = Parentnode["Spc_XR_R_Digits"].InnerText.Trim();				

			// true is returned only when the path was non-empty and every child element was found.
			return true;
		}


		/// <summary>
		/// 写XR配置Setting.xml文件
		/// </summary>
		public bool Write_XR_Setting(string nodename)
		{
		
			//  带有Config.xml内容的XmlDocument
			InXmlDocument = new XmlDataDocument();
			// The file is reloaded rather than reusing the document from an earlier read, so edits
			// made to the file in between are kept for any elements not written below.
			InXmlDocument.XmlResolver = null;
			// An empty path returns false before anything is changed or saved.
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
            Parentnode["Spc_XR_title"].InnerText = this.m_Spc_XR_title.Trim();
			// Each field is written into an existing child element. A missing element, or a
			// property that was set to null (other than the two ftcolor values), throws here
			// before Save runs. In that case the file on disk is left unchanged, although the
			// in-memory document is already partly updated.
			Parentnode["Spc_XR_titlesize"].InnerText= this.m_Spc_XR_titlesize.Trim();
			Parentnode["Spc_XR_TitlePaddingFromTop"].InnerText= this.m_Spc_XR_TitlePaddingFromTop.Trim();
			Parentnode["Spc_XR_titlecolor"].InnerText =this.m_Spc_XR_titlecolor.Trim();
			Parentnode["Spc_XR_tickcolor"].InnerText = this.m_Spc_XR_tickcolor.Trim();
			
			Parentnode["Spc_XR_paddingtop"].InnerText = this.m_Spc_XR_paddingtop.Trim();
			// The values are trimmed on the way out as well, so the file never gains surrounding
			// whitespace from these fields.
			Parentnode["Spc_XR_paddingbottom"].InnerText=this.m_Spc_XR_paddingbottom.Trim();
			Parentnode["Spc_XR_paddingleft"].InnerText= this.m_Spc_XR_paddingleft.Trim();
			Parentnode["Spc_XR_paddingright"].InnerText = this.m_Spc_XR_paddingright.Trim();

			Parentnode["Spc_XR_xaxislabelcolor"].InnerText= this.m_Spc_XR_xaxislabelcolor.Trim();
			Parentnode["Spc_XR_yaxislabelcolor"].InnerText = this.m_Spc_XR_yaxislabelcolor.Trim();
			Parentnode["Spc_XR_xaxislabelsize"].InnerText =this.m_Spc_XR_xaxislabelsize.Trim();
			Parentnode["Spc_XR_yaxislabelsize"].InnerText = this.m_Spc_XR_yaxislabelsize.Trim();
			Parentnode["Spc_XR_yaxislabelNumdigitLeft"].InnerText=this.m_Spc_XR_yaxislabelNumdigitLeft.Trim();

			Parentnode["Spc_XR_height"].InnerText = this.m_Spc_XR_height.Trim();
			Parentnode["Spc_XR_width"].InnerText = this.m_Spc_XR_width.Trim();
			Parentnode["Spc_XR_mode"].InnerText = this.m_Spc_XR_mode.Trim();
			Parentnode["Spc_XR_mode_range"].InnerText = this.m_Spc_XR_mode_range.Trim();
			Parentnode["Spc_XR_bgcolor"].InnerText = this.m_Spc_XR_bgcolor.Trim();
			// The ?? operator turns the null default into an empty string so that Trim cannot
			// throw. An unset colour is saved as an empty element, and a later read returns it as
			// "" rather than null.
			Parentnode["Spc_XR_ftcolor1"].InnerText = (this.m_Spc_XR_ftcolor1 ?? String.Empty).Trim();
			Parentnode["Spc_XR_ftcolor2"].InnerText = (this.m_Spc_XR_ftcolor2 ?? String.Empty).Trim();
			Parentnode["Spc_XR_gradientfactor"].InnerText = this.m_Spc_XR_gradientfactor.Trim();
			Parentnode["Spc_XR_hatchcolor"].InnerText =this.m_Spc_XR_hatchcolor.Trim();

			// The border values are written exactly as stored, with no check that the flag is "0"
			// or anything else.
			Parentnode["Spc_XR_HasBorder"].InnerText =this.m_Spc_XR_HasBorder.Trim();
			Parentnode["Spc_XR_BorderColor"].InnerText = this.m_Spc_XR_BorderColor.Trim();
			Parentnode["Spc_XR_BorderSize"].InnerText= this.m_Spc_XR_BorderSize.Trim();

			Parentnode["Spc_XR_DataLine_Color"].InnerText= this.m_Spc_XR_DataLine_Color.Trim();
			Parentnode["Spc_XR_UCL_LCL_Color"].InnerText = this.m_Spc_XR_UCL_LCL_Color.Trim();
			Parentnode["Spc_XR_CL_Color"].InnerText= this.m_Spc_XR_CL_Color.Trim();
			Parentnode["Spc_XR_LineWidth"].InnerText= this.m_Spc_XR_LineWidth.Trim();
			Parentnode["Spc_XR_LineDot_Color"].InnerText = this.m_Spc_XR_LineDot_Color.Trim();		
			Parentnode["Spc_XR_LineDot_shape"].InnerText= this.m_Spc_XR_LineDot_shape.Trim();
			Parentnode["Spc_XR_LineDot_Size"].InnerText= this.m_Spc_XR_LineDot_Size.Trim();		

			// The digit counts are the last values written before the save.
			Parentnode["Spc_XR_X_Digits"].InnerText= this.m_Spc_XR_X_Digits.Trim();				
			Parentnode["Spc_XR_R_Digits"].InnerText= this.m_Spc_XR_R_Digits.Trim();				

			// Saves the whole loaded document to the path it came from. Elements outside the named
			// node are written back as they were loaded.
			InXmlDocument.Save(this.GetPath());
			// true is returned only after the save completes. A failure in Save throws instead.
			return true;
		}



	}
}
