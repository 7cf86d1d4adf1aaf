/*
 * Holds the display settings of an SPC trend chart as string values and moves them between this
 * object and one element of an XML file. Each setting starts from a field default and can be
 * changed through its property. Read_TendencyChart_Twenty_Setting replaces the settings with
 * values from the file, and Write_TendencyChart_Twenty_Setting puts them back. Both methods get
 * the file location from the inherited GetPath, load it into the inherited InXmlDocument, and find
 * the first element named by nodename anywhere in the document. They then match each field to the
 * child element whose name equals the property name. No value is parsed or checked in this class,
 * so the meaning of each string is left to whatever code reads the properties.
 */
using System;
using System.Web;
using System.Xml;

namespace ASPNet_Drawing
{
    /// <summary>
    /// SPC 趋势图的配置
    /// </summary>
    public class Spc_TendencyChart_Twenty_RW_Chart_Config : RW_Chart_Config
    {
                /// <summary>
                /// These defaults are what a caller sees until a read succeeds. A successful read
                /// overwrites every one of them, so they matter only for an object that is never
                /// read, or whose read returns false. Colour defaults are "#rrggbb" hex text, and
                /// sizes and paddings are decimal text.
                /// </summary>
                private string m_Spc_TendencyChart_Twenty_title = "默认的图象名称";
        private string m_Spc_TendencyChart_Twenty_titlecolor = "#00ffff";
        private string m_Spc_TendencyChart_Twenty_titlesize = "12";
        private string m_Spc_TendencyChart_Twenty_TitlePaddingFromTop = "5";
        private string m_Spc_TendencyChart_Twenty_tickcolor = "#00ffff";
        /// <summary>
        /// Height and width are kept as text, "300" and "400" by default. This class never converts
        /// them, so a non-numeric value set here is stored and written back unchanged apart from
        /// trimming.
        /// </summary>
        private string m_Spc_TendencyChart_Twenty_height = "300";
        private string m_Spc_TendencyChart_Twenty_width = "400";
        private string m_Spc_TendencyChart_Twenty_paddingtop = "30";
        private string m_Spc_TendencyChart_Twenty_paddingbottom = "30";
        private string m_Spc_TendencyChart_Twenty_paddingleft = "30";
        private string m_Spc_TendencyChart_Twenty_paddingright = "30";
        private string m_Spc_TendencyChart_Twenty_xaxislabelcolor = "#00ffff";
        private string m_Spc_TendencyChart_Twenty_yaxislabelcolor = "#00ffff";
        private string m_Spc_TendencyChart_Twenty_xaxislabelsize = "10";
        private string m_Spc_TendencyChart_Twenty_yaxislabelsize = "10";
        /// <summary>
        /// This default of two decimal places for the left Y axis labels is separate from the X and
        /// R digit settings below, which default to three. The three settings are read and written
        /// independently.
        /// </summary>
        private string m_Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft = "2";
        /// <summary>
        /// Because the mode is a string, the default "01" keeps its leading zero when written to
        /// the file. The class gives the value no meaning and compares it with nothing.
        /// </summary>
        private string m_Spc_TendencyChart_Twenty_mode = "01";
        private string m_Spc_TendencyChart_Twenty_mode_range = "0";
        private string m_Spc_TendencyChart_Twenty_bgcolor = "#00ffff";
        /// <summary>
        /// Only these two gradient colours start as null rather than text. Write turns null into an
        /// empty string before trimming, so saving an object that was never read leaves their
        /// elements empty instead of failing. A read replaces null with the element's text, which
        /// may itself be empty.
        /// </summary>
        private string m_Spc_TendencyChart_Twenty_ftcolor1 = null;
        private string m_Spc_TendencyChart_Twenty_ftcolor2 = null;
        private string m_Spc_TendencyChart_Twenty_gradientfactor = "100";
        private string m_Spc_TendencyChart_Twenty_hatchcolor = "#ffff00";
        /// <summary>
        /// The border flag is text with default "0". Nothing in this class links it to the border
        /// colour or size, so those keep their values whatever the flag says.
        /// </summary>
        private string m_Spc_TendencyChart_Twenty_HasBorder = "0";
        private string m_Spc_TendencyChart_Twenty_BorderColor = "#ff0000";
        private string m_Spc_TendencyChart_Twenty_BorderSize = "2";
        private string m_Spc_TendencyChart_Twenty_DataLine_Color = "#ffff00";
        private string m_Spc_TendencyChart_Twenty_UCL_LCL_Color = "#ffff00";
        private string m_Spc_TendencyChart_Twenty_CL_Color = "#ffff00";
        private string m_Spc_TendencyChart_Twenty_LineWidth = "2";
        private string m_Spc_TendencyChart_Twenty_LineDot_Color = "#ff0000";
        /// <summary>
        /// The dot shape is stored as an opaque code in text form. This class neither checks nor
        /// interprets it, and a read or write copies it as is after trimming.
        /// </summary>
        private string m_Spc_TendencyChart_Twenty_LineDot_shape = "2";
        private string m_Spc_TendencyChart_Twenty_LineDot_Size = "2";
        private string m_Spc_TendencyChart_Twenty_X_Digits = "3";
        private string m_Spc_TendencyChart_Twenty_R_Digits = "3";
        /// <summary>
        /// BackgroundColor ("#000000") is a different field from bgcolor ("#00ffff"). Each has its
        /// own XML element and is loaded and saved on its own, so changing one never affects the
        /// other.
        /// </summary>
        private string m_Spc_TendencyChart_Twenty_BackgroundColor = "#000000";




        #region 属性
        /// <summary> 
        /// 标题
        /// </summary>
        public string Spc_TendencyChart_Twenty_title
        {
            // Like every property in this region, the getter returns the field with no conversion
            // and the setter stores the value exactly as given, including null or untrimmed text.
            // Trimming happens only when Read or Write moves the value to or from the XML.
            get
            {
                return m_Spc_TendencyChart_Twenty_title;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_title = value;
            }
        }
        /// <summary> 
        /// 标题颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_titlecolor
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_titlecolor;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_titlecolor = value;
            }
        }
        /// <summary> 
        /// 标题字号
        /// </summary>
        public string Spc_TendencyChart_Twenty_titlesize
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_titlesize;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_titlesize = value;
            }
        }
        /// <summary> 
        /// 标题距顶部的距离
        /// </summary>
        public string Spc_TendencyChart_Twenty_TitlePaddingFromTop
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_TitlePaddingFromTop;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_TitlePaddingFromTop = value;
            }
        }
        /// <summary>
        /// 刻度颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_tickcolor
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_tickcolor;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_tickcolor = value;
            }
        }
        /// <summary>
        /// 图形高度
        /// </summary>
        public string Spc_TendencyChart_Twenty_height
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_height;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_height = value;
            }
        }
        /// <summary>
        /// 图形宽度
        /// </summary>
        public string Spc_TendencyChart_Twenty_width
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_width;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_width = value;
            }
        }
        /// <summary>
        /// 图形顶部距离
        /// </summary>
        public string Spc_TendencyChart_Twenty_paddingtop
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_paddingtop;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_paddingtop = value;
            }
        }
        /// <summary> 
        /// 图形底部距离
        /// </summary>
        public string Spc_TendencyChart_Twenty_paddingbottom
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_paddingbottom;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_paddingbottom = value;
            }
        }
        /// <summary> 
        /// 图形左边距离
        /// </summary>
        public string Spc_TendencyChart_Twenty_paddingleft
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_paddingleft;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_paddingleft = value;
            }
        }
        /// <summary> 
        /// 图形右边距离
        /// </summary>
        public string Spc_TendencyChart_Twenty_paddingright
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_paddingright;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_paddingright = value;
            }
        }
        /// <summary> 
        /// X轴的Label颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_xaxislabelcolor
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_xaxislabelcolor;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_xaxislabelcolor = value;
            }
        }
        /// <summary> 
        /// Y轴的Label颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_yaxislabelcolor
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_yaxislabelcolor;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_yaxislabelcolor = value;
            }
        }
        /// <summary> 
        /// X轴的Label大小
        /// </summary>
        public string Spc_TendencyChart_Twenty_xaxislabelsize
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_xaxislabelsize;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_xaxislabelsize = value;
            }
        }
        /// <summary> 
        /// Y轴的Label大小
        /// </summary>
        public string Spc_TendencyChart_Twenty_yaxislabelsize
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_yaxislabelsize;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_yaxislabelsize = value;
            }
        }

        /// <summary>
        /// 左边Y轴的数据保留小数位数
        /// </summary>
        public string Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft = value;
            }
        }

        /// <summary>
        /// 显示模式
        /// </summary>
        public string Spc_TendencyChart_Twenty_mode
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_mode;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_mode = value;
            }
        }

        /// <summary> 
        /// 波动范围显示方式
        /// </summary>
        public string Spc_TendencyChart_Twenty_mode_range
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_mode_range;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_mode_range = value;
            }
        }
        
        /// <summary> 
        /// 图形底色
        /// </summary>
        public string Spc_TendencyChart_Twenty_bgcolor
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_bgcolor;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_bgcolor = value;
            }
        }
        /// <summary> 
        /// 渐变 开始颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_ftcolor1
        {
            // This getter returns null on a new object until the setter or a read supplies text.
            // Code that uses the colour directly must allow for that.
            get
            {
                return m_Spc_TendencyChart_Twenty_ftcolor1;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_ftcolor1 = value;
            }
        }
        /// <summary>
        /// This is the second gradient colour, the counterpart of ftcolor1. It follows the same
        /// rules: null until set or read, and saved as an empty element while still null.
        /// </summary>
        public string Spc_TendencyChart_Twenty_ftcolor2
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_ftcolor2;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_ftcolor2 = value;
            }
        }
        /// <summary> 
        /// 渐变 因子
        /// </summary>
        public string Spc_TendencyChart_Twenty_gradientfactor
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_gradientfactor;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_gradientfactor = value;
            }
        }
        /// <summary> 
        /// 填充
        /// </summary>
        public string Spc_TendencyChart_Twenty_hatchcolor
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_hatchcolor;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_hatchcolor = value;
            }
        }
        /// <summary> 
        /// 边框 是否有
        /// </summary>
        public string Spc_TendencyChart_Twenty_HasBorder
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_HasBorder;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_HasBorder = value;
            }
        }
        /// <summary> 
        /// 边框 颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_BorderColor
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_BorderColor;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_BorderColor = value;
            }
        }
        /// <summary> 
        /// 边框 粗细
        /// </summary>
        public string Spc_TendencyChart_Twenty_BorderSize
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_BorderSize;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_BorderSize = value;
            }
        }
        /// <summary>
        /// 数据线的颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_DataLine_Color
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_DataLine_Color;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_DataLine_Color = value;
            }
        }
        /// <summary>
        /// UCL ,LCL 线 颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_UCL_LCL_Color
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_UCL_LCL_Color;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_UCL_LCL_Color = value;
            }
        }
        /// <summary>
        /// CL 线 颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_CL_Color
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_CL_Color;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_CL_Color = value;
            }
        }
        /// <summary>
        /// 线 宽度
        /// </summary>
        public string Spc_TendencyChart_Twenty_LineWidth
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_LineWidth;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_LineWidth = value;
            }
        }
        /// <summary>
        /// 折线点颜色
        /// </summary>
        public string Spc_TendencyChart_Twenty_LineDot_Color
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_LineDot_Color;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_LineDot_Color = value;
            }
        }
        /// <summary>
        /// 折线点形状
        /// </summary>
        public string Spc_TendencyChart_Twenty_LineDot_shape
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_LineDot_shape;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_LineDot_shape = value;
            }
        }
        /// <summary>
        /// 折线点大小
        /// </summary>
        public string Spc_TendencyChart_Twenty_LineDot_Size
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_LineDot_Size;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_LineDot_Size = value;
            }
        }
        /// <summary>
        /// X值保留小数位数
        /// </summary>
        public string Spc_TendencyChart_Twenty_X_Digits
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_X_Digits;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_X_Digits = value;
            }
        }
        /// <summary>
        /// R值保留小数位数
        /// </summary>
        public string Spc_TendencyChart_Twenty_R_Digits
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_R_Digits;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_R_Digits = value;
            }
        }
        /// <summary>
        /// 背景色
        /// </summary>
        public string Spc_TendencyChart_Twenty_BackgroundColor
        {
            get
            {
                return m_Spc_TendencyChart_Twenty_BackgroundColor;
            }
            set
            {
                m_Spc_TendencyChart_Twenty_BackgroundColor = value;
            }
        }
        #endregion

        
        #region 方法

        /// <summary>
        /// The constructor does nothing, so a new object holds only the field-initializer defaults
        /// and has not touched the file. Call Read_TendencyChart_Twenty_Setting to load saved
        /// values into it.
        /// </summary>
        public Spc_TendencyChart_Twenty_RW_Chart_Config()
        {

        }


        /// <summary>
        /// ======
        /// 从配置文件中，读取趋势图的设置
        /// ======
        /// </summary>
        /// <param name="nodename">节点</param>
        /// <returns>返回ture或False</returns>
        public bool Read_TendencyChart_Twenty_Setting(string nodename)
        {

            // A fresh document is created on every call, replacing whatever InXmlDocument held
            // from an earlier read or write. The file is therefore reloaded from disk each time
            // rather than reused from memory.
            InXmlDocument = new XmlDataDocument();
            // GetPath is called once for this test and again for the load. A false result covers
            // only an empty path, and it returns before any field changes, so defaults or earlier
            // values stay in place. An error while loading the file propagates as an exception
            // instead.
            if (GetPath() != string.Empty)
            {
                InXmlDocument.Load(GetPath());
            }
            else
            {
                return false;
            }
            System.Xml.XmlElement root = InXmlDocument.DocumentElement;
            // The XPath "//" plus nodename searches every depth below the document root. For
            // example, nodename "TrendA" gives "//TrendA", which matches the first element named
            // TrendA in document order, so a name that appears twice in the file always resolves
            // to its first occurrence. The method expects that element to exist and does not test
            // the result.
            System.Xml.XmlNode node = root.SelectSingleNode("//" + nodename);

            // Each statement uses the XmlNode string indexer to take the first child element with
            // that name, then trims its text, so "  12 " becomes "12". Every listed child must be
            // present under the node. The assignments happen one at a time, so an exception
            // partway through leaves the earlier fields already updated. The statement order
            // differs from the field order, which has no effect because each statement touches a
            // single field.
            this.m_Spc_TendencyChart_Twenty_title = node["Spc_TendencyChart_Twenty_title"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_titlesize = node["Spc_TendencyChart_Twenty_titlesize"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_TitlePaddingFromTop = node["Spc_TendencyChart_Twenty_TitlePaddingFromTop"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_titlecolor = node["Spc_TendencyChart_Twenty_titlecolor"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_tickcolor = node["Spc_TendencyChart_Twenty_tickcolor"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_paddingtop = node["Spc_TendencyChart_Twenty_paddingtop"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_paddingbottom = node["Spc_TendencyChart_Twenty_paddingbottom"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_paddingleft = node["Spc_TendencyChart_Twenty_paddingleft"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_paddingright = node["Spc_TendencyChart_Twenty_paddingright"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_xaxislabelcolor = node["Spc_TendencyChart_Twenty_xaxislabelcolor"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_yaxislabelcolor = node["Spc_TendencyChart_Twenty_yaxislabelcolor"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_xaxislabelsize = node["Spc_TendencyChart_Twenty_xaxislabelsize"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_yaxislabelsize = node["Spc_TendencyChart_Twenty_yaxislabelsize"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft = node["Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_height = node["Spc_TendencyChart_Twenty_height"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_width = node["Spc_TendencyChart_Twenty_width"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_mode = node["Spc_TendencyChart_Twenty_mode"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_mode_range = node["Spc_TendencyChart_Twenty_mode_range"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_bgcolor = node["Spc_TendencyChart_Twenty_bgcolor"].InnerText.Trim();
            // After these two lines the gradient colours are never null again for this object. At
            // worst they hold an empty string, taken from an empty element.
            this.m_Spc_TendencyChart_Twenty_ftcolor1 = node["Spc_TendencyChart_Twenty_ftcolor1"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_ftcolor2 = node["Spc_TendencyChart_Twenty_ftcolor2"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_gradientfactor = node["Spc_TendencyChart_Twenty_gradientfactor"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_hatchcolor = node["Spc_TendencyChart_Twenty_hatchcolor"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_HasBorder = node["Spc_TendencyChart_Twenty_HasBorder"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_BorderColor = node["Spc_TendencyChart_Twenty_BorderColor"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_BorderSize = node["Spc_TendencyChart_Twenty_BorderSize"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_DataLine_Color = node["Spc_TendencyChart_Twenty_DataLine_Color"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_UCL_LCL_Color = node["Spc_TendencyChart_Twenty_UCL_LCL_Color"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_CL_Color = node["Spc_TendencyChart_Twenty_CL_Color"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_LineWidth = node["Spc_TendencyChart_Twenty_LineWidth"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_LineDot_Color = node["Spc_TendencyChart_Twenty_LineDot_Color"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_LineDot_shape = node["Spc_TendencyChart_Twenty_LineDot_shape"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_LineDot_Size = node["Spc_TendencyChart_Twenty_LineDot_Size"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_X_Digits = node["Spc_TendencyChart_Twenty_X_Digits"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_R_Digits = node["Spc_TendencyChart_Twenty_R_Digits"].InnerText.Trim();
            this.m_Spc_TendencyChart_Twenty_BackgroundColor = node["Spc_TendencyChart_Twenty_BackgroundColor"].InnerText.Trim();

            // True means only that every field was copied from the node. It says nothing about
            // whether the texts are valid colours, numbers or codes.
            return true;
        }





        /// <summary>
        /// ======
        /// 保存趋势图的设置
        /// ======
        /// </summary>
        /// <param name="nodename">节点</param>
        /// <returns>返回ture或False</returns>
        public bool Write_TendencyChart_Twenty_Setting(string nodename)
        {

            // Like the read, this loads a fresh copy of the file. Everything outside the chosen
            // node is saved back as it was on disk at this moment, and only this node's children
            // take new text.
            InXmlDocument = new XmlDataDocument();
            if (GetPath() != string.Empty)
            {
                InXmlDocument.Load(GetPath());
            }
            else
            {
                // With an empty path nothing is loaded or written and the in-memory settings are
                // left as they are. The caller learns of this only through the false result.
                return false;
            }
            System.Xml.XmlElement root = InXmlDocument.DocumentElement;

            // This uses the same lookup as the read, so a read and a write with the same nodename
            // act on the same element. Write only replaces the text of existing children and never
            // creates the node or any child element, so the file must already have the full
            // structure.
            System.Xml.XmlNode node = root.SelectSingleNode("//" + nodename);

            // Each value is trimmed before it is stored, so leading and trailing spaces never
            // reach the file. Setting InnerText replaces the element's whole content with the new
            // text. Every field except the two gradient colours must hold a non-null string at
            // this point.
            node["Spc_TendencyChart_Twenty_title"].InnerText = this.m_Spc_TendencyChart_Twenty_title.Trim();
            node["Spc_TendencyChart_Twenty_titlesize"].InnerText = this.m_Spc_TendencyChart_Twenty_titlesize.Trim();
            node["Spc_TendencyChart_Twenty_TitlePaddingFromTop"].InnerText = this.m_Spc_TendencyChart_Twenty_TitlePaddingFromTop.Trim();
            node["Spc_TendencyChart_Twenty_titlecolor"].InnerText = this.m_Spc_TendencyChart_Twenty_titlecolor.Trim();
            node["Spc_TendencyChart_Twenty_tickcolor"].InnerText = this.m_Spc_TendencyChart_Twenty_tickcolor.Trim();
            node["Spc_TendencyChart_Twenty_paddingtop"].InnerText = this.m_Spc_TendencyChart_Twenty_paddingtop.Trim();
            node["Spc_TendencyChart_Twenty_paddingbottom"].InnerText = this.m_Spc_TendencyChart_Twenty_paddingbottom.Trim();
            node["Spc_TendencyChart_Twenty_paddingleft"].InnerText = this.m_Spc_TendencyChart_Twenty_paddingleft.Trim();
            node["Spc_TendencyChart_Twenty_paddingright"].InnerText = this.m_Spc_TendencyChart_Twenty_paddingright.Trim();
            node["Spc_TendencyChart_Twenty_xaxislabelcolor"].InnerText = this.m_Spc_TendencyChart_Twenty_xaxislabelcolor.Trim();
            node["Spc_TendencyChart_Twenty_yaxislabelcolor"].InnerText = this.m_Spc_TendencyChart_Twenty_yaxislabelcolor.Trim();
            node["Spc_TendencyChart_Twenty_xaxislabelsize"].InnerText = this.m_Spc_TendencyChart_Twenty_xaxislabelsize.Trim();
            node["Spc_TendencyChart_Twenty_yaxislabelsize"].InnerText = this.m_Spc_TendencyChart_Twenty_yaxislabelsize.Trim();
            node["Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft"].InnerText = this.m_Spc_TendencyChart_Twenty_yaxislabelNumdigitLeft.Trim();
            node["Spc_TendencyChart_Twenty_height"].InnerText = this.m_Spc_TendencyChart_Twenty_height.Trim();
            node["Spc_TendencyChart_Twenty_width"].InnerText = this.m_Spc_TendencyChart_Twenty_width.Trim();
            node["Spc_TendencyChart_Twenty_mode"].InnerText = this.m_Spc_TendencyChart_Twenty_mode.Trim();
            node["Spc_TendencyChart_Twenty_mode_range"].InnerText = this.m_Spc_TendencyChart_Twenty_mode_range.Trim();
            node["Spc_TendencyChart_Twenty_bgcolor"].InnerText = this.m_Spc_TendencyChart_Twenty_bgcolor.Trim();
            // Only these two fields are turned into an empty string before trimming, which matches
            // their null defaults. A never-read object therefore saves empty gradient colour
            // elements here instead of stopping.
            node["Spc_TendencyChart_Twenty_ftcolor1"].InnerText = (this.m_Spc_TendencyChart_Twenty_ftcolor1 ?? string.Empty).Trim();
            node["Spc_TendencyChart_Twenty_ftcolor2"].InnerText = (this.m_Spc_TendencyChart_Twenty_ftcolor2 ?? string.Empty).Trim();
            node["Spc_TendencyChart_Twenty_gradientfactor"].InnerText = this.m_Spc_TendencyChart_Twenty_gradientfactor.Trim();
            node["Spc_TendencyChart_Twenty_hatchcolor"].InnerText = this.m_Spc_TendencyChart_Twenty_hatchcolor.Trim();
            node["Spc_TendencyChart_Twenty_HasBorder"].InnerText = this.m_Spc_TendencyChart_Twenty_HasBorder.Trim();
            node["Spc_TendencyChart_Twenty_BorderColor"].InnerText = this.m_Spc_TendencyChart_Twenty_BorderColor.Trim();
            node["Spc_TendencyChart_Twenty_BorderSize"].InnerText = this.m_Spc_TendencyChart_Twenty_BorderSize.Trim();
            node["Spc_TendencyChart_Twenty_DataLine_Color"].InnerText = this.m_Spc_TendencyChart_Twenty_DataLine_Color.Trim();
            node["Spc_TendencyChart_Twenty_UCL_LCL_Color"].InnerText = this.m_Spc_TendencyChart_Twenty_UCL_LCL_Color.Trim();
            node["Spc_TendencyChart_Twenty_CL_Color"].InnerText = this.m_Spc_TendencyChart_Twenty_CL_Color.Trim();
            node["Spc_TendencyChart_Twenty_LineWidth"].InnerText = this.m_Spc_TendencyChart_Twenty_LineWidth.Trim();
            node["Spc_TendencyChart_Twenty_LineDot_Color"].InnerText = this.m_Spc_TendencyChart_Twenty_LineDot_Color.Trim();
            node["Spc_TendencyChart_Twenty_LineDot_shape"].InnerText = this.m_Spc_TendencyChart_Twenty_LineDot_shape.Trim();
            node["Spc_TendencyChart_Twenty_LineDot_Size"].InnerText = this.m_Spc_TendencyChart_Twenty_LineDot_Size.Trim();
            node["Spc_TendencyChart_Twenty_X_Digits"].InnerText = this.m_Spc_TendencyChart_Twenty_X_Digits.Trim();
            node["Spc_TendencyChart_Twenty_R_Digits"].InnerText = this.m_Spc_TendencyChart_Twenty_R_Digits.Trim();
            node["Spc_TendencyChart_Twenty_BackgroundColor"].InnerText = this.m_Spc_TendencyChart_Twenty_BackgroundColor.Trim();

            // The file on disk changes only here, after every assignment has succeeded, so an
            // exception in the lines above leaves the file untouched. The document is saved to the
            // path GetPath returns at this moment, which is expected to be the same file that was
            // loaded.
            InXmlDocument.Save(GetPath());
            // True is returned only after the save completes. A failure while saving propagates as
            // an exception rather than producing false.
            return true;
        }



        #endregion
    }

}
