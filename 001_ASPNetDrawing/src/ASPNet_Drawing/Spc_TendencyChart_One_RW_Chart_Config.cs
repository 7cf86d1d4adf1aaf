/*
 * Holds the display settings of one SPC tendency chart as plain strings and copies them to and
 * from an XML configuration file. Every field starts with an in-code default.
 * Read_TendencyChart_One_Setting loads the file at the inherited GetPath(), finds the first
 * element named by nodename, and overwrites each field from the child element that has the same
 * name as its property, trimmed. Write_TendencyChart_One_Setting reloads the same file, puts each
 * field's trimmed text back into those child elements and saves the whole document. Both methods
 * replace the inherited InXmlDocument field on each call, and neither parses nor checks any value.
 */
using System;

namespace ASPNet_Drawing

{  
    /// <summary>
    /// One instance describes one chart section. Numbers, colors and flags are all kept as strings,
    /// so nothing here turns "300" into a size or "#00ffff" into a color. Whatever text is set is
    /// what gets written back.
    /// </summary>
    public class Spc_TendencyChart_One_RW_Chart_Config : RW_Chart_Config
    {
        /*Spc_TendencyChart_One章节*/
        private string m_Spc_TendencyChart_One_title = "默认的图象名称";     // 标题
        private string m_Spc_TendencyChart_One_titlecolor = "#00ffff";       // 标题颜色
        private string m_Spc_TendencyChart_One_titlesize = "12";           // 标题字体大小
        /// <summary>
        /// This is read and written like every other field, with the element name
        /// Spc_TendencyChart_One_TitlePaddingFromTop. Its default is the text "5".
        /// </summary>
        private string m_Spc_TendencyChart_One_TitlePaddingFromTop = "5";
        private string m_Spc_TendencyChart_One_tickcolor = "#00ffff";       // 网格线颜色
        private string m_Spc_TendencyChart_One_height = "300";            // 图表高度
        private string m_Spc_TendencyChart_One_width = "400";             // 图表宽度
        private string m_Spc_TendencyChart_One_paddingtop = "30";           // 图表上填充宽度
        private string m_Spc_TendencyChart_One_paddingbottom = "30";        // 图表下填充宽度
        private string m_Spc_TendencyChart_One_paddingleft = "30";        // 图表左填充宽度
        private string m_Spc_TendencyChart_One_paddingright = "30";        // 图表右填充宽度 
        private string m_Spc_TendencyChart_One_xaxislabelcolor = "#00ffff";    // x轴标签文本颜色
        private string m_Spc_TendencyChart_One_yaxislabelcolor = "#00ffff";    //y轴标签文本颜色
        private string m_Spc_TendencyChart_One_xaxislabelsize = "10";      // x轴标签文本大小
        private string m_Spc_TendencyChart_One_yaxislabelsize = "10";      // y轴标签文本大小
        /// <summary>
        /// This is stored as text like the rest. Its default "2" is written back as "2", and no
        /// range is enforced here.
        /// </summary>
        private string m_Spc_TendencyChart_One_yaxislabelNumdigitLeft = "2";          // Y轴显示小数点后位数
        /// <summary>
        /// Because the value stays a string, a leading zero survives a round trip: "01" is read and
        /// written as "01", where an integer parse would have turned it into 1.
        /// </summary>
        private string m_Spc_TendencyChart_One_mode = "01";
        private string m_Spc_TendencyChart_One_mode_range = "0";          // 1 - 渐变色， 0 - 随机色
        private string m_Spc_TendencyChart_One_bgcolor = "#00ffff";           // 背景颜色
        /// <summary>
        /// These two fields, and only these, may be null. They start as null, Write turns null into
        /// an empty element text, and Read puts an empty string back rather than null.
        /// </summary>
        private string m_Spc_TendencyChart_One_ftcolor1 = null;          // 渐变是开始颜色
        private string m_Spc_TendencyChart_One_ftcolor2 = null;          // 渐变结束颜色
        private string m_Spc_TendencyChart_One_gradientfactor = "100";       // 渐变因子
        private string m_Spc_TendencyChart_One_hatchcolor = "#ffff00";        // 图形填充颜色
        /// <summary>
        /// This is a text flag, "0" by default. The class writes back whatever string is set and
        /// does not limit it to "0" or "1".
        /// </summary>
        private string m_Spc_TendencyChart_One_HasBorder = "0";            // 边框
        private string m_Spc_TendencyChart_One_BorderColor = "#ff0000";      // 边框颜色
        private string m_Spc_TendencyChart_One_BorderSize = "2";           // 边框大小


        private string m_Spc_TendencyChart_One_DataLine_Color = "#ffff00";      // 数据线颜色


        private string m_Spc_TendencyChart_One_UCL_LCL_Color = "#ffff00";      // 控制限线颜色


        private string m_Spc_TendencyChart_One_CL_Color = "#ffff00";      // 中心线颜色

        private string m_Spc_TendencyChart_One_LineWidth = "2";           // 线宽

        private string m_Spc_TendencyChart_One_LineDot_Color = "#ff0000";      // 数据点颜色
        private string m_Spc_TendencyChart_One_LineDot_shape = "2";           // 数据点形状
        private string m_Spc_TendencyChart_One_LineDot_Size = "2";           // 数据点大小

        private string m_Spc_TendencyChart_One_X_Digits = "3";            // X均值图上小数位数
        private string m_Spc_TendencyChart_One_R_Digits = "3";            // R图上小数位数
        /// <summary>
        /// This is separate from the bgcolor field, with its own element
        /// Spc_TendencyChart_One_BackgroundColor and a different default ("#000000" against
        /// "#00ffff"). Changing one leaves the other untouched.
        /// </summary>
        private string m_Spc_TendencyChart_One_BackgroundColor = "#000000";
    
        /// <summary>
        /// This does nothing beyond the field initializers and does not touch the file, so callers
        /// must call Read_TendencyChart_One_Setting to get the saved values.
        /// </summary>
        public Spc_TendencyChart_One_RW_Chart_Config()
        {
        }

        /// <summary>
        /// Each property is a plain pass-through to its field, with no validation or trimming. A
        /// set changes only memory; the file changes only when Write_TendencyChart_One_Setting
        /// runs. The property names match the XML element names used by Read and Write.
        /// </summary>
        public String Spc_TendencyChart_One_title
        {
            get { return m_Spc_TendencyChart_One_title; }
            set { m_Spc_TendencyChart_One_title = value; }
        }
        public String Spc_TendencyChart_One_titlecolor
        {
            get { return m_Spc_TendencyChart_One_titlecolor; }
            set { m_Spc_TendencyChart_One_titlecolor = value; }
        }
        public String Spc_TendencyChart_One_titlesize
		{
			get { return m_Spc_TendencyChart_One_titlesize; }
            set { m_Spc_TendencyChart_One_titlesize = value; }
		}
        public String Spc_TendencyChart_One_TitlePaddingFromTop 
        {
            get { return m_Spc_TendencyChart_One_TitlePaddingFromTop; }
            set { m_Spc_TendencyChart_One_TitlePaddingFromTop = value; }
        }


        public String Spc_TendencyChart_One_tickcolor
        {
            get { return m_Spc_TendencyChart_One_tickcolor; }
            set { m_Spc_TendencyChart_One_tickcolor = value; }
        }
        public String Spc_TendencyChart_One_height
        {
            get { return m_Spc_TendencyChart_One_height; }
            set { m_Spc_TendencyChart_One_height = value; }
        }
        public String Spc_TendencyChart_One_width
        {
            get { return m_Spc_TendencyChart_One_width; }
            set { m_Spc_TendencyChart_One_width = value; }
        }
        public String Spc_TendencyChart_One_paddingtop
        {
            get { return m_Spc_TendencyChart_One_paddingtop; }
            set { m_Spc_TendencyChart_One_paddingtop = value; }
        }
        public String Spc_TendencyChart_One_paddingbottom
        {
            get { return m_Spc_TendencyChart_One_paddingbottom; }
            set { m_Spc_TendencyChart_One_paddingbottom = value; }
        }
        public String Spc_TendencyChart_One_paddingleft
        {
            get { return m_Spc_TendencyChart_One_paddingleft; }
            set { m_Spc_TendencyChart_One_paddingleft = value; }
        }
        public String Spc_TendencyChart_One_paddingright
        {
            get { return m_Spc_TendencyChart_One_paddingright; }
            set { m_Spc_TendencyChart_One_paddingright = value; }
        }
        public String Spc_TendencyChart_One_xaxislabelcolor
        {
            get { return m_Spc_TendencyChart_One_xaxislabelcolor; }
            set { m_Spc_TendencyChart_One_xaxislabelcolor = value; }
        }
        public String Spc_TendencyChart_One_yaxislabelcolor
        {
            get { return m_Spc_TendencyChart_One_yaxislabelcolor; }
            set { m_Spc_TendencyChart_One_yaxislabelcolor = value; }
        }
        public String Spc_TendencyChart_One_xaxislabelsize
        {
            get { return m_Spc_TendencyChart_One_xaxislabelsize; }
            set { m_Spc_TendencyChart_One_xaxislabelsize = value; }
        }
        public String Spc_TendencyChart_One_yaxislabelsize
        {
            get { return m_Spc_TendencyChart_One_yaxislabelsize; }
            set { m_Spc_TendencyChart_One_yaxislabelsize = value; }
        }
        public String Spc_TendencyChart_One_yaxislabelNumdigitLeft
        {
            get { return m_Spc_TendencyChart_One_yaxislabelNumdigitLeft; }
            set { m_Spc_TendencyChart_One_yaxislabelNumdigitLeft = value; }
        }
        public String Spc_TendencyChart_One_mode
        {
            get { return m_Spc_TendencyChart_One_mode; }
            set { m_Spc_TendencyChart_One_mode = value; }
        }
        public String Spc_TendencyChart_One_mode_range
        {
            get { return m_Spc_TendencyChart_One_mode_range; }
            set { m_Spc_TendencyChart_One_mode_range = value; }
        }
        public String Spc_TendencyChart_One_bgcolor
        {
            get { return m_Spc_TendencyChart_One_bgcolor; }
            set { m_Spc_TendencyChart_One_bgcolor = value; }
        }
        /// <summary>
        /// Before a successful Read this can return null. After one, it returns the element text,
        /// which is an empty string when the element is empty.
        /// </summary>
        public String Spc_TendencyChart_One_ftcolor1
        {
            get { return m_Spc_TendencyChart_One_ftcolor1; }
            set { m_Spc_TendencyChart_One_ftcolor1 = value; }
        }
        public String Spc_TendencyChart_One_ftcolor2
        {
            get { return m_Spc_TendencyChart_One_ftcolor2; }
            set { m_Spc_TendencyChart_One_ftcolor2 = value; }
        }
        public String Spc_TendencyChart_One_gradientfactor
        {
            get { return m_Spc_TendencyChart_One_gradientfactor; }
            set { m_Spc_TendencyChart_One_gradientfactor = value; }
        }
        public String Spc_TendencyChart_One_hatchcolor
        {
            get { return m_Spc_TendencyChart_One_hatchcolor; }
            set { m_Spc_TendencyChart_One_hatchcolor = value; }
        }
        public String Spc_TendencyChart_One_HasBorder
        {
            get { return m_Spc_TendencyChart_One_HasBorder; }
            set { m_Spc_TendencyChart_One_HasBorder = value; }
        }
        public String Spc_TendencyChart_One_BorderColor
        {
            get { return m_Spc_TendencyChart_One_BorderColor; }
            set { m_Spc_TendencyChart_One_BorderColor = value; }
        }
        public String Spc_TendencyChart_One_BorderSize
        {
            get { return m_Spc_TendencyChart_One_BorderSize; }
            set { m_Spc_TendencyChart_One_BorderSize = value; }
        }

        public String Spc_TendencyChart_One_DataLine_Color
        {
            get { return m_Spc_TendencyChart_One_DataLine_Color; }
            set { m_Spc_TendencyChart_One_DataLine_Color = value; }
        }
        public String Spc_TendencyChart_One_UCL_LCL_Color
        {
            get { return m_Spc_TendencyChart_One_UCL_LCL_Color; }
            set { m_Spc_TendencyChart_One_UCL_LCL_Color = value; }
        }
        public String Spc_TendencyChart_One_CL_Color
        {
            get { return m_Spc_TendencyChart_One_CL_Color; }
            set { m_Spc_TendencyChart_One_CL_Color = value; }
        }

        public String Spc_TendencyChart_One_LineWidth
        {
            get { return m_Spc_TendencyChart_One_LineWidth; }
            set { m_Spc_TendencyChart_One_LineWidth = value; }
        }
        public String Spc_TendencyChart_One_LineDot_Color
        {
            get { return m_Spc_TendencyChart_One_LineDot_Color; }
            set { m_Spc_TendencyChart_One_LineDot_Color = value; }
        }
        public String Spc_TendencyChart_One_LineDot_shape
        {
            get { return m_Spc_TendencyChart_One_LineDot_shape; }
            set { m_Spc_TendencyChart_One_LineDot_shape = value; }
        }
        public String Spc_TendencyChart_One_LineDot_Size
        {
            get { return m_Spc_TendencyChart_One_LineDot_Size; }
            set { m_Spc_TendencyChart_One_LineDot_Size = value; }
        }
        public String Spc_TendencyChart_One_X_Digits
        {
            get { return m_Spc_TendencyChart_One_X_Digits; }
            set { m_Spc_TendencyChart_One_X_Digits = value; }
        }
        public String Spc_TendencyChart_One_R_Digits
        {
            get { return m_Spc_TendencyChart_One_R_Digits; }
            set { m_Spc_TendencyChart_One_R_Digits = value; }
        }
        public String Spc_TendencyChart_One_BackgroundColor
        {
            get { return m_Spc_TendencyChart_One_BackgroundColor; }
            set { m_Spc_TendencyChart_One_BackgroundColor = value; }
        }

        /// <summary>
        /// This returns false only when GetPath() gives an empty string. Every other problem (a
        /// missing or malformed file, a missing node or a missing child element) throws out of the
        /// method, because nothing here catches exceptions.
        /// </summary>
        public bool Read_TendencyChart_One_Setting(String nodename)
        {
            // A new document is built on every call, so nothing loaded by an earlier Read or Write
            // is reused. Write relies on the same field but builds its own document as well.
            InXmlDocument = new System.Xml.XmlDataDocument();
            // With the resolver set to null, DTDs or external entities referenced by the file are
            // not fetched while it is loaded.
            InXmlDocument.XmlResolver = null;
            if (GetPath() != string.Empty)
            {
                // Load throws if the file cannot be opened or is not well-formed XML. In that case
                // the exception reaches the caller, and every field keeps its earlier value.
                InXmlDocument.Load(GetPath());
            }
            else
            {
                return false;
            }
            System.Xml.XmlElement root = InXmlDocument.DocumentElement;
            // The "//" path matches an element named nodename at any depth, and only the first
            // match in document order is used. If nothing matches, objNodeSource is null and the
            // next line throws a NullReferenceException.
            System.Xml.XmlNode objNodeSource = root.SelectSingleNode("//" + nodename);

            // The indexer returns the first child element with that exact, case-sensitive name, or
            // null if there is none, and calling InnerText on null throws. Fields assigned before
            // a failing line keep their new values while the later ones keep their old ones, so a
            // failed Read can leave a mix. Trim removes surrounding whitespace, so " 300 " becomes
            // "300".
            m_Spc_TendencyChart_One_title = objNodeSource["Spc_TendencyChart_One_title"].InnerText.Trim();

            m_Spc_TendencyChart_One_titlesize = objNodeSource["Spc_TendencyChart_One_titlesize"].InnerText.Trim();
            m_Spc_TendencyChart_One_TitlePaddingFromTop = objNodeSource["Spc_TendencyChart_One_TitlePaddingFromTop"].InnerText.Trim();

            m_Spc_TendencyChart_One_titlecolor = objNodeSource["Spc_TendencyChart_One_titlecolor"].InnerText.Trim();

            m_Spc_TendencyChart_One_tickcolor = objNodeSource["Spc_TendencyChart_One_tickcolor"].InnerText.Trim();

            m_Spc_TendencyChart_One_paddingtop = objNodeSource["Spc_TendencyChart_One_paddingtop"].InnerText.Trim();
            m_Spc_TendencyChart_One_paddingbottom = objNodeSource["Spc_TendencyChart_One_paddingbottom"].InnerText.Trim();

            m_Spc_TendencyChart_One_paddingleft = objNodeSource["Spc_TendencyChart_One_paddingleft"].InnerText.Trim();
            m_Spc_TendencyChart_One_paddingright = objNodeSource["Spc_TendencyChart_One_paddingright"].InnerText.Trim();

            m_Spc_TendencyChart_One_xaxislabelcolor = objNodeSource["Spc_TendencyChart_One_xaxislabelcolor"].InnerText.Trim();
            m_Spc_TendencyChart_One_yaxislabelcolor = objNodeSource["Spc_TendencyChart_One_yaxislabelcolor"].InnerText.Trim();

            m_Spc_TendencyChart_One_xaxislabelsize = objNodeSource["Spc_TendencyChart_One_xaxislabelsize"].InnerText.Trim();
            m_Spc_TendencyChart_One_yaxislabelsize = objNodeSource["Spc_TendencyChart_One_yaxislabelsize"].InnerText.Trim();
            // Each element name here has to match the one in the configuration file exactly. A
            // misspelling throws at run time rather than being skipped.
            m_Spc_TendencyChart_One_yaxislabelNumdigitLeft = objNodeSource["Spc_TendencyChart_One_yaxislabelNumdigitLeft"].InnerText.Trim();  

            m_Spc_TendencyChart_One_height = objNodeSource["Spc_TendencyChart_One_height"].InnerText.Trim();
            m_Spc_TendencyChart_One_width = objNodeSource["Spc_TendencyChart_One_width"].InnerText.Trim();

            m_Spc_TendencyChart_One_mode = objNodeSource["Spc_TendencyChart_One_mode"].InnerText.Trim();
            m_Spc_TendencyChart_One_mode_range = objNodeSource["Spc_TendencyChart_One_mode_range"].InnerText.Trim();

            m_Spc_TendencyChart_One_bgcolor = objNodeSource["Spc_TendencyChart_One_bgcolor"].InnerText.Trim();
            // An empty or whitespace-only element gives "" here, not null. After a Read, Write
            // therefore sees a string whether or not a gradient color was configured.
            m_Spc_TendencyChart_One_ftcolor1 = objNodeSource["Spc_TendencyChart_One_ftcolor1"].InnerText.Trim();
            m_Spc_TendencyChart_One_ftcolor2 = objNodeSource["Spc_TendencyChart_One_ftcolor2"].InnerText.Trim();
            m_Spc_TendencyChart_One_gradientfactor = objNodeSource["Spc_TendencyChart_One_gradientfactor"].InnerText.Trim();
            m_Spc_TendencyChart_One_hatchcolor = objNodeSource["Spc_TendencyChart_One_hatchcolor"].InnerText.Trim();

            m_Spc_TendencyChart_One_HasBorder = objNodeSource["Spc_TendencyChart_One_HasBorder"].InnerText.Trim();
            m_Spc_TendencyChart_One_BorderColor = objNodeSource["Spc_TendencyChart_One_BorderColor"].InnerText.Trim();
            m_Spc_TendencyChart_One_BorderSize = objNodeSource["Spc_TendencyChart_One_BorderSize"].InnerText.Trim();

            m_Spc_TendencyChart_One_DataLine_Color = objNodeSource["Spc_TendencyChart_One_DataLine_Color"].InnerText.Trim();

            m_Spc_TendencyChart_One_UCL_LCL_Color = objNodeSource["Spc_TendencyChart_One_UCL_LCL_Color"].InnerText.Trim();

            m_Spc_TendencyChart_One_CL_Color = objNodeSource["Spc_TendencyChart_One_CL_Color"].InnerText.Trim();

            m_Spc_TendencyChart_One_LineWidth = objNodeSource["Spc_TendencyChart_One_LineWidth"].InnerText.Trim();

            m_Spc_TendencyChart_One_LineDot_Color = objNodeSource["Spc_TendencyChart_One_LineDot_Color"].InnerText.Trim();
            m_Spc_TendencyChart_One_LineDot_shape = objNodeSource["Spc_TendencyChart_One_LineDot_shape"].InnerText.Trim();
            m_Spc_TendencyChart_One_LineDot_Size = objNodeSource["Spc_TendencyChart_One_LineDot_Size"].InnerText.Trim();


            m_Spc_TendencyChart_One_X_Digits = objNodeSource["Spc_TendencyChart_One_X_Digits"].InnerText.Trim();
            m_Spc_TendencyChart_One_R_Digits = objNodeSource["Spc_TendencyChart_One_R_Digits"].InnerText.Trim();
            // These three elements are read last. The file must contain all of them under the same
            // node as the rest, or the method throws before it returns true.
            m_Spc_TendencyChart_One_BackgroundColor = objNodeSource["Spc_TendencyChart_One_BackgroundColor"].InnerText.Trim();


            // True means every field was replaced from the file.
            return true;
        }

        /// <summary>
        /// 修改全图表的配置信息
        /// </summary>
        /// <param name="nodename"></param>
        /// <returns></returns>
        public bool Write_TendencyChart_One_Setting(String nodename)
        {
            // The file is loaded again instead of reusing the document from an earlier Read.
            // Anything in the file that is not one of these elements is written back unchanged,
            // including changes made to the file after that Read.
            InXmlDocument = new System.Xml.XmlDataDocument();
            InXmlDocument.XmlResolver = null;
            // As in Read, an empty path returns false before anything is loaded, so the file is
            // not touched.
            if (GetPath() != string.Empty)
            {
                InXmlDocument.Load(GetPath());
            }
            else
            {
                return false;
            }
            System.Xml.XmlElement root = InXmlDocument.DocumentElement;
            // The target node and every child element must already exist. This method only
            // replaces element text and never creates elements, so a missing one throws a
            // NullReferenceException.
            System.Xml.XmlNode objNodeSource = root.SelectSingleNode("//" + nodename);

            // Setting InnerText replaces the element's contents with the escaped text. Trim makes
            // the saved text match what Read would give back. Apart from the two gradient colors,
            // a field set to null makes Trim throw here, before Save, so the file stays as it was.
            objNodeSource["Spc_TendencyChart_One_title"].InnerText = m_Spc_TendencyChart_One_title.Trim();

            objNodeSource["Spc_TendencyChart_One_titlesize"].InnerText = m_Spc_TendencyChart_One_titlesize.Trim();
            objNodeSource["Spc_TendencyChart_One_TitlePaddingFromTop"].InnerText = m_Spc_TendencyChart_One_TitlePaddingFromTop.Trim();

            objNodeSource["Spc_TendencyChart_One_titlecolor"].InnerText = m_Spc_TendencyChart_One_titlecolor.Trim();

            objNodeSource["Spc_TendencyChart_One_tickcolor"].InnerText = m_Spc_TendencyChart_One_tickcolor.Trim();

            objNodeSource["Spc_TendencyChart_One_paddingtop"].InnerText = m_Spc_TendencyChart_One_paddingtop.Trim();
            objNodeSource["Spc_TendencyChart_One_paddingbottom"].InnerText = m_Spc_TendencyChart_One_paddingbottom.Trim();

            objNodeSource["Spc_TendencyChart_One_paddingleft"].InnerText = m_Spc_TendencyChart_One_paddingleft.Trim();
            objNodeSource["Spc_TendencyChart_One_paddingright"].InnerText = m_Spc_TendencyChart_One_paddingright.Trim();

            objNodeSource["Spc_TendencyChart_One_xaxislabelcolor"].InnerText = m_Spc_TendencyChart_One_xaxislabelcolor.Trim();
            objNodeSource["Spc_TendencyChart_One_yaxislabelcolor"].InnerText = m_Spc_TendencyChart_One_yaxislabelcolor.Trim();

            objNodeSource["Spc_TendencyChart_One_xaxislabelsize"].InnerText = m_Spc_TendencyChart_One_xaxislabelsize.Trim();
            objNodeSource["Spc_TendencyChart_One_yaxislabelsize"].InnerText = m_Spc_TendencyChart_One_yaxislabelsize.Trim();
            objNodeSource["Spc_TendencyChart_One_yaxislabelNumdigitLeft"].InnerText = m_Spc_TendencyChart_One_yaxislabelNumdigitLeft.Trim();  

            objNodeSource["Spc_TendencyChart_One_height"].InnerText = m_Spc_TendencyChart_One_height.Trim();
            objNodeSource["Spc_TendencyChart_One_width"].InnerText = m_Spc_TendencyChart_One_width.Trim();

            objNodeSource["Spc_TendencyChart_One_mode"].InnerText = m_Spc_TendencyChart_One_mode.Trim();
            objNodeSource["Spc_TendencyChart_One_mode_range"].InnerText = m_Spc_TendencyChart_One_mode_range.Trim();

            objNodeSource["Spc_TendencyChart_One_bgcolor"].InnerText = m_Spc_TendencyChart_One_bgcolor.Trim();
            // The null-coalescing operator turns a null gradient color into an empty element text,
            // so the default null values can be saved without throwing.
            objNodeSource["Spc_TendencyChart_One_ftcolor1"].InnerText = (m_Spc_TendencyChart_One_ftcolor1 ?? string.Empty).Trim();
            objNodeSource["Spc_TendencyChart_One_ftcolor2"].InnerText = (m_Spc_TendencyChart_One_ftcolor2 ?? string.Empty).Trim();
            objNodeSource["Spc_TendencyChart_One_gradientfactor"].InnerText = m_Spc_TendencyChart_One_gradientfactor.Trim();
            objNodeSource["Spc_TendencyChart_One_hatchcolor"].InnerText = m_Spc_TendencyChart_One_hatchcolor.Trim();

            objNodeSource["Spc_TendencyChart_One_HasBorder"].InnerText = m_Spc_TendencyChart_One_HasBorder.Trim();
            objNodeSource["Spc_TendencyChart_One_BorderColor"].InnerText = m_Spc_TendencyChart_One_BorderColor.Trim();
            objNodeSource["Spc_TendencyChart_One_BorderSize"].InnerText = m_Spc_TendencyChart_One_BorderSize.Trim();

            objNodeSource["Spc_TendencyChart_One_DataLine_Color"].InnerText = m_Spc_TendencyChart_One_DataLine_Color.Trim();

            objNodeSource["Spc_TendencyChart_One_UCL_LCL_Color"].InnerText = m_Spc_TendencyChart_One_UCL_LCL_Color.Trim();

            objNodeSource["Spc_TendencyChart_One_CL_Color"].InnerText = m_Spc_TendencyChart_One_CL_Color.Trim();

            objNodeSource["Spc_TendencyChart_One_LineWidth"].InnerText = m_Spc_TendencyChart_One_LineWidth.Trim();

            objNodeSource["Spc_TendencyChart_One_LineDot_Color"].InnerText = m_Spc_TendencyChart_One_LineDot_Color.Trim();
            objNodeSource["Spc_TendencyChart_One_LineDot_shape"].InnerText = m_Spc_TendencyChart_One_LineDot_shape.Trim();
            objNodeSource["Spc_TendencyChart_One_LineDot_Size"].InnerText = m_Spc_TendencyChart_One_LineDot_Size.Trim();


            objNodeSource["Spc_TendencyChart_One_X_Digits"].InnerText = m_Spc_TendencyChart_One_X_Digits.Trim();
            objNodeSource["Spc_TendencyChart_One_R_Digits"].InnerText = m_Spc_TendencyChart_One_R_Digits.Trim();
            // This is the last element changed. All edits so far exist only in the in-memory
            // document until the Save below.
            objNodeSource["Spc_TendencyChart_One_BackgroundColor"].InnerText = m_Spc_TendencyChart_One_BackgroundColor.Trim();


            // The whole document is written back to the same path, overwriting the file. Nothing
            // reaches disk if any earlier line threw, because the save happens only here.
            InXmlDocument.Save(GetPath());
            return true;
        }
    }
}
