/*
 * Defines the in-memory tables that hold chart data read from XML, using a schema built from an
 * inline XSD string. The schema nests series elements ("chartdataisland") with title, shape, size
 * and control-limit attributes, point elements ("chartdata") with y and color, and repeated "x"
 * elements carrying text plus legend and visible attributes. The public constants give the table
 * and column names consumers use to index the DataSet. The default constructor loads the schema
 * and then turns on auto-increment for the generated parent key columns.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.IO;
using System.ComponentModel;

namespace ASPNet_Drawing
{


    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    /// </summary>
    [global::System.Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class XmlSchemaDataSet : DataSet
    {

        //表
        public const string chartdataisland_TABLE = "chartdataisland";
        //列

        public const string title_FIELD = "title";
        /// <summary>
        /// All attribute and element values are declared as xs:string, so shape, size, limits and
        /// coordinates arrive as text and must be parsed by readers.
        /// </summary>
        public const string shape_FIELD = "shape";
        public const string size_FIELD = "size";

        public const string ucl_FIELD = "ucl";      //上控制限
        public const string cl_FIELD = "cl";    //中心线
        public const string lcl_FIELD = "lcl";       //下控制限

       
        /// <summary>
        /// Key column that the DataSet creates for the nested chartdataisland element; it links
        /// child chartdata rows to their series.
        /// </summary>
        public const string chartdataisland_Id_FIELD = "chartdataisland_Id";


        public const string chartdata_TABLE = "chartdata";
        public const string y_FIELD = "y";
        public const string color_FIELD = "color";

        /// <summary>
        /// Key column that the DataSet creates for nested chartdata rows; it links their x rows to
        /// them.
        /// </summary>
        public const string chartdata_Id_FIELD = "chartdata_Id";

        /// <summary>
        /// "x" becomes its own table because it repeats and carries attributes; its element text is
        /// stored in the x_Text column named by the schema.
        /// </summary>
        public const string x_TABLE = "x";

        public const string legend_FIELD = "legend";
        public const string visible_FIELD = "visible";
        public const string x_Text_FIELD = "x_Text";


        #region 构造

        /// <summary>
        /// Deserialization constructor; it only hands the data to the base and does not reload the
        /// schema.
        /// </summary>
        private XmlSchemaDataSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The schema must be read first, because the key columns modified below exist only after
        /// ReadXmlSchema creates them.
        /// </summary>
        public XmlSchemaDataSet()
        {
            ReadXmlSchema(InitchartDataXSD());
            // Auto-increment gives each new series and point row a distinct key, so rows added in
            // code can be related without setting ids by hand.
            Tables[chartdataisland_TABLE].Columns[chartdataisland_Id_FIELD].AutoIncrement = true;
            Tables[chartdata_TABLE].Columns[chartdata_Id_FIELD].AutoIncrement = true;
        }

        #endregion

        #region Schema Definition
        /// <summary>
        /// Returns a reader over the full schema text. The msdata attributes make the root the
        /// DataSet, set its locale, and turn constraint enforcement off.
        /// </summary>
        private StringReader InitchartDataXSD()
        {
            StringReader strXsdReader;

            string szSchema = "<?xml version=\"1.0\" ?>";
            szSchema += "<xs:schema id=\"chartdatalist\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" ";
            szSchema += "	xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\" attributeFormDefault=\"qualified\" elementFormDefault=\"qualified\">";
            szSchema += "	<xs:element name=\"chartdatalist\" msdata:IsDataSet=\"true\" msdata:Locale=\"zh-CN\" msdata:EnforceConstraints=\"False\">";
            szSchema += "		<xs:complexType>";
            szSchema += "			<xs:choice maxOccurs=\"unbounded\">";
            szSchema += "				<xs:element name=\"chartdataisland\">";
            szSchema += "					<xs:complexType>";
            szSchema += "						<xs:sequence>";
            szSchema += "							<xs:element name=\"chartdata\" minOccurs=\"0\" maxOccurs=\"unbounded\">";
            szSchema += "								<xs:complexType>";
            szSchema += "									<xs:sequence>";
            szSchema += "										<xs:element name=\"y\" type=\"xs:string\" minOccurs=\"0\" />";
            szSchema += "										<xs:element name=\"color\" type=\"xs:string\" minOccurs=\"0\" />";
            szSchema += "										<xs:element name=\"x\" nillable=\"true\" minOccurs=\"0\" maxOccurs=\"unbounded\">";
            szSchema += "											<xs:complexType>";
            szSchema += "												<xs:simpleContent msdata:ColumnName=\"x_Text\" msdata:Ordinal=\"1\">";
            szSchema += "													<xs:extension base=\"xs:string\">";
            szSchema += "														<xs:attribute name=\"legend\" form=\"unqualified\" type=\"xs:string\" />";
            szSchema += "														<xs:attribute name=\"visible\" form=\"unqualified\" type=\"xs:string\" />";
            szSchema += "													</xs:extension>";
            szSchema += "												</xs:simpleContent>";
            szSchema += "											</xs:complexType>";
            szSchema += "										</xs:element>";
            szSchema += "									</xs:sequence>";
            szSchema += "								</xs:complexType>";
            szSchema += "							</xs:element>";
            szSchema += "						</xs:sequence>";
            szSchema += "						<xs:attribute name=\"title\" form=\"unqualified\" type=\"xs:string\" />";
            szSchema += "						<xs:attribute name=\"shape\" form=\"unqualified\" type=\"xs:string\" />";
            szSchema += "						<xs:attribute name=\"size\" form=\"unqualified\" type=\"xs:string\" />";
            szSchema += "						<xs:attribute name=\"ucl\" form=\"unqualified\" type=\"xs:string\" />";
            szSchema += "						<xs:attribute name=\"cl\" form=\"unqualified\" type=\"xs:string\" />";
            szSchema += "						<xs:attribute name=\"lcl\" form=\"unqualified\" type=\"xs:string\" />";
            szSchema += "					</xs:complexType>";
            szSchema += "				</xs:element>";
            szSchema += "			</xs:choice>";
            szSchema += "		</xs:complexType>";
            szSchema += "	</xs:element>";
            szSchema += "</xs:schema>";
            strXsdReader = new StringReader(szSchema);

            return strXsdReader;
        }


        #endregion


    }
}
