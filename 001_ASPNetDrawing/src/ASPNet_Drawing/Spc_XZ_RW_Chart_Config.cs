/*
 * Keeps a second block of chart display settings as strings, read from and written to an XML file
 * through the base class's InXmlDocument and GetPath. Read_XZ_Setting copies the trimmed
 * child-element texts under the first node with the given name into the fields. Write_XZ_Setting
 * reloads the file, puts the fields back into the same elements and saves. GenerateColor is
 * independent of the config: it hands out colours from a fixed palette of sixteen, wrapping larger
 * indices around with modulo.
 */
using System;
using System.Drawing;
using System.Web;
using System.Xml;

namespace ASPNet_Drawing
{
    /// <summary>
    /// One string field and a matching pass-through property per setting. The read and write
    /// methods use the same element names in matching order, so a write followed by a read with the
    /// same node name round-trips the trimmed values.
    /// </summary>
    public class Spc_XZ_RW_Chart_Config : RW_Chart_Config
    {


        #region 構造函數
        public Spc_XZ_RW_Chart_Config()
        {

        }
        #endregion

        #region Xml常數
        /// <summary>
        /// These initial values stay in effect until a successful Read. Numbers and "#rrggbb"
        /// colours are both held as text, and parsing them is left to the caller.
        /// </summary>
        private string m_Spc_XZ_title = "默认的图象名称";
        private string m_Spc_XZ_titlecolor = "#00ffff";
        private string m_Spc_XZ_titlesize = "12";
        private string m_Spc_XZ_TitlePaddingFromTop = "5";

        private string m_Spc_XZ_tickcolor = "#00ffff";
        private string m_Spc_XZ_height = "300";
        private string m_Spc_XZ_width = "400";
        private string m_Spc_XZ_paddingtop = "30";
        private string m_Spc_XZ_paddingbottom = "30";
        private string m_Spc_XZ_paddingleft = "30";
        private string m_Spc_XZ_paddingright = "30";

        private string m_Spc_XZ_xaxislabelcolor = "#00ffff";
        private string m_Spc_XZ_yaxislabelcolor = "#00ffff";
        private string m_Spc_XZ_xaxislabelsize = "10";
        private string m_Spc_XZ_yaxislabelsize = "10";
        private string m_Spc_XZ_yaxislabelNumdigitLeft = "2";

        private string m_Spc_XZ_mode = "01";
        private string m_Spc_XZ_mode_range = "0";
        private string m_Spc_XZ_bgcolor = "#00ffff";
        /// <summary>
        /// These two are the only fields that default to null. After a successful Read they hold
        /// strings, which may be empty.
        /// </summary>
        private string m_Spc_XZ_ftcolor1 = null;
        private string m_Spc_XZ_ftcolor2 = null;
        private string m_Spc_XZ_gradientfactor = "100";
        private string m_Spc_XZ_hatchcolor = "#ffff00";

        private string m_Spc_XZ_HasBorder = "0";
        private string m_Spc_XZ_BorderColor = "#ff0000";
        private string m_Spc_XZ_BorderSize = "2";

        /// <summary>
        /// This block has just one data-line colour and a line width. The XML block read here only
        /// needs elements for the fields this class declares.
        /// </summary>
        private string m_Spc_XZ_DataLine_Color = "#ffff00";
        private string m_Spc_XZ_LineWidth = "2";



        public string Spc_XZ_title { get { return m_Spc_XZ_title; } set { m_Spc_XZ_title = value; } }
        public string Spc_XZ_titlecolor { get { return m_Spc_XZ_titlecolor; } set { m_Spc_XZ_titlecolor = value; } }
        public string Spc_XZ_titlesize { get { return m_Spc_XZ_titlesize; } set { m_Spc_XZ_titlesize = value; } }
        public string Spc_XZ_TitlePaddingFromTop { get { return m_Spc_XZ_TitlePaddingFromTop; } set { m_Spc_XZ_TitlePaddingFromTop = value; } }

        public string Spc_XZ_tickcolor { get { return m_Spc_XZ_tickcolor; } set { m_Spc_XZ_tickcolor = value; } }

        public string Spc_XZ_height { get { return m_Spc_XZ_height; } set { m_Spc_XZ_height = value; } }
        public string Spc_XZ_width { get { return m_Spc_XZ_width; } set { m_Spc_XZ_width = value; } }

        public string Spc_XZ_paddingtop { get { return m_Spc_XZ_paddingtop; } set { m_Spc_XZ_paddingtop = value; } }
        public string Spc_XZ_paddingbottom { get { return m_Spc_XZ_paddingbottom; } set { m_Spc_XZ_paddingbottom = value; } }
        public string Spc_XZ_paddingleft { get { return m_Spc_XZ_paddingleft; } set { m_Spc_XZ_paddingleft = value; } }
        public string Spc_XZ_paddingright { get { return m_Spc_XZ_paddingright; } set { m_Spc_XZ_paddingright = value; } }

        public string Spc_XZ_xaxislabelcolor { get { return m_Spc_XZ_xaxislabelcolor; } set { m_Spc_XZ_xaxislabelcolor = value; } }
        public string Spc_XZ_yaxislabelcolor { get { return m_Spc_XZ_yaxislabelcolor; } set { m_Spc_XZ_yaxislabelcolor = value; } }

        public string Spc_XZ_xaxislabelsize { get { return m_Spc_XZ_xaxislabelsize; } set { m_Spc_XZ_xaxislabelsize = value; } }
        public string Spc_XZ_yaxislabelsize { get { return m_Spc_XZ_yaxislabelsize; } set { m_Spc_XZ_yaxislabelsize = value; } }
        public string Spc_XZ_yaxislabelNumdigitLeft { get { return m_Spc_XZ_yaxislabelNumdigitLeft; } set { m_Spc_XZ_yaxislabelNumdigitLeft = value; } }

        public string Spc_XZ_mode { get { return m_Spc_XZ_mode; } set { m_Spc_XZ_mode = value; } }
        public string Spc_XZ_mode_range { get { return m_Spc_XZ_mode_range; } set { m_Spc_XZ_mode_range = value; } }
        public string Spc_XZ_bgcolor { get { return m_Spc_XZ_bgcolor; } set { m_Spc_XZ_bgcolor = value; } }
        public string Spc_XZ_ftcolor1 { get { return m_Spc_XZ_ftcolor1; } set { m_Spc_XZ_ftcolor1 = value; } }
        public string Spc_XZ_ftcolor2 { get { return m_Spc_XZ_ftcolor2; } set { m_Spc_XZ_ftcolor2 = value; } }
        public string Spc_XZ_gradientfactor { get { return m_Spc_XZ_gradientfactor; } set { m_Spc_XZ_gradientfactor = value; } }
        public string Spc_XZ_hatchcolor { get { return m_Spc_XZ_hatchcolor; } set { m_Spc_XZ_hatchcolor = value; } }


        public string Spc_XZ_DataLine_Color { get { return m_Spc_XZ_DataLine_Color; } set { m_Spc_XZ_DataLine_Color = value; } }
        public string Spc_XZ_LineWidth { get { return m_Spc_XZ_LineWidth; } set { m_Spc_XZ_LineWidth = value; } }

        public string Spc_XZ_HasBorder { get { return m_Spc_XZ_HasBorder; } set { m_Spc_XZ_HasBorder = value; } }
        public string Spc_XZ_BorderColor { get { return m_Spc_XZ_BorderColor; } set { m_Spc_XZ_BorderColor = value; } }
        public string Spc_XZ_BorderSize { get { return m_Spc_XZ_BorderSize; } set { m_Spc_XZ_BorderSize = value; } }




        #endregion

        #region Xml讀取寫入塊
        //讀取XZ_Setting塊
        public bool Read_XZ_Setting(string nodename)
        {
            //清空
            InXmlDocument = new XmlDataDocument();
            // Clearing the resolver before Load keeps the parser from fetching external DTDs or
            // entities.
            InXmlDocument.XmlResolver = null;

            // Returns false without touching the fields when the path is empty. The previous
            // InXmlDocument is already discarded by then.
            if (GetPath() != string.Empty)
            { InXmlDocument.Load(GetPath()); }
            else return false;

            XmlElement root = InXmlDocument.DocumentElement;
            // A descendant XPath search: the block may be nested anywhere, and the first match in
            // document order is used. A name with no match gives null, and the next line throws.
            XmlNode Spc_XZ_SettingNode = root.SelectSingleNode("//" + nodename);

            // Each child element must exist, or the indexer returns null and the method throws
            // part-way, with the earlier fields already overwritten. Trim strips the indentation
            // whitespace around the element text.
            m_Spc_XZ_title = Spc_XZ_SettingNode["Spc_XZ_title"].InnerText.Trim();
            m_Spc_XZ_titlesize = Spc_XZ_SettingNode["Spc_XZ_titlesize"].InnerText.Trim();
            m_Spc_XZ_TitlePaddingFromTop = Spc_XZ_SettingNode["Spc_XZ_TitlePaddingFromTop"].InnerText.Trim();
            m_Spc_XZ_titlecolor = Spc_XZ_SettingNode["Spc_XZ_titlecolor"].InnerText.Trim();

            m_Spc_XZ_tickcolor = Spc_XZ_SettingNode["Spc_XZ_tickcolor"].InnerText.Trim();

            m_Spc_XZ_paddingtop = Spc_XZ_SettingNode["Spc_XZ_paddingtop"].InnerText.Trim();
            m_Spc_XZ_paddingbottom = Spc_XZ_SettingNode["Spc_XZ_paddingbottom"].InnerText.Trim();
            m_Spc_XZ_paddingleft = Spc_XZ_SettingNode["Spc_XZ_paddingleft"].InnerText.Trim();
            m_Spc_XZ_paddingright = Spc_XZ_SettingNode["Spc_XZ_paddingright"].InnerText.Trim();

            m_Spc_XZ_xaxislabelcolor = Spc_XZ_SettingNode["Spc_XZ_xaxislabelcolor"].InnerText.Trim();
            m_Spc_XZ_yaxislabelcolor = Spc_XZ_SettingNode["Spc_XZ_yaxislabelcolor"].InnerText.Trim();
            m_Spc_XZ_xaxislabelsize = Spc_XZ_SettingNode["Spc_XZ_xaxislabelsize"].InnerText.Trim();
            m_Spc_XZ_yaxislabelsize = Spc_XZ_SettingNode["Spc_XZ_yaxislabelsize"].InnerText.Trim();
            m_Spc_XZ_yaxislabelNumdigitLeft = Spc_XZ_SettingNode["Spc_XZ_yaxislabelNumdigitLeft"].InnerText.Trim();

            m_Spc_XZ_height = Spc_XZ_SettingNode["Spc_XZ_height"].InnerText.Trim();
            m_Spc_XZ_width = Spc_XZ_SettingNode["Spc_XZ_width"].InnerText.Trim();

            m_Spc_XZ_mode = Spc_XZ_SettingNode["Spc_XZ_mode"].InnerText.Trim();
            m_Spc_XZ_mode_range = Spc_XZ_SettingNode["Spc_XZ_mode_range"].InnerText.Trim();

            m_Spc_XZ_bgcolor = Spc_XZ_SettingNode["Spc_XZ_bgcolor"].InnerText.Trim();
            m_Spc_XZ_ftcolor1 = Spc_XZ_SettingNode["Spc_XZ_ftcolor1"].InnerText.Trim();
            m_Spc_XZ_ftcolor2 = Spc_XZ_SettingNode["Spc_XZ_ftcolor2"].InnerText.Trim();
            m_Spc_XZ_gradientfactor = Spc_XZ_SettingNode["Spc_XZ_gradientfactor"].InnerText.Trim();
            m_Spc_XZ_hatchcolor = Spc_XZ_SettingNode["Spc_XZ_hatchcolor"].InnerText.Trim();

            m_Spc_XZ_HasBorder = Spc_XZ_SettingNode["Spc_XZ_HasBorder"].InnerText.Trim();
            m_Spc_XZ_BorderColor = Spc_XZ_SettingNode["Spc_XZ_BorderColor"].InnerText.Trim();
            m_Spc_XZ_BorderSize = Spc_XZ_SettingNode["Spc_XZ_BorderSize"].InnerText.Trim();

            m_Spc_XZ_DataLine_Color = Spc_XZ_SettingNode["Spc_XZ_DataLine_Color"].InnerText.Trim();
            m_Spc_XZ_LineWidth = Spc_XZ_SettingNode["Spc_XZ_LineWidth"].InnerText.Trim();
            return true;
        }




        /// <summary>
        /// Re-reads the file from disk and changes only the text of the named elements, so other
        /// content survives the save. Missing elements are not created: the block and all its
        /// children must already exist.
        /// </summary>
        public bool Write_XZ_Setting(string nodename)
        {
            InXmlDocument = new XmlDataDocument();
            InXmlDocument.XmlResolver = null;
            if (GetPath() != string.Empty)
            { InXmlDocument.Load(GetPath()); }
            else return false;




            XmlElement root = InXmlDocument.DocumentElement;
            XmlNode Spc_XZ_SettingNode = root.SelectSingleNode("//" + nodename);




            // Trim is called on each field, so any value set to null through a property other than
            // the two gradient colours would throw here.
            Spc_XZ_SettingNode["Spc_XZ_title"].InnerText = m_Spc_XZ_title.Trim();
            Spc_XZ_SettingNode["Spc_XZ_titlesize"].InnerText = m_Spc_XZ_titlesize.Trim();
            Spc_XZ_SettingNode["Spc_XZ_TitlePaddingFromTop"].InnerText = m_Spc_XZ_TitlePaddingFromTop.Trim();
            Spc_XZ_SettingNode["Spc_XZ_titlecolor"].InnerText = m_Spc_XZ_titlecolor.Trim();

            Spc_XZ_SettingNode["Spc_XZ_tickcolor"].InnerText = m_Spc_XZ_tickcolor.Trim();

            Spc_XZ_SettingNode["Spc_XZ_paddingtop"].InnerText = m_Spc_XZ_paddingtop.Trim();
            Spc_XZ_SettingNode["Spc_XZ_paddingbottom"].InnerText = m_Spc_XZ_paddingbottom.Trim();
            Spc_XZ_SettingNode["Spc_XZ_paddingleft"].InnerText = m_Spc_XZ_paddingleft.Trim();
            Spc_XZ_SettingNode["Spc_XZ_paddingright"].InnerText = m_Spc_XZ_paddingright.Trim();

            Spc_XZ_SettingNode["Spc_XZ_xaxislabelcolor"].InnerText = m_Spc_XZ_xaxislabelcolor.Trim();
            Spc_XZ_SettingNode["Spc_XZ_yaxislabelcolor"].InnerText = m_Spc_XZ_yaxislabelcolor.Trim();
            Spc_XZ_SettingNode["Spc_XZ_xaxislabelsize"].InnerText = m_Spc_XZ_xaxislabelsize.Trim();
            Spc_XZ_SettingNode["Spc_XZ_yaxislabelsize"].InnerText = m_Spc_XZ_yaxislabelsize.Trim();
            Spc_XZ_SettingNode["Spc_XZ_yaxislabelNumdigitLeft"].InnerText = m_Spc_XZ_yaxislabelNumdigitLeft.Trim();

            Spc_XZ_SettingNode["Spc_XZ_height"].InnerText = m_Spc_XZ_height.Trim();
            Spc_XZ_SettingNode["Spc_XZ_width"].InnerText = m_Spc_XZ_width.Trim();

            Spc_XZ_SettingNode["Spc_XZ_mode"].InnerText = m_Spc_XZ_mode.Trim();
            Spc_XZ_SettingNode["Spc_XZ_mode_range"].InnerText = m_Spc_XZ_mode_range.Trim();

            Spc_XZ_SettingNode["Spc_XZ_bgcolor"].InnerText = m_Spc_XZ_bgcolor.Trim();
            // The null fallback covers the two fields whose defaults are null, so an unread object
            // writes empty elements for them.
            Spc_XZ_SettingNode["Spc_XZ_ftcolor1"].InnerText = (m_Spc_XZ_ftcolor1 ?? string.Empty).Trim();
            Spc_XZ_SettingNode["Spc_XZ_ftcolor2"].InnerText = (m_Spc_XZ_ftcolor2 ?? string.Empty).Trim();
            Spc_XZ_SettingNode["Spc_XZ_gradientfactor"].InnerText = m_Spc_XZ_gradientfactor.Trim();
            Spc_XZ_SettingNode["Spc_XZ_hatchcolor"].InnerText = m_Spc_XZ_hatchcolor.Trim();

            Spc_XZ_SettingNode["Spc_XZ_HasBorder"].InnerText = m_Spc_XZ_HasBorder.Trim();
            Spc_XZ_SettingNode["Spc_XZ_BorderColor"].InnerText = m_Spc_XZ_BorderColor.Trim();
            Spc_XZ_SettingNode["Spc_XZ_BorderSize"].InnerText = m_Spc_XZ_BorderSize.Trim();

            Spc_XZ_SettingNode["Spc_XZ_DataLine_Color"].InnerText = m_Spc_XZ_DataLine_Color.Trim();
            Spc_XZ_SettingNode["Spc_XZ_LineWidth"].InnerText = m_Spc_XZ_LineWidth.Trim();

            //保存
            InXmlDocument.Save(GetPath());
            // Saving happens only after every element is assigned. A failure before this leaves
            // the file as it was.
            return true;
        }


        #endregion

    }




    /// <summary>
    /// Maps an integer index to one of sixteen colours. SetColor can replace entries. Each instance
    /// has its own array, so changes made through one instance do not affect another.
    /// </summary>
    public class GenerateColor
    {
        /// <summary>
        /// Must equal the palette array's length. Both the bounds check and the modulo wrap-around
        /// depend on it.
        /// </summary>
        private const int _colorLimit = 16;

        /// <summary>
        /// Replaces the colour at an index. An index of 16 or more throws an Exception with the
        /// message "Color Limit is 16". A negative index passes the check and then fails on array
        /// access with an index-out-of-range exception.
        /// </summary>
        public void SetColor(int index, System.Drawing.Color NewColor)
        {
            if (index < _colorLimit)
            { _color[index] = NewColor; }
            else
            { throw (new Exception("Color Limit is " + _colorLimit.ToString())); }
        }



        /// <summary>
        /// Indices below the limit are used directly. Larger ones wrap around, so callers can pass
        /// an unbounded series number. For example, index 17 gives 17 % 16 = 1, which is
        /// YellowGreen unless it was replaced, and index 32 gives 0, Chocolate. Negative indices
        /// are not wrapped and fail on array access.
        /// </summary>
        public Color GetColor(int index)
        {
            if (index < _colorLimit)
            { return _color[index]; }
            else
            { return _color[index % _colorLimit]; }
        }

        /// <summary>
        /// The initializer runs per instance and builds a fresh array of sixteen colours, in order
        /// from index 0 (Chocolate) to index 15 (Teal).
        /// </summary>
        private Color[] _color = {
            System.Drawing.Color.Chocolate,
            System.Drawing.Color.YellowGreen,
            System.Drawing.Color.Olive,
            System.Drawing.Color.DarkKhaki,
            System.Drawing.Color.Sienna,

            System.Drawing.Color.PaleGoldenrod,
            System.Drawing.Color.Peru,
            System.Drawing.Color.Tan,
            System.Drawing.Color.Khaki,
            System.Drawing.Color.DarkGoldenrod,

            System.Drawing.Color.Maroon,
            System.Drawing.Color.OliveDrab,
            System.Drawing.Color.SeaGreen,
            System.Drawing.Color.RosyBrown,
            System.Drawing.Color.Salmon,
            System.Drawing.Color.Teal
        };
    };

}
