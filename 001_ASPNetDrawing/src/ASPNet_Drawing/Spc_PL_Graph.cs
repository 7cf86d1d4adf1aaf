/*
 * Draws a bar chart from XML data islands, with a value scale on the left, a percentage scale on
 * the right, and a closed frame around the plot area. ProcessChartData turns each island's
 * chartdata nodes into GraphDataObject lists in m_obIslandList and fills the legend and color
 * collections. It also sets the y maximum to the sum of the y values. SetDrawSystemValue then
 * derives the tick spacings and rounds the axis maxima. DrawGraphAxis runs spans, scales, axis
 * locations, label locations, axis lines and axis labels in that order, and stops at the first
 * step that returns false. Nearly all state is in protected fields shared with the Graph base
 * class, so the order of these calls decides which values each step sees.
 */
namespace ASPNet_Drawing
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Xml;
    using System.Collections;
    using System.Diagnostics;
    using System.Globalization;
    using System.Drawing.Drawing2D;
    using System.Xml.Serialization;

    /// <summary>
    /// Graph subclass that handles orientation, scale, tick, legend and ticker-text drawing. Every
    /// drawing method catches its own exceptions, writes them to Trace and reports failure as a
    /// bool, or returns silently, instead of throwing.
    /// </summary>
    public class Spc_PL_Graph : Graph
    {
        #region declaration of variables 

        #region protected variable declaration section
        // x scale
        protected float m_fXScale;

        // y scale
        protected float m_fYScale;
        
        // graph orientation
        protected Alignment m_GraphAlignment;

        // equal bar width
        protected double m_dEqualBarWidth;

        // draw bar width
        protected double m_dDrawBarWidth;

        // bar height scale 
        protected double m_dBarHeightScale;

        /// <summary>
        /// Number of chartdata nodes in the island processed most recently by ProcessChartData. It
        /// is overwritten for each island, so after a multi-island load it holds the last island's
        /// count.
        /// </summary>
        protected int m_iTotalBarCount;

        #endregion

        #endregion

        #region constructor
        /// <summary>
        /// Defaults before any data is loaded: unit scales, zero bar widths and bar count,
        /// horizontal chart orientation, and a vertically stacked legend placed outside to the
        /// right.
        /// </summary>
        public Spc_PL_Graph()
		{
			// The scales start at 1.0 rather than 0 so that a point plotted before CalculateXScale
			// and CalculateYScale have run is not collapsed to the origin.
			m_fXScale = 1.0F;
			m_fYScale = 1.0F;
            m_dDrawBarWidth = 0;
            m_dEqualBarWidth = 0;
            m_iTotalBarCount = 0;
            m_GraphAlignment = Alignment.Horizontal;
            m_LegendOutsidePosition = OutsidePositionType.Right;
            m_LegendAlignment = LegendAlignmentType.Vertical;


        }
        #endregion

        #region properties 

        /// <summary>
        /// Gets or sets the orientation type of the Spc_PL_Graph.
        /// </summary>
        public Alignment GraphAlignment
        {
            // The orientation is read by DrawAxisLines, CalculateBarWidth,
            // CalculateBarHeightScale, CalculateQudarantToShow and CalculateTickerTextDirection,
            // so it must be set before DrawGraphAxis runs.
            get { return m_GraphAlignment; }
            set { m_GraphAlignment = value; }
        }

        #endregion

        #region  methods

        #region  process x and y axis scale
        //******************************************************************************
        //
        //	  CalculateXScale
        //		
        //	 Purpose:  Calculates the scale to be used for plotting x value.
        //
        //	Parameters: none
        //
        //	 Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        //******************************************************************************/	
        protected bool CalculateXScale()
        {
            // The scale is the pixels per x data unit: the axis span divided by the x data range.
            // For example, a 400-pixel span over the range 0 to 8 gives 50 pixels per unit.
            try
            {
                // The operands are cast to float, so an empty range (max equal to min) gives
                // Infinity or NaN instead of throwing, and the method still returns true in that
                // case.
                m_fXScale = (float)m_iXAxisSpan / (float)(m_iMaxXVal - m_iMinXVal);
            }
            catch (Exception obEx)
            {
                Trace.WriteLine(obEx.Message);
                return false;
            }
            return true;

        }

        //******************************************************************************
        //
        //	  CalculateYScale
        //		
        //	 Purpose:  Calculates the scale to be used for plotting y value.
        //
        //	Parameters: none
        //
        //	 Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        //******************************************************************************/	
        protected bool CalculateYScale()
        {
            // Same as CalculateXScale, using the y axis. For example, a 300-pixel span over the
            // range 0 to 100 gives 3 pixels per y unit.
            try
            {
                // The float division does not throw on a zero range, so the catch only reports
                // failures such as an exception raised while reading the fields.
                m_fYScale = (float)m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
            }
            catch (Exception obEx)
            {
                Trace.WriteLine(obEx.Message);
                return false;
            }
            return true;
        }

        #endregion

        #region  process data object

		/*************************************************************************
		//
		//	ProcessChartData
		//		
		//	Purpose: Process the chart data. Gets the xdata and ydata from the
		//		objXMLData.

		//	Parameters: bool StringData
		//		
		//
		//	Returns: true on success, false otherwise
		//
		/*************************************************************************/	
        protected override bool ProcessChartData(bool StringData)
        {
            // ProcessChartData reads every island's attributes and data points, rebuilds the
            // legend and color collections, and sets the x and y extremes that SetDrawSystemValue
            // later rounds.
            string strLegend, strColor;
            string groupTitle;
            int groupShape;
            float size,ucl,cl,lcl;
            XmlElement objRoot;				// Root of our XML document
            strLegend = "";
            strColor = "";

            // The guard only rejects a null document when StringData is false. Any later failure,
            // including reading a null document, ends in the catch below and returns false.
            if (m_obGraphData == null && !StringData)
            {
                Trace.WriteLine("Null XML document provided");
                return false;
            }	

            try
            {
                // The XPath "//chartdataisland" matches island elements at any depth under the
                // root, not only its direct children.
                objRoot = m_obGraphData.DocumentElement;	// Gets the root element
                // Get the data island nodes under the root
                m_obDataIslandNodes = objRoot.SelectNodes("//chartdataisland");

                m_iNumberOfDataIslands = m_obDataIslandNodes.Count;

                // No island nodes means there is nothing to plot, so the method returns false
                // before any collection is created.
                if (m_iNumberOfDataIslands == 0)
                {
                    Trace.WriteLine("There is no data in the xml document.");
                    return false;
                }

                // Initialize the list to hold number of data islands in the xml data object
                m_obIslandList = new ArrayList(m_iNumberOfDataIslands);

                    // Initialize the group title collection object
                InitializeGroupTitleCollection();

                    // process each island node in the Drawing Object Data
                for (int calc = 0; calc < m_iNumberOfDataIslands; calc++)
                {
                    // Each island needs the title, shape, size, ucl, cl and lcl attributes. A
                    // missing attribute throws NullReferenceException, and a bad number throws
                    // FormatException from int.Parse or float.Parse under the current culture.
                    // Either one aborts the whole load with false.
                    XmlNode obNode = m_obDataIslandNodes[calc];
                            //Get the data inside the group
                            groupTitle = obNode.Attributes["title"].InnerText;
                            // The shape is parsed as an integer and the other four values as
                            // floats before all six go into the group-title collection.
                            groupShape = int.Parse(obNode.Attributes["shape"].InnerText);
                            size = float.Parse(obNode.Attributes["size"].InnerText);
                            ucl = float.Parse(obNode.Attributes["ucl"].InnerText);
                            cl = float.Parse(obNode.Attributes["cl"].InnerText);
                            lcl = float.Parse(obNode.Attributes["lcl"].InnerText);

                            // add the groupTitle to the collection that will hold it
                            AddGroupTitleToCollection(groupTitle, groupShape, size, ucl, cl, lcl);
                        

                            if (obNode != null)
                            {
                                // Only direct chartdata children of the island are selected here,
                                // which differs from the document-wide island search above.
                                XmlNodeList obDataNodes = obNode.SelectNodes("chartdata");
                                if (obDataNodes != null)
                                {
                                    // The bar count, the legend count and the freshly initialized
                                    // legend and color collections are reset on every pass. After
                                    // the loop they describe only the last island processed.
                                    m_iTotalBarCount = obDataNodes.Count;
                                    int iTotalBarCount = m_iTotalBarCount;

                                    // Legend Count is equal to the Total Bar Count
                                    m_sLegendCount = (short)iTotalBarCount;

                                    // The collections are reinitialized before the data loop
                                    // because each node below appends one legend entry and one
                                    // color.
                                    InitializeLegendsCollection();
                                    InitializeColorsCollection();
                                    // An island with no chartdata nodes adds nothing to
                                    // m_obIslandList, so that list can end up with fewer entries
                                    // than m_iNumberOfDataIslands.
                                    if (iTotalBarCount > 0)
                                    {
                                        // The capacities only presize the lists. Their real
                                        // lengths come from the nodes actually read.
                                        ArrayList arrData = new ArrayList(iTotalBarCount);
                                        ArrayList arrXData = new ArrayList(iTotalBarCount);
                                        ArrayList arrYData = new ArrayList(iTotalBarCount);
                                        double totalYValue = 0.0;

                                        // process each child node in the island node Drawing Object Data
                                        for (int i = 0; i < iTotalBarCount; i++)
                                        {
                                            XmlNode xyNode = obDataNodes[i];
                                            // Get the X and Y data 
                                            if (xyNode != null)
                                            {
                                                GraphDataObject objTmp = new GraphDataObject();
                                                objTmp.X = Convert.ToDouble(xyNode["x"].InnerText);
                                                objTmp.Y = Convert.ToDouble(xyNode["y"].InnerText);
                                                // Visible is read from the x element's attribute as
                                                // an integer, so a non-numeric value throws
                                                // FormatException here.
                                                objTmp.Visible = Convert.ToInt32(xyNode["x"].Attributes["visible"].Value);

                                                // Two entries go to the legend collection for each
                                                // point: the legend text from the x element, then
                                                // the numeric y value.
                                                strLegend = xyNode["x"].Attributes["legend"].Value;
                                                AddLegendTextToCollection(strLegend);
                                                AddLegendTextToCollection(objTmp.Y);

                                                // get the chart color
                                                strColor = xyNode["color"].InnerText;
                                                AddColorTextToCollection(strColor);
                                                arrData.Add(objTmp);
                                                arrXData.Add(objTmp.X);
                                                arrYData.Add(objTmp.Y);
                                                // The running sum of y values replaces the y maximum
                                                // once the island has been read.
                                                totalYValue = totalYValue + objTmp.Y;
                                            }
                                        }
                                        //Get minimun and maximun values for x and y 
                                        GetMinMax(arrXData, ref m_dMinXValue, ref m_dMaxXValue);
                                        // GetMinMax gives each axis its extremes, but those are
                                        // overwritten island by island, so the last non-empty
                                        // island wins.
                                        GetMinMax(arrYData, ref m_dMinYValue, ref m_dMaxYValue);
                                        // The y maximum becomes the total of all y values, not the
                                        // largest single value. For example, y values 5, 3 and 2
                                        // give a GetMinMax maximum of 5, which is replaced by 10.
                                        // The right percentage axis then treats this total as 100
                                        // percent.
                                        m_dMaxYValue = totalYValue;

                                        // Insert the data island into the list
                                        m_obIslandList.Add(arrData);
                                    }
                                }
                            }
                }


                // Calculates the location and settings for the legends if there are any
                if (HasLegends)
                {
                    // The legend rectangle is sized once, after all islands are read, using the
                    // final legend count.
                    CalculateLegendsRectangle((short)m_sLegendCount); 
                }
            }
            catch (Exception obEx)
            {
                Trace.WriteLine(obEx.Message);
                return false;

            }

            return true;
		}
        #endregion

         #region  calculate axis

        /// <summary>
        /// The location step simply delegates to CalculateAxis, so any failure there propagates as
        /// false to DrawGraphAxis.
        /// </summary>
        protected override bool CalculateAxisLocation()
        {
            if (!CalculateAxis())
                return false;

            return true;
        }

        /*************************************************************************
		//
		//	CalculateAxis
		//		
		//	Purpose: Calculates the axis of the graph.
		//
		//	Parameters: 
		//		
		//
		//	Returns: true on success, false otherwise
		//
		//	Notes: none
		/*************************************************************************/
        protected override bool CalculateAxis()
        {
            // Axis geometry comes entirely from the base Graph implementation.
            return base.CalculateAxis();
        }

        #endregion
 
 
		/*************************************************************************
		//
		//	DrawAxisLines
		//		
		//	Purpose: Draws the axis lines on the graph.
		//
		//	Parameters: 
		//		
		//
		//	Returns: true on success, false otherwise
		//
		//	Notes: none
		//
		/*************************************************************************/	
        protected override bool DrawAxisLines()
        {
            // The vertical branch goes to DrawAxisForVerticalAlignment, which draws nothing and
            // returns true. Only horizontal charts actually get axis lines from this class.
            bool bRetVal = false;

            if (GraphAlignment == Alignment.Vertical)
            {
                bRetVal = DrawAxisForVerticalAlignment();
            }
            else
            {
                bRetVal = DrawAxisForHorizontalAlignment();
            }
            return bRetVal;

        }


        //******************************************************************************
        //
        //	  DrawGraphAxis
        //		
        //	 Purpose:  Draws the axis labels and the axis lines.		  
        //
        //	Parameters: none
        //
        //	 Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        //******************************************************************************/	
        protected override bool DrawGraphAxis()
        {
            // calculate axis in X and Y direction
            if (!CalculateAxisSpan())
                return false;

            // calculate X scale
            if (!CalculateXScale())
                return false;

            // calculate Y scale
            if (!CalculateYScale())
                return false;

            // calculate graph axis locations
            if (!CalculateAxisLocation())
                return false;

            // calculate graph axis lables' positions
            if (!CalculateAxisLabelLocations())
                return false;

            // draw axis lines
            if (!DrawAxisLines())
                return false;

            // draw axis lables
            if (!DrawAxisLabels())
                return false;

            // Reached only when every step succeeded. The order matters: the scales divide the
            // spans computed first, and the lines and labels are drawn at the locations computed
            // just before them. For example, a 400-pixel y span over the range 0 to 100 gives a y
            // scale of 4 before any axis line is placed.
            return true;
        }

        /*************************************************************************
        //
        //	GetMaxValue
        //		
        //	Purpose: Gets the maximum value in the float array.
        //
        //	Parameters: float[] Invalue
        //		
        //
        //	Returns: float - the maximum value in the float array
        //
        //	Notes: none
        //
        /*************************************************************************/
        private float GetMaxValue(float[] Invalue)
        {
            // A null or empty array returns 0. Otherwise the first element seeds the result. For
            // example, {3, 7, 2} returns 7.
            float Retval = 0.0F;
            if (Invalue != null)
            {
                // Starting from index 0 with a special case, rather than from float.MinValue,
                // means an all-negative array still returns its true maximum.
                for (int i = 0; i < Invalue.Length; i++)
                {
                    if (i == 0)
                    {
                        Retval = Invalue[0];
                    }
                    else
                    {
                        if (Retval < Invalue[i])
                        {
                            Retval = Invalue[i];
                        }
                    }
                }
            }
            return Retval;
        }

        /*************************************************************************
        //
        //	GetMinValue
        //		
        //	Purpose: Gets the minimum value in the float array.
        //
        //	Parameters: float[] Invalue
        //		
        //
        //	Returns: float - the minimum value in the float array
        //
        //	Notes: none
        //
        /*************************************************************************/
        private float GetMinValue(float[] Invalue)
        {
            // Same as GetMaxValue, keeping the smallest value. For example, {3, 7, 2} returns 2,
            // and a null or empty array returns 0.
            float Retval = 0.0F;
            if (Invalue != null)
            {
                for (int i = 0; i < Invalue.Length; i++)
                {
                    if (i == 0)
                    {
                        Retval = Invalue[0];
                    }
                    else
                    {
                        if (Retval > Invalue[i])
                        {
                            Retval = Invalue[i];
                        }
                    }
                }
            }
            return Retval;
        }



        #region protected bar calculation methods
        /*************************************************************************
		//
		//	CalculateBarWidth
		//		
		//	Purpose: Calculates the bar width of the graph.
		//
		//	Parameters: 
		//		
		//
		//	Returns: true on success, false otherwise
		//
		//	Notes: none
		/*************************************************************************/
        protected virtual bool CalculateBarWidth(int barCount)
        {
            // Both the equal and the drawing bar widths are set to the axis span divided evenly
            // among barCount bars. For example, 400 pixels and 8 bars give 50.
            try
            {
                // Vertical charts lay their bars along the y axis, so the y span is divided.
                // Horizontal charts divide the x span.
                if (GraphAlignment == Alignment.Vertical)
                {
                    m_dEqualBarWidth = m_dDrawBarWidth = m_iYAxisSpan / barCount;

                }
                else
                {
                    m_dEqualBarWidth = m_dDrawBarWidth = m_iXAxisSpan / barCount;

                }
			}
			catch(Exception obEx)
			{
				// On any exception both widths are reset to 0, so callers never see a half-updated
				// pair.
				m_dDrawBarWidth = 0.0F;
                m_dEqualBarWidth = 0.0F;
                Trace.WriteLine(obEx.Message);
                return false;
			}
			return true;
        }

        /*************************************************************************
        //
        //	CalculateBarHeightScale
        //		
        //	Purpose: Calculates the bar height scale of the graph.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        /*************************************************************************/
        protected virtual bool CalculateBarHeightScale()
        {
            // The bar height scale is pixels per y data unit along whichever axis bars grow on.
            // For example, an x span of 300 over y values 0 to 150 gives 2 for a vertical chart.
            if (GraphAlignment == Alignment.Vertical)
            {
                // The division is done in double, so a zero y range gives Infinity or NaN rather
                // than an exception, and the method reports true either way.
                m_dBarHeightScale = (double)m_iXAxisSpan / (double)(MaxYValue - MinYValue);

            }
            else
            {
                m_dBarHeightScale = ((double)m_iYAxisSpan) / (double)(MaxYValue - MinYValue);

            }
            return true;
        }

        /*************************************************************************
        //
        //	DrawBar
        //		
        //	Purpose: Draws a bar in the graph.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        /*************************************************************************/
        protected virtual bool DrawBar(Graphics obGraphics, int iLeftX, int iLeftY, float iWidth, float iHeight, double dThickness, Color faceColor)
        {
            // DrawBar fills a rectangle at the given top-left corner, using a solid or gradient
            // brush chosen by UseGradientColors.
            Brush obTempBrush = null;
            PointF [] arroffsetPts = null;
            try
            {

                if (UseGradientColors)
                {
                    // The gradient rectangle is built from the same corner and size as the bar,
                    // with the width and height truncated to integers.
                    Rectangle rec = new Rectangle();
                    rec.X = iLeftX;
                    rec.Y = iLeftY;
                    rec.Width = (int)iWidth;
                    rec.Height = (int)iHeight;
                    obTempBrush = GetLinearGradientBrush(rec, faceColor, 100, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                }
                else
                {
                
                    obTempBrush = new SolidBrush(faceColor);
                }
                // The four corners run clockwise from the top-left: right along the top, down the
                // right side, back left along the bottom. With y growing downward, iHeight extends
                // the bar toward the bottom of the image.
                arroffsetPts = new PointF[4];
                arroffsetPts[0].X = iLeftX;
                arroffsetPts[0].Y = iLeftY;
                arroffsetPts[1].X = arroffsetPts[0].X + iWidth;
                arroffsetPts[1].Y = arroffsetPts[0].Y;
                arroffsetPts[2].X = arroffsetPts[1].X;
                arroffsetPts[2].Y = arroffsetPts[1].Y + iHeight;
                arroffsetPts[3].X = arroffsetPts[2].X - iWidth;
                arroffsetPts[3].Y = arroffsetPts[2].Y ;
                // Each polygon's corners are written to Trace before filling.
                Trace.WriteLine( arroffsetPts[0].ToString() + "," + arroffsetPts[1].ToString() + "," + arroffsetPts[2].ToString() + "," + arroffsetPts[3].ToString()) ;
                obGraphics.FillPolygon(obTempBrush,arroffsetPts);


                

            }
            catch(Exception obEx)
            {
                Trace.WriteLine(obEx.Message);
                return false;
            }
            finally
            {
                // The brush is disposed in finally, so it is released even when FillPolygon
                // throws.
                if (obTempBrush != null)
                {
                    obTempBrush.Dispose();
                }
                obTempBrush = null;
            }

            return true;
        }
          #endregion
        #region protected axis calculation methods

        protected override bool CalculateQudarantToShow()
        {
            // The base class chooses the quadrant first. For vertical charts a Quad14 result is
            // then remapped to Quad12, and every other value is left unchanged.
            base.CalculateQudarantToShow();
            if (GraphAlignment == Alignment.Vertical)
            {
                switch (m_QuadrantToShow)
                {
                    case QuadrantType.Quad14: m_QuadrantToShow  = QuadrantType.Quad12;break;
                }
            }
            return true;

        }
        //*************************************************************************
        //
        //	DrawAxisForHorizontalAlignment
        //		
        //	Purpose: Draws the axis lines for a Horizontal chart.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        /*************************************************************************/	

        
        protected virtual bool DrawAxisForHorizontalAlignment()
        {
            // The two pens are declared outside the try so that finally can dispose whichever ones
            // were created.
            Pen penAxis = null;
            Pen penGrid = null;
            try
            {
                PointF ptX2;
                PointF ptY2;
                // Ticks, grid lines and labels are only drawn when the left tick spacing is
                // positive, and both pens are only created in this branch. The frame lines drawn
                // afterwards use penAxis.
                if (m_iYTickSpacing > 0)
                {
                    SizeF objSize;
                    string strText = "";
                    PointF ptText;
                    PointF pt;
                    ptText = new PointF();
                    pt = new PointF();

                    penAxis = new Pen(m_TickColor);
                    penGrid = new Pen(m_GridColor);

                    // The tick count is the y range divided by the spacing, truncated, and the
                    // loop is inclusive. For example, a range of 0 to 100 with spacing 20 gives 5,
                    // so six ticks are drawn at 0, 20, 40, 60, 80 and 100.
                    int majorTickerCount = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
                    // Pixels per y unit, recomputed locally with the same formula as
                    // CalculateYScale.
                    float scale = m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);

                    for (int i = 0; i <= majorTickerCount; i++)
                    {
                        // Each tick starts at the left end of the x axis. A grid line runs the
                        // full x span from there.
                        ptText.X = (float)(m_ChartAxis.X1.X);
                        pt.X = ptText.X + m_iXAxisSpan;

                        // Y positions are measured upward from the bottom axis point Y2. Tick i
                        // sits i times spacing times scale pixels above it.
                        ptText.Y = m_ChartAxis.Y2.Y - (i * (m_iYTickSpacing * scale));
                        pt.Y = ptText.Y;

                        if (m_bHasGridLines)
                        {
                            m_obGraphics.DrawLine(penGrid, ptText, pt);
                        }

                        // The tick mark is a 3-pixel stub to the left of the axis. The point is
                        // reused after the grid line has been drawn.
                        pt.X = ptText.X - 3;
                        m_obGraphics.DrawLine(penAxis, ptText, pt);
                        double val = Double.Parse(m_iYTickSpacing.ToString());

                        // Labels use en-US number formatting with the left-axis digit count as
                        // decimals, so the separators do not depend on the server's culture. For
                        // example, with 1 digit, 40 prints as "40.0".
                        NumberFormatInfo obNumberInfo = new CultureInfo("en-US", false).NumberFormat;
                        obNumberInfo.NumberDecimalDigits = m_YAxisLabelNumDigitLeft;
                        strText = (this.m_iMinYVal + i * val).ToString("N", obNumberInfo);

                        objSize = m_obGraphics.MeasureString(strText, m_YAxisLabelFont);
                        // The label is right-aligned 2 pixels left of the tick and raised by one
                        // font height so that it sits just above the tick line.
                        ptText.X = ptText.X - (objSize.Width + 2);
                        ptText.Y = ptText.Y - m_YAxisLabelFont.Height;

                        m_obGraphics.DrawString(strText, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), ptText);
                        // At the last tick, the fixed left-axis title is drawn above the plot top
                        // Y1, half the top padding plus one font height higher, with its x left
                        // where the last label was placed.
                        if (i == majorTickerCount)
                        {
                            ptText.Y = m_ChartAxis.Y1.Y - m_iAxisPaddingTop / 2 - m_YAxisLabelFont.Height;

                            m_obGraphics.DrawString("频数n", m_YAxisTitleLabelFont, new SolidBrush(m_YAxisLabelColor), ptText);
                        }

                    }

                    // right-side percentage
                    int majorTickerCountRight = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacingRight);
                    // The right axis uses its own spacing, which is a quarter of the data total.
                    // Because the left maximum was rounded up, the count can exceed 4. For
                    // example, a total of 95 with an axis maximum of 100 gives spacing 23.75 and
                    // (int)(100 / 23.75) = 4, so ticks mark 0, 25, 50, 75 and 100 percent of 95.
                    for (int i = 0; i <= majorTickerCountRight; i++)
                    {
                        ptText.X = (float)(m_ChartAxis.X2.X);
                        pt.X = ptText.X + m_iXAxisSpan;

                        // The right ticks share the left scale, so each percentage lines up with
                        // the matching share of the y total on the left axis.
                        ptText.Y = m_ChartAxis.Y2.Y - i * (m_iYTickSpacingRight * scale);
                        pt.Y = ptText.Y;
                        
                        // The right tick is a 3-pixel stub extending outward from the right end of
                        // the x axis.
                        pt.X = ptText.X + 3;
                        m_obGraphics.DrawLine(penAxis, ptText, pt);

                        // The percentage uses integer arithmetic before conversion: i * 100 / 4
                        // gives 0, 25, 50, 75, 100 for i from 0 to 4, and 125 for i = 5.
                        double val = i  * 100 / 4;

                        NumberFormatInfo obNumberInfo = new CultureInfo("en-US", false).NumberFormat;
                        obNumberInfo.NumberDecimalDigits = m_YAxisLabelNumDigitRight;
                        strText = (val).ToString("N", obNumberInfo);

                        objSize = m_obGraphics.MeasureString(strText, m_YAxisLabelFont);
                        // Right labels start 3 pixels right of the axis and are raised one font
                        // height, mirroring the left side.
                        ptText.X = ptText.X + 3;
                        ptText.Y = ptText.Y - m_YAxisLabelFont.Height;

                        m_obGraphics.DrawString(strText, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), ptText);
                        // At the last right tick, the fixed right-axis title is shifted left by
                        // half its width, measured with the label font, and placed at the same
                        // height as the left title.
                        if (i == majorTickerCountRight)
                        {
                            objSize = m_obGraphics.MeasureString("频率%", m_YAxisLabelFont);

                            ptText.X = ptText.X - objSize.Width / 2;

                            ptText.Y = m_ChartAxis.Y1.Y - m_iAxisPaddingTop / 2 - m_YAxisLabelFont.Height;

                            m_obGraphics.DrawString("频率%", m_YAxisTitleLabelFont, new SolidBrush(m_YAxisLabelColor), ptText);
                        }

                    }

                }



                // The frame is drawn whether or not ticks were: the bottom axis, the right edge up
                // to the top, the left axis and the top edge. Together they close the plot
                // rectangle.
                ptX2 = new PointF();
                ptY2 = new PointF();

                ptX2.X = (float)m_ChartAxis.X2.X;
                ptX2.Y = (float)m_ChartAxis.Y1.Y;

                // Draw x - axis
                m_obGraphics.DrawLine(penAxis, m_ChartAxis.X1, m_ChartAxis.X2);
                // The right edge runs from the x axis end X2 up to (X2.X, Y1.Y).
                m_obGraphics.DrawLine(penAxis, m_ChartAxis.X2, ptX2);

                // Draw y - axis
                m_obGraphics.DrawLine(penAxis, m_ChartAxis.Y2, m_ChartAxis.Y1);

                // The top edge runs from the y axis top Y1 across to (X2.X, Y1.Y), meeting the
                // right edge drawn above.
                ptY2.X = (float)m_ChartAxis.X2.X;
                ptY2.Y = (float)m_ChartAxis.Y1.Y;
                m_obGraphics.DrawLine(penAxis, m_ChartAxis.Y1, ptY2);
            }
            catch (Exception obEx)
            {
                Trace.WriteLine(obEx.Message);
                return false;
            }
            finally
            {
                // Both pens are disposed in finally so that they are released on the exception
                // path too.
                if (penAxis != null)
                {
                    penAxis.Dispose();
                }
                if (penGrid != null)
                {
                    penGrid.Dispose();
                }
            }
            return true;
        }
        /*************************************************************************
        //
        //	DrawAxisForVerticalAlignment
        //		
        //	Purpose: Draws the axis lines for a Vertical chart.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        /*************************************************************************/
        protected virtual bool DrawAxisForVerticalAlignment()
        {
            // Vertical charts get no axis lines from this class. The method reports success, so
            // DrawGraphAxis continues to the labels.
            return true;
        }

        /*************************************************************************
        //
        //	DrawDataForVerticalAlignment
        //		
        //	Purpose: Draws the data for a Vertical chart.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        /*************************************************************************/
        protected virtual bool DrawDataForVerticalAlignment()
        {
            // Returns false without drawing anything.
            return false;
        }

        /*************************************************************************
        //
        //	DrawDataForHorizontalAlignment
        //		
        //	Purpose: Draws the data for a Horizontal chart.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        //
       /*************************************************************************/
        protected virtual bool DrawDataForHorizontalAlignment()
        {
            // Returns false without drawing anything.
            return false;
        }

        #endregion

        #region protected legend methods
        protected override bool DrawLegends()
        {
            // Legend layout follows LegendAlignment, which the constructor sets to vertical. Any
            // other value returns false without drawing.
            switch (LegendAlignment)
            {
                case LegendAlignmentType.Horizontal:
                    return DrawHorizontalLegends();

                case LegendAlignmentType.Vertical:
                    return DrawVerticalLegends();

                default:
                    return false;
            }
        }
         #endregion	
        #region  ticker drawing methods

        /*************************************************************************
        //
        //	CalculateTickerTextDirection
        //		
        //	Purpose: Decides the direction of the ticker texts.
        //
        //	Parameters: 
        //		
        //
        //	Returns: none
        //
        //	Notes: none
        //
        /*************************************************************************/
        protected override  void CalculateTickerTextDirection()
        {
            // The direction only ever changes to Diagonal here, never back to Horizontal, so it
            // keeps whatever value it had before when the text fits.
            switch (GraphAlignment)
            {
                case Alignment.Horizontal:
                    // change to Diagonal  
                    if (m_fTotalLegendTextWidth > (float)m_iXAxisSpan * 0.90F)
                    { 
                        // Horizontal charts switch to diagonal text when the total legend text is
                        // wider than 90 percent of the x span. For example, with a 500-pixel span,
                        // more than 450 pixels of text turns the labels diagonal.
                        m_TickerTextDirection = TextDirectionType.Diagonal;
                    }
                    break;

                case Alignment.Vertical:
                    // Vertical charts put ticker text in the left padding, so diagonal text is
                    // used once the widest legend text no longer fits there.
                    if (m_fMaxLegendTextWidth > AxisPaddingLeft)
                    {
                        m_TickerTextDirection = TextDirectionType.Diagonal;
                    }
                    break;
            }		
        }

        /*************************************************************************
        //
        //	DrawChartTicker
        //		
        //	Purpose: Draws the ticker texts for the x - axis of the graph.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        /*************************************************************************/
        protected bool DrawChartTicker(Graphics obGraphics, 
            double ptX, 
            double ptY,
            double dWidth,
            double dHeight,
            short sLength, 
            string strLegend,
            TextDirectionType direction,
            Alignment align,
            Color color)
        {
            // DrawChartTicker works out where the ticker text anchors and draws only the text. The
            // pen is created and disposed but no tick line is drawn here.
            Pen obTickerPen = null;	// For drawing the ticker
            SolidBrush obtempBrush =  null;


            PointF ptBottom;
            ptBottom = new PointF();
            PointF ptTop;
            ptTop = new PointF();
                 
            try
            {
        

                // The pen is built from the brush, and both are disposed in finally.
                obtempBrush = new SolidBrush(color);
                obTickerPen = new Pen(obtempBrush);

                switch(align)
                {
                    case Alignment.Horizontal:
                        // Horizontal alignment anchors the text below the bar's center. For
                        // example, ptX 100 and width 40 give x = 120, and the text sits sLength
                        // pixels under ptY because y grows downward.
                        ptBottom.X = (float)(ptX + dWidth/2);
                        ptTop.X = ptBottom.X;
                        ptBottom.Y = (float) ptY ;
                        ptTop.Y = ptBottom.Y + sLength;
                        break;

                    case Alignment.Vertical:
                        // Vertical alignment anchors the text sLength pixels left of ptX, level
                        // with the bar's vertical center.
                        ptBottom.X = (float) ptX ;
                        ptBottom.Y = (float)(ptY + dHeight / 2);
                        ptTop.X = ptBottom.X - sLength;
                        ptTop.Y = ptBottom.Y;
                        break;
                }		

                // The text uses the x-axis label font and color whatever color argument is passed.
                // The color only feeds the unused pen.
                switch(direction)
                {
                    case TextDirectionType.Horizontal:
                        // Draw the knob text
                        DrawHorizontalTickerText(obGraphics, strLegend, ptTop, m_XAxisLabelFont, m_XAxisLabelColor, align);
                        break;
						
                    case TextDirectionType.Diagonal:
                        DrawDiagonalTickerText(obGraphics, strLegend, ptTop,  m_XAxisLabelFont, m_XAxisLabelColor, align);
                        break;

                }
            }
            catch(Exception Obex)
            {
                // Failures are only traced. The method still returns true.
                Trace.WriteLine(Obex.Message);
            }
            finally
            {
                if (obTickerPen != null)
                {
                    obTickerPen.Dispose();
                }
                if (obtempBrush != null)
                {
                    obtempBrush.Dispose();
                }
            }
            return true;
        }

        /*************************************************************************
        //
        //	DrawLeftVerticalChartTicker
        //		
        //	Purpose: Draws the tickers for the x - axis of the graph.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        /*************************************************************************/
        protected bool DrawLeftVerticalChartTicker(Graphics obGraphics, 
            double ptX, 
            double ptY,
            double dWidth,
            double dHeight,
            short sLength, 
            string strLegend,
            TextDirectionType direction,
            Alignment align,
            Color color)
        {
            // DrawLeftVerticalChartTicker differs from DrawChartTicker in three ways: it draws the
            // tick line, it anchors at the bar's edge instead of its center, and it uses the tick
            // font and tick color.
            Pen obTickerPen = null;	// For drawing the ticker
            SolidBrush obtempBrush =  null;

            PointF ptBottom;
            ptBottom = new PointF();
            PointF ptTop;
            ptTop = new PointF();
                 
            try
            {

                obtempBrush = new SolidBrush(color);
                obTickerPen = new Pen(obtempBrush);

                
                switch(align)
                {
                    case Alignment.Horizontal:
                        // Horizontal alignment places the tick at the right edge of the span (ptX
                        // + dWidth), running sLength pixels down from ptY.
                        ptBottom.X = (float)(ptX + dWidth);
                        ptTop.X = ptBottom.X;
                        ptBottom.Y = (float) ptY ;
                        ptTop.Y = ptBottom.Y + sLength;
                        obGraphics.DrawLine(obTickerPen, ptBottom, ptTop);
                        break;

                    case Alignment.Vertical:
                        // Vertical alignment puts the tick at ptY itself rather than at the bar's
                        // middle, extending sLength pixels to the left.
                        ptBottom.X = (float) ptX ;
                        ptBottom.Y = (float) ptY ;
                        ptTop.X = ptBottom.X - sLength;
                        ptTop.Y = ptBottom.Y;
                        obGraphics.DrawLine(obTickerPen, ptBottom, ptTop);
                        break;
                }		
                switch(direction)
                {
                    case TextDirectionType.Horizontal:
                        // Draw the knob text
                        DrawHorizontalTickerText(obGraphics, strLegend, ptTop, m_XTickFont, m_TickColor, align);
                        break;
						
                    case TextDirectionType.Diagonal:
                        DrawDiagonalTickerText(obGraphics, strLegend, ptTop,  m_XTickFont, m_TickColor, align);
                        break;

                }
            }
            catch(Exception Obex)
            {
                // Failures are only traced, and true is returned regardless.
                Trace.WriteLine(Obex.Message);
            }
            finally
            {
                if (obTickerPen != null)
                {
                    obTickerPen.Dispose();
                }
                if (obtempBrush != null)
                {
                    obtempBrush.Dispose();
                }
            }

            return true;
        }

        /*************************************************************************
        //
        //	DrawRightVerticalChartTicker
        //		
        //	Purpose: Draws the tickers for the x - axis of the graph.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        /*************************************************************************/
        protected bool DrawRightVerticalChartTicker(Graphics obGraphics, 
            double ptX, 
            double ptY,
            double dWidth,
            double dHeight,
            short sLength, 
            string strLegend,
            TextDirectionType direction,
            Alignment align,
            Color color)
        {
            // Mirrors DrawLeftVerticalChartTicker. Vertical ticks start 3 pixels further right,
            // and horizontal text goes through DrawHorizontalTickerTextly, which shifts it right
            // of the anchor.
            Pen obTickerPen = null;	// For drawing the ticker
            SolidBrush obtempBrush =  null;

            PointF ptBottom;
            ptBottom = new PointF();
            PointF ptTop;
            ptTop = new PointF();
                 
            try
            {

                obtempBrush = new SolidBrush(color);
                obTickerPen = new Pen(obtempBrush);
                
                switch(align)
                {
                    case Alignment.Horizontal:
                        ptBottom.X = (float)(ptX + dWidth);
                        ptTop.X = ptBottom.X;
                        ptBottom.Y = (float) ptY ;
                        ptTop.Y = ptBottom.Y + sLength;
                        obGraphics.DrawLine(obTickerPen, ptBottom, ptTop);
                    break;

                    case Alignment.Vertical:
                        // The extra 3 pixels offsets the tick start from the x position.
                        ptBottom.X = (float) ptX + 3;// ticker text position
                        ptBottom.Y = (float) ptY ;
                        ptTop.X = ptBottom.X - sLength;
                        ptTop.Y = ptBottom.Y;
                        obGraphics.DrawLine(obTickerPen, ptBottom, ptTop);
                        break;
                }		
                switch(direction)
                {
                    case TextDirectionType.Horizontal:
                        // Draw the knob text
                        DrawHorizontalTickerTextly(obGraphics, strLegend, ptTop, m_XTickFont, m_TickColor, align);
                        break;
						
                    case TextDirectionType.Diagonal:
                        DrawDiagonalTickerText(obGraphics, strLegend, ptTop,  m_XTickFont, m_TickColor, align);
                        break;

                }
            }
            catch(Exception Obex)
            {
                // As with the other ticker methods, an exception is only traced and the result
                // stays true.
                Trace.WriteLine(Obex.Message);
            }
            finally
            {
                if (obTickerPen != null)
                {
                    obTickerPen.Dispose();
                }
                if (obtempBrush != null)
                {
                    obtempBrush.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// pt is a PointF struct passed by value, so the adjustments below change a local copy, not
        /// the caller's point.
        /// </summary>
        protected  override void DrawHorizontalTickerText(Graphics obGraphics, string strText, PointF pt, Font font,  Color color, Alignment align)
        {
            StringFormat objFormat = null;
            float dTextWidth = 0.0F;

            try
            {
                SizeF objSize = obGraphics.MeasureString(strText, font);
                dTextWidth = objSize.Width;
                if(align == Alignment.Horizontal)
                {
                    // Horizontal text is centered on the anchor and clamped at the left image
                    // edge. For example, a 40-pixel label at x = 100 starts at 80, and one at x =
                    // 10 would start at -10 and is clamped to 0.
                    pt.X = pt.X - (float)(dTextWidth/ 2) ;
					
                    if(pt.X < 0)
                    {
                        pt.X = 0;
                    }
                }
                else
                {
                    // Vertical-chart text is drawn right-to-left so that it ends near the anchor,
                    // and it is raised by half its height to center it on the tick.
                    objFormat = new StringFormat();
                    objFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
					
                    pt.Y = pt.Y - (objSize.Height / 2);
                }

                // A null format means the horizontal branch ran, so the plain DrawString overload
                // is used.
                if (objFormat == null)
                {
                    obGraphics.DrawString(strText, font, new SolidBrush(color), pt);
                }
                else
                {
                    obGraphics.DrawString(strText, font, new SolidBrush(color), pt, objFormat);
                }
            }
            catch(Exception obEx)
            {
                Trace.WriteLine(obEx.Message);
            }
        }
/// <summary>
/// Draws the ticker text shifted to the right by its own width plus a small margin.
/// </summary>
        protected void DrawHorizontalTickerTextly(Graphics obGraphics, string strText, PointF pt, Font font,  Color color, Alignment align)
        {
            // DrawHorizontalTickerTextly follows DrawHorizontalTickerText but adds the text's
            // width plus 6 pixels to x before drawing.
            StringFormat objFormat = null;
            float dTextWidth = 0.0F;

            try
            {
                SizeF objSize = obGraphics.MeasureString(strText, font);
                dTextWidth = objSize.Width;
                if(align == Alignment.Horizontal)
                {
                    // Combined with the later shift, centered text ends up at pt.X + width / 2 +
                    // 6. For example, a 40-pixel label at 100 is first moved to 80 and then to
                    // 126.
                    pt.X = pt.X - (float)(dTextWidth/ 2) ;
					
                    if(pt.X < 0)
                    {
                        pt.X = 0;
                    }
                }
                else
                {
                    objFormat = new StringFormat();
                    objFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
					
                    pt.Y = pt.Y - (objSize.Height / 2);
                }

                if (objFormat == null)
                {
                    // The shift is applied after the clamp at 0, so a clamped label starts at
                    // width + 6.
                    pt.X = pt.X + objSize.Width + 6;
                    obGraphics.DrawString(strText, font, new SolidBrush(color), pt);
                }
                else
                {
                    // The same shift is applied for right-to-left text, moving its anchor right by
                    // the text width plus 6.
                    pt.X = pt.X + objSize.Width + 6;
                    obGraphics.DrawString(strText, font, new SolidBrush(color), pt, objFormat);
                }
            }
            catch(Exception obEx)
            {
                // Measurement or drawing failures are traced and otherwise ignored.
                Trace.WriteLine(obEx.Message);
            }
        }

        protected override void DrawDiagonalTickerText(Graphics obGraphics, string strText, PointF pt, Font font,  Color color,  Alignment align) 
        {
            // A graphics container isolates the translate, rotate and rendering-hint changes.
            // EndContainer in finally restores the previous state, so later drawing is not
            // rotated.
            GraphicsContainer objCont = null;
            StringFormat objFormat = null;
            try
            {
                SizeF objSize = obGraphics.MeasureString(strText, font);
                objCont = obGraphics.BeginContainer();
                if(align == Alignment.Horizontal)
                {
                    // For horizontal charts the origin moves to the anchor and the text is rotated
                    // 45 degrees. In GDI+, with y pointing down, a positive angle turns the text
                    // clockwise, so it slopes down to the right.
                    obGraphics.TranslateTransform(pt.X, pt.Y);

                    obGraphics.RotateTransform(45);
                }
                else
                {
                    // For vertical charts the origin moves 3 pixels left of the anchor and up by
                    // half the text height, and the text is rotated -45 degrees with right-to-left
                    // layout.
                    objFormat = new StringFormat();
                    objFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;

                    obGraphics.TranslateTransform(pt.X-3, pt.Y - objSize.Height/2);

                    obGraphics.RotateTransform(-45);
                }
                obGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                if(objFormat == null)
                {
                    // The text is drawn at (-2, 0) in the rotated coordinates, a 2-pixel nudge
                    // back along the text direction from the translated anchor.
                    obGraphics.DrawString(strText, font, new SolidBrush(color), new Point(-2,0));
                }
                else
                {
                    obGraphics.DrawString(strText, font, new SolidBrush(color),new Point(-2,0), objFormat);
                }
            }
            catch(Exception obEx)
            {
                Trace.WriteLine(obEx.Message);
            }
            finally 
            {
                // EndContainer only runs if BeginContainer succeeded, so a failure in
                // MeasureString does not try to end a container that was never begun.
                if (!(objCont == null))
                {
                    obGraphics.EndContainer(objCont);
                }
            }
        }

        protected float GetTextRectangleWidth(float diagonal) 
        {
            float retVal = 0.0F;
            try{
                // This projects a 45-degree diagonal onto the horizontal. For example, a 100-pixel
                // diagonal gives about 70.71 pixels.
                retVal = (float) (diagonal  * System.Math.Cos(Math.PI/4)) ;
            }
            catch(Exception obex)
            {
                Trace.WriteLine(obex.Message);
            }
            return retVal;
        }

        protected float GetTextRectangleHeight(float diagonal)
        {
            float retVal = 0.0F;
            try{

                // The sine and cosine of 45 degrees are equal, so this returns the same value as
                // GetTextRectangleWidth. For example, 100 gives about 70.71.
                retVal = (float) (diagonal  * Math.Sin(Math.PI/4)) ;
            }
            catch(Exception obex)
            {
                Trace.WriteLine(obex.Message);
            }
            return retVal;
        }



        #endregion
		
        #region  legend drawing methods

        /*************************************************************************
        //
        //	DrawVerticalLegends
        //		
        //	Purpose: Draws the legend texts for the graph.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        /*************************************************************************/
        protected override bool DrawVerticalLegends()
        {
            // DrawVerticalLegends stacks one row per legend entry: a color swatch, the legend
            // text, and optionally a value column.
            Pen objPen = null;
            SolidBrush objGraphicsBrush = null;
            SolidBrush objFillBrush = null;
            try
            {

                // The outline is drawn first, then the rectangle is filled with the background
                // color. The pen's own brush is created inline, and the three named objects are
                // disposed in finally.
                objGraphicsBrush  = new SolidBrush(this.BackgroundColor);
                objPen = new Pen(new SolidBrush(System.Drawing.Color.Black));
                objFillBrush = new SolidBrush(m_LegendColor);

                //Draw thelegend rectangle
                m_obGraphics.DrawRectangle(objPen, m_LegendRectangle);

                //Fill up the legend rectangle with the background color
                m_obGraphics.FillRectangle(objGraphicsBrush, m_LegendRectangle);

                //Draw the legend and color for each
                PointF pt;	
                pt = new PointF();
                PointF ptTextValue;	
                ptTextValue = new PointF();

                // The swatch column starts 2 pixels inside the rectangle. The text starts after
                // the swatch width plus one spacing, and the value column after a further spacing
                // plus the widest legend text.
                int iLeft = m_LegendRectangle.X + 2;
                pt.X =(float) (iLeft + m_sLegendWidth+m_sLegendTextSpacing);
                ptTextValue.X =(float) (iLeft+m_sLegendWidth+m_sLegendTextSpacing+m_sLegendTextSpacing+this.m_fMaxLegendTextWidth);

                int iTop = m_LegendRectangle.Y + 2;
                int endY = 0;
                // The loop runs to m_sLegendCount, which ProcessChartData set to the last island's
                // point count. The color and legend lists must hold at least that many entries, or
                // an index exception ends drawing with false.
                for (short i = 0 ; i < m_sLegendCount; i++)
                {
                    // Rows are spaced by legend height plus vertical spacing. For example, a
                    // rectangle top of 10, height 10 and spacing 5 put rows at 12, 27 and 42.
                    endY = iTop + (i * (m_sLegendHeight + m_sVertcalLegendSpacing));
                    pt.Y =  (float)(iTop + (i * (m_sLegendHeight + m_sVertcalLegendSpacing)));
                    ptTextValue.Y =(float)(iTop + (i * (m_sLegendHeight + m_sVertcalLegendSpacing)));

                    //Draw the legend color
                    DrawBar(m_obGraphics, iLeft, endY, m_sLegendWidth, m_sLegendHeight, 0.0, (Color)m_arrColors[i]);

                    //Draw the legend text
                    m_obGraphics.DrawString(m_LegendsList[i], m_LegendFont, objFillBrush, pt);

                    //Draw the legend text value
                    if (HasLegendsTextValue)
                    {
                        // Values come from a separate list with the same index as the legend text,
                        // drawn only when HasLegendsTextValue is set.
                        m_obGraphics.DrawString(m_LegendsTextValueList[i], m_LegendFont, objFillBrush, ptTextValue);
                    }
                }

            }
            catch(Exception obEx)
            {
                Trace.WriteLine(obEx.Message);
                return false;
            }
            finally
            {
                if (objPen != null)
                {
                    objPen.Dispose();
                }

                if (objGraphicsBrush != null)
                {
                    objGraphicsBrush.Dispose();
                }

                if (objFillBrush != null)
                {
                    objFillBrush.Dispose();
                }
            }
            return true;
        }
        
        /*************************************************************************
        //
        //	DrawHorizontalLegends
        //		
        //	Purpose: Draws the legend texts for the graph.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
/*************************************************************************/
        protected override bool DrawHorizontalLegends()
        {
            // DrawHorizontalLegends lays legend entries left to right on one row, each a swatch
            // followed by its text.
            Pen objPen = null;
            SolidBrush objGraphicsBrush = null;
            SolidBrush objFillBrush = null;;

            try
            {
                objGraphicsBrush  = new SolidBrush(this.BackgroundColor);
                objPen = new Pen(new SolidBrush(System.Drawing.Color.Black));
                objFillBrush = new SolidBrush(m_LegendColor);

                //Draw the legend rectangle
                m_obGraphics.DrawRectangle(objPen, m_LegendRectangle);

                //Fill up the legend rectangle with the background color
                m_obGraphics.FillRectangle(objGraphicsBrush, m_LegendRectangle);

                //Draw the legend and color for each
                PointF pt;	
                pt = new PointF();

                // The first entry starts at the rectangle's left edge, with no 2-pixel inset,
                // while the row is inset 2 pixels from the top.
                int startX = m_LegendRectangle.X;
                pt.X = (float)m_LegendRectangle.X;

                int startY = m_LegendRectangle.Y + 2;
                for (short i = 0; i < m_sLegendCount; i++)
                {
                    // Each later entry advances past the previous text width plus one spacing,
                    // then past a swatch plus one spacing. For example, a 50-pixel text, 10-pixel
                    // swatch and spacing 4 move the next entry 68 pixels right.
                    if (i > 0)
                    {
                        startX = startX + (int)((float)m_arrLegendTextWidth[i - 1]+ m_sLegendTextSpacing);
                        startX = startX + (m_sLegendWidth + m_sLegendTextSpacing);
                    }

                    pt.Y = (float)startY;
                    pt.X = (float)startX;
                    //Draw the legend color
                    DrawBar(m_obGraphics, startX, startY, m_sLegendWidth, m_sLegendHeight, 0.0, (Color)m_arrColors[i]);

                    //Draw the legend text
                    pt.X +=  m_sLegendTextSpacing + m_sLegendWidth;
                    // The text starts one spacing after the swatch, using the same font and brush
                    // as the vertical layout.
                    m_obGraphics.DrawString(m_LegendsList[i], m_LegendFont, objFillBrush, pt);
                }

            }
            catch(Exception obEx)
            {	
                // Any exception, such as a short color or legend list, stops the row and returns
                // false after the pen and brushes are disposed.
                Trace.WriteLine(obEx.Message);				
                return false;
            }
            finally
            {
                if (objPen != null)
                {
                    objPen.Dispose();
                }

                if (objGraphicsBrush != null)
                {
                    objGraphicsBrush.Dispose();
                }

                if (objFillBrush != null)
                {
                    objFillBrush.Dispose();
                }
            }
            return true;
        }
    	#endregion
        #region  axis label drawing method

        /*************************************************************************
        //
        //	DrawAxisLabels
        //		
        //	Purpose: Draws the axis labels for the graph.
        //
        //	Parameters: 
        //		
        //
        //	Returns: true on success, false otherwise
        //
        //	Notes: none
        //
        /*************************************************************************/
        protected override bool DrawAxisLabels()
        {
            try
            {
                // Both axis titles use XAxisTitleLabelFont, each with its own axis color, at the
                // locations computed earlier by CalculateAxisLabelLocations.
                if (HasXAxisLabel)
                {
                    m_obGraphics.DrawString(XAxisLabel, XAxisTitleLabelFont, new SolidBrush(XAxisLabelColor), m_XAxisLabelLocation);
                }

                if (HasYAxisLabel)
                {
                    // The y-axis title is drawn vertically, combining right-to-left and vertical
                    // layout flags.
                    StringFormat objFormat = new StringFormat();
                    objFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft | 
                        StringFormatFlags.DirectionVertical;
                    m_obGraphics.DrawString(YAxisLabel, XAxisTitleLabelFont, new SolidBrush(YAxisLabelColor), m_YAxisLabelLocation, objFormat);
                }
            }
            catch(Exception obEx)
            {	
                Trace.WriteLine(obEx.Message);				
                return false;
            }
            return true;
        }
        #endregion

        #region protected virtual values calculation methods

        protected override void SetYTickSpacing()
        {
            // A tenth of the y range is passed to GetYTickSpacing to get the left tick spacing.
            // For example, a range of 0 to 95 passes 9.5.
            double val = (m_dMaxYValue - m_dMinYValue) / 10;
            m_iYTickSpacing = GetYTickSpacing(val);
        }

        // percent of probability 
        protected override void SetYTickSpacingRight()
        {
            // The right axis runs from the left axis minimum up to the y maximum, which
            // ProcessChartData set to the total of the y values.
            this.m_dMaxYValueRight = this.m_dMaxYValue;
            this.m_dMinYValueRight = this.m_iMinYVal;

            // A quarter of that range gives four equal steps, which the right axis labels as 25
            // percent each. For example, a total of 95 gives 23.75. The double is converted to
            // float through its string form.
            double val = (m_dMaxYValueRight - m_dMinYValueRight) / 4;
            m_iYTickSpacingRight = float.Parse(val.ToString());

        }

        protected override void SetDrawSystemValue()
        {
            // The left spacing must come first because the rounded y maximum below divides by it.
            // The right spacing is taken before that rounding, so it still uses the raw total.
            this.SetYTickSpacing();
            this.SetXTickSpacing();
            // percent of probability 
            this.SetYTickSpacingRight();

            // The y axis maximum is rounded up to the next whole multiple of the spacing above the
            // total. For example, 95 with spacing 10 gives (9 + 1) * 10 = 100, and an exact 100
            // also moves up one step, to 110.
            this.m_iMaxYVal = ((int)(this.m_dMaxYValue / this.m_iYTickSpacing) + 1) * this.m_iYTickSpacing;

            // to maximum value for bar height
            m_dMinXValue = 0;
            // The x axis runs from 0 to the point count of the largest island. For example,
            // islands with 5 and 8 points give 8, so each bar gets one unit along x.
            m_dMaxXValue = 0;
            for (int i = 0; i < m_obIslandList.Count; i++)
            {
                ArrayList objIslandData = (ArrayList)m_obIslandList[i];
                // Each m_obIslandList entry is the ArrayList of GraphDataObject values that
                // ProcessChartData added for one non-empty island.
                if(objIslandData.Count > m_dMaxXValue) m_dMaxXValue = objIslandData.Count;
            }
            // The final count is copied into m_iMaxXVal through its string form, which
            // CalculateXScale then uses as the top of the x range.
            m_iMaxXVal = float.Parse(m_dMaxXValue.ToString());

        }


        #endregion
        #endregion
    }
}
