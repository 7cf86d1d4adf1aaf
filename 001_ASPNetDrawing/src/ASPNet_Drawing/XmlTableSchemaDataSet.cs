/*
 * Defines a DataSet whose tables describe drawing primitives (points, lines, circles, ellipses,
 * arcs, rectangles, strings and fills), system variables, entities, attributes, columns and table
 * styles. The structure is loaded at construction from the file "DrawGraph.xsd" in the
 * application's base directory, so the names below must match that schema. The constants give
 * table and column names for indexing the loaded tables.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.ComponentModel;

namespace ASPNet_Drawing
{
    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    /// </summary>
    [global::System.Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class XmlTableSchemaDataSet : DataSet
    {

        //表
        public const string SystemVar_TABLE = "SystemVar";
        /// <summary>
        /// Each constant names one table expected in DrawGraph.xsd; a name with no matching table
        /// yields no table from the Tables indexer.
        /// </summary>
        public const string Entity_TABLE = "Entity";
        public const string Attribute_TABLE = "Attribute";
        public const string DrawPoint_TABLE = "DrawPoint";
        public const string DrawPointFillCircle_TABLE = "DrawPointFillCircle";
        public const string DrawPointFillRectangle_TABLE = "DrawPointFillRectangle";
        public const string DrawLine_TABLE = "DrawLine";
        public const string DrawCircle_TABLE = "DrawCircle";
        public const string DrawEllipse_TABLE = "DrawEllipse";
        public const string DrawArc_TABLE = "DrawArc";
        public const string DrawRectangle_TABLE = "DrawRectangle";
        public const string DrawString_TABLE = "DrawString";
        public const string DrawStringRectangle_TABLE = "DrawStringRectangle";
        public const string FillRectangle_TABLE = "FillRectangle";
        public const string FillCircle_TABLE = "FillCircle";
        public const string FillEllipse_TABLE = "FillEllipse";
     


        public const string column_TABLE = "column";

        public const string TableStyle_TABLE = "TableStyle";

        //列
        public const string TableStyle_Id_FIELD = "TableStyle_Id";

        public const string TableName_FIELD = "Tablename";
        public const string Tablename_Id_FIELD = "Tablename_Id";
        public const string BgColor_FIELD = "BgColor";
        public const string RowHeigh_FIELD = "RowHeigh";

        public const string TextColor_FIELD = "TextColor";
        public const string TextSize_FIELD = "TextSize";
        public const string Font_FIELD = "Font";

        public const string LineWidth_FIELD = "LineWidth";
        public const string LineColor_FIELD = "LineColor";



        /// <summary>
        /// Columns describing one table column: its name, its title, its width and the value held
        /// in "ali".
        /// </summary>
        public const string columnname_FIELD = "columnname";
        public const string columntitle_FIELD = "columntitle";
        public const string width_FIELD = "width";
        public const string ali_FIELD = "ali";




        #region 构造

        /// <summary>
        /// Deserialization constructor; the schema file is not read on this path.
        /// </summary>
        private XmlTableSchemaDataSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// The path is built from the application base directory rather than the current directory,
        /// so the file must be deployed next to the application; reading it raises an exception if
        /// it cannot be opened.
        /// </summary>
        public XmlTableSchemaDataSet()
        {
            ReadXmlSchema(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DrawGraph.xsd"));
        }

        #endregion
    }
}
