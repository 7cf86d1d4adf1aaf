/*
 * Loads and saves the settings for one chart as text values in an XML file, using the document
 * field and GetPath inherited from RW_Chart_Config. Every setting has a private field with a
 * built-in default and a public property that reads or writes it unchanged. Read_PL_Setting finds
 * the first element in the file whose name is nodename and copies its child elements into the
 * fields. Write_PL_Setting reloads the file, copies the fields back into that same element's
 * children, and saves the whole document. Both methods load the file again on each call and
 * replace the shared InXmlDocument field.
 */
using System;
using System.Xml;

namespace ASPNet_Drawing {
    /// <summary>
    /// Each field's XML child element has the same name as its public property, so adding a setting
    /// means adding a field, a property and one line in each of the two methods.
    /// </summary>
    public class Spc_PL_RW_Chart_Config : RW_Chart_Config {
        /// <summary>
        /// Field initializers hold the defaults, so a new instance is usable before any read. A
        /// read replaces all of them at once.
        /// </summary>
        private string m_Spc_PL_title = "默认的图象名称";
        private string m_Spc_PL_titlecolor = "#00ffff";
        private string m_Spc_PL_titlesize = "12";
        private string m_Spc_PL_TitlePaddingFromTop = "5";
        private string m_Spc_PL_tickcolor = "#00ffff";
        private string m_Spc_PL_height = "300";
        private string m_Spc_PL_width = "400";
        private string m_Spc_PL_paddingtop = "30";
        private string m_Spc_PL_paddingbottom = "30";
        private string m_Spc_PL_paddingleft = "30";
        private string m_Spc_PL_paddingright = "30";
        private string m_Spc_PL_xaxislabelcolor = "#00ffff";
        private string m_Spc_PL_yaxislabelcolor = "#00ffff";
        private string m_Spc_PL_xaxislabelsize = "10";
        private string m_Spc_PL_yaxislabelsize = "10";
        private string m_Spc_PL_yaxislabelNumdigitLeft = "2";
        private string m_Spc_PL_yaxislabelNumdigitRight = "2";
        /// <summary>
        /// Every value is kept as a string, so "01" keeps its leading zero and is written back to
        /// XML exactly. The class never parses or range-checks any value.
        /// </summary>
        private string m_Spc_PL_mode = "01";
        private string m_Spc_PL_mode_range = "0";
        private string m_Spc_PL_bgcolor = "#00ffff";
        /// <summary>
        /// Only these two defaults are null. Write_PL_Setting turns null into an empty element, and
        /// a later read then returns "" instead of null.
        /// </summary>
        private string m_Spc_PL_ftcolor1 = null;
        private string m_Spc_PL_ftcolor2 = null;
        private string m_Spc_PL_gradientfactor = "100";
        private string m_Spc_PL_hatchcolor = "#ffff00";

        /// <summary>
        /// The border settings are declared apart from the others but are read and written the same
        /// way as every other field.
        /// </summary>
        private string m_Spc_PL_HasBorder = "0";
        private string m_Spc_PL_BorderColor = "#ff0000";
        private string m_Spc_PL_BorderSize = "2";

        private string m_Spc_PL_DataLine_Color = "#ffff00";
        private string m_Spc_PL_LineWidth = "2";
        private string m_Spc_PL_LineDot_Color = "#ff0000";
        private string m_Spc_PL_LineDot_shape = "2";
        private string m_Spc_PL_LineDot_Size = "2";
        private string m_Spc_PL_ContentFontColor = "#ff0000";
        private string m_Spc_PL_ContentFontSize = "12";
        private string m_Spc_PL_TrendLine_Color = "#ff0000";
        private string m_Spc_PL_TrendLine_Size = "2";

        /// <summary>
        /// Sets nothing. The defaults come from the field initializers, which run before this body.
        /// </summary>
        public Spc_PL_RW_Chart_Config() {
        }

        /// <summary>
        /// All properties pass values through unchanged: no trimming, no null check, no validation.
        /// Trimming happens only when the methods below copy values to or from the XML.
        /// </summary>
        public string Spc_PL_title {
            get {
                return m_Spc_PL_title;
            }
            set {
                m_Spc_PL_title = value;
            }
        }
        public string Spc_PL_titlecolor {
            get {
                return m_Spc_PL_titlecolor;
            }
            set {
                m_Spc_PL_titlecolor = value;
            }
        }
        public string Spc_PL_titlesize {
            get {
                return m_Spc_PL_titlesize;
            }
            set {
                m_Spc_PL_titlesize = value;
            }
        }
        public string Spc_PL_TitlePaddingFromTop {
            get {
                return m_Spc_PL_TitlePaddingFromTop;
            }
            set {
                m_Spc_PL_TitlePaddingFromTop = value;
            }
        }
        public string Spc_PL_tickcolor {
            get {
                return m_Spc_PL_tickcolor;
            }
            set {
                m_Spc_PL_tickcolor = value;
            }
        }
        public string Spc_PL_height {
            get {
                return m_Spc_PL_height;
            }
            set {
                m_Spc_PL_height = value;
            }
        }
        public string Spc_PL_width {
            get {
                return m_Spc_PL_width;
            }
            set {
                m_Spc_PL_width = value;
            }
        }
        public string Spc_PL_paddingtop {
            get {
                return m_Spc_PL_paddingtop;
            }
            set {
                m_Spc_PL_paddingtop = value;
            }
        }
        public string Spc_PL_paddingbottom {
            get {
                return m_Spc_PL_paddingbottom;
            }
            set {
                m_Spc_PL_paddingbottom = value;
            }
        }
        public string Spc_PL_paddingleft {
            get {
                return m_Spc_PL_paddingleft;
            }
            set {
                m_Spc_PL_paddingleft = value;
            }
        }
        public string Spc_PL_paddingright {
            get {
                return m_Spc_PL_paddingright;
            }
            set {
                m_Spc_PL_paddingright = value;
            }
        }
        public string Spc_PL_xaxislabelcolor {
            get {
                return m_Spc_PL_xaxislabelcolor;
            }
            set {
                m_Spc_PL_xaxislabelcolor = value;
            }
        }
        public string Spc_PL_yaxislabelcolor {
            get {
                return m_Spc_PL_yaxislabelcolor;
            }
            set {
                m_Spc_PL_yaxislabelcolor = value;
            }
        }
        public string Spc_PL_xaxislabelsize {
            get {
                return m_Spc_PL_xaxislabelsize;
            }
            set {
                m_Spc_PL_xaxislabelsize = value;
            }
        }
        public string Spc_PL_yaxislabelsize {
            get {
                return m_Spc_PL_yaxislabelsize;
            }
            set {
                m_Spc_PL_yaxislabelsize = value;
            }
        }
        public string Spc_PL_yaxislabelNumdigitLeft {
            get {
                return m_Spc_PL_yaxislabelNumdigitLeft;
            }
            set {
                m_Spc_PL_yaxislabelNumdigitLeft = value;
            }
        }
        public string Spc_PL_yaxislabelNumdigitRight {
            get {
                return m_Spc_PL_yaxislabelNumdigitRight;
            }
            set {
                m_Spc_PL_yaxislabelNumdigitRight = value;
            }
        }
        public string Spc_PL_mode {
            get {
                return m_Spc_PL_mode;
            }
            set {
                m_Spc_PL_mode = value;
            }
        }
        public string Spc_PL_mode_range {
            get {
                return m_Spc_PL_mode_range;
            }
            set {
                m_Spc_PL_mode_range = value;
            }
        }
        public string Spc_PL_bgcolor {
            get {
                return m_Spc_PL_bgcolor;
            }
            set {
                m_Spc_PL_bgcolor = value;
            }
        }
        /// <summary>
        /// Returns null on a fresh instance until a successful read has set it.
        /// </summary>
        public string Spc_PL_ftcolor1 {
            get {
                return m_Spc_PL_ftcolor1;
            }
            set {
                m_Spc_PL_ftcolor1 = value;
            }
        }
        /// <summary>
        /// Same null rule as Spc_PL_ftcolor1.
        /// </summary>
        public string Spc_PL_ftcolor2 {
            get {
                return m_Spc_PL_ftcolor2;
            }
            set {
                m_Spc_PL_ftcolor2 = value;
            }
        }
        public string Spc_PL_gradientfactor {
            get {
                return m_Spc_PL_gradientfactor;
            }
            set {
                m_Spc_PL_gradientfactor = value;
            }
        }
        public string Spc_PL_hatchcolor {
            get {
                return m_Spc_PL_hatchcolor;
            }
            set {
                m_Spc_PL_hatchcolor = value;
            }
        }

        /// <summary>
        /// The data line, dot and trend line settings that follow are plain text like the rest.
        /// Their shape and size strings are stored and written without checks.
        /// </summary>
        public string Spc_PL_DataLine_Color {
            get {
                return m_Spc_PL_DataLine_Color;
            }
            set {
                m_Spc_PL_DataLine_Color = value;
            }
        }
        public string Spc_PL_LineWidth {
            get {
                return m_Spc_PL_LineWidth;
            }
            set {
                m_Spc_PL_LineWidth = value;
            }
        }
        public string Spc_PL_LineDot_Color {
            get {
                return m_Spc_PL_LineDot_Color;
            }
            set {
                m_Spc_PL_LineDot_Color = value;
            }
        }
        public string Spc_PL_LineDot_shape {
            get {
                return m_Spc_PL_LineDot_shape;
            }
            set {
                m_Spc_PL_LineDot_shape = value;
            }
        }
        public string Spc_PL_LineDot_Size {
            get {
                return m_Spc_PL_LineDot_Size;
            }
            set {
                m_Spc_PL_LineDot_Size = value;
            }
        }
        public string Spc_PL_ContentFontColor {
            get {
                return m_Spc_PL_ContentFontColor;
            }
            set {
                m_Spc_PL_ContentFontColor = value;
            }
        }
        public string Spc_PL_ContentFontSize {
            get {
                return m_Spc_PL_ContentFontSize;
            }
            set {
                m_Spc_PL_ContentFontSize = value;
            }
        }
        public string Spc_PL_TrendLine_Color {
            get {
                return m_Spc_PL_TrendLine_Color;
            }
            set {
                m_Spc_PL_TrendLine_Color = value;
            }
        }
        public string Spc_PL_TrendLine_Size {
            get {
                return m_Spc_PL_TrendLine_Size;
            }
            set {
                m_Spc_PL_TrendLine_Size = value;
            }
        }

        /// <summary>
        /// The flag is a string, and any text stored here is written back as it is.
        /// </summary>
        public string Spc_PL_HasBorder {
            get {
                return m_Spc_PL_HasBorder;
            }
            set {
                m_Spc_PL_HasBorder = value;
            }
        }

        public string Spc_PL_BorderColor {
            get {
                return m_Spc_PL_BorderColor;
            }
            set {
                m_Spc_PL_BorderColor = value;
            }
        }
        public string Spc_PL_BorderSize {
            get {
                return m_Spc_PL_BorderSize;
            }
            set {
                m_Spc_PL_BorderSize = value;
            }
        }
        /// <summary>
        /// Fills every field from the named section of the settings file. It returns false when
        /// GetPath gives an empty string or no matching element exists, and in both cases the
        /// fields are left untouched. It returns true after all fields are copied.
        /// </summary>
        public bool Read_PL_Setting(string nodename) {        
            // Each call builds a new document in the inherited field and replaces any document an
            // earlier call left there. After the call, that field holds the file as it was loaded.
            InXmlDocument = new XmlDataDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            InXmlDocument.XmlResolver = null;
            if (GetPath() != string.Empty) {
                // No exception is caught here: a missing file or malformed XML ends the method
                // with an exception rather than returning false.
                InXmlDocument.Load(GetPath());
            } else {
                return false;
            }

            XmlElement element = InXmlDocument.DocumentElement;
            // The XPath "//" + nodename searches the whole document. For example, nodename
            // "PL_Chart" becomes "//PL_Chart", which returns the first such element in document
            // order even if it sits deep in the tree. nodename goes into the expression unescaped,
            // so it must be a valid XPath name step.
            XmlNode node = element.SelectSingleNode("//" + nodename);
            // A missing section returns false before any field is changed.
            if (node == null) return false;

            // The indexer returns only a direct child element with that name. If any child is
            // missing it returns null and the InnerText access throws. Fields assigned on earlier
            // lines keep their new values, and the rest keep their old ones.
            m_Spc_PL_title = node["Spc_PL_title"].InnerText.Trim();
            m_Spc_PL_titlesize = node["Spc_PL_titlesize"].InnerText.Trim();
            m_Spc_PL_TitlePaddingFromTop = node["Spc_PL_TitlePaddingFromTop"].InnerText.Trim();
            m_Spc_PL_titlecolor = node["Spc_PL_titlecolor"].InnerText.Trim();
            m_Spc_PL_tickcolor = node["Spc_PL_tickcolor"].InnerText.Trim();
            m_Spc_PL_paddingtop = node["Spc_PL_paddingtop"].InnerText.Trim();
            m_Spc_PL_paddingbottom = node["Spc_PL_paddingbottom"].InnerText.Trim();
            m_Spc_PL_paddingleft = node["Spc_PL_paddingleft"].InnerText.Trim();
            m_Spc_PL_paddingright = node["Spc_PL_paddingright"].InnerText.Trim();
            m_Spc_PL_xaxislabelcolor = node["Spc_PL_xaxislabelcolor"].InnerText.Trim();
            m_Spc_PL_yaxislabelcolor = node["Spc_PL_yaxislabelcolor"].InnerText.Trim();
            m_Spc_PL_xaxislabelsize = node["Spc_PL_xaxislabelsize"].InnerText.Trim();
            m_Spc_PL_yaxislabelsize = node["Spc_PL_yaxislabelsize"].InnerText.Trim();
            m_Spc_PL_yaxislabelNumdigitLeft = node["Spc_PL_yaxislabelNumdigitLeft"].InnerText.Trim();
            m_Spc_PL_yaxislabelNumdigitRight = node["Spc_PL_yaxislabelNumdigitRight"].InnerText.Trim();
            m_Spc_PL_height = node["Spc_PL_height"].InnerText.Trim();
            m_Spc_PL_width = node["Spc_PL_width"].InnerText.Trim();
            m_Spc_PL_mode = node["Spc_PL_mode"].InnerText.Trim();
            m_Spc_PL_mode_range = node["Spc_PL_mode_range"].InnerText.Trim();
            m_Spc_PL_bgcolor = node["Spc_PL_bgcolor"].InnerText.Trim();
            // After a successful read these two fields are never null, even when the element is
            // empty.
            m_Spc_PL_ftcolor1 = node["Spc_PL_ftcolor1"].InnerText.Trim();
            m_Spc_PL_ftcolor2 = node["Spc_PL_ftcolor2"].InnerText.Trim();
            m_Spc_PL_gradientfactor = node["Spc_PL_gradientfactor"].InnerText.Trim();
            m_Spc_PL_hatchcolor = node["Spc_PL_hatchcolor"].InnerText.Trim();

            m_Spc_PL_HasBorder = node["Spc_PL_HasBorder"].InnerText.Trim();
            m_Spc_PL_BorderColor = node["Spc_PL_BorderColor"].InnerText.Trim();
            m_Spc_PL_BorderSize = node["Spc_PL_BorderSize"].InnerText.Trim();

            m_Spc_PL_DataLine_Color = node["Spc_PL_DataLine_Color"].InnerText.Trim();
            m_Spc_PL_LineWidth = node["Spc_PL_LineWidth"].InnerText.Trim();
            m_Spc_PL_LineDot_Color = node["Spc_PL_LineDot_Color"].InnerText.Trim();
            m_Spc_PL_LineDot_shape = node["Spc_PL_LineDot_shape"].InnerText.Trim();
            m_Spc_PL_LineDot_Size = node["Spc_PL_LineDot_Size"].InnerText.Trim();
            m_Spc_PL_ContentFontColor = node["Spc_PL_ContentFontColor"].InnerText.Trim();
            m_Spc_PL_ContentFontSize = node["Spc_PL_ContentFontSize"].InnerText.Trim();
            m_Spc_PL_TrendLine_Color = node["Spc_PL_TrendLine_Color"].InnerText.Trim();
            m_Spc_PL_TrendLine_Size = node["Spc_PL_TrendLine_Size"].InnerText.Trim();

            // Reached only when all 36 child elements were present.
            return true;
        }

        /// <summary>
        /// Copies every field into the named section and saves the file. The early returns mirror
        /// Read_PL_Setting: an empty path or a missing section returns false, and nothing is saved.
        /// </summary>
        public bool Write_PL_Setting(string nodename) {
            // The file is loaded again rather than reusing the read's document. Only this one
            // section is overwritten, and the rest of the file is saved as it is now on disk.
            InXmlDocument = new XmlDataDocument();
            InXmlDocument.XmlResolver = null;
            if (GetPath() != string.Empty) {
                InXmlDocument.Load(GetPath());
            } else {
                return false;
            }

            XmlElement element = InXmlDocument.DocumentElement;
            XmlNode node = element.SelectSingleNode("//" + nodename);
            // Returning here skips Save, so the file is left exactly as it was.
            if (node == null) return false;
            // Each child element must already exist, because this method never creates elements. A
            // missing one makes the indexer return null and the assignment throw before Save.
            // Every field other than the two ftcolor fields must also be non-null, or Trim throws.
            node["Spc_PL_title"].InnerText = m_Spc_PL_title.Trim();           
            node["Spc_PL_titlesize"].InnerText = m_Spc_PL_titlesize.Trim();
            node["Spc_PL_TitlePaddingFromTop"].InnerText = m_Spc_PL_TitlePaddingFromTop.Trim();
            node["Spc_PL_titlecolor"].InnerText = m_Spc_PL_titlecolor.Trim();
            node["Spc_PL_tickcolor"].InnerText = m_Spc_PL_tickcolor.Trim();
            node["Spc_PL_paddingtop"].InnerText = m_Spc_PL_paddingtop.Trim();
            node["Spc_PL_paddingbottom"].InnerText = m_Spc_PL_paddingbottom.Trim();
            node["Spc_PL_paddingleft"].InnerText = m_Spc_PL_paddingleft.Trim();
            node["Spc_PL_paddingright"].InnerText = m_Spc_PL_paddingright.Trim();
            node["Spc_PL_xaxislabelcolor"].InnerText = m_Spc_PL_xaxislabelcolor.Trim();
            node["Spc_PL_yaxislabelcolor"].InnerText = m_Spc_PL_yaxislabelcolor.Trim();
            node["Spc_PL_xaxislabelsize"].InnerText = m_Spc_PL_xaxislabelsize.Trim();
            node["Spc_PL_yaxislabelsize"].InnerText = m_Spc_PL_yaxislabelsize.Trim();
            node["Spc_PL_yaxislabelNumdigitLeft"].InnerText = m_Spc_PL_yaxislabelNumdigitLeft.Trim();
            node["Spc_PL_yaxislabelNumdigitRight"].InnerText = m_Spc_PL_yaxislabelNumdigitRight.Trim();
            node["Spc_PL_height"].InnerText = m_Spc_PL_height.Trim();
            node["Spc_PL_width"].InnerText = m_Spc_PL_width.Trim();
            node["Spc_PL_mode"].InnerText = m_Spc_PL_mode.Trim();
            node["Spc_PL_mode_range"].InnerText = m_Spc_PL_mode_range.Trim();            
            node["Spc_PL_bgcolor"].InnerText = m_Spc_PL_bgcolor.Trim();
            // The ?? guard lets the null defaults be written. For example, on a fresh instance
            // m_Spc_PL_ftcolor1 is null, so the element's text becomes "".
            node["Spc_PL_ftcolor1"].InnerText = (m_Spc_PL_ftcolor1 ?? string.Empty).Trim();
            node["Spc_PL_ftcolor2"].InnerText = (m_Spc_PL_ftcolor2 ?? string.Empty).Trim();
            node["Spc_PL_gradientfactor"].InnerText = m_Spc_PL_gradientfactor.Trim();
            node["Spc_PL_hatchcolor"].InnerText = m_Spc_PL_hatchcolor.Trim();

            node["Spc_PL_HasBorder"].InnerText = m_Spc_PL_HasBorder.Trim();
            node["Spc_PL_BorderColor"].InnerText = m_Spc_PL_BorderColor.Trim();
            node["Spc_PL_BorderSize"].InnerText = m_Spc_PL_BorderSize.Trim();

            node["Spc_PL_DataLine_Color"].InnerText = m_Spc_PL_DataLine_Color.Trim();
            node["Spc_PL_LineWidth"].InnerText = m_Spc_PL_LineWidth.Trim();
            node["Spc_PL_LineDot_Color"].InnerText = m_Spc_PL_LineDot_Color.Trim();
            node["Spc_PL_LineDot_shape"].InnerText = m_Spc_PL_LineDot_shape.Trim();
            node["Spc_PL_LineDot_Size"].InnerText = m_Spc_PL_LineDot_Size.Trim();
            node["Spc_PL_ContentFontColor"].InnerText = m_Spc_PL_ContentFontColor.Trim();
            node["Spc_PL_ContentFontSize"].InnerText = m_Spc_PL_ContentFontSize.Trim();
            node["Spc_PL_TrendLine_Color"].InnerText = m_Spc_PL_TrendLine_Color.Trim();
            node["Spc_PL_TrendLine_Size"].InnerText = m_Spc_PL_TrendLine_Size.Trim();
                  
            // Writes the whole loaded document back to the same path it was read from. Any error
            // from Save passes to the caller.
            InXmlDocument.Save(GetPath());
            // Returned only after Save completes.
            return true;
        }
    }
}
