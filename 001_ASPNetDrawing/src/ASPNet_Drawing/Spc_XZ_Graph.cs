/*
 * Turns an XML document of data groups into a control-limit chart frame: it parses the points and
 * their limits, sizes the axes from them, and draws ticks, labels and axis lines onto the shared
 * graphics surface. ProcessChartData fills the per-group point lists and the running X/Y minimum
 * and maximum. SetDrawSystemValue then derives a rounded Y tick spacing, Y bounds and an X range
 * from those results. DrawGraphAxis uses those bounds to compute the scales, places the axes for
 * the chosen quadrant layout and draws them. The methods must run in that order because each reads
 * fields the one before wrote, and every step traces its failure and returns false.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Collections;

namespace ASPNet_Drawing
{    
    /// <summary>
    /// Summary description for Spc_XZ_Graph.
    /// </summary>
    public class Spc_XZ_Graph:Graph
    {
        /// <summary>
        /// Drawing units per X data unit, set by CalculateXScale and used to place X ticks and to
        /// test whether X labels need rotating.
        /// </summary>
        protected float m_fXScale;
        /// <summary>
        /// Drawing units per Y data unit, set by CalculateYScale and used to place Y ticks and
        /// labels.
        /// </summary>
        protected float m_fYScale;
        protected float m_fThicknessRatio;


        /// <summary>
        /// The Y minimum starts at 1e+99 so the first parsed point or lower limit always replaces
        /// it. With both directional grid flags off, DrawAxisLines still writes tick labels but
        /// draws no grid lines.
        /// </summary>
        public Spc_XZ_Graph()
        {
            m_fXScale=1;
            m_fYScale=1;
            m_fThicknessRatio=0.02f;
            m_iXTickSpacing=1;
            m_dMinYValue=1e+99;
            HasGridLines=true;
            this.HasLegends=false;
            this.HasGridLinesHorizontal=false;
            this.HasGridLinesVertical=false;
            
        }

        #region calculate coordinates
        /// <summary>
        /// Divides the X axis span by the X value range. For example, a span of 400 over values 0
        /// to 20 gives 20 units per value. Any exception is traced and reported as false.
        /// </summary>
        protected bool CalculateXScale()
        {
            try
            {
                this.m_fXScale=this.m_iXAxisSpan/(m_iMaxXVal-m_iMinXVal);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine(exception.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same ratio for Y. The casts to float make this a floating-point division: a span of 300
        /// over bounds 10 to 70 gives 5 units per value.
        /// </summary>
        protected bool CalculateYScale()
        {
            try
            {
                m_fYScale=this.m_iYAxisSpan/((float)m_iMaxYVal-(float)m_iMinYVal);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine(exception.Message);
                return false;
            }
            return true;
        }
        #endregion


        #region Graph,ChartData
        /// <summary>
        /// Process ChartData in Xml 
        /// </summary>
        /// <returns>
        /// Boolean flag showing if the data was processed without 
        /// error.
        /// </returns>
        protected override bool ProcessChartData(bool StringData)
        {
            // A document must be loaded before parsing. Without one, nothing is read and the
            // caller gets false.
            if(m_obGraphData==null)
            {                
                Trace.WriteLine("Null XML document provided");
                return false;
            }

            try
            {
                XmlElement elemGraphData=m_obGraphData.DocumentElement;
                // The leading "//" matches chartdataisland elements at any depth, not only under
                // the root.
                m_obDataIslandNodes=elemGraphData.SelectNodes("//chartdataisland");
                //get the number of data islands in the Xml data
                m_iNumberOfDataIslands=m_obDataIslandNodes.Count;
                // One legend entry is counted per data group.
                m_sLegendCount=(short)m_iNumberOfDataIslands;
                //raise an error if the chartdata node is empty
                if(m_iNumberOfDataIslands==0)
                {
                    Trace.WriteLine("There is no data in the xml document."); 
                    return false;
                }
                // Holds one ArrayList of GraphDataObject per group that has points, and
                // SetDrawSystemValue and DrawAxisLines read entry 0.
                m_obIslandList=new ArrayList(m_iNumberOfDataIslands);
                
                this.InitializeGroupTitleCollection();
                for(int iLoop=0;iLoop<m_iNumberOfDataIslands;iLoop++)//each island ,if there are many XBARs
                {
                    XmlNode node=(XmlNode)m_obDataIslandNodes[iLoop];//chartdataisland node
                    // A missing attribute makes the indexer return null and the access throw, so
                    // the whole parse ends in the catch with false. The numeric attributes are
                    // parsed with the current culture.
                    string strGroupTitle=node.Attributes["title"].InnerText;
                    int sample_Qty=Int32.Parse(node.Attributes["shape"].InnerText);
                    float fsgmt_Size=float.Parse(node.Attributes["size"].InnerText);
                    float ucl=float.Parse(node.Attributes["ucl"].InnerText);//upper ccontrol limit
                    float cl=float.Parse(node.Attributes["cl"].InnerText);//center line
                    float lcl=float.Parse(node.Attributes["lcl"].InnerText);//low ccontrol limit

                    // Stores the group's title, sample count, size and its three limit values
                    // together for later use.
                    this.AddGroupTitleToCollection(strGroupTitle,sample_Qty,fsgmt_Size,ucl,cl,lcl);
                    
                    if(node!=null)
                    {
                        // No leading slash, so only direct chartdata children of this group are
                        // read.
                        XmlNodeList obGraphDataNodeList=node.SelectNodes("chartdata");
                        
                        if(obGraphDataNodeList!=null)
                        {
                            int iNumberOfDataNodes=obGraphDataNodeList.Count;                            
                            // The color collection is reset for every group before that group's
                            // colors are added.
                            this.InitializeColorsCollection();

                            // A group with no chartdata children adds no list, so entries in
                            // m_obIslandList then no longer line up one-to-one with group order.
                            if(iNumberOfDataNodes > 0)
                            {
                                //create a list with the appropriate size
                                ArrayList list=new ArrayList(iNumberOfDataNodes);
                                
                                for(int iDataNodeLoop=0;
                                    iDataNodeLoop<iNumberOfDataNodes;
                                    iDataNodeLoop++)
                                {                                    
                                    XmlNode dataNode=obGraphDataNodeList[iDataNodeLoop];                                   
                                    if(dataNode!=null)
                                    {
                                        GraphDataObject obj=new GraphDataObject();
                                        
                                        // x, y and color are child elements, while legend and
                                        // visible are attributes on the x element. Any of them
                                        // missing throws and aborts the parse.
                                        obj.X=Convert.ToDouble(dataNode["x"].InnerText);
                                        obj.Y=Convert.ToDouble(dataNode["y"].InnerText);
                                        obj.Legend=dataNode["x"].Attributes["legend"].Value;
                                        obj.Color=dataNode["color"].InnerText;
                                        obj.Visible=Convert.ToInt32(dataNode["x"].Attributes["visible"].Value);
                                        this.AddColorTextToCollection(obj.Color);
                                        
                                        //find the minimum and maximum ChartDataPoint values
                                        this.m_dMinXValue=obj.X < this.m_dMinXValue ? obj.X : this.m_dMinXValue;
                                        this.m_dMinYValue=obj.Y < this.m_dMinYValue ? obj.Y : this.m_dMinYValue;
                                        this.m_dMaxXValue=obj.X > this.m_dMaxXValue ? obj.X : this.m_dMaxXValue;
                                        this.m_dMaxYValue=obj.Y > this.m_dMaxYValue ? obj.Y : this.m_dMaxYValue;
                                        list.Add(obj);
                                    }                                                                        
                                }
                                m_obIslandList.Add(list);    
                            }
                            
                        }
                        // Widens the Y range so it covers this group's lower and upper limits even
                        // when every point lies between them. For example, points 4 to 6 with lcl
                        // 3 and ucl 8 give a range of 3 to 8.
                        m_dMinYValue=lcl<m_dMinYValue ? lcl : m_dMinYValue;
                        m_dMaxYValue=ucl>m_dMaxYValue ? ucl : m_dMaxYValue;
                    }

                }       
            }         
            catch(Exception exception)
            {
                // Fields already filled before the failure, such as earlier group lists and
                // min/max values, stay as they are.
                System.Diagnostics.Trace.WriteLine(exception.Message);
                return false;                
            }            
            return true;        
        }
        #endregion

        #region DrawGraph
        /// <summary>
        /// This method calls the draw methods  
        /// </summary>
        /// <returns>
        /// Boolean flag showing whether the axes were drawn successfully
        /// </returns>
        protected override bool DrawGraphAxis()
        {
            
            //caculate m_iWidth,m_iHeight,m_iAxisPaddingTop,m_iAxisPaddingBottom,
            //m_iAxisPaddingLeft,m_iAxisPaddingRight
            if(!CalculateAxisSpan())
            {
                // Spans must exist before the scales, and both scales must exist before the axis
                // location and tick positions are computed. The chain stops at the first step that
                // returns false.
                return false;
            }
            
            if (!CalculateXScale())
            {
                return false;
            }
            
            if (!CalculateYScale())
            {
                return false;
            }
            
            if(!CalculateAxisLocation())
            {
                return false;
            }
            
            if(!CalculateAxisLabelLocations())
            {
                return false;
            }

            
            if(!DrawAxisLines())
            {
                return false;
            }            
            
            if(!DrawAxisLabels())
            {
                return false;
            }            
            return true;
        }

        /// <summary>
        /// Draws the axis lines. 
        /// </summary>    
        protected override bool DrawAxisLines()
        {
            // declare outside try block 
            // so no null problem in finally
            Pen drawingPen=null;
            // Both pens are created before the try so the finally block can dispose them on every
            // path.
            Pen outlinePen=null;
            drawingPen=new Pen(m_TickColor);
            outlinePen=new Pen(m_GridColor);
            
            try
            {
                // Writes the tick labels, and the grid lines when their flags allow it. A zero
                // spacing skips this so the interval count below never divides by zero.
                if(m_bHasGridLines && m_iYTickSpacing>0)//draw lines
                {
                    SizeF stringSize;
                    string strNumber="";

                    PointF ptStart;
                    PointF ptEnd;
                    ptStart=new PointF();
                    ptEnd=new PointF();

                    // Counts the intervals between the Y bounds. For example, bounds 0 to 80 with
                    // spacing 10 give 8, and the loop below then labels 9 ticks: 0, 10, …, 80.
                    int iTickerNumberLeft=(int)((m_iMaxYVal-m_iMinYVal)/m_iYTickSpacing);
                    int iTickerNumberBottom=(int)((m_iMaxXVal-m_iMinXVal)/m_iXTickSpacing);
                    // draw y tick
                    for(int i=0;i<=iTickerNumberLeft;i++)
                    {
                        ptStart.X=(float)m_ChartAxis.X1.X;
                        ptEnd.X=ptStart.X+m_iXAxisSpan;
                        // Screen Y grows downward, so each tick is placed above Y2, the lower end
                        // of the vertical axis, by i spacings times the Y scale.
                        ptStart.Y=m_ChartAxis.Y2.Y-(float)i*m_iYTickSpacing*m_fYScale;
                        ptEnd.Y=ptStart.Y;
                        if(this.HasGridLinesVertical)
                        {
                            m_obGraphics.DrawLine(outlinePen,ptStart,ptEnd);
                        }

                        // The tick value is computed in double so the label is the lower bound
                        // plus whole multiples of the spacing.
                        double d_value=double.Parse(m_iYTickSpacing.ToString());
                        // A fixed en-US format keeps the decimal and group separators the same on
                        // every server culture. "N" prints the number of decimals set in
                        // m_YAxisLabelNumDigitLeft.
                        NumberFormatInfo intFormat=new CultureInfo("en-US",false).NumberFormat;
                        intFormat.NumberDecimalDigits=m_YAxisLabelNumDigitLeft;
                        strNumber=(m_iMinYVal+i*d_value).ToString("N",intFormat);
                        stringSize=m_obGraphics.MeasureString(strNumber,m_YTickFont);
                        // Right-aligns the label two units left of the axis, using a width
                        // measured with m_YTickFont.
                        ptStart.X=ptStart.X-(stringSize.Width+2);

                        m_obGraphics.DrawString(strNumber,m_YAxisLabelFont,new SolidBrush(m_YAxisLabelColor),ptStart);
                    }
                    // X labels come only from the first group's points, taken in their document
                    // order.
                    ArrayList list=(ArrayList)m_obIslandList[0];
                    // May switch the X labels to diagonal when the widest legend is too wide for
                    // one tick.
                    this.CalculateTickerTextDirection(list);

                    // draw x tick
                    for(int i=1;i<=iTickerNumberBottom;i++)
                    {
                        ptStart.X=m_ChartAxis.Y2.X+(float)i*m_iXTickSpacing*m_fXScale;
                        ptStart.Y=m_ChartAxis.Y2.Y;
                        ptEnd.X=ptStart.X;
                        ptEnd.Y=m_ChartAxis.Y1.Y;
                        if(this.HasGridLinesHorizontal)
                        {
                            m_obGraphics.DrawLine(outlinePen,ptStart,ptEnd);
                        }
                        GraphDataObject obj=(GraphDataObject)list[i-1];
                        strNumber=obj.Legend;
                        stringSize=m_obGraphics.MeasureString(strNumber,m_YTickFont);

                        // Only the horizontal and diagonal directions draw text. Any other value
                        // leaves the tick unlabelled.
                        switch(m_TickerTextDirection)
                        {
                            case TextDirectionType.Horizontal:
                                DrawHorizontalTickerText(m_obGraphics,
                                    strNumber,ptStart,
                                    m_XAxisLabelFont,
                                    m_XAxisLabelColor,Alignment.Horizontal);
                                break;
                            case TextDirectionType.Diagonal:
                                DrawDiagonalTickerText(m_obGraphics,
                                    strNumber,ptStart,
                                    m_XAxisLabelFont,
                                    m_XAxisLabelColor,Alignment.Horizontal);
                                break;
                            
                        }
                        
                    }
                }
                // Short tick marks are drawn whenever the spacing is positive, independent of the
                // grid setting. They extend 3 units left of the Y axis and 3 units below the X
                // axis.
                if(m_iYTickSpacing>0)//always draw tickers
                {
                    PointF ptStart;
                    PointF ptEnd;
                    ptStart=new PointF();
                    ptEnd=new PointF();
                    outlinePen=new Pen(m_GridColor);
                    int iTickerNumberLeft=(int)((m_iMaxYVal-m_iMinYVal)/m_iYTickSpacing);
                    int iTickerNumberBottom=(int)((m_iMaxXVal-m_iMinXVal)/m_iXTickSpacing);
                    for(int i=0;i<=iTickerNumberLeft;i++)
                    {
                        ptStart.X=(float)m_ChartAxis.X1.X;
                        ptEnd.X=ptStart.X-3;
                        ptStart.Y=m_ChartAxis.Y2.Y-(float)i*m_iYTickSpacing*m_fYScale;
                        ptEnd.Y=ptStart.Y;
                        m_obGraphics.DrawLine(drawingPen,ptStart,ptEnd);
                    }
                    // Unlike the label loop, this starts at 0, so the origin gets a tick mark too.
                    for(int i=0;i<=iTickerNumberBottom;i++)
                    {
                        ptStart.X=m_ChartAxis.Y2.X+(float)i*m_iXTickSpacing*m_fXScale;
                        ptStart.Y=m_ChartAxis.Y2.Y;
                        ptEnd.X=ptStart.X;
                        ptEnd.Y=ptStart.Y+3;
                        m_obGraphics.DrawLine(drawingPen,ptStart,ptEnd);
                    }
                }
                
                // Builds the point at the right end of the X axis at the height of Y1, the top of
                // the vertical axis.
                Point horizTick=new Point();
                horizTick.X=m_ChartAxis.X2.X;
                horizTick.Y=m_ChartAxis.Y1.Y;               
                //draw the main axis
                // x axis
                m_obGraphics.DrawLine(drawingPen, m_ChartAxis.X1,m_ChartAxis.X2);
                // right axis
                m_obGraphics.DrawLine(drawingPen,horizTick, m_ChartAxis.Y1);
                // y axis
                m_obGraphics.DrawLine(drawingPen,m_ChartAxis.Y2, m_ChartAxis.Y1);
                

            }
            catch (Exception exception)
            {
                // The finally block still disposes the pens after a failure.
                Trace.WriteLine(exception.Message);
                return false;
            }
            finally
            {
                if(drawingPen!=null)
                {
                    drawingPen.Dispose();
                }
                if(outlinePen!=null)
                {
                    outlinePen.Dispose();
                }
            }
            return true;
        }
        #endregion


        #region Axis
        /// <summary>
        /// Computes the location of the axis
        /// </summary>
        /// <returns>Boolean value showing whether the calculation was done successfully</returns>
        protected override bool CalculateAxisLocation()
        {
            // first calculate the axis
            if (!CalculateAxis())
            {
                // Delegates entirely to CalculateAxis, so its result is this method's result.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Computes the location of the origin and axes and assigns it to the
        /// member variables ChartOrigin,x,x0,y,y0. 
        /// </summary>
        /// <returns>Boolean true if Successful</returns>
        protected override bool CalculateAxis()
        {
            try
            {
                // temp variable to store the location of the Points
                // the actual coordinates are replaced later
                Point ptX1, ptX2, ptY1, ptY2;
                // Only the Quad14 layout uses this offset.
                int yOffset=0;
                ptX1 = new Point();
                ptX2 = new Point();
                ptY1 = new Point();
                ptY2 = new Point();
                m_Origin=new Point();
                // Relates the lower Y bound to the whole value range. For example, a bound of 20
                // over a range of 100 with a 300-unit span gives ratio 0.2 and an offset of 60,
                // which moves the Quad14 origin 60 units down.
                double ratio=(double)m_iMinYVal/(MaxYValue-MinYValue);//如果最低值大于octave，那么绘图框的x轴将整体 下移，原点不会改变
                yOffset=(int)(m_iYAxisSpan*ratio);//平移的位移

                // Each case places the origin and the ends of both axes in screen coordinates,
                // where Y grows downward. X1 is the left end of the X axis, X2 its right end, Y1
                // the top of the Y axis and Y2 its lower end. A quadrant value matching no case
                // leaves every point at zero.
                switch(m_QuadrantToShow)
                {
                    // Origin at the bottom-left corner of the padded area. X runs right from it
                    // and Y runs up to the top padding.
                    case QuadrantType.Quad1:
                        //assign the origin
                        m_Origin.X=m_iAxisPaddingLeft;
                        m_Origin.Y=m_iHeight-m_iAxisPaddingBottom;
                        ptY1.X=ptY2.X=m_Origin.X;
                        ptX1.X=ptX2.X=m_Origin.X;
                        ptX1.Y=ptX2.Y=m_Origin.Y;
                        ptY2.Y=ptY1.Y=m_Origin.Y;                     

                        ptX2.X=(int)(ptX1.X+m_iXAxisSpan);
                        ptX2.Y=ptX1.Y;
                        ptY1.Y=m_iAxisPaddingTop;
                        break;

                    // Origin at the bottom-right corner. The X axis runs from the left padding to
                    // the origin.
                    case QuadrantType.Quad2:
                        //assign the origin
                        m_Origin.X=(int)(m_iAxisPaddingLeft+m_iXAxisSpan);
                        m_Origin.Y=m_iHeight-m_iAxisPaddingBottom;
                        ptX1.X=m_iAxisPaddingLeft;
                        ptY2.Y=ptY1.Y=m_Origin.Y;
                        ptX2.Y=ptX1.Y=m_Origin.Y;
                        ptY2.X=ptY1.X=m_Origin.X;
                        ptX2.X=m_Origin.X;

                        ptY1.Y=m_iAxisPaddingTop;
                        break;

                    // Origin at the top-right corner. The Y axis runs down by the full Y span.
                    case QuadrantType.Quad3:
                        //assign the origin
                        m_Origin.X=(int)(m_iAxisPaddingLeft+m_iXAxisSpan);
                        m_Origin.Y=m_iAxisPaddingTop;
                        ptX1.X=m_iAxisPaddingLeft;
                        ptY1.Y=ptY2.Y=m_Origin.Y;
                        ptX1.Y=ptX2.Y=m_Origin.Y;
                        ptY1.X=ptY2.X=m_Origin.X;
                        ptX2.X=m_Origin.X;
                        ptY2.Y=(int)(ptY1.Y+m_iYAxisSpan);//y轴不下移
                        //x轴不下移不上移
                        //x轴，y轴左侧，ptX1.X=xOrigin-m_iXAxisSpan;y轴右侧，ptX2.X=xOrigin
                        //y轴，y轴上侧，ptY1.Y=yOrigin；y轴下侧，ptY2.Y=yOrigin+m_iYAxisSpan
                        break;

                    // Origin at the top-left corner. X runs right and Y runs down.
                    case QuadrantType.Quad4:
                        //assign the origin
                        m_Origin.X=m_iAxisPaddingLeft;
                        m_Origin.Y=m_iAxisPaddingTop;
                        ptY1.X=ptY2.X=m_Origin.X;
                        ptX1.X=ptX2.X=m_Origin.X;
                        ptX1.Y=ptX2.Y=m_Origin.Y;
                        ptY1.Y=ptY2.Y=m_Origin.Y;
                        ptX2.X=(int)(ptX1.X+m_iXAxisSpan);//x轴右侧
                        ptY2.Y=(int)(ptY1.Y+m_iYAxisSpan);//y轴下侧
                        break;

                    // Origin at the bottom centre. The X axis spans the full width and the Y axis
                    // rises to the top padding.
                    case QuadrantType.Quad12:
                        //assign the origin
                        m_Origin.X=(int)(m_iAxisPaddingLeft+m_iXAxisSpan/2);
                        m_Origin.Y=m_iHeight-m_iAxisPaddingBottom;
                        ptX1.X=m_iAxisPaddingLeft;
                        ptX2.Y=ptY2.Y=ptY1.Y=m_Origin.Y;
                        ptX1.Y=ptX2.Y=m_Origin.Y;
                        ptX2.X=(int)(ptX1.X+m_iXAxisSpan);
                        ptY2.X=ptY1.X=m_Origin.X;

                
                        ptY1.Y=m_iAxisPaddingTop;
                        break;

                    // Origin on the right edge, halfway up the Y span. The X axis ends at the
                    // origin.
                    case QuadrantType.Quad23:
                        //assign the origin
                        m_Origin.X=(int)(m_iAxisPaddingLeft+m_iXAxisSpan/1);
                        m_Origin.Y=(int)(m_iHeight-m_iAxisPaddingBottom-m_iYAxisSpan/2);
                        ptX1.X=m_iAxisPaddingLeft;
                        ptY2.X=ptY1.X=m_Origin.X;
                        ptX1.Y=ptX2.Y=m_Origin.Y;
                        ptX2.Y=ptY2.Y=m_Origin.Y;
                        ptX2.X=ptY2.X=m_Origin.X;
                        
                        ptY1.Y=m_iAxisPaddingTop;
                        ptY2.Y=(int)(ptY1.Y+m_iYAxisSpan);
                        break;

                    // Origin at the top centre. The Y axis runs down by the full span.
                    case QuadrantType.Quad34:
                        //assign the origin
                        m_Origin.X=(int)(m_iAxisPaddingLeft+m_iXAxisSpan/2);
                        m_Origin.Y=m_iAxisPaddingTop;
                        ptX1.X=m_iAxisPaddingLeft;
                        ptY1.Y=ptY2.Y=ptY1.Y=m_Origin.Y;
                        ptX1.Y=ptX2.Y=m_Origin.Y;
                        
                        ptY2.X=ptY1.X=m_Origin.X;
                
                        ptX2.X=(int)(ptX1.X+m_iXAxisSpan);//x轴右侧
                        ptY2.Y=(int)(ptY1.Y+m_iYAxisSpan);
                        break;

                    // Origin on the left edge, at the bottom padding pushed down by yOffset. The Y
                    // axis is fixed from the top padding down one span, so the X axis line can sit
                    // below the Y axis end.
                    case QuadrantType.Quad14:
                        //assign the origin
                        m_Origin.X=m_iAxisPaddingLeft;
                        m_Origin.Y=m_iHeight-m_iAxisPaddingBottom+yOffset;
                        ptY2.X=ptY1.X=m_Origin.X;
                        ptX1.X=ptX2.X=m_Origin.X;
                        ptX1.Y=ptX2.Y=m_Origin.Y;
                        ptY2.Y=ptX2.Y=m_Origin.Y;
                        ptX2.X=(int)(ptX1.X+m_iXAxisSpan);//x轴右侧
                        ptY1.Y=m_iAxisPaddingTop;
                        ptY2.Y=(int)(ptY1.Y+m_iYAxisSpan);
                        break;

                    // Origin at the centre. Both axes cross it and span the full width and height.
                    case QuadrantType.Quad1234:
                        //assign the origin
                        m_Origin.X=(int)(m_iAxisPaddingLeft+m_iXAxisSpan/2);
                        m_Origin.Y=(int)(m_iHeight-m_iAxisPaddingBottom-m_iYAxisSpan/2);
                        ptX1.X=m_iAxisPaddingLeft;
                        ptX2.X=(int)(ptX1.X+m_iXAxisSpan);
                        ptX2.Y=ptY2.Y=m_Origin.Y;
                        ptX1.Y=ptX2.Y=m_Origin.Y;
                        ptY2.X=ptY1.X=m_Origin.X;
                        ptY1.Y=m_iAxisPaddingTop;
                        ptY2.Y=(int)(ptY1.Y+m_iYAxisSpan);
                        break;

                }

                //assgin to the Axis
                m_ChartAxis.Origin = m_Origin;
                m_ChartAxis.X1 = ptX1;
                m_ChartAxis.X2 = ptX2;
                m_ChartAxis.Y1 = ptY1;
                m_ChartAxis.Y2 = ptY2;               

            }
            catch (Exception exception)
            {                
                Trace.WriteLine(exception.Message);
                
                return false;
            }
            return true;
        }
        #endregion

        #region private methods for tickspacing&ticker
        protected override void SetDrawSystemValue()
        {
            // The spacing is computed first because both Y bounds below are derived from it.
            this.SetYTickSpacing();

            // Rounds the maximum up to a tick multiple with one spare tick. For example, a maximum
            // of 73.4 with spacing 10 gives (int)(7.34+0.5)=7, plus 1 is 8, so the bound is 80.
            m_iMaxYVal=((int)(m_dMaxYValue/m_iYTickSpacing+0.5)+1)*m_iYTickSpacing;
            // Drops one spacing below the minimum and truncates, without snapping to a tick
            // multiple. For example, a minimum of 12.3 with spacing 10 gives 2, so labels read 2,
            // 12, 22 and so on.
            m_iMinYVal=(int)(m_dMinYValue-m_iYTickSpacing);
            // The X extent found during parsing is discarded. X instead runs from 0 to the number
            // of points in the first group, so 25 points give an X maximum of 25.
            m_dMinXValue=0;
            m_dMaxXValue=0;
            ArrayList list=(ArrayList)m_obIslandList[0];
            m_dMaxXValue=list.Count;
            m_iMaxXVal=(float)m_dMaxXValue;
        }

        protected override void SetYTickSpacing()
        {
            // Aims at roughly eight intervals over the data range. A zero range is forced to 1 so
            // GetYTickSpacing always gets a positive value.
            double d_interval=(this.m_dMaxYValue-this.m_dMinYValue)/8;
            if(d_interval==0) d_interval=1;
            this.m_iYTickSpacing=GetYTickSpacing(d_interval);
        }
        protected override float GetYTickSpacing(double d_value)
        {
            // The "E" format yields a mantissa with one leading digit and a signed three-digit
            // exponent. For example, 9.625 becomes "9.625000E+000", giving "9.6" and "+000" below.
            string str=d_value.ToString("E");                    //科学计数法
            string subStr1,subStr2;
            int length=str.Length;
            int subLength=4;
            subStr1=str.Substring(0,3);
            subStr2=str.Substring(length-subLength,subLength);
    
            d_value=Double.Parse(subStr1);
            // Snaps the one-decimal mantissa to 1, 2, 5 or 10. The checks run one after another,
            // but a snapped value never falls into a later band. A mantissa of 9.9 matches no band
            // and is kept as it is.
            if(d_value>=1 & d_value<1.5)
            {
                d_value=1;
            }
            if(d_value>=1.5 & d_value<3.5)
            {
                d_value=2;
            }
            if(d_value>=3.5 & d_value<6.5)
            {
                d_value=5;
            }
            if(d_value>=6.5 & d_value<9.9)
            {
                d_value=10;
            }
            // Restores the magnitude. For example, 9.6 snaps to 10 and 10·10⁰ gives 10, while
            // 0.0375 becomes "3.7" and "-002", snaps to 5 and gives 0.05.
            d_value=d_value*Math.Pow(10,Double.Parse(subStr2));
            return (float)(d_value);
        }

        /// <summary>
        /// Finds the widest legend text in the given list using LegendFont. If it exceeds 90% of
        /// the drawn width of one X tick, the X labels switch to diagonal. For example, spacing 1
        /// at scale 20 gives a limit of 18, so a 30-unit legend rotates them.
        /// </summary>
        protected void CalculateTickerTextDirection(ArrayList dataList)
        {                   
            SizeF stringSize;
            for(int i=0;i<dataList.Count;i++)
            {
                GraphDataObject obj=(GraphDataObject)dataList[i];
                stringSize=m_obGraphics.MeasureString(obj.Legend,LegendFont);
                // The maximum width is only ever raised here and never reset, so it also keeps
                // widths from earlier calls.
                if(stringSize.Width>this.m_fMaxLegendTextWidth)
                {
                    this.m_fMaxLegendTextWidth=stringSize.Width;
                }
            }
            // Nothing here sets the direction back to horizontal once it is diagonal.
            if(m_fMaxLegendTextWidth>this.m_iXTickSpacing*m_fXScale*0.9f)//把ticker旋转,旋转45度
            {
                m_TickerTextDirection=TextDirectionType.Diagonal;             
            }
                                
        }




        #endregion
    }
}
