/*
 * Builds a filled spline area chart from XML. ProcessChartData collects x/y pairs from each
 * chartdata under every chartdataisland node and records their extremes. DrawGraphAxis turns the
 * axis ranges into pixel scales, then draws the axes, the grid and the tick labels. DrawData fills
 * the area under a smooth curve through the first island's points. DrawData reads m_fXScale and
 * m_fYScale, which stay at 1 until DrawGraphAxis runs CalculateXScale and CalculateYScale, so the
 * axis step must come first for the points to line up with the axes.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace ASPNet_Drawing
{
	public class SplineAreaGraph :Graph
	{
        /// <summary>
        /// Pixels per data unit on each axis, shared by the grid drawing and DrawData.
        /// </summary>
        protected float m_fXScale;
        protected float m_fYScale;
		
		public SplineAreaGraph()
		{
             m_fXScale = 1f;
             m_fYScale = 1f;
             m_GraphType = Type.AreaGraph;
             m_QuadrantToShow = QuadrantType.Quad1;
		}//Constructor
	
        protected bool CalculateXScale()
        {
         try 
         {
           // Divides the axis span in pixels by the X value range. For example, 400 pixels over
           // 0..20 gives 20 pixels per unit.
           m_fXScale = m_iXAxisSpan / (float)(m_iMaxXVal-m_iMinXVal);
         }//try
         catch (Exception e) 
         {
          Trace.WriteLine(e.Message);
          return false;
         }//catch

         return true;
        }//CalculateXScale


        protected bool CalculateYScale()
        {
         try 
         {
          // Same conversion for Y: 300 pixels over a range of 0..60 gives 5 pixels per unit.
          m_fYScale = m_iYAxisSpan / ((float)(m_iMaxYVal-m_iMinYVal));
         }//try
         catch (Exception e) 
         {
          Trace.WriteLine(e.Message);
          return false;
         }//catch

         return true;
        }//CalculateYScale


        /// <summary>
        /// Overridden method
        /// </summary>
        protected override bool CalculateAxisLocation()
        {
           // Delegates to the base CalculateAxis and passes on its failure.
           if(!this.CalculateAxis())
            return false;
            
           return true;
        }//CalculateAxis
 
        /// <summary>
        /// Overridden method
        /// </summary>
        protected override bool ProcessChartData(bool StringData)
        {
            if(m_obGraphData == null)
            {
                Trace.WriteLine("Null XML document provided");
                return false;
            }
            try
            {
                XmlElement documentElement = m_obGraphData.DocumentElement;
                // The descendant XPath finds chartdataisland elements at any depth, not only
                // directly under the root.
                m_obDataIslandNodes = documentElement.SelectNodes("//chartdataisland");
                m_iNumberOfDataIslands = m_obDataIslandNodes.Count;

                if(m_iNumberOfDataIslands == 0)
                {
                    Trace.WriteLine("There is no data in the xml document.");
                    return false;
                }

                m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
                for(int count=0; count < m_iNumberOfDataIslands; count++)
                {
                    XmlNode obNodeDataList = m_obDataIslandNodes[count];
                    if(obNodeDataList != null)
                    {
                        XmlNodeList obChartData = obNodeDataList.SelectNodes("chartdata");
                        if(obChartData != null)
                        {
                            int iChartSize = obChartData.Count;
                            // Islands without chartdata are not added, so positions in
                            // m_obIslandList can differ from the order of islands in the XML.
                            if(iChartSize > 0)
                            {
                                ArrayList obDataList = new ArrayList(iChartSize);
                                for(int dataCount=0; dataCount<iChartSize;dataCount++)
                                {
                                    XmlNode obItem = obChartData[dataCount];
                                    if(obItem != null)
                                    {
                                        GraphDataObject obData = new GraphDataObject();
                                        obData.X = Convert.ToDouble(obItem["x"].InnerText);
                                        obData.Y = Convert.ToDouble(obItem["y"].InnerText);
                                        
                                        //Calculate the max and min x, y values.
                                        m_dMinXValue = (obData.X < m_dMinXValue) ? obData.X : m_dMinXValue;
                                        // Extremes are tracked across all islands and compared
                                        // against whatever these fields already hold; this method
                                        // does not reset them first.
                                        m_dMinYValue = (obData.Y < m_dMinYValue) ? obData.Y : m_dMinYValue;
                                        m_dMaxXValue = (obData.X > m_dMaxXValue) ? obData.X : m_dMaxXValue;
                                        m_dMaxYValue = (obData.Y > m_dMaxYValue) ? obData.Y : m_dMaxYValue;
                                        
                                        obDataList.Add(obData);
                                    }

                                }//for
                                m_obIslandList.Add(obDataList);
                            }

                        }
                    }
                }//for

            }//try
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }//catch
            return true;
        }//ProcessChartData

        /// <summary>
        /// Overridden method
        /// </summary>
        protected override bool DrawGraphAxis()
        {


            // Each step runs only if the previous one succeeded, so the span and both scales are
            // computed before anything is drawn.
            if(!CalculateAxisSpan())
                return false;

            if(!CalculateXScale())
                return false;

            if(!CalculateYScale())
                return false;

            if(!CalculateAxisLocation())
                return false;
        
            if(!CalculateAxisLabelLocations())
                return false;

   
            if(!DrawAxisLines())
                return false;

            if(!DrawAxisLabels())
                return false; 

           return true;
        }//DrawGraphAxis


         /// <summary>
        /// Overridden method
        /// </summary>
        protected override bool DrawAxisLines()
        {
            Pen obPen=null;
            Pen obGridPen=null;
            
            try 
            {
                // The grid and tick labels are drawn only when grid lines are on and the Y tick
                // spacing is positive.
                if(m_bHasGridLines && (m_iYTickSpacing > 0.0f))
                 {
                    SizeF obTextSizeF; 
                    string strValue = "";
                    PointF obTickStart = new PointF();
                    PointF obTickEnd = new PointF();
                    obGridPen = new Pen(m_GridColor);

                    // Tick counts are truncated. For example, a range of 0..100 with spacing 30
                    // gives 3, so lines sit at 0, 30, 60 and 90.
                    int iYTickCount = (int)(((m_iMaxYVal-m_iMinYVal)/m_iYTickSpacing));
                    int iXTickCount = (int)(((m_iMaxXVal-m_iMinXVal)/m_iXTickSpacing));


                    for(int count=0;count <=iYTickCount;count++)
                    {
                        obTickStart.X = (float)m_ChartAxis.X1.X;
                        obTickEnd.X = obTickStart.X + m_iXAxisSpan;
                        // Each horizontal line steps up from the Y2 end of the axis by one tick
                        // spacing converted to pixels.
                        obTickStart.Y = m_ChartAxis.Y2.Y - count*m_iYTickSpacing*m_fYScale;
                        obTickEnd.Y = obTickStart.Y;
                        m_obGraphics.DrawLine(obGridPen,obTickStart,obTickEnd);
                        //算出刻度
                        strValue = (m_iMinYVal + count*m_iYTickSpacing).ToString();
                        // The measured label width plus 2 pixels moves the text start left of the
                        // line, so the label ends just before the axis.
                        obTextSizeF = m_obGraphics.MeasureString(strValue, m_YTickFont);

                        //偏移刻度
                        obTickStart.X = obTickStart.X - (float)(obTextSizeF.Width+2);
                        //製作刻度
                        m_obGraphics.DrawString(strValue, m_YTickFont,
                            new SolidBrush(m_TitleColor),obTickStart);
                    }//for

                    for(int count=0;count <= iXTickCount;count++)
                    {
                        // Vertical lines step right from the Y axis by scaled tick spacings and
                        // run between the Y2 and Y1 heights.
                        obTickStart.X = m_ChartAxis.Y2.X + count*m_iXTickSpacing*m_fXScale;
                        obTickStart.Y =  m_ChartAxis.Y2.Y;
                        obTickEnd.X  = obTickStart.X;
                        obTickEnd.Y  = m_ChartAxis.Y1.Y;
                        m_obGraphics.DrawLine(obGridPen,obTickStart,obTickEnd);

                        strValue = (m_iMinXVal + count*m_iXTickSpacing).ToString();
                        obTextSizeF = m_obGraphics.MeasureString(strValue, m_YTickFont);
                        //偏移刻度                      
                        obTickStart.X = obTickStart.X - (float)(obTextSizeF.Width+2);
                        //製作刻度
                        m_obGraphics.DrawString(strValue, m_XTickFont, new SolidBrush(m_TitleColor),obTickStart);
                    }//for

                }//if

                // The black axis lines are drawn whether or not the grid is on.
                obPen = new Pen(new SolidBrush(Color.Black));
                m_obGraphics.DrawLine(obPen,m_ChartAxis.X1,m_ChartAxis.X2);
                m_obGraphics.DrawLine(obPen,m_ChartAxis.Y2,m_ChartAxis.Y1);
             }//try
             catch (Exception e) 
             {
              Trace.WriteLine(e.Message);
              return false;
             }//catch
             finally
             {
                if(obPen != null)
                {
                    obPen.Dispose();
                }
             }//finally

             return true;
        }//DrawAxisLines

        /// <summary>
        /// Overridden method
        /// </summary>
        protected override bool DrawData()
        {
            SolidBrush obBrush=null;
            try 
            {
             // Only the first island is filled. An empty m_obIslandList makes this index throw,
             // and the method returns false.
             ArrayList obList = (ArrayList)m_obIslandList[0];
             if(obList == null || obList.Count == 0)
             {
                 Trace.WriteLine("There is no data list present in the array.");
                 return false;
             }

            
            int  iListSize = obList.Count;
            PointF obStart = new PointF();
            PointF obEnd = new PointF();
            PointF[] arrPoints = new PointF[iListSize];

            // The fill colour is fixed at DarkBlue. The brush is disposed in finally after the
            // fill or after an exception.
            obBrush = new SolidBrush(Color.DarkBlue);
            for( int i=0; i<iListSize; i++ )
            {
               
                GraphDataObject obData = (GraphDataObject)obList[i];
                if(obData != null)
                {
                    // Points are mapped from the origin without subtracting a minimum, so a data
                    // value of 0 lands on the origin. Null entries leave their slot at (0,0).
                    arrPoints[i].X = m_ChartAxis.Origin.X  + (float)(obData.X * m_fXScale);
                    arrPoints[i].Y = m_ChartAxis.Origin.Y - (float)(obData.Y * m_fYScale);                    
                }
            }//for

            // The path rises from the baseline to the first point, follows a cardinal spline of
            // tension 1 through every point, then returns to the baseline at the last X. FillPath
            // closes the open figure along the baseline.
            obStart.X   = arrPoints[0].X;
            obStart.Y   = (float)m_ChartAxis.Origin.Y;
            obEnd.X     = arrPoints[iListSize-1].X;
            obEnd.Y     = (float)m_ChartAxis.Origin.Y;
            
            GraphicsPath obPath = new GraphicsPath();
            obPath.AddLine(obStart,arrPoints[0]);
            obPath.AddCurve(arrPoints, 1);
            obPath.AddLine(arrPoints[iListSize-1],obEnd);

            m_obGraphics.FillPath(obBrush,obPath);
            }//try
            catch (Exception e) 
            {
             Trace.WriteLine(e.Message);
             return false;
            }//catch
            finally
            {
                if(obBrush != null)
                {
                    obBrush.Dispose();
                }
            }//finally
            return true;
        }//DrawData


      }//class
}//namespace
