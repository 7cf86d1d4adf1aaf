using System;
using System.Diagnostics;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ASPNet_Drawing
{
    /// <summary>
    /// Draws each value as a column of equal blocks, each worth BlockUnit. Only the
    /// horizontal-alignment path splits values into blocks. The vertical path draws one DrawBar per
    /// value.
    /// </summary>
    public class BlocksChart2D : BarGraph2D
    {
        protected bool m_bDrawBlockOutline;
        protected float m_fBlockUnit;
        /// <summary>
        /// The gap is added once per block step, both when drawing and when placing the grid, so
        /// grid lines and block edges share the same pitch.
        /// </summary>
        protected short m_sBlocksBuffer; // amount of space to leave between ypur bars.
        protected int m_iMaxBlocks;

        // Constructor
        public BlocksChart2D()
            : base()
        {
            m_GraphType = Type.BlocksGraph2D;

            m_bDrawBlockOutline = true; // default to drawing block outline.

            // BlockUnit divides every value to get a block count. The grid and labels in
            // DrawAxisForHorizontalAlignment are only drawn while it is above zero.
            m_fBlockUnit = 100; // default to 100 units per block;

            m_sBlocksBuffer = 2; // default to 2 pixel buffer to leave between blocks.

            // Stays 0 until CalculateBarHeightScale runs with horizontal alignment, and the grid
            // loop in DrawAxisForHorizontalAlignment runs up to this count.
            m_iMaxBlocks = 0;

        }// end of constructor

        // Accessors / Getters / Setters
        public float BlockUnit
        {
            get { return m_fBlockUnit; }
            set { m_fBlockUnit = value; }
        }

        public short BlocksBuffer
        {
            get { return m_sBlocksBuffer; }
            set { m_sBlocksBuffer = value; }
        }

        public bool DrawBlockOutline
        {
            get { return m_bDrawBlockOutline; }
            set { m_bDrawBlockOutline = value; }
        }

        // Behaviours
        protected override bool CalculateBarHeightScale()
        {
            float tempF = 0.0f;

            // scale adjusted based on alignment.
            if (GraphAlignment == Alignment.Vertical)
            {
                // for vertical alignment we use the x axix length as length for the entire spectrum of units.
                // so that we fit the bar's length on the x axis!
                m_dBarHeightScale = (double)m_iXAxisSpan / (double)(MaxYValue - MinYValue);
            }
            else // horizontal alignment to the y axis
            {
                // Number of blocks needed for the largest value, rounded up: 450 / 100 = 4.5 gives
                // 5.
                tempF = MaxYValue / BlockUnit;
                m_iMaxBlocks = (int)tempF;

                // The cast truncates, so any remainder adds one more block. An exact multiple such
                // as 400 / 100 stays at 4.
                if (m_iMaxBlocks < tempF)
                    m_iMaxBlocks++;

                // for horizontal alignment we use the entire length of the y axis as the length for the spectrum of units. 
                m_dBarHeightScale = (double)(m_iYAxisSpan - (tempF - 1) * BlocksBuffer) / (double)(MaxYValue - MinYValue);
            } // end else of if..

            return true;
        } // end of CalculateBarHeightScale()

        /// <summary>
        /// One bar per point of the first island, drawn along X from the origin. Bars are stacked
        /// upward one slot width apart.
        /// </summary>
        protected override bool DrawDataForVerticalAlignment()
        {
            try
            {
                // Only island 0 is drawn. ProcessChartData refuses documents without islands; any
                // other failure here is caught and reported as false.
                ArrayList myList = (ArrayList)m_obIslandList[0];

                if (myList == null || myList.Count == 0)
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return false;
                }

                // Colors are looked up by point position, so m_arrColors needs at least dataCount
                // entries. ProcessChartData appends island 0's colors first, so indices
                // 0..dataCount-1 belong to this island.
                int dataCount = myList.Count;

                // calculate the bar's width for displaying this number of bars.
                if (!CalculateBarWidth(dataCount))
                {
                    Trace.WriteLine("Failed to calculate bar width");
                    return false;
                }


                // calculate the scale factor for the graph.
                if (!CalculateBarHeightScale())
                {
                    Trace.WriteLine("Failed to calculate the scale factor");
                    return false;
                }

                // we now have the scale factor and the number of bars. Hence calculate the colors to be used for the bars.
                if (!GenerateColorsFromColorText())
                {
                    Trace.WriteLine("Failed to geenrate random color");
                    return false;
                }

                PointF myBarStart = new PointF();

                // initlialize bar's starting point.
                // x will be the same for all values.
                myBarStart.X = m_ChartAxis.Origin.X;
                // we use y as a counter to increment in order to add the next bar.
                myBarStart.Y = m_ChartAxis.Origin.Y;

                // now a for...next loop to run over all the values in our list and then draw the graph accordingly.
                // save the color in our array of colors.
                double currBWidth = 0;
                double currBHeight = 0;

                float factor = 0.0f;
                float Yfactor = 0.0f;
                int integer = 0;

                // Difference between the slot width and the drawn width. Adding it to Y pushes the
                // bar down inside its slot, e.g. slot 30 and bar 20 leave a 10 px gap above each
                // bar.
                double addFactor = this.m_dEqualBarWidth - this.m_dDrawBarWidth;
                for (int currData = 0; currData < dataCount; currData++)
                {
                    Color myColor = (Color)m_arrColors[currData];
                    SolidBrush myBrush = new SolidBrush(myColor);

                    GraphDataObject tempObj = (GraphDataObject)myList[currData];
                    if (tempObj != null)
                    {
                        factor = (float)(tempObj.Y / BlockUnit);
                        integer = (int)System.Math.Round(factor);
                        Yfactor = factor - integer;

                        // update the y-axis point, we use x- axis as the base line for drawing every bar.
                        myBarStart.Y = (float)(m_ChartAxis.Origin.Y - (currData + 1) * m_dEqualBarWidth + addFactor);

                        currBWidth = this.m_dDrawBarWidth; // keep the current width fixed.
                        currBHeight = tempObj.Y * m_dBarHeightScale; // the height = y-value * scale-factor.

                        this.DrawBar(m_obGraphics, (int)myBarStart.X, (int)myBarStart.Y, (float)currBHeight, (float)currBWidth, 0.0, myColor);


                    }

                    myBrush.Dispose();

                }// end of for ahh..!

            }
            catch (Exception exp)
            {
                System.Diagnostics.Trace.WriteLine(exp.Message);
                return false;
            }

            return true;
        }// end of DrawDataForVerticalAlignment()

        /// <summary>
        /// Draws each value as loopCnt whole blocks plus one partial block for the remainder,
        /// stacked upward from the origin in column currData.
        /// </summary>
        protected override bool DrawDataForHorizontalAlignment()
        {
            // pen to draw the outline border for the blocks.
            Pen myPen = null;

            try
            {

                ArrayList myList = (ArrayList)m_obIslandList[0];

                if (myList == null || myList.Count == 0)
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return false;
                }

                int dataCount = myList.Count;

                // calculate the bar's width for displaying this number of bars.
                if (!CalculateBarWidth(dataCount))
                {
                    Trace.WriteLine("Failed to calculate bar width");
                    return false;
                }

                // calculate the scale factor for the graph.
                if (!CalculateBarHeightScale())
                {
                    Trace.WriteLine("Failed to calculate the scale factor");
                    return false;
                }

                // we now have the scale factor and the number of bars. Hence calculate the colors to be used for the bars.
                if (!GenerateColorsFromColorText())
                {
                    Trace.WriteLine("Failed to geenrate random color");
                    return false;
                }

                // initialize pen if required.
                if (DrawBlockOutline)
                    myPen = new Pen(new SolidBrush(Color.Black));

                PointF[] myRect = new PointF[4];
                // will be used for gradient color's rectangle.
                // we will fill it with either the gradient color or a solid color eventually.
                Rectangle myBarRect = new Rectangle();

                // now a for...next loop to run over all the values in our list and then draw the graph accordingly.

                // locals..
                float tempF = 0.0f;
                float Yfactor = 0.0f;
                int loopCnt = 0;
                int myY = 0;
                int factor = 0;
                int mdBlockWidth = 0;
                int blockCount = 0;

                // we will get a color from our color mix.

                for (int currData = 0; currData < dataCount; currData++)
                {
                    Color myColor = (Color)m_arrColors[currData];
                    // local to this for loop
                    Brush blockBrush = null;

                    GraphDataObject tempObj = (GraphDataObject)myList[currData];
                    if (tempObj != null)
                    {
                        // Whole blocks and the fractional rest: 250 / 100 gives loopCnt 2 and
                        // Yfactor 0.5.
                        tempF = (float)(tempObj.Y / BlockUnit);
                        loopCnt = (int)tempF;
                        Yfactor = tempF - loopCnt;

                        // Block height in whole pixels: 100 * 0.673 truncates to 67. The grid in
                        // DrawAxisForHorizontalAlignment uses the same truncation.
                        mdBlockWidth = (int)(BlockUnit * m_dBarHeightScale);
                        factor = (int)m_dDrawBarWidth;

                        // Columns start one slot width apart from Origin.X, snapped to a whole
                        // pixel.
                        myRect[0].X = (float)((int)((float)m_ChartAxis.Origin.X + currData * m_dEqualBarWidth));
                        for (blockCount = 0; blockCount < loopCnt; blockCount++)
                        {
                            myY = mdBlockWidth;
                            // With 67 px blocks and a 2 px buffer, block k's lower edge sits 0,
                            // 69, 138 ... pixels above the origin.
                            myRect[0].Y = m_ChartAxis.Origin.Y - blockCount * (myY + BlocksBuffer);

                            // Corners run lower-left, lower-right, upper-right, upper-left. Y
                            // grows downward, so the top edge is the bottom minus the height.
                            myRect[1].X = myRect[0].X + factor;
                            myRect[1].Y = myRect[0].Y;

                            myRect[2].X = myRect[1].X;
                            myRect[2].Y = myRect[1].Y - myY;

                            myRect[3].X = myRect[0].X;
                            myRect[3].Y = myRect[2].Y;

                            myBarRect.X = (int)myRect[0].X;
                            myBarRect.Y = (int)myRect[0].Y;
                            // The gradient rectangle spans the full slot width, while the polygon
                            // uses the drawn width in factor.
                            myBarRect.Width = (int)m_dEqualBarWidth;
                            myBarRect.Height = myY;

                            // A new brush per block, disposed at the end of the same iteration.
                            if (this.UseGradientColors)
                                blockBrush = GetLinearGradientBrush(myBarRect, myColor, 130, LinearGradientMode.Horizontal);
                            else
                                blockBrush = new SolidBrush(myColor);

                            m_obGraphics.FillPolygon(blockBrush, myRect);

                            if (DrawBlockOutline)
                                m_obGraphics.DrawPolygon(myPen, myRect);

                            blockBrush.Dispose();
                        }
                        // Height of the partial block: 100 * 0.5 * 0.673 truncates to 33 px. It is
                        // 0 when the value is an exact multiple of BlockUnit.
                        myY = (int)(BlockUnit * Yfactor * m_dBarHeightScale);
                        myRect[0].Y = (float)(m_ChartAxis.Origin.Y);
                        // After the loop blockCount equals loopCnt, so the partial block sits
                        // directly on the last whole block. With no whole blocks it starts at the
                        // origin.
                        if (blockCount > 0)
                            myRect[0].Y = m_ChartAxis.Origin.Y - blockCount * (mdBlockWidth + BlocksBuffer);

                        myRect[1].X = myRect[0].X + factor;
                        myRect[1].Y = myRect[0].Y;

                        myRect[2].X = myRect[1].X;
                        myRect[2].Y = myRect[1].Y - myY;

                        myRect[3].X = myRect[0].X;
                        myRect[3].Y = myRect[2].Y;



                        myBarRect.X = (int)myRect[0].X;
                        myBarRect.Y = (int)myRect[0].Y;
                        myBarRect.Width = (int)m_dEqualBarWidth;
                        myBarRect.Height = myY;

                        // A zero-height remainder is filled with a plain brush instead of a
                        // gradient.
                        if (this.UseGradientColors && myY > 0)
                            blockBrush = GetLinearGradientBrush(myBarRect, myColor, 130, LinearGradientMode.Horizontal);
                        else
                            blockBrush = new SolidBrush(myColor);


                        m_obGraphics.FillPolygon(blockBrush, myRect);

                        if (DrawBlockOutline)
                            m_obGraphics.DrawPolygon(myPen, myRect);

                        // m_LegendsList is filled from island 0 only, so index currData matches
                        // this point's legend.
                        if (this.HasTickers)
                            DrawChartTicker(this.m_obGraphics, myRect[0].X, m_ChartAxis.Origin.Y, factor, myY, 3
                                , m_LegendsList[currData], m_TickerTextDirection, GraphAlignment, m_TickColor);

                        blockBrush.Dispose();
                    }// end of if..

                }// end of for ahh..!

            }
            catch (Exception exp)
            {
                Trace.WriteLine(exp.Message);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns inside the try.
                if (myPen != null)
                    myPen.Dispose();
            }

            return true;
        }// end of DrawDataForHorizontalAlignment()

        /// <summary>
        /// Draws no axis labels; the block values are written beside the grid in
        /// DrawAxisForHorizontalAlignment.
        /// </summary>
        protected override bool DrawAxisLabels()
        {
            return true;
        }

        /// <summary>
        /// One grid line and one value label per block boundary, then the two axis lines in black.
        /// </summary>
        protected override bool DrawAxisForHorizontalAlignment()
        {
            Pen myPen = null;
            Pen gridPen = null; // just to display the y-axix grid lines.

            try
            {
                SizeF drawSize;

                // The grid below needs m_iMaxBlocks and m_dBarHeightScale, so they are computed
                // here as well as in the data drawing.
                CalculateBarHeightScale();

                if (this.BlockUnit > 0)
                {
                    string tempS = "";

                    PointF tempPoint1 = new PointF();
                    PointF tempPoint2 = new PointF();

                    gridPen = new Pen(this.m_GridColor);

                    // Same truncated block height as the drawing, so lines fall on block edges.
                    int tempF = (int)(this.BlockUnit * this.m_dBarHeightScale);
                    // Inclusive bound draws m_iMaxBlocks + 1 lines, including the baseline: 5
                    // blocks give lines for 0, 100 ... 500.
                    for (int i = 0; i <= m_iMaxBlocks; i++)
                    {
                        tempPoint1.X = m_ChartAxis.X1.X;
                        tempPoint1.Y = m_ChartAxis.X1.Y - i * (tempF + this.BlocksBuffer);
                        // The rounded-up top block can reach past the Y axis; such lines are held
                        // at the axis top.
                        if (tempPoint1.Y < m_ChartAxis.Y1.Y)
                            tempPoint1.Y = m_ChartAxis.Y1.Y;

                        tempPoint2.X = tempPoint1.X + m_iXAxisSpan; // to the right side the axis
                        tempPoint2.Y = tempPoint1.Y;

                        if (this.HasGridLines)
                            m_obGraphics.DrawLine(gridPen, tempPoint1, tempPoint2);

                        // Labels count up from the axis minimum in steps of BlockUnit.
                        tempS = (m_iMinYVal + i * BlockUnit).ToString();
                        drawSize = m_obGraphics.MeasureString(tempS, m_YTickFont);
                        // Right-aligns the label 2 px left of the axis start.
                        tempPoint1.X = tempPoint1.X - (drawSize.Width + 2);

                        m_obGraphics.DrawString(tempS, m_YTickFont, new SolidBrush(this.m_TitleColor), tempPoint1);
                    }
                }

                myPen = new Pen(new SolidBrush(Color.Black));
                m_obGraphics.DrawLine(myPen, m_ChartAxis.X1, m_ChartAxis.X2);
                m_obGraphics.DrawLine(myPen, m_ChartAxis.Y2, m_ChartAxis.Y1);

            }
            catch (Exception exp)
            {
                Trace.WriteLine(exp.Message);
                return false;
            }
            finally
            {
                if (myPen != null)
                    myPen.Dispose();
                if (gridPen != null)
                    gridPen.Dispose();
            }

            return true;
        }	// end of DrawAxisForHorizontalAlignment();

    } //  end of clas BlocksChart2D
}
