/*
 * Serves chart images over HTTP. A POST body is read as UTF-8 XML and passed with the graph query
 * value to DrawGraph, which finds a Graph subclass by type name and runs its load, data and draw
 * steps. A GET goes to DrawChart, which picks a drawing method by the chart value and parses
 * comma-separated numbers and names from the query. On either path, a null bitmap becomes a 400
 * text answer, and any other bitmap is sent as PNG and then disposed.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using ASPNet_Drawing.TendencyChart;

namespace ASPNet_Drawing
{
    /// <summary>
    /// The web start: GET chart.ashx?chart=XR&amp;x=..&amp;n=..&amp;lsl=..&amp;usl=.. answers the chart as PNG;
    /// POST chart.ashx?graph=BarGraph2D with XML data islands in the body answers that chart class's picture.
    /// </summary>
    public class ChartHandler : IHttpHandler
    {
        /// <summary>
        /// True lets ASP.NET reuse one instance across requests, which works because the handler
        /// keeps no fields.
        /// </summary>
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            Bitmap bitmap;
            if (context.Request.HttpMethod == "POST")
            {
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    bitmap = DrawGraph(context.Request.QueryString["graph"], reader.ReadToEnd());
                }
            }
            else
            {
                bitmap = DrawChart(context.Request.QueryString);
            }
            // Null means the name matched nothing. Parse errors in the query are not caught here
            // and surface as exceptions instead.
            if (bitmap == null)
            {
                context.Response.StatusCode = 400;
                context.Response.ContentType = "text/plain";
                context.Response.Write("unknown chart: " + (context.Request.QueryString["chart"] ?? context.Request.QueryString["graph"]));
                return;
            }
            context.Response.ContentType = "image/png";
            // The PNG is encoded into a seekable MemoryStream and then copied whole to the
            // response. The using disposes the bitmap afterwards.
            using (bitmap)
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.WriteTo(context.Response.OutputStream);
            }
        }

        /// <summary>
        /// Calls the drawing method that chart= names with the arguments of the query; null for an unknown chart.
        /// </summary>
        public static Bitmap DrawChart(NameValueCollection query)
        {
            // A missing chart value matches no case and ends in null. A missing x, n or limit
            // makes Values, Int or Number throw instead. Cpk takes usl before lsl, unlike the XR
            // and XS calls.
            switch (query["chart"])
            {
                case "XR": return Spc_Draw.DrawXRChart(Values(query["x"]), Int(query["n"]), Number(query["lsl"]), Number(query["usl"]));
                case "XR_X": return Spc_Draw.DrawXRChart_X(Values(query["x"]), Int(query["n"]), Number(query["lsl"]), Number(query["usl"]));
                case "XR_R": return Spc_Draw.DrawXRChart_R(Values(query["x"]), Int(query["n"]), Number(query["lsl"]), Number(query["usl"]));
                case "XS": return Spc_Draw.DrawXSChart(Values(query["x"]), Int(query["n"]), Number(query["lsl"]), Number(query["usl"]));
                case "XS_X": return Spc_Draw.DrawXSChart_X(Values(query["x"]), Int(query["n"]), Number(query["lsl"]), Number(query["usl"]));
                case "XS_S": return Spc_Draw.DrawXSChart_S(Values(query["x"]), Int(query["n"]), Number(query["lsl"]), Number(query["usl"]));
                case "NP": return Spc_Draw.DrawNPChart(Values(query["x"]), Int(query["n"]), Int(query["k"]));
                case "NP_p": return Spc_Draw.DrawNPChart_p(Values(query["x"]), Int(query["n"]), Int(query["k"]));
                case "NP_np": return Spc_Draw.DrawNPChart_np(Values(query["x"]), Int(query["n"]), Int(query["k"]));
                case "Cpk": return Spc_Draw.DrawCpkChart(Values(query["x"]), Int(query["n"]), Number(query["usl"]), Number(query["lsl"]));
                case "BarCpk": return Spc_Draw.DrawBarCpkChart(Values(query["x"]), Int(query["n"]));
                case "PL": return Spc_Draw.DrawPLChart(Values(query["x"]), Names(query["legend"]));
                case "BarBase": return Spc_Draw.DrawBarBaseChart(Values(query["x"]), Names(query["legend"]));
                // Trend is the one instance call. Its series come from s0, s1 and so on, and its
                // names come from names rather than legend.
                case "Trend": return new Spc_Draw().DrawTrendChart(Series(query), Names(query["names"]));
                case "One": return OnePicture_Drawing.PrepareDataAndDrawing(Values(query["x"]));
                case "Twenty": return TwentyPictures_Drawing.PrepareDataAndDrawing(Values(query["x"]));
            }
            return null;
        }

        /// <summary>
        /// Creates the Graph subclass that name names, then LoadAndSetGraph, SetGraphData and DrawGraph; null for no such class.
        /// </summary>
        public static Bitmap DrawGraph(string name, string xml)
        {
            // Takes the first non-abstract subclass, from the assembly that holds Graph, whose
            // short name equals name exactly (case counts). For example, graph=BarGraph2D matches
            // a class BarGraph2D in any namespace.
            foreach (Type type in typeof(Graph).Assembly.GetTypes())
            {
                if (type.Name == name && type.IsSubclassOf(typeof(Graph)) && !type.IsAbstract)
                {
                    Graph graph = (Graph)Activator.CreateInstance(type);
                    // Settings load before the XML data is set, and drawing comes last. Invalid
                    // XML makes LoadXml throw after the graph was already created.
                    graph.LoadAndSetGraph();
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(xml);
                    graph.SetGraphData(document);
                    return graph.DrawGraph(ImageFormat.Png) ? graph.m_obBitmap : null;
                }
            }
            return null;
        }

        private static double Number(string text)
        {
            // Invariant culture means "1.5" parses as 1.5 whatever the server's locale.
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static int Int(string text)
        {
            return int.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string[] Names(string text)
        {
            // Entries are neither trimmed nor filtered, so "1,,2" yields an empty entry, which
            // Number then rejects.
            return text.Split(',');
        }

        private static double[] Values(string text)
        {
            string[] parts = Names(text);
            double[] values = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                values[i] = Number(parts[i]);
            }
            return values;
        }

        // s0, s1, ...: one DataTable a series: column 1 the point's label, column 2 its value (the columns SPC_Trend reads)
        private static DataTable[] Series(NameValueCollection query)
        {
            // Counting stops at the first missing index, so s0 and s2 without s1 give one series.
            int count = 0;
            while (query["s" + count] != null)
            {
                count++;
            }
            DataTable[] tables = new DataTable[count];
            for (int i = 0; i < count; i++)
            {
                tables[i] = new DataTable();
                tables[i].Columns.Add("no");
                tables[i].Columns.Add("x");
                tables[i].Columns.Add("value", typeof(double));
                double[] values = Values(query["s" + i]);
                for (int j = 0; j < values.Length; j++)
                {
                    // The no and x columns both get the 1-based position: s0=4,7 gives the rows
                    // (1, 1, 4) and (2, 2, 7).
                    tables[i].Rows.Add(j + 1, j + 1, values[j]);
                }
            }
            return tables;
        }
    }
}
