/*
 * Loads and saves one block of chart display settings held as text in an XML file. The object
 * starts with built-in defaults. Read_XS_Setting replaces every field with the trimmed text of the
 * same-named child elements under the first node matching the given name. Write_XS_Setting reloads
 * the file, copies each field back into those elements and saves it to the same path. Both methods
 * rely on InXmlDocument and GetPath from the base class, and they replace InXmlDocument with a
 * fresh document on each call.
 */
using System;
using System.Web;
using System.Xml;

namespace ASPNet_Drawing
{
    /// <summary>
    /// Holds one string field per setting, with a pass-through property for each. Reading and
    /// writing use the same element names, so a Write followed by a Read with the same nodename
    /// reproduces the values, apart from surrounding whitespace, which is trimmed.
    /// </summary>
    public class Spc_XS_RW_Chart_Config : RW_Chart_Config
    {


        #region 構造函數
        public Spc_XS_RW_Chart_Config()
        {

        }
        #endregion

        #region Xml常數
        /// <summary>
        /// The defaults are used until a successful Read overwrites them. Every value, including
        /// sizes, paddings and colours, is kept as a string, so callers must parse the numbers and
        /// the "#rrggbb" colour text themselves.
        /// </summary>
        private string m_Spc_XS_title = "默认的图象名称";
        private string m_Spc_XS_titlecolor = "#00ffff";
        private string m_Spc_XS_titlesize = "12";
        private string m_Spc_XS_TitlePaddingFromTop = "5";

        private string m_Spc_XS_tickcolor = "#00ffff";
        private string m_Spc_XS_height = "300";
        private string m_Spc_XS_width = "400";
        private string m_Spc_XS_paddingtop = "30";
        private string m_Spc_XS_paddingbottom = "30";
        private string m_Spc_XS_paddingleft = "30";
        private string m_Spc_XS_paddingright = "30";

        private string m_Spc_XS_xaxislabelcolor = "#00ffff";
        private string m_Spc_XS_yaxislabelcolor = "#00ffff";
        private string m_Spc_XS_xaxislabelsize = "10";
        private string m_Spc_XS_yaxislabelsize = "10";
        private string m_Spc_XS_yaxislabelNumdigitLeft = "2";

        private string m_Spc_XS_mode = "01";
        private string m_Spc_XS_mode_range = "0";
        private string m_Spc_XS_bgcolor = "#00ffff";
        /// <summary>
        /// These two start as null, unlike the other fields, so code reading them before any Read
        /// must allow for null. After a Read they hold a string, possibly empty.
        /// </summary>
        private string m_Spc_XS_ftcolor1 = null;
        private string m_Spc_XS_ftcolor2 = null;
        private string m_Spc_XS_gradientfactor = "100";
        private string m_Spc_XS_hatchcolor = "#ffff00";

        private string m_Spc_XS_HasBorder = "0";
        private string m_Spc_XS_BorderColor = "#ff0000";
        private string m_Spc_XS_BorderSize = "2";

        private string m_Spc_XS_DataLine_Color = "#ffff00";
        private string m_Spc_XS_UCL_LCL_Color = "#ffff00";
        private string m_Spc_XS_CL_Color = "#ffff00";
        private string m_Spc_XS_LineWidth = "2";

        private string m_Spc_XS_LineDot_Color = "#ff0000";
        private string m_Spc_XS_LineDot_shape = "2";
        private string m_Spc_XS_LineDot_Size = "2";

        private string m_Spc_XS_X_Digits = "3";
        private string m_Spc_XS_S_Digits = "3";


        /// <summary>
        /// The properties do no validation or trimming. A value set with spaces is stored as given
        /// and is only trimmed when Write puts it into the XML.
        /// </summary>
        public string Spc_XS_title { get { return m_Spc_XS_title; } set { m_Spc_XS_title = value; } }
        public string Spc_XS_titlecolor { get { return m_Spc_XS_titlecolor; } set { m_Spc_XS_titlecolor = value; } }
        public string Spc_XS_titlesize { get { return m_Spc_XS_titlesize; } set { m_Spc_XS_titlesize = value; } }
        public string Spc_XS_TitlePaddingFromTop { get { return m_Spc_XS_TitlePaddingFromTop; } set { m_Spc_XS_TitlePaddingFromTop = value; } }

        public string Spc_XS_tickcolor { get { return m_Spc_XS_tickcolor; } set { m_Spc_XS_tickcolor = value; } }

        public string Spc_XS_height { get { return m_Spc_XS_height; } set { m_Spc_XS_height = value; } }
        public string Spc_XS_width { get { return m_Spc_XS_width; } set { m_Spc_XS_width = value; } }

        public string Spc_XS_paddingtop { get { return m_Spc_XS_paddingtop; } set { m_Spc_XS_paddingtop = value; } }
        public string Spc_XS_paddingbottom { get { return m_Spc_XS_paddingbottom; } set { m_Spc_XS_paddingbottom = value; } }
        public string Spc_XS_paddingleft { get { return m_Spc_XS_paddingleft; } set { m_Spc_XS_paddingleft = value; } }
        public string Spc_XS_paddingright { get { return m_Spc_XS_paddingright; } set { m_Spc_XS_paddingright = value; } }

        public string Spc_XS_xaxislabelcolor { get { return m_Spc_XS_xaxislabelcolor; } set { m_Spc_XS_xaxislabelcolor = value; } }
        public string Spc_XS_yaxislabelcolor { get { return m_Spc_XS_yaxislabelcolor; } set { m_Spc_XS_yaxislabelcolor = value; } }

        public string Spc_XS_xaxislabelsize { get { return m_Spc_XS_xaxislabelsize; } set { m_Spc_XS_xaxislabelsize = value; } }
        public string Spc_XS_yaxislabelsize { get { return m_Spc_XS_yaxislabelsize; } set { m_Spc_XS_yaxislabelsize = value; } }
        public string Spc_XS_yaxislabelNumdigitLeft { get { return m_Spc_XS_yaxislabelNumdigitLeft; } set { m_Spc_XS_yaxislabelNumdigitLeft = value; } }

        public string Spc_XS_mode { get { return m_Spc_XS_mode; } set { m_Spc_XS_mode = value; } }
        public string Spc_XS_mode_range { get { return m_Spc_XS_mode_range; } set { m_Spc_XS_mode_range = value; } }
        public string Spc_XS_bgcolor { get { return m_Spc_XS_bgcolor; } set { m_Spc_XS_bgcolor = value; } }
        public string Spc_XS_ftcolor1 { get { return m_Spc_XS_ftcolor1; } set { m_Spc_XS_ftcolor1 = value; } }
        public string Spc_XS_ftcolor2 { get { return m_Spc_XS_ftcolor2; } set { m_Spc_XS_ftcolor2 = value; } }
        public string Spc_XS_gradientfactor { get { return m_Spc_XS_gradientfactor; } set { m_Spc_XS_gradientfactor = value; } }
        public string Spc_XS_hatchcolor { get { return m_Spc_XS_hatchcolor; } set { m_Spc_XS_hatchcolor = value; } }


        public string Spc_XS_DataLine_Color { get { return m_Spc_XS_DataLine_Color; } set { m_Spc_XS_DataLine_Color = value; } }
        public string Spc_XS_UCL_LCL_Color { get { return m_Spc_XS_UCL_LCL_Color; } set { m_Spc_XS_UCL_LCL_Color = value; } }
        public string Spc_XS_CL_Color { get { return m_Spc_XS_CL_Color; } set { m_Spc_XS_CL_Color = value; } }
        public string Spc_XS_LineWidth { get { return m_Spc_XS_LineWidth; } set { m_Spc_XS_LineWidth = value; } }

        public string Spc_XS_LineDot_Color { get { return m_Spc_XS_LineDot_Color; } set { m_Spc_XS_LineDot_Color = value; } }
        public string Spc_XS_LineDot_shape { get { return m_Spc_XS_LineDot_shape; } set { m_Spc_XS_LineDot_shape = value; } }
        public string Spc_XS_LineDot_Size { get { return m_Spc_XS_LineDot_Size; } set { m_Spc_XS_LineDot_Size = value; } }

        public string Spc_XS_HasBorder { get { return m_Spc_XS_HasBorder; } set { m_Spc_XS_HasBorder = value; } }
        public string Spc_XS_BorderColor { get { return m_Spc_XS_BorderColor; } set { m_Spc_XS_BorderColor = value; } }
        public string Spc_XS_BorderSize { get { return m_Spc_XS_BorderSize; } set { m_Spc_XS_BorderSize = value; } }

        public string Spc_XS_X_Digits { get { return m_Spc_XS_X_Digits; } set { m_Spc_XS_X_Digits = value; } }
        public string Spc_XS_S_Digits { get { return m_Spc_XS_S_Digits; } set { m_Spc_XS_S_Digits = value; } }

        #endregion

        #region Xml讀取寫入塊
        //讀取XS_Setting塊
        public bool Read_XS_Setting(string nodename)
        {
            //清空
            InXmlDocument = new XmlDataDocument();
            // The resolver is cleared before Load, so external resources such as DTDs or external
            // entities are not fetched while the file is parsed.
            InXmlDocument.XmlResolver = null;

            // An empty path returns false and leaves the fields unchanged. InXmlDocument has
            // already been replaced by an empty document at this point.
            if (GetPath() != string.Empty)
            { InXmlDocument.Load(GetPath()); }
            else return false;

            XmlElement root = InXmlDocument.DocumentElement;
            // "//" plus the name is an XPath descendant search, so the block can sit at any depth
            // and the first match in document order wins. The name must therefore be a valid XPath
            // node name. If nothing matches, the node is null and the first indexer access below
            // throws.
            XmlNode Spc_XS_SettingNode = root.SelectSingleNode("//" + nodename);

            // The string indexer returns the first child element with that exact name, or null.
            // Every listed element must be present. If one is missing, the read stops with an
            // exception and leaves the earlier fields already updated. Trim removes the whitespace
            // that pretty-printed XML leaves around the text.
            m_Spc_XS_title = Spc_XS_SettingNode["Spc_XS_title"].InnerText.Trim();
            m_Spc_XS_titlesize = Spc_XS_SettingNode["Spc_XS_titlesize"].InnerText.Trim();
            m_Spc_XS_TitlePaddingFromTop = Spc_XS_SettingNode["Spc_XS_TitlePaddingFromTop"].InnerText.Trim();
            m_Spc_XS_titlecolor = Spc_XS_SettingNode["Spc_XS_titlecolor"].InnerText.Trim();

            m_Spc_XS_tickcolor = Spc_XS_SettingNode["Spc_XS_tickcolor"].InnerText.Trim();

            m_Spc_XS_paddingtop = Spc_XS_SettingNode["Spc_XS_paddingtop"].InnerText.Trim();
            m_Spc_XS_paddingbottom = Spc_XS_SettingNode["Spc_XS_paddingbottom"].InnerText.Trim();
            m_Spc_XS_paddingleft = Spc_XS_SettingNode["Spc_XS_paddingleft"].InnerText.Trim();
            m_Spc_XS_paddingright = Spc_XS_SettingNode["Spc_XS_paddingright"].InnerText.Trim();

            m_Spc_XS_xaxislabelcolor = Spc_XS_SettingNode["Spc_XS_xaxislabelcolor"].InnerText.Trim();
            m_Spc_XS_yaxislabelcolor = Spc_XS_SettingNode["Spc_XS_yaxislabelcolor"].InnerText.Trim();
            m_Spc_XS_xaxislabelsize = Spc_XS_SettingNode["Spc_XS_xaxislabelsize"].InnerText.Trim();
            m_Spc_XS_yaxislabelsize = Spc_XS_SettingNode["Spc_XS_yaxislabelsize"].InnerText.Trim();
            m_Spc_XS_yaxislabelNumdigitLeft = Spc_XS_SettingNode["Spc_XS_yaxislabelNumdigitLeft"].InnerText.Trim();

            m_Spc_XS_height = Spc_XS_SettingNode["Spc_XS_height"].InnerText.Trim();
            m_Spc_XS_width = Spc_XS_SettingNode["Spc_XS_width"].InnerText.Trim();

            m_Spc_XS_mode = Spc_XS_SettingNode["Spc_XS_mode"].InnerText.Trim();
            m_Spc_XS_mode_range = Spc_XS_SettingNode["Spc_XS_mode_range"].InnerText.Trim();

            m_Spc_XS_bgcolor = Spc_XS_SettingNode["Spc_XS_bgcolor"].InnerText.Trim();
            // An empty element yields "" here, not null. After a successful read, neither gradient
            // colour field is null any more.
            m_Spc_XS_ftcolor1 = Spc_XS_SettingNode["Spc_XS_ftcolor1"].InnerText.Trim();
            m_Spc_XS_ftcolor2 = Spc_XS_SettingNode["Spc_XS_ftcolor2"].InnerText.Trim();
            m_Spc_XS_gradientfactor = Spc_XS_SettingNode["Spc_XS_gradientfactor"].InnerText.Trim();
            m_Spc_XS_hatchcolor = Spc_XS_SettingNode["Spc_XS_hatchcolor"].InnerText.Trim();

            m_Spc_XS_HasBorder = Spc_XS_SettingNode["Spc_XS_HasBorder"].InnerText.Trim();
            m_Spc_XS_BorderColor = Spc_XS_SettingNode["Spc_XS_BorderColor"].InnerText.Trim();
            m_Spc_XS_BorderSize = Spc_XS_SettingNode["Spc_XS_BorderSize"].InnerText.Trim();

            m_Spc_XS_DataLine_Color = Spc_XS_SettingNode["Spc_XS_DataLine_Color"].InnerText.Trim();
            m_Spc_XS_UCL_LCL_Color = Spc_XS_SettingNode["Spc_XS_UCL_LCL_Color"].InnerText.Trim();
            m_Spc_XS_CL_Color = Spc_XS_SettingNode["Spc_XS_CL_Color"].InnerText.Trim();
            m_Spc_XS_LineWidth = Spc_XS_SettingNode["Spc_XS_LineWidth"].InnerText.Trim();

            m_Spc_XS_LineDot_Color = Spc_XS_SettingNode["Spc_XS_LineDot_Color"].InnerText.Trim();
            m_Spc_XS_LineDot_shape = Spc_XS_SettingNode["Spc_XS_LineDot_shape"].InnerText.Trim();
            m_Spc_XS_LineDot_Size = Spc_XS_SettingNode["Spc_XS_LineDot_Size"].InnerText.Trim();

            m_Spc_XS_X_Digits = Spc_XS_SettingNode["Spc_XS_X_Digits"].InnerText.Trim();
            m_Spc_XS_S_Digits = Spc_XS_SettingNode["Spc_XS_S_Digits"].InnerText.Trim();
            // True is reached only when every element has been read. Any missing element throws
            // before this point instead of returning false.
            return true;
        }




        /// <summary>
        /// Writes the fields back by loading the current file again, not by reusing whatever
        /// InXmlDocument held. Only the text of the named elements changes, so everything else in
        /// the file is kept when it is saved. Elements are never created: the file must already
        /// contain the block and all its children.
        /// </summary>
        public bool Write_XS_Setting(string nodename)
        {
            InXmlDocument = new XmlDataDocument();
            InXmlDocument.XmlResolver = null;
            if (GetPath() != string.Empty)
            { InXmlDocument.Load(GetPath()); }
            else
                return false;




            XmlElement root = InXmlDocument.DocumentElement;
            // The same lookup as in Read, so passing the same nodename to both targets the same
            // first matching block.
            XmlNode Spc_XS_SettingNode = root.SelectSingleNode("//" + nodename);





            // Each value is trimmed before storing, so every field written this way must be
            // non-null or Trim throws. Assigning InnerText replaces all of the element's existing
            // content with a single text node.
            Spc_XS_SettingNode["Spc_XS_title"].InnerText = m_Spc_XS_title.Trim();
            Spc_XS_SettingNode["Spc_XS_titlesize"].InnerText = m_Spc_XS_titlesize.Trim();
            Spc_XS_SettingNode["Spc_XS_TitlePaddingFromTop"].InnerText = m_Spc_XS_TitlePaddingFromTop.Trim();
            Spc_XS_SettingNode["Spc_XS_titlecolor"].InnerText = m_Spc_XS_titlecolor.Trim();

            Spc_XS_SettingNode["Spc_XS_tickcolor"].InnerText = m_Spc_XS_tickcolor.Trim();

            Spc_XS_SettingNode["Spc_XS_paddingtop"].InnerText = m_Spc_XS_paddingtop.Trim();
            Spc_XS_SettingNode["Spc_XS_paddingbottom"].InnerText = m_Spc_XS_paddingbottom.Trim();
            Spc_XS_SettingNode["Spc_XS_paddingleft"].InnerText = m_Spc_XS_paddingleft.Trim();
            Spc_XS_SettingNode["Spc_XS_paddingright"].InnerText = m_Spc_XS_paddingright.Trim();

            Spc_XS_SettingNode["Spc_XS_xaxislabelcolor"].InnerText = m_Spc_XS_xaxislabelcolor.Trim();
            Spc_XS_SettingNode["Spc_XS_yaxislabelcolor"].InnerText = m_Spc_XS_yaxislabelcolor.Trim();
            Spc_XS_SettingNode["Spc_XS_xaxislabelsize"].InnerText = m_Spc_XS_xaxislabelsize.Trim();
            Spc_XS_SettingNode["Spc_XS_yaxislabelsize"].InnerText = m_Spc_XS_yaxislabelsize.Trim();
            Spc_XS_SettingNode["Spc_XS_yaxislabelNumdigitLeft"].InnerText = m_Spc_XS_yaxislabelNumdigitLeft.Trim();

            Spc_XS_SettingNode["Spc_XS_height"].InnerText = m_Spc_XS_height.Trim();
            Spc_XS_SettingNode["Spc_XS_width"].InnerText = m_Spc_XS_width.Trim();

            Spc_XS_SettingNode["Spc_XS_mode"].InnerText = m_Spc_XS_mode.Trim();
            Spc_XS_SettingNode["Spc_XS_mode_range"].InnerText = m_Spc_XS_mode_range.Trim();

            Spc_XS_SettingNode["Spc_XS_bgcolor"].InnerText = m_Spc_XS_bgcolor.Trim();
            // Only these two fields go through the null fallback, because their defaults are null.
            // A never-read, never-set object therefore writes empty elements for them.
            Spc_XS_SettingNode["Spc_XS_ftcolor1"].InnerText = (m_Spc_XS_ftcolor1 ?? string.Empty).Trim();
            Spc_XS_SettingNode["Spc_XS_ftcolor2"].InnerText = (m_Spc_XS_ftcolor2 ?? string.Empty).Trim();
            Spc_XS_SettingNode["Spc_XS_gradientfactor"].InnerText = m_Spc_XS_gradientfactor.Trim();
            Spc_XS_SettingNode["Spc_XS_hatchcolor"].InnerText = m_Spc_XS_hatchcolor.Trim();

            Spc_XS_SettingNode["Spc_XS_HasBorder"].InnerText = m_Spc_XS_HasBorder.Trim();
            Spc_XS_SettingNode["Spc_XS_BorderColor"].InnerText = m_Spc_XS_BorderColor.Trim();
            Spc_XS_SettingNode["Spc_XS_BorderSize"].InnerText = m_Spc_XS_BorderSize.Trim();

            Spc_XS_SettingNode["Spc_XS_DataLine_Color"].InnerText = m_Spc_XS_DataLine_Color.Trim();
            Spc_XS_SettingNode["Spc_XS_UCL_LCL_Color"].InnerText = m_Spc_XS_UCL_LCL_Color.Trim();
            Spc_XS_SettingNode["Spc_XS_CL_Color"].InnerText = m_Spc_XS_CL_Color.Trim();
            Spc_XS_SettingNode["Spc_XS_LineWidth"].InnerText = m_Spc_XS_LineWidth.Trim();

            Spc_XS_SettingNode["Spc_XS_LineDot_Color"].InnerText = m_Spc_XS_LineDot_Color.Trim();
            Spc_XS_SettingNode["Spc_XS_LineDot_shape"].InnerText = m_Spc_XS_LineDot_shape.Trim();
            Spc_XS_SettingNode["Spc_XS_LineDot_Size"].InnerText = m_Spc_XS_LineDot_Size.Trim();

            Spc_XS_SettingNode["Spc_XS_X_Digits"].InnerText = m_Spc_XS_X_Digits.Trim();
            Spc_XS_SettingNode["Spc_XS_S_Digits"].InnerText = m_Spc_XS_S_Digits.Trim();

            //保存
            InXmlDocument.Save(GetPath());
            // Save comes after all assignments. An exception in any earlier step leaves the file
            // on disk unchanged, because the edits exist only in memory.
            return true;
        }


        #endregion

    }




    

}
