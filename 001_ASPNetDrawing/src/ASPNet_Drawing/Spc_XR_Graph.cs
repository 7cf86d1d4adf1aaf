/*
 * Turns control chart XML into an X-chart drawing in a web app. ProcessChartData reads each data
 * island's control limits and data points and records the Y range and the point lists.
 * SetDrawSystemValue and SetYTickSpacing then round that range out to tick multiples, and
 * DrawGraphAxis turns those values into pixel scales and axis positions. DrawAxisLines then draws
 * grid lines, Y value labels, X legends under each tick, tick marks and the frame. The data must
 * be loaded before any axis or drawing step runs, because each step reads the fields the earlier
 * one set.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Diagnostics;
using System.Xml;
using System.Drawing;
using System.Data.SqlClient;
using System.Globalization;


namespace ASPNet_Drawing
{
    /// <summary>
    /// Summary description for Spc_XR_Graph
    /// </summary>
    public class Spc_XR_Graph : Graph
    {
       

        /// <summary>
        /// Pixels per data unit along X, set by CalculateXScale and used to place X ticks and to
        /// judge whether legends fit.
        /// </summary>
        protected float     m_fXScale;
        /// <summary>
        /// Pixels per data unit along Y, set by CalculateYScale; tick offsets are measured upward
        /// from the bottom of the Y axis by this factor.
        /// </summary>
        protected float     m_fYScale;
        protected float     m_fThicknessRatio;
      


        public Spc_XR_Graph()
        {
            m_fXScale               = 1.0F;
            m_fYScale               = 1.0F;
            m_fThicknessRatio       = 0.02F;
            m_iXTickSpacing         =   1;
            // Starts very high, so the first data point read always becomes the minimum.
            m_dMinYValue            =   1e+99;
            HasGridLines            =   true;
            HasLegends              =   false;
           
            HasGridLinesHorizontal  =   false;
            HasGridLinesVertical    =   false; 
        }

        protected bool CalculateXScale()
        {
            try
            {
                // Example: an X axis span of 400 pixels over a range of 0 to 20 gives a scale of
                // 20 pixels per unit.
                m_fXScale = m_iXAxisSpan / (float)(m_iMaxXVal - m_iMinXVal);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return false;
            }

            return true;
        }

        protected bool CalculateYScale()
        {
            try
            {
                m_fYScale = m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return false;
            }

            return true;
        }

// This function processes xml documents

protected override bool ProcessChartData(bool StringData)
{
    if (m_obGraphData == null)
    {
        System.Diagnostics.Trace.WriteLine ("Null XML document provided");
        return false;
    }
    else
    {
        try
        {
            XmlElement root = m_obGraphData.DocumentElement;
            // The "//" path matches chartdataisland elements at any depth, not only children of
            // the root element.
            m_obDataIslandNodes = root.SelectNodes("//chartdataisland");
            m_iNumberOfDataIslands = m_obDataIslandNodes.Count;
            // One legend entry is counted for each data island.
            m_sLegendCount = (short) m_iNumberOfDataIslands;

            if (m_iNumberOfDataIslands == 0)
            {
                System.Diagnostics.Trace.WriteLine ("There is no data in the xml document.");
                return false;
            }

            m_obIslandList = new ArrayList(m_iNumberOfDataIslands);

            InitializeGroupTitleCollection();

            string  title;
            int     shape;
float   size;
float   ucl;
float   cl;
float   lcl;

for (int i=0; i < m_iNumberOfDataIslands; i++)
{
    XmlNode chart = m_obDataIslandNodes[i];

    // Any missing attribute here, or a value that fails to parse, throws and is caught below, so
    // the whole load returns false. int.Parse and float.Parse use the current culture's number
    // format.
    title = chart.Attributes["title"].InnerText;
    shape = int.Parse(chart.Attributes["shape"].InnerText);
size=float.Parse(chart.Attributes["size"].InnerText);
ucl=float.Parse(chart.Attributes["ucl"].InnerText);
cl=float.Parse(chart.Attributes["cl"].InnerText);
lcl=float.Parse(chart.Attributes["lcl"].InnerText);

AddGroupTitleToCollection(   title, shape, size, ucl, cl, lcl   );

    // Only direct chartdata children of this island are read.
    XmlNodeList points = chart.SelectNodes ("chartdata");

    if(points != null)
    {
        int data_count = points.Count;

        // Called once per island, before that island's colors are added.
        InitializeColorsCollection();

        if (data_count > 0)
        {
            ArrayList all_data = new ArrayList(data_count);

            for (int j=0; j < data_count; j++)
            {
                XmlNode dataNode = points[j];

                if (dataNode != null)
                {
                    GraphDataObject xmlObject = new GraphDataObject();

                    // Each point needs x, y and color child elements, and legend and visible
                    // attributes on its x element. If any is missing, a NullReferenceException
                    // aborts the whole load.
                    xmlObject.X = Convert.ToDouble(dataNode["x"].InnerText);
                    xmlObject.Y = Convert.ToDouble(dataNode["y"].InnerText);
                    xmlObject.Legend = dataNode["x"].Attributes["legend"].Value;
                    xmlObject.Color = dataNode["color"].InnerText;
                    xmlObject.Visible = Convert.ToInt32(dataNode["x"].Attributes["visible"].Value);

                    AddColorTextToCollection(xmlObject.Color);

                    // The running minima and maxima cover every point of every island, so all
                    // islands share one axis range.
                    m_dMinXValue = xmlObject.X < m_dMinXValue ? xmlObject.X : m_dMinXValue;
                    m_dMinYValue = xmlObject.Y < m_dMinYValue ? xmlObject.Y : m_dMinYValue;
                    m_dMaxXValue = xmlObject.X > m_dMaxXValue ? xmlObject.X : m_dMaxXValue;
                    m_dMaxYValue = xmlObject.Y > m_dMaxYValue ? xmlObject.Y : m_dMaxYValue;

                    all_data.Add(xmlObject);
                }
            } // end of processing each data point.

            // An island with no points adds no list, so positions in m_obIslandList can differ
            // from island order when an island is empty.
            m_obIslandList.Add(all_data);
        }
    }

    
    // Widens the Y range so the lower and upper control limits are always inside the plotted area,
    // even when no point reaches them. Example: with data Y between 40 and 60 and lcl 30, ucl 70,
    // the range becomes 30 to 70.
    m_dMinYValue = lcl < m_dMinYValue ? lcl : m_dMinYValue;
    m_dMaxYValue = ucl > m_dMaxYValue ? ucl : m_dMaxYValue;


} // end of processing each data island.

        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex.Message);
            return false;
        }
        return true;
    }
} // End of ProcessChartData

        protected override bool DrawGraphAxis()
        {
            // Each step reads values the one before it sets: the scales need the spans, and the
            // axis positions need both. The first step that fails stops the drawing.
            if (!CalculateAxisSpan())
                return false;

           if (!CalculateXScale())
                return false;

            if (!CalculateYScale())
                return false;

            if (!CalculateAxisLocation())
                return false;

            if (!CalculateAxisLabelLocations())
                return false;

            if (!DrawAxisLines())
                return false;

            if (!DrawAxisLabels())
                return false;

            return true;

        }

        protected override bool DrawAxisLines()
        {
          
            Pen redPen = null;

         
                redPen = new Pen(m_TickColor);
            
            Pen lightPen = new Pen(m_GridColor);

            try
            {
                // Calculating grid lines.

                if (m_bHasGridLines && m_iYTickSpacing > 0.0F)
                {
                    SizeF       sz;
                    String      label = "";
                    PointF      pt_X1, pt_X2;
                    PointF      pt_Y1, pt_Y2;
             

                    pt_X1   = new PointF(0, 0);
                    pt_Y1   = new PointF(0, 0);
                    pt_X2   = new PointF(0, 0);
                    pt_Y2   = new PointF(0, 0);
                    int i;

                  

                    // Example: a Y range of 0 to 100 with spacing 20 gives 5, and the inclusive
                    // loop below draws 6 rows labelled 0, 20, 40, 60, 80 and 100.
                    int iYLoopCount = (int)((m_iMaxYVal-m_iMinYVal) / m_iYTickSpacing);
                    int iXLoopCount = (int)(( m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);
                    for (i = 0; i <= iYLoopCount; i++)
                    {
                        pt_X1.X = (float)m_ChartAxis.X1.X;
                        pt_X2.X = pt_X1.X + m_iXAxisSpan;
                        // Screen Y grows downward, so each row sits i ticks above the bottom end
                        // of the Y axis.
                        pt_X1.Y = m_ChartAxis.Y2.Y- (i*m_iYTickSpacing*m_fYScale );
                        pt_X2.Y = pt_X1.Y;

                        // Lines of constant Y, spanning the X axis, are drawn under the
                        // HasGridLinesVertical flag.
                        if (HasGridLinesVertical)
                        {
                            m_obGraphics.DrawLine(lightPen, pt_X1, pt_X2);
                        }

                        // Converting the float tick spacing through its string form gives the
                        // double its printed value, for example 0.2 rather than 0.200000003.
                        // ToString and Parse both use the current culture, so the round trip
                        // matches.
                        double dValue = Double.Parse(m_iYTickSpacing.ToString());
                        // A fixed en-US format gives the same group and decimal separators on
                        // every server culture. The decimal count comes from
                        // m_YAxisLabelNumDigitLeft.
                        NumberFormatInfo ni = new CultureInfo("en-US", false).NumberFormat;
                        

                        ni.NumberDecimalDigits = m_YAxisLabelNumDigitLeft;

                        label =( (m_iMinYVal + i*dValue)).ToString("N", ni);


                        sz = m_obGraphics.MeasureString(label, m_YTickFont);
                        // Right-aligns the label 2 pixels left of the Y axis and lifts it by one
                        // label font height.
                        pt_X1.X = pt_X1.X - ( sz.Width + 2.0F);
                        pt_X1.Y = pt_X1.Y - m_YAxisLabelFont.Height;

                        m_obGraphics.DrawString(label, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), pt_X1);
                    }

                    // X legends always come from the first island's points, and the ticker
                    // direction is judged on those same legends.
                    ArrayList islands = (ArrayList)m_obIslandList[0];

                    CalculateTickerTextDirection(islands);

                    // Starts at tick 1, so tick i carries the legend of point i-1. Example: with
                    // 12 points, a maximum X of 12, spacing 1 and a minimum X of 0, ticks 1 to 12
                    // show the 12 legends. A tick beyond the point count throws, which makes the
                    // method return false.
                    for (i = 1; i <= iXLoopCount; i++)
                    {
                        pt_Y1.X = m_ChartAxis.Y2.X + (i*m_iXTickSpacing*m_fXScale );
                        pt_Y1.Y = (float)m_ChartAxis.Y2.Y;
                        pt_Y2.X = pt_Y1.X;
                        pt_Y2.Y = (float)m_ChartAxis.Y1.Y;

                        if (HasGridLinesHorizontal)
                        {
                            m_obGraphics.DrawLine(lightPen, pt_Y1, pt_Y2);
                        }

                        GraphDataObject gdo = (GraphDataObject) islands[i-1];
                       label = gdo.Legend ;
                        // Shifts the legend 3 pixels below the X axis, the same length as the tick
                        // marks drawn further down.
                        pt_Y1.Y += 3;
                        
                        switch (m_TickerTextDirection)
                        {

                            case TextDirectionType.Horizontal:
                                DrawHorizontalTickerText(m_obGraphics, label, pt_Y1, m_XAxisLabelFont, 
                                    m_XAxisLabelColor, Alignment.Horizontal);
                                break;
                            case TextDirectionType.Diagonal:
                                DrawDiagonalTickerText(m_obGraphics, label, pt_Y1, m_XAxisLabelFont, 
                                    m_XAxisLabelColor, Alignment.Horizontal);
                                break;
                        }
                        
                    }
                }
           

                // Tick marks are drawn whenever the spacing is positive, even when grid lines are
                // off. These loops start at 0, so the origin also gets a mark.
                if (m_iYTickSpacing > 0.0F)
                {
                    PointF ptf = new PointF();
                    PointF ptf1 = new PointF();

                    lightPen = new Pen(m_GridColor);
                    int iYLoopCount = (int)((m_iMaxYVal-m_iMinYVal) / m_iYTickSpacing);
                    int iXLoopCount = (int)(( m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);
                    for (int a = 0; a <= iYLoopCount; a++)
                    {
                        ptf.X = (float)m_ChartAxis.X1.X;
                        // Y ticks stick 3 pixels out to the left of the Y axis.
                        ptf1.X = ptf.X - 3;
                        ptf.Y = m_ChartAxis.Y2.Y- (a*m_iYTickSpacing*m_fYScale );
                        ptf1.Y = ptf.Y;

                        m_obGraphics.DrawLine(redPen, ptf, ptf1);
                    }

                    for (int i = 0; i <= iXLoopCount; i++)
                    {
                        ptf.X = m_ChartAxis.Y2.X + (i*m_iXTickSpacing*m_fXScale );
                        ptf.Y = (float)m_ChartAxis.Y2.Y;
                        ptf1.X = ptf.X;
                        // X ticks hang 3 pixels below the X axis.
                        ptf1.Y = ptf.Y + 3;
                        m_obGraphics.DrawLine(redPen, ptf, ptf1);
                    }


                }



                // p is the top-right corner at the height of Y1. With the two axes, this closes
                // the frame on the bottom, top and left sides, with no line on the right.
                Point p = new Point();

                p.X = m_ChartAxis.X2.X;
                p.Y = m_ChartAxis.Y1.Y;

                m_obGraphics.DrawLine(redPen, m_ChartAxis.X1, m_ChartAxis.X2);
                m_obGraphics.DrawLine(redPen, p, m_ChartAxis.Y1);
                m_obGraphics.DrawLine(redPen, m_ChartAxis.Y2, m_ChartAxis.Y1);


            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                // Both pens are released here whether drawing succeeds or throws.
                if (redPen != null)
                    redPen.Dispose();


                if (lightPen != null)
                    lightPen.Dispose();
            }
            return true;

        }


        protected override bool CalculateAxisLocation()
        {
            if (!CalculateAxis())
                return false;
            return true;
        }



        /// <summary>
        /// Calculate Axis point values, that is the lowest and highest x,y values to plot the axis's. 
        /// this allows us to properly position our labels and plot our data points.
        /// </summary>
        /// <returns>
        /// bool specifying whether the function ran successfully.
        /// </returns>
        protected override bool CalculateAxis()
        {
            try
            {
                // All corners are in pixel coordinates with Y growing downward, so "bottom" is
                // m_iHeight minus the bottom padding. Point fields not set in a case stay 0.
                Point tmpX1, tmpX2, tmpY1, tmpY2;
                int iOff = 0;

                tmpX1 = new Point();
                tmpX2 = new Point();
                tmpY1 = new Point();
                tmpY2 = new Point();
                m_Origin = new Point();

                // perc is the share of the Y range that lies below zero when the minimum is
                // negative. Only the Quad14 layout uses it, through iOff.
                double perc = ((double) m_iMinYVal / (double)(this.MaxYValue - this.MinYValue));

                iOff = (int) (m_iYAxisSpan * perc);

                switch (m_QuadrantToShow)
                {
                    case QuadrantType.Quad1:
                        // Quad1 puts the origin at the bottom-left. The X axis runs right by the X
                        // span, and the Y axis runs up to the top padding, with Y2 at the origin
                        // and Y1 at the top.
                        m_Origin.X = m_iAxisPaddingLeft;
                        m_Origin.Y = m_iHeight - m_iAxisPaddingBottom;

                        tmpX1.X = tmpY1.X = tmpY2.X = m_Origin.X;
                        tmpX1.Y = tmpX2.Y = tmpY2.Y = m_Origin.Y;

                        tmpX2.X = (int) (tmpX1.X + m_iXAxisSpan);
                        tmpX2.Y = tmpX1.Y;

                        tmpY1.Y = m_iAxisPaddingTop;
                        break;
                    case QuadrantType.Quad2:

                        // Quad2 puts the origin at the bottom-right, so the X axis extends left
                        // from it.
                        m_Origin.X = (int) (m_iAxisPaddingLeft + m_iXAxisSpan);
                        m_Origin.Y = m_iHeight - m_iAxisPaddingBottom;

                        tmpX1.X = (int) m_iAxisPaddingLeft;
                        tmpY2.Y = tmpX2.Y = tmpY1.Y = m_Origin.Y;
                        tmpX1.Y = tmpX2.Y;

                        tmpY2.X = tmpY1.X = m_Origin.X;
                        tmpX2.X = tmpY1.X;

                        tmpX2.X = tmpY1.X;
                        tmpY1.Y = m_iAxisPaddingTop;

                        break;
                    case QuadrantType.Quad3:

                        // Quad3 puts the origin at the top-right, and the Y axis hangs down by the
                        // Y span.
                        m_Origin.X = (int) (m_iAxisPaddingLeft + m_iXAxisSpan);
                        m_Origin.Y = m_iAxisPaddingTop ;

                        tmpX1.X = m_iAxisPaddingLeft;
                        tmpX2.Y = tmpY1.Y = m_Origin.Y;
                        tmpY2.Y = tmpX1.Y = tmpX2.Y;

                        tmpY2.X = tmpY1.X = m_Origin.X;
                        tmpX2.X = tmpY1.X;
                        tmpY2.Y = (int) (tmpY1.Y + m_iYAxisSpan);
                        break;
                    case QuadrantType.Quad4:

                        // Quad4 puts the origin at the top-left, with both axes growing right and
                        // down.
                        m_Origin.X = (int) m_iAxisPaddingLeft;
                        m_Origin.Y = (int) m_iAxisPaddingTop;

                        tmpX1.X = tmpY1.X = tmpY2.X = m_Origin.X;
                        tmpX2.Y = tmpY1.Y = tmpX1.Y = m_Origin.Y;

                        tmpX2.X = (int) (tmpX1.X + m_iXAxisSpan);

                        tmpY2.Y = (int) (tmpY1.Y + m_iYAxisSpan);
                        break;
                    case QuadrantType.Quad12:

                        // Quad12 centres the origin horizontally on the bottom edge, so the X axis
                        // spans both sides of the Y axis.
                        m_Origin.X = (int) (m_iAxisPaddingLeft + (m_iXAxisSpan / 2.0F));
                        m_Origin.Y = m_iHeight - m_iAxisPaddingBottom;

                        tmpX1.X = (int) m_iAxisPaddingLeft;
                        tmpY2.Y = tmpX2.Y = tmpY1.Y = m_Origin.Y;
                        tmpX1.Y = tmpX2.Y;

                        tmpY2.X = tmpY1.X = m_Origin.X;
                        tmpX2.X = (int) (tmpX1.X + m_iXAxisSpan);
                        tmpY1.Y = m_iAxisPaddingTop;
                        break;
                    case QuadrantType.Quad23:

                        // Quad23 puts the origin on the right edge, halfway up the Y span.
                        m_Origin.X = (int) (m_iAxisPaddingLeft + m_iXAxisSpan);
                        m_Origin.Y = (int)(( m_iHeight - m_iAxisPaddingBottom) - (m_iYAxisSpan/2.0F));

                        tmpX1.X = m_iAxisPaddingLeft;
                        tmpY2.Y = tmpX2.Y = m_Origin.Y;
                        tmpX1.Y = tmpX2.Y;

                        tmpY2.X = tmpY1.X = m_Origin.X;
                        tmpX2.X = tmpY1.X;
                        tmpY1.Y = m_iAxisPaddingTop;
                        tmpY2.Y = (int)(tmpY1.Y + m_iYAxisSpan);
                        break;
                    case QuadrantType.Quad34:

                        m_Origin.X = (int) (m_iAxisPaddingLeft + (m_iXAxisSpan / 2.0F));
                        m_Origin.Y = m_iAxisPaddingTop;

                        tmpX1.X = m_iAxisPaddingLeft;
                        tmpX2.Y = tmpY1.Y = m_Origin.Y;
                        tmpY2.Y = tmpX1.Y = tmpX2.Y;

                        tmpY2.X = tmpY1.X = m_Origin.X;
                        tmpX2.X = tmpY1.X;

                        tmpX2.X = (int) (tmpX1.X + m_iXAxisSpan);
                        tmpY2.Y = (int) (tmpY1.Y + m_iYAxisSpan);
                        break;
                    case QuadrantType.Quad14:

                        // Quad14 moves the origin by iOff. Example: minimum -20, maximum 80 and a
                        // 400-pixel span give perc -0.2 and iOff -80, so the X axis is drawn 80
                        // pixels above the bottom, at the zero line.
                        m_Origin.X = (int) m_iAxisPaddingLeft;
                        m_Origin.Y = (int) (( m_iHeight - m_iAxisPaddingBottom) + iOff);

                        tmpY2.X = tmpY1.X = tmpX1.X = m_Origin.X;
                        tmpX2.Y = tmpY1.Y = tmpX1.Y = m_Origin.Y;

                        tmpX2.X = (int) (tmpX1.X + m_iXAxisSpan);

                        tmpY1.Y = m_iAxisPaddingTop;
                        tmpY2.Y = (int) (tmpY1.Y + m_iYAxisSpan);
                        break;
                    case QuadrantType.Quad1234:

                        // Quad1234 centres the origin both ways, so the axes cross in the middle
                        // of the plot area.
                        m_Origin.X = (int) (m_iAxisPaddingLeft + (m_iXAxisSpan / 2.0F));
                        m_Origin.Y = (int)((m_iHeight - m_iAxisPaddingBottom) - (m_iYAxisSpan/2.0F));

                        tmpX1.X = m_iAxisPaddingLeft;

                        tmpX2.X = (int) (tmpX1.X + m_iXAxisSpan);
                        tmpX2.Y = m_Origin.Y;
                        tmpX1.Y = tmpX2.Y;

                        tmpY2.X = tmpY1.X = m_Origin.X;
                        tmpY1.Y = m_iAxisPaddingTop;
                        tmpY2.Y = (int)(tmpY1.Y + m_iYAxisSpan);
                        break;
                }

                // Every layout above writes its corners here, and later drawing reads only
                // m_ChartAxis.
                m_ChartAxis.Origin = m_Origin;
                m_ChartAxis.X1 = tmpX1;
                m_ChartAxis.X2 = tmpX2;
                m_ChartAxis.Y1 = tmpY1;
                m_ChartAxis.Y2 = tmpY2;

            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return false;
            }

            return true;
        }



        /// <summary>
        /// Determine the proper Y-Axis tick spacing the axis is drawn so that there are about (8) divisions on
        /// each axis, and set the axis ranges.
        /// </summary>
        protected override void SetDrawSystemValue()
        {
            
            // The tick spacing must be set before the limits below are rounded to it.
            SetYTickSpacing();

            // Rounds the maximum up to the next tick multiple, plus one more tick of headroom.
            // Example: a maximum of 87 with spacing 10 gives (int)(8.7 + 0.5) + 1 = 10 ticks, or
            // 100.
            m_iMaxYVal = ((int)(m_dMaxYValue / m_iYTickSpacing +.5) + 1) * m_iYTickSpacing;
            // The minimum is one tick below the lowest value and is not rounded to a multiple.
            // Example: 12 with spacing 10 gives 2, so labels read 2, 12, 22 and so on.
            m_iMinYVal = (float)(m_dMinYValue - m_iYTickSpacing);



           ArrayList islands = (ArrayList) m_obIslandList[0];
            m_dMinXValue = 0.0;
            m_dMaxXValue = 0.0;

            // The X range is set from the first island's point count, one unit per point, which
            // matches the legend placement in DrawAxisLines.
            m_dMaxXValue =  islands.Count ;
            m_iMaxXVal = (float)m_dMaxXValue ;



        }

        /// <summary>
        /// Given the tick space desired calculate a gap between eash tick on the Y-Axis
        /// </summary>
        protected override void SetYTickSpacing()
        {
            
            // Aims at about eight Y divisions. A flat range of zero becomes 1 so that the spacing
            // is still positive.
            double  increment = (m_dMaxYValue - m_dMinYValue) / 8.0;
            if (increment == 0) increment = 1;
            
            m_iYTickSpacing = GetYTickSpacing(increment);
        }

        protected override float GetYTickSpacing(double d_value)
        {
            // The "E" format gives one digit, the decimal point, six decimals, then "E", a sign
            // and three exponent digits. Example: 9.375 becomes "9.375000E+000", so the first
            // three characters are "9.3" and the last four are "+000".
            string      value = d_value.ToString("E"),
                        major_tick,
                        power;
            int         len = value.Length,
                        ch = 4;

            major_tick = value.Substring(0, 3);
            power = value.Substring(len - ch, ch);

            d_value = Double.Parse(major_tick);

            // The leading digits are snapped to a 1, 2, 5 or 10 step. Example: 9.3 becomes 10, and
            // 0.0375 ("3.750000E-002") gives 3.7, then 5, then 5 × 10^-2 = 0.05.
            if (d_value >= 1.0 && d_value < 1.5)
                           {d_value = 1.0;}

              if (d_value >= 1.5 && d_value < 3.5)
                {d_value = 2.0;}

                if (d_value >= 3.5 && d_value < 6.5)
                {d_value = 5.0;}

            if (d_value >= 6.5 && d_value < 9.9)
                {d_value = 10.0;}
            
             // Applies the exponent sign and digits back to the snapped value.
             d_value *= Math.Pow(10.0, Double.Parse(power));

            return (float) d_value;
        }

        protected void CalculateTickerTextDirection(ArrayList dataList)
        {
            SizeF sizef;
            GraphDataObject gdo;

            for (int i = 0; i < dataList.Count; i++)
            {
                gdo = (GraphDataObject) dataList[i];

                // Finds the widest legend in LegendFont. m_fMaxLegendTextWidth is not cleared
                // here, so it keeps the largest width seen across calls.
                sizef = m_obGraphics.MeasureString(gdo.Legend, LegendFont);

                if (sizef.Width > m_fMaxLegendTextWidth)
                    m_fMaxLegendTextWidth = sizef.Width;
            }

            // Legends switch to diagonal when the widest one exceeds 90% of one tick's pixel
            // width. Example: spacing 1 at 20 pixels per unit allows 18 pixels. This method only
            // ever sets Diagonal.
            if (m_fMaxLegendTextWidth > (m_iXTickSpacing * m_fXScale * 0.9f))
                m_TickerTextDirection = TextDirectionType.Diagonal;

        }
       
    }
}
