/*
 * Builds a trend chart image from an array of values using TendencyChart_TwentyPicture_Graph2D,
 * with an empty title and empty axis captions. PrepareDataAndDrawing fills a chart data table from
 * X and converts it to an XML document. TendencyChart_Graph2D then configures the graph, attaches
 * that document, draws it as JPEG and returns the graph's bitmap field.
 */
using System.Data;
using System.Drawing;
using System.Xml;

using ASPNet_Drawing.TendencyChart;

namespace ASPNet_Drawing.TendencyChart
{
    public class TwentyPictures_Drawing
    {
        public static Bitmap PrepareDataAndDrawing(double[] X)
        {
            XmlDataDocument xmlDocument;
            DataRow r;
            DataTable table = new DataTable();

            table = new ChangeTableToXML().CreateChartdataDataTable(); 

            // Point i gets the x label i + 1, so the first value sits at 1, and an X of length 3
            // yields rows 1, 2 and 3, all visible and red.
            for (int i = 0; i < X.Length; i++)
            {
                r = table.NewRow();
                r["x_Text"] = (i + 1);
                r["y"] = X[i];
                r["visible"] = 1;
                r["color"] = "Red";
                table.Rows.Add(r);
            }

            xmlDocument = new ChangeTableToXML().ChangeDateTableToXML(table);

            string sTitle = "";
            string sXAxisLabel = "";
            string sYAxisLabel = "";


            Bitmap img = TendencyChart_Graph2D(sTitle, sXAxisLabel, sYAxisLabel, xmlDocument);

            return img;
            
        }

        public static Bitmap TendencyChart_Graph2D(
            string Title, string XAxisLabel, string YAxisLabel, 
            System.Xml.XmlDataDocument xmlDocument)
        {

            TendencyChart_TwentyPicture_Graph2D graph2D = new TendencyChart_TwentyPicture_Graph2D();
            
            graph2D.HasXAxisLabel = true;
            graph2D.HasYAxisLabel = true;
            graph2D.LoadAndSetGraph();

            graph2D.Width = graph2D.Width;
            graph2D.Height = graph2D.Height;
            graph2D.SetGraphData(xmlDocument);
            graph2D.Title = Title;
            graph2D.XAxisLabel = XAxisLabel;
            graph2D.YAxisLabel = YAxisLabel;
            graph2D.BackgroundColor = graph2D.Spc_TendencyChart_Twenty_BackgroundColor;

            // After DrawGraph renders in JPEG format, the result is taken from the public
            // m_obBitmap field rather than from a return value.
            graph2D.DrawGraph(System.Drawing.Imaging.ImageFormat.Jpeg);

            return graph2D.m_obBitmap;
        }

        
    }
}
