/*
 * Builds a bar-chart variant of Graph from an XML document and draws its axes, bars, tick labels
 * and legends with GDI+. ProcessChartData walks every chartdataisland element. For each island it
 * records a group title and its numeric limit attributes, then turns each chartdata child into a
 * GraphDataObject, a legend entry and a colour. Each island's object list goes into
 * m_obIslandList, and the X and Y ranges are recorded. DrawGraphAxis then chains span, location
 * and label calculations before drawing axis lines and labels. The legend and ticker methods read
 * the collections and sizes set up earlier and draw onto the shared m_obGraphics surface.
 */
#region

using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;

#endregion

namespace ASPNet_Drawing {
  /// <summary>
  /// Defaults to horizontal alignment, where bars are spread along the X axis. The
  /// vertical-alignment axis method draws nothing and returns true, and both data-drawing methods
  /// return false.
  /// </summary>
  public class Spc_Bar_Graph : Graph {
    /// <summary>
    /// Chooses which axis the bars are spread along. It changes bar width, height scale, axis
    /// drawing, quadrant choice and ticker text direction.
    /// </summary>
    protected Alignment m_GraphAlignment;
    /// <summary>
    /// Axis span divided by bar count, set by CalculateBarWidth. It is 0 when that division throws.
    /// </summary>
    protected double m_dEqualBarWidth;
    /// <summary>
    /// Width actually used for a bar. CalculateBarWidth currently sets it equal to
    /// m_dEqualBarWidth.
    /// </summary>
    protected double m_dDrawBarWidth;
    /// <summary>
    /// Pixels per data unit along the value axis, set by CalculateBarHeightScale.
    /// </summary>
    protected double m_dBarHeightScale;
    /// <summary>
    /// Set from the chartdata count of each island in turn, so after ProcessChartData it holds the
    /// last island's count.
    /// </summary>
    protected int m_iTotalBarCount;

    #region Constructor

    /// <summary>
    /// Bar widths start at 0 until CalculateBarWidth runs. The legend defaults to a vertical list
    /// placed outside the chart on the right.
    /// </summary>
    public Spc_Bar_Graph() {
      this.m_dDrawBarWidth = 0;
      this.m_dEqualBarWidth = 0;
      this.m_iTotalBarCount = 0;
      this.m_GraphAlignment = Alignment.Horizontal;
      m_LegendOutsidePosition = OutsidePositionType.Right;
      m_LegendAlignment = LegendAlignmentType.Vertical;
    }

    #endregion

    #region Protected Method

    #region Public Accessors

    public Alignment GraphAlignment {
      get { return this.m_GraphAlignment; }
      set { this.m_GraphAlignment = value; }
    }

    #endregion

    #region General

    /// <summary>
    /// Returns false on a null document or when no islands exist. It also returns false on any
    /// exception, such as a missing attribute or child element or an unparsable number, and true
    /// otherwise. When StringData is true the null check is skipped, so a null document then fails
    /// inside the try and still returns false.
    /// </summary>
    protected override bool ProcessChartData(bool StringData) {
      if(m_obGraphData == null && !StringData) {
        Trace.WriteLine("Null XML document provided");
        return false;
      }

      string strGroupTitle;
      int iShapeCode;
      float fGroupSize;
      float fUCLValue;
      float fCLValue;
      float fLCLValue;
      string strLegendText = "";
      string strColorText = "";

      try {
        XmlElement rootNode = m_obGraphData.DocumentElement;

        // The "//" XPath picks up chartdataisland elements at any depth, not just children of the
        // root.
        m_obDataIslandNodes = rootNode.SelectNodes("//chartdataisland");
        m_iNumberOfDataIslands = m_obDataIslandNodes.Count;

        if(m_iNumberOfDataIslands == 0) {
          Trace.WriteLine("There is no data in the xml document.");
          return false;
        }

        m_obIslandList = new ArrayList(m_iNumberOfDataIslands);

        #region Read the current process control conditions

        // Prepares the group-title collection before the loop adds one entry per island.
        InitializeGroupTitleCollection();

        #endregion

        for(int iIslandCount = 0; iIslandCount < m_iNumberOfDataIslands; iIslandCount++) {
          XmlNode node = m_obDataIslandNodes[iIslandCount];

          // Each island must carry title, shape, size, ucl, cl and lcl attributes. A missing one
          // makes Attributes[...] null, and the resulting exception ends processing with false.
          strGroupTitle = node.Attributes["title"].InnerText;
          // int.Parse and float.Parse here use the current culture, so decimal separators must
          // match it.
          iShapeCode = int.Parse(node.Attributes["shape"].InnerText);
          fGroupSize = float.Parse(node.Attributes["size"].InnerText);
          fUCLValue = float.Parse(node.Attributes["ucl"].InnerText);
          fCLValue = float.Parse(node.Attributes["cl"].InnerText);
          fLCLValue = float.Parse(node.Attributes["lcl"].InnerText);

          //Add the Current Range to the collection
          //this informaion will be used when drawing the legends
          AddGroupTitleToCollection(strGroupTitle,
                                    iShapeCode,
                                    fGroupSize,
                                    fUCLValue,
                                    fCLValue,
                                    fLCLValue);

          if(node != null) {
            XmlNodeList obSubGroupNodeList = node.SelectNodes("chartdata");

            if(obSubGroupNodeList != null) {
              // Both the bar count and the legend count are overwritten per island, so they end up
              // reflecting the last island processed.
              int iSubGroupCount = m_iTotalBarCount = obSubGroupNodeList.Count;
              m_sLegendCount = (short)iSubGroupCount;
              //Initialize the legends collection to hold the
              //corresponding legends and colors
              InitializeLegendsCollection();
              // The legend and colour collections are re-initialised for each island before its
              // subgroups are read. They are filled in the same order, so index i of each refers
              // to the same bar.
              InitializeColorsCollection();

              // An island with no chartdata children adds nothing to m_obIslandList and leaves the
              // min/max values untouched.
              if(iSubGroupCount > 0) {
                //ArrayLists holding GraphDataObject for each subgroup
                ArrayList iGraphDataObColl = new ArrayList(iSubGroupCount);
                //Arraylist that will contain the x values
                ArrayList iArrValue = new ArrayList(iSubGroupCount);
                //Arraylist that will contain the y values
                ArrayList jArrValue = new ArrayList(iSubGroupCount);

                for(int jSubGroupCount = 0; jSubGroupCount < iSubGroupCount; jSubGroupCount++) {
                  XmlNode SubGroupNode = obSubGroupNodeList[jSubGroupCount];
                  if(SubGroupNode != null) {
                    GraphDataObject obGraphData = new GraphDataObject();
                    //Populate the GraphDataObject that will be added to the collection
                    obGraphData.X = Convert.ToDouble(SubGroupNode["x"].InnerText);
                    obGraphData.Y = Convert.ToDouble(SubGroupNode["y"].InnerText);

                    //Extract the corresponding legend from the node
                    strLegendText = SubGroupNode["x"].Attributes["legend"].Value;

                    //Add the legend to the collection that will be used along 
                    //with the colors when displaying the legends
                    AddLegendTextToCollection(strLegendText);
                    //Add the Y value too to the legend collection
                    AddLegendTextToCollection(obGraphData.Y);

                    //Extract the corresponding colors information from the node
                    strColorText = SubGroupNode["color"].InnerText;

                    AddColorTextToCollection(strColorText);

                    iGraphDataObColl.Add(obGraphData);

                    //For calculating the size of the axis, we will be returning an 
                    //array list with all the x values
                    iArrValue.Add(obGraphData.X);
                    // X and Y values are gathered separately so GetMinMax can find each axis's
                    // range.
                    jArrValue.Add(obGraphData.Y);
                  }
                }

                //from the Arraylist with the x values, determine the minimum and
                //maximum x values
                GetMinMax(iArrValue, ref m_dMinXValue, ref m_dMaxXValue);
                //from the Arraylist with the y values, determine the minimum and
                //maximum y values
                GetMinMax(jArrValue, ref m_dMinYValue, ref m_dMaxYValue);
                //add the graph data object collection to the data island collection
                m_obIslandList.Add(iGraphDataObColl);
              }
            }
          }
        }

        // The legend rectangle is sized only after every legend has been collected, because it
        // depends on m_sLegendCount.
        if(HasLegends) {
          CalculateLegendsRectangle(this.m_sLegendCount);
        }
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
        return false;
      }
      return true;
    }

    #region Axis

    /// <summary>
    /// Only wraps CalculateAxis, so the location step succeeds exactly when the base axis
    /// calculation does.
    /// </summary>
    protected override bool CalculateAxisLocation() {
      if(!CalculateAxis()) {
        return false;
      }
      return true;
    }

    protected override bool CalculateAxis() {
      return base.CalculateAxis();
    }

    /// <summary>
    /// Picks the axis drawing routine by alignment. For Vertical, DrawAxisForVerticalAlignment
    /// returns true without drawing.
    /// </summary>
    protected override bool DrawAxisLines() {
      bool bReturn = false;
      if(GraphAlignment == Alignment.Vertical) {
        bReturn = DrawAxisForVerticalAlignment();
      } else {
        bReturn = DrawAxisForHorizontalAlignment();
      }
      return bReturn;
    }

    /// <summary>
    /// The steps must run in this order because later steps use spans and locations computed by
    /// earlier ones. The chain stops at the first step that returns false, so nothing after a
    /// failed calculation is drawn.
    /// </summary>
    protected override bool DrawGraphAxis() {
      if(!CalculateAxisSpan()) {
        return false;
      } else if(!CalculateAxisLocation()) {
        return false;
      } else if(!CalculateAxisLabelLocations()) {
        return false;
      } else if(!DrawAxisLines()) {
        return false;
      } else if(!DrawAxisLabels()) {
        return false;
      }
      return true;
    }

    #endregion

    #endregion

    #region Drawing

    #region Data

    /// <summary>
    /// Returns 0 for a null or empty array, otherwise the largest element. For example {3, -1, 7}
    /// gives 7.
    /// </summary>
    private float GetMaxValue(float[] Invalue) {
      float iReturn = 0;
      if(Invalue != null) {
        for(int i = 0; i < Invalue.Length; i++) {
          if(i == 0) {
            iReturn = Invalue[0];
          } else {
            if(iReturn < Invalue[i]) {
              iReturn = Invalue[i];
            }
          }
        }
      }
      return iReturn;
    }

    /// <summary>
    /// Mirror of GetMaxValue: 0 for null or empty, otherwise the smallest element. For example {3,
    /// -1, 7} gives -1.
    /// </summary>
    private float GetMinValue(float[] Invalue) {
      float iReturn = 0;
      if(Invalue != null) {
        for(int i = 0; i < Invalue.Length; i++) {
          if(i == 0) {
            iReturn = Invalue[0];
          } else {
            if(iReturn > Invalue[i]) {
              iReturn = Invalue[i];
            }
          }
        }
      }
      return iReturn;
    }

    /// <summary>
    /// Divides the axis along which bars are spread by the bar count. For example, a horizontal X
    /// span of 400 with 8 bars gives 50 per bar. If the division throws, both widths are reset to 0
    /// and false is returned.
    /// </summary>
    protected virtual bool CalculateBarWidth(int barCount) {
      try {
        if(GraphAlignment == Alignment.Vertical) {
          m_dEqualBarWidth = this.m_iYAxisSpan / barCount;
          this.m_dDrawBarWidth = this.m_dEqualBarWidth;
        } else {
          m_dEqualBarWidth = this.m_iXAxisSpan / barCount;
          this.m_dDrawBarWidth = this.m_dEqualBarWidth;
        }
      }
      catch(Exception ex) {
        m_dDrawBarWidth = 0;
        m_dEqualBarWidth = 0;
        Trace.WriteLine(ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Maps the data range onto the value axis. For example, a Y span of 300 with MaxYValue 120 and
    /// MinYValue 20 gives 3 pixels per unit. The divisor is a double, so equal max and min give an
    /// infinite or NaN scale instead of an exception.
    /// </summary>
    protected virtual bool CalculateBarHeightScale() {
      if(GraphAlignment == Alignment.Vertical) {
        this.m_dBarHeightScale = this.m_iXAxisSpan / (double)(MaxYValue - MinYValue);
      } else {
        this.m_dBarHeightScale = this.m_iYAxisSpan / (double)(MaxYValue - MinYValue);
      }
      return true;
    }

    /// <summary>
    /// Fills an axis-aligned rectangle as a four-point polygon. It runs right from (iLeftX, iLeftY)
    /// by iWidth and down by iHeight. It returns false if creating the brush or filling throws, and
    /// disposes the brush in every case.
    /// </summary>
    protected virtual bool DrawBar(Graphics obGraphics,
                                   int iLeftX,
                                   int iLeftY,
                                   float iWidth,
                                   float iHeight,
                                   double dThickness,
                                   Color faceColor) {
      Brush brush = null;
      PointF[] arrPolyPoints = null;

      try {
        if(UseGradientColors) {
          // The gradient rectangle takes truncated int sizes while the polygon keeps float sizes,
          // so a gradient can span slightly less than the filled area.
          Rectangle regionRect = new Rectangle();
          regionRect.X = iLeftX;
          regionRect.Y = iLeftY;
          regionRect.Width = (int)iWidth;
          regionRect.Height = (int)iHeight;
          brush = GetLinearGradientBrush(regionRect, faceColor, 100, LinearGradientMode.Horizontal);
        } else {
          brush = new SolidBrush(faceColor);
        }

        arrPolyPoints = new PointF[4];
        arrPolyPoints[0].X = iLeftX;
        arrPolyPoints[0].Y = iLeftY;
        arrPolyPoints[1].X = arrPolyPoints[0].X + iWidth;
        arrPolyPoints[1].Y = arrPolyPoints[0].Y;
        arrPolyPoints[2].X = arrPolyPoints[1].X;
        arrPolyPoints[2].Y = arrPolyPoints[1].Y + iHeight;
        arrPolyPoints[3].X = arrPolyPoints[2].X - iWidth;
        arrPolyPoints[3].Y = arrPolyPoints[2].Y;

        // Writes the four corners to the trace output before filling.
        Trace.WriteLine(arrPolyPoints[0].ToString() + "," +
                        arrPolyPoints[1].ToString() + "," +
                        arrPolyPoints[2].ToString() + "," +
                        arrPolyPoints[3].ToString());
        obGraphics.FillPolygon(brush, arrPolyPoints);
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
        return false;
      }
      finally {
        if(brush != null) {
          brush.Dispose();
        }
        brush = null;
      }
      return true;
    }

    #endregion

    /// <summary>
    /// Lets the base class choose the quadrant first. Under vertical alignment it then replaces
    /// Quad14 with Quad12 and leaves every other value as the base set it.
    /// </summary>
    protected override bool CalculateQudarantToShow() {
      base.CalculateQudarantToShow();
      if(GraphAlignment == Alignment.Vertical) {
        switch(m_QuadrantToShow) {
          case QuadrantType.Quad14:
            m_QuadrantToShow = QuadrantType.Quad12;
            break;
        }
      }
      return true;
    }

    /// <summary>
    /// Draws horizontal grid lines, left-pointing ticks and value labels up the Y axis, then the
    /// axis frame lines. The tick section is skipped when m_iYTickSpacing is 0 or less. Pens are
    /// disposed in finally, and any exception returns false.
    /// </summary>
    protected virtual bool DrawAxisForHorizontalAlignment() {
      Pen tickPen = null;
      Pen gridPen = null;

      try {
        tickPen = new Pen(m_TickColor);
        gridPen = new Pen(m_GridColor);

        if(m_iYTickSpacing > 0) {
          SizeF sizeF;
          string strValue = "";

          PointF ptFrom = new PointF();
          PointF ptTo = new PointF();

          // With m_iMinYVal 0, m_iMaxYVal 100 and spacing 20, this gives 5, so the loop below
          // draws 6 ticks at 0, 20, 40, 60, 80 and 100.
          int iTicksCount = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
          // Pixels per Y unit. A 300-pixel span over a range of 100 gives 3, so tick 2 sits 2 * 20
          // * 3 = 120 pixels above Y2's y.
          float fTicksScale = m_iYAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);

          for(int count = 0; count <= iTicksCount; count++) {
            ptFrom.X = (int)m_ChartAxis.X1.X;
            ptTo.X = ptFrom.X + m_iXAxisSpan;

            // Ticks are measured upward from Y2's y because screen Y grows downward.
            ptFrom.Y = m_ChartAxis.Y2.Y - (count * m_iYTickSpacing * fTicksScale);
            ptTo.Y = ptFrom.Y;

            if(m_bHasGridLines) {
              m_obGraphics.DrawLine(gridPen, ptFrom, ptTo);
            }

            // After the grid line, ptTo is reused to draw a 3-pixel tick to the left of the axis.
            ptTo.X = ptFrom.X - 3;
            m_obGraphics.DrawLine(tickPen, ptFrom, ptTo);

            strValue = (m_iMinYVal + (count * m_iYTickSpacing)).ToString();
            sizeF = m_obGraphics.MeasureString(strValue, m_YAxisLabelFont);
            // Places the label so its right edge sits 2 pixels left of the axis, using the
            // measured text width.
            ptFrom.X = ptFrom.X - (sizeF.Width + 2);

            // A new SolidBrush is created per label and not disposed here.
            m_obGraphics.DrawString(strValue, m_YAxisLabelFont, new SolidBrush(m_YAxisLabelColor), ptFrom);
          }
        }

        //a perpendicular line joining the X axis to the Y axis
        PointF ptX2Y1 = new PointF();
        // The point built here, with X2's x and Y1's y, is the shared end point of the second and
        // fourth lines drawn below.
        ptX2Y1.X = (int)m_ChartAxis.X2.X;
        ptX2Y1.Y = (int)m_ChartAxis.Y1.Y;

        m_obGraphics.DrawLine(tickPen, m_ChartAxis.X1, m_ChartAxis.X2);
        m_obGraphics.DrawLine(tickPen, m_ChartAxis.X2, ptX2Y1);
        m_obGraphics.DrawLine(tickPen, m_ChartAxis.Y2, m_ChartAxis.Y1);

        PointF ptY1X2 = new PointF();
        ptY1X2.X = (int)m_ChartAxis.X2.X;
        ptY1X2.Y = (int)m_ChartAxis.Y1.Y;

        m_obGraphics.DrawLine(tickPen, m_ChartAxis.Y1, ptY1X2);
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
        return false;
      }
      finally {
        if(tickPen != null) {
          tickPen.Dispose();
        }
        if(gridPen != null) {
          gridPen.Dispose();
        }
      }
      return true;
    }

    protected virtual bool DrawAxisForVerticalAlignment() {
      return true;
    }

    protected virtual bool DrawDataForVerticalAlignment() {
      return false;
    }

    protected virtual bool DrawDataForHorizontalAlignment() {
      return false;
    }

    #region Legends

    /// <summary>
    /// Legend alignments other than Horizontal and Vertical draw nothing and return false.
    /// </summary>
    protected override bool DrawLegends() {
      switch(LegendAlignment) {
        case LegendAlignmentType.Horizontal:
          return DrawHorizontalLegends();
        case LegendAlignmentType.Vertical:
          return DrawVerticalLegends();
      }
      return false;
    }

    #endregion

    #region Ticker

    /// <summary>
    /// Only ever switches to Diagonal and never resets to another value. In horizontal mode this
    /// happens when the total legend text width exceeds 90% of the X span; a 500-pixel span sets
    /// the threshold at 450. In vertical mode it happens when the widest legend text is wider than
    /// the left padding.
    /// </summary>
    protected override void CalculateTickerTextDirection() {
      switch(GraphAlignment) {
        case Alignment.Horizontal:
          if(m_fTotalLegendTextWidth > (m_iXAxisSpan) * 0.9f) {
            m_TickerTextDirection = TextDirectionType.Diagonal;
          }
          break;
        case Alignment.Vertical:
          if(m_fMaxLegendTextWidth > this.AxisPaddingLeft) {
            m_TickerTextDirection = TextDirectionType.Diagonal;
          }
          break;
      }
    }

    /// <summary>
    /// Draws a tick of length sLength, then the label at the tick's far end. Horizontal alignment
    /// draws the tick straight down from (ptX, ptY). Vertical alignment draws it leftward from the
    /// vertical middle of the given height. It always returns true, because exceptions are only
    /// traced.
    /// </summary>
    protected bool DrawChartTicker(Graphics obGraphics,
                                   double ptX,
                                   double ptY,
                                   double dWidth,
                                   double dHeight,
                                   short sLength,
                                   string strLegend,
                                   TextDirectionType direction,
                                   Alignment align,
                                   System.Drawing.Color color) {
      Pen pen = null;
      SolidBrush brush = null;

      PointF ptFrom = new PointF();
      PointF ptTo = new PointF();

      try {
        brush = new SolidBrush(color);
        pen = new Pen(brush);

        switch(align) {
          case Alignment.Horizontal:
            ptFrom.X = (float)ptX;
            ptTo.X = ptFrom.X;

            ptFrom.Y = (float)ptY;
            ptTo.Y = ptFrom.Y + sLength;
            obGraphics.DrawLine(pen, ptFrom, ptTo);
            break;
          case Alignment.Vertical:
            ptFrom.X = (float)ptX;
            ptFrom.Y = (float)(ptY + (dHeight / 2));
            ptTo.X = ptFrom.X - sLength;
            ptTo.Y = ptFrom.Y;
            obGraphics.DrawLine(pen, ptFrom, ptTo);
            break;
        }

        // Set the Number format of the Lower and Upper limits
        NumberFormatInfo fiv = new CultureInfo("en-US", false).NumberFormat;
        // set the number of precision for lower and Upper limit number as net
        fiv.NumberDecimalDigits = m_XAxisLabelNumDigit;


        // A non-numeric legend throws here after the tick line is already drawn, so the label is
        // skipped but the tick remains.
        double tvU = double.Parse(strLegend.ToString());

        strLegend = tvU.ToString("N", fiv);

        switch(direction) {
          case TextDirectionType.Horizontal:
            DrawHorizontalTickerText(obGraphics, strLegend, ptTo, m_XAxisLabelFont, m_XAxisLabelColor, align);
            break;
          case TextDirectionType.Diagonal:
            DrawDiagonalTickerText(obGraphics, strLegend, ptTo, m_XAxisLabelFont, m_XAxisLabelColor, align);
            break;
        }
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
      }
      finally {
        if(pen != null) {
          pen.Dispose();
        }
        if(brush != null) {
          brush.Dispose();
        }
      }
      return true;
    }

    /// <summary>
    /// Differs from DrawChartTicker in where the tick starts. Horizontal tick starts at the right
    /// edge (ptX + dWidth), and vertical starts at ptY itself, not the middle of dHeight. Labels
    /// are drawn unformatted in the tick colour.
    /// </summary>
    protected bool DrawLeftVerticalChartTicker(Graphics obGraphics,
                                               double ptX,
                                               double ptY,
                                               double dWidth,
                                               double dHeight,
                                               short sLength,
                                               string strLegend,
                                               TextDirectionType direction,
                                               Alignment align,
                                               System.Drawing.Color color) {
      Pen pen = null;
      SolidBrush brush = null;

      PointF ptFrom = new PointF();
      PointF ptTo = new PointF();

      try {
        brush = new SolidBrush(color);
        pen = new Pen(brush);

        switch(align) {
          case Alignment.Horizontal:
            ptFrom.X = (float)(ptX + dWidth);
            ptTo.X = ptFrom.X;

            ptFrom.Y = (float)ptY;
            ptTo.Y = ptFrom.Y + sLength;
            obGraphics.DrawLine(pen, ptFrom, ptTo);
            break;
          case Alignment.Vertical:
            ptFrom.X = (float)ptX;
            ptFrom.Y = (float)ptY;
            ptTo.X = ptFrom.X - sLength;
            ptTo.Y = ptFrom.Y;
            obGraphics.DrawLine(pen, ptFrom, ptTo);
            break;
        }

        switch(direction) {
          case TextDirectionType.Horizontal:
            DrawHorizontalTickerText(obGraphics, strLegend, ptTo, m_XAxisLabelFont, m_TickColor, align);
            break;
          case TextDirectionType.Diagonal:
            DrawDiagonalTickerText(obGraphics, strLegend, ptTo, m_XAxisLabelFont, m_TickColor, align);
            break;
        }
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
      }
      finally {
        if(pen != null) {
          pen.Dispose();
        }
        if(brush != null) {
          brush.Dispose();
        }
      }
      return true;
    }

    /// <summary>
    /// Like DrawLeftVerticalChartTicker, except the vertical tick starts 3 pixels further right.
    /// Horizontal text goes through DrawHorizontalTickerTextly, which moves the label to the right.
    /// </summary>
    protected bool DrawRightVerticalChartTicker(Graphics obGraphics,
                                                double ptX,
                                                double ptY,
                                                double dWidth,
                                                double dHeight,
                                                short sLength,
                                                string strLegend,
                                                TextDirectionType direction,
                                                Alignment align,
                                                System.Drawing.Color color) {
      Pen pen = null;
      SolidBrush brush = null;

      PointF ptFrom = new PointF();
      PointF ptTo = new PointF();

      try {
        brush = new SolidBrush(color);
        pen = new Pen(brush);

        switch(align) {
          case Alignment.Horizontal:
            ptFrom.X = (float)(ptX + dWidth);
            ptTo.X = ptFrom.X;

            ptFrom.Y = (float)ptY;
            ptTo.Y = ptFrom.Y + sLength;
            obGraphics.DrawLine(pen, ptFrom, ptTo);
            break;
          case Alignment.Vertical:
            ptFrom.X = (float)ptX + 3;
            ptFrom.Y = (float)ptY;
            ptTo.X = ptFrom.X - sLength;
            ptTo.Y = ptFrom.Y;
            obGraphics.DrawLine(pen, ptFrom, ptTo);
            break;
        }

        switch(direction) {
          case TextDirectionType.Horizontal:
            DrawHorizontalTickerTextly(obGraphics, strLegend, ptTo, m_XAxisLabelFont, m_TickColor, align);
            break;
          case TextDirectionType.Diagonal:
            DrawDiagonalTickerText(obGraphics, strLegend, ptTo, m_XAxisLabelFont, m_TickColor, align);
            break;
        }
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
      }
      finally {
        if(pen != null) {
          pen.Dispose();
        }
        if(brush != null) {
          brush.Dispose();
        }
      }
      return true;
    }

    /// <summary>
    /// In horizontal alignment the text is centred on pt.X and clamped at 0. Width 40 at x 15 gives
    /// -5, which becomes 0. Otherwise the text is centred vertically on pt.Y and drawn with a
    /// right-to-left string format.
    /// </summary>
    protected override void DrawHorizontalTickerText(Graphics obGraphics,
                                                     string strText,
                                                     PointF pt,
                                                     Font font,
                                                     Color color,
                                                     Alignment align) {
      StringFormat fmtString = null;
      float fWidth = 0;

      try {
        SizeF sizeText = obGraphics.MeasureString(strText, font);
        fWidth = sizeText.Width;

        if(align == Alignment.Horizontal) {
          pt.X -= fWidth / 2;
          if(pt.X < 0) {
            pt.X = 0;
          }
        } else {
          fmtString = new StringFormat();
          fmtString.FormatFlags = StringFormatFlags.DirectionRightToLeft;
          pt.Y -= (sizeText.Height / 2);
        }

        if(fmtString == null) {
          obGraphics.DrawString(strText, font, new SolidBrush(color), pt);
        } else {
          obGraphics.DrawString(strText, font, new SolidBrush(color), pt, fmtString);
        }
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Same placement as DrawHorizontalTickerText, then shifted right by the text width plus 6
    /// pixels. In horizontal alignment, width 30 at pt.X 100 is first centred to 85 and then moved
    /// to 121.
    /// </summary>
    protected void DrawHorizontalTickerTextly(Graphics obGraphics,
                                              string strText,
                                              PointF pt,
                                              Font font,
                                              Color color,
                                              Alignment align) {
      StringFormat fmtString = null;
      float fWidth = 0;

      try {
        SizeF sizeText = obGraphics.MeasureString(strText, font);
        fWidth = sizeText.Width;

        if(align == Alignment.Horizontal) {
          pt.X -= fWidth / 2;
          if(pt.X < 0) {
            pt.X = 0;
          }
        } else {
          fmtString = new StringFormat();
          fmtString.FormatFlags = StringFormatFlags.DirectionRightToLeft;
          pt.Y -= (sizeText.Height / 2);
        }

        if(fmtString == null) {
          pt.X += sizeText.Width + 6;
          obGraphics.DrawString(strText, font, new SolidBrush(color), pt);
        } else {
          pt.X += sizeText.Width + 6;
          obGraphics.DrawString(strText, font, new SolidBrush(color), pt, fmtString);
        }
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
      }
    }

    /// <summary>
    /// Draws the label rotated inside a graphics container, so the translate, rotate and
    /// text-rendering changes are undone by EndContainer. The finally block keeps later drawing
    /// from inheriting them even when drawing throws.
    /// </summary>
    protected override void DrawDiagonalTickerText(Graphics obGraphics,
                                                   string strText,
                                                   PointF pt,
                                                   Font font,
                                                   Color color,
                                                   Alignment align) {
      System.Drawing.Drawing2D.GraphicsContainer gContainer = null;
      System.Drawing.StringFormat fmtString = null;

      try {
        SizeF sizeText = obGraphics.MeasureString(strText, font);
        gContainer = obGraphics.BeginContainer();

        // Horizontal alignment rotates by +45 degrees about the tick end. Otherwise the origin
        // moves 3 pixels left and up by half the text height, then rotates by -45 degrees with
        // right-to-left layout.
        if(align == Alignment.Horizontal) {
          obGraphics.TranslateTransform(pt.X, pt.Y);
          obGraphics.RotateTransform(45);
        } else {
          fmtString = new StringFormat();
          fmtString.FormatFlags = StringFormatFlags.DirectionRightToLeft;
          obGraphics.TranslateTransform(pt.X - 3, pt.Y - (sizeText.Height / 2));
          obGraphics.RotateTransform(-45);
        }
        obGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

        if(fmtString == null) {
          // Coordinates are in the rotated space, so (-2, 0) is a 2-pixel nudge along the rotated
          // baseline from the tick end.
          obGraphics.DrawString(strText, font, new SolidBrush(color), new Point(-2, 0));
        } else {
          obGraphics.DrawString(strText, font, new SolidBrush(color), new Point(-2, 0), fmtString);
        }
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
      }
      finally {
        if(gContainer != null) {
          obGraphics.EndContainer(gContainer);
        }
      }
    }

    /// <summary>
    /// Returns the diagonal multiplied by the cosine of a fixed angle constant. Any exception
    /// leaves the result at 0.
    /// </summary>
    protected float GetTextRectangleWidth(float diagonal) {
      float fReturn = 0;
      try {
        fReturn = (float)(diagonal * Math.Cos(0.785398163397448279988));
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
      }
      return fReturn;
    }

    /// <summary>
    /// Same as GetTextRectangleWidth but uses the sine of the same angle.
    /// </summary>
    protected float GetTextRectangleHeight(float diagonal) {
      float fReturn = 0;
      try {
        fReturn = (float)(diagonal * Math.Sin(0.785398163397448279988));
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
      }
      return fReturn;
    }

    /// <summary>
    /// Draws the legend box, then one row per legend: a colour swatch, the legend text and, when
    /// HasLegendsTextValue is set, a value column. m_arrColors and the legend lists must hold at
    /// least m_sLegendCount entries, or indexing throws and the method returns false.
    /// </summary>
    protected override bool DrawVerticalLegends() {
      Pen boxPen = null;
      SolidBrush backBrush = null;
      SolidBrush legendTextBrush = null;

      try {
        backBrush = new SolidBrush(BackgroundColor);
        boxPen = new Pen(new SolidBrush(Color.Black));
        legendTextBrush = new SolidBrush(m_LegendColor);

        // The rectangle outline is drawn before the background fill, and both use the same
        // rectangle.
        m_obGraphics.DrawRectangle(boxPen, m_LegendRectangle);
        m_obGraphics.FillRectangle(backBrush, m_LegendRectangle);

        PointF ptLegend = new PointF();
        PointF ptValue = new PointF();
        int ptLegend_X = m_LegendRectangle.X + 2;
        ptLegend.X = ptLegend_X + m_sLegendWidth + m_sLegendTextSpacing;
        // The value column starts after the swatch, two text spacings and the widest legend text,
        // so all values line up in one column.
        ptValue.X = ptLegend_X + m_sLegendWidth + m_sLegendTextSpacing + m_sLegendTextSpacing
                    + m_fMaxLegendTextWidth;

        int ptLegend_Y = m_LegendRectangle.Y + 2;


        int drawY = 0;
        for(short scounter = 0; scounter < m_sLegendCount; scounter++) {
          // Rows are spaced by legend height plus vertical spacing. With Y 10, height 12 and
          // spacing 4, rows start at 12, 28 and 44.
          drawY = ptLegend_Y + (scounter * (m_sLegendHeight + m_sVertcalLegendSpacing));
          ptLegend.Y = ptLegend_Y + (scounter * (m_sLegendHeight + m_sVertcalLegendSpacing));
          ptValue.Y = ptLegend_Y + (scounter * (m_sLegendHeight + m_sVertcalLegendSpacing));

          DrawBar(m_obGraphics,
                  ptLegend_X, drawY,
                  m_sLegendWidth,
                  m_sLegendHeight,
                  0,
                  (Color)m_arrColors[scounter]);
          m_obGraphics.DrawString(m_LegendsList[(int)scounter], m_LegendFont, legendTextBrush, ptLegend);

          if(HasLegendsTextValue) {
            m_obGraphics.DrawString(m_LegendsTextValueList[(int)scounter],
                                    m_LegendFont,
                                    legendTextBrush,
                                    ptValue);
          }
        }
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
        return false;
      }
      finally {
        if(boxPen != null) {
          boxPen.Dispose();
        }
        if(backBrush != null) {
          backBrush.Dispose();
        }
        if(legendTextBrush != null) {
          legendTextBrush.Dispose();
        }
      }
      return true;
    }

    /// <summary>
    /// Lays the legends out in one row inside the legend rectangle. Unlike the vertical layout, the
    /// first swatch starts at the rectangle's left edge with no 2-pixel inset.
    /// </summary>
    protected override bool DrawHorizontalLegends() {
      Pen boxPen = null;
      SolidBrush backBrush = null;
      SolidBrush legendTextBrush = null;

      try {
        backBrush = new SolidBrush(BackgroundColor);
        boxPen = new Pen(new SolidBrush(Color.Black));
        legendTextBrush = new SolidBrush(m_LegendColor);

        m_obGraphics.DrawRectangle(boxPen, m_LegendRectangle);
        m_obGraphics.FillRectangle(backBrush, m_LegendRectangle);

        PointF ptLegend = new PointF();
        int ptLegend_X = m_LegendRectangle.X;
        ptLegend.X = m_LegendRectangle.X;
        int ptLegend_Y = m_LegendRectangle.Y + 2;

        for(short counter = 0; counter < m_sLegendCount; counter++) {
          // Each item after the first moves right by the previous item's measured text width plus
          // spacing, then swatch width plus spacing. With text width 40, swatch 10 and spacing 5,
          // item 2 starts 60 pixels after item 1.
          if(counter > 0) {
            ptLegend_X += (int)(float)m_arrLegendTextWidth[counter - 1] + m_sLegendTextSpacing;
            ptLegend_X += (m_sLegendWidth + m_sLegendTextSpacing);
          }
          ptLegend.Y = ptLegend_Y;
          ptLegend.X = ptLegend_X;
          DrawBar(m_obGraphics,
                  ptLegend_X,
                  ptLegend_Y,
                  m_sLegendWidth,
                  m_sLegendHeight,
                  0,
                  (Color)m_arrColors[counter]);
          // The text starts one spacing after the swatch's right edge.
          ptLegend.X += m_sLegendTextSpacing + m_sLegendWidth;
          m_obGraphics.DrawString(m_LegendsList[(int)counter], m_LegendFont, legendTextBrush, ptLegend);
        }
      }
      catch(Exception ex) {
        Trace.WriteLine(ex.Message);
        return false;
      }
      finally {
        if(boxPen != null) {
          boxPen.Dispose();
        }
        if(backBrush != null) {
          backBrush.Dispose();
        }
        if(legendTextBrush != null) {
          legendTextBrush.Dispose();
        }
      }
      return true;
    }

    #endregion

    #endregion

    #endregion
  }
}
