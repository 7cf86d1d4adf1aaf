/*
 * Draws a single-series line chart with three horizontal control lines on the axes that
 * LineSpcGraph lays out. Only the first data island is plotted: each pair of neighboring points is
 * joined by a segment in that point's color, with red dots at both ends. Horizontal lines at the
 * ucl, cl and lcl values of the first title record then span from the first point to the last. All
 * pixel positions come from the origin, the scale fields and a blank offset derived from the Y
 * minimum.
 */
using System;
using System.Drawing;
using System.Diagnostics;

namespace ASPNet_Drawing
{
    public class LineSpcGraph2D : LineSpcGraph
    {
        /// <summary>
        /// This color is used for the control lines only when there are fewer than two points;
        /// otherwise the last segment's color takes over.
        /// </summary>
        protected Color m_LineColor;

        public LineSpcGraph2D()
        {
            m_LineColor = Color.Blue;
            m_GraphType = Graph.Type.LineGraph2D;
            m_QuadrantToShow = QuadrantType.Quad1;
        }

        public Color LineColor
        {
            get
            {
                return m_LineColor;
            }
            set
            {
                m_LineColor = value;
            }
        }

        /// <summary>
        /// Fails when the first island is empty or the color texts cannot be turned into colors;
        /// m_arrColors must hold at least as many entries as the first island has points, less one.
        /// </summary>
        protected override bool DrawData()
        {
            try
            {
                System.Collections.ArrayList alObjData = (System.Collections.ArrayList)m_obIslandList[0];

                if (alObjData == null || alObjData.Count == 0)
                {
                    Trace.WriteLine("There is no data list present in the array.");
                    return false;
                }

                if (!GenerateColorsFromColorText())
                {
                    Trace.WriteLine("Failed to geenrate ColorsFromColorText");
                    return false;
                }

                int iCount = alObjData.Count;
                PointF ptStart = new PointF();
                PointF ptEnd = new PointF();
                RectangleF rect = new RectangleF();
                // The markers are 4% of the Y axis length on each side and are drawn starting 2
                // pixels up and left of each point.
                rect.Height = (float)(m_iYAxisSpan * 0.04);
                rect.Width = (float)(m_iYAxisSpan * 0.04);
                // This repeats the blank from CalculateAxis. If MaxYValue−MinYValue is the same
                // range that m_fYScale was built from, blank equals m_iMinYVal × m_fYScale, so a
                // value equal to the minimum lands on the origin.
                double gap = (double)m_iMinYVal / (MaxYValue - MinYValue);
                int blank = (int)(m_iYAxisSpan * gap);
                Pen obPen = new Pen(new SolidBrush(m_LineColor));
                SolidBrush obBrush = new SolidBrush(Color.Red);

                // Stops one short of the end because each pass draws point j to point j+1; inner
                // points get their dot twice, and a single point draws no segment.
                for (int j = 0; j < iCount - 1; j++)
                {
                    Color c = (Color)m_arrColors[j];
                    // The pen from the previous pass is disposed before the next color's pen
                    // replaces it.
                    if (obPen != null) obPen.Dispose();
                    obPen = new Pen(new SolidBrush(c));
                    GraphDataObject objData = (GraphDataObject)alObjData[j];
                    GraphDataObject objDataNext = (GraphDataObject)alObjData[j + 1];
                    if (objData != null && objDataNext != null)
                    {
                        // X is shifted back by half a tick spacing. For example, with spacing 1
                        // and scale 20, point X = 3 sits 50 pixels right of the origin.
                        ptStart.X = m_ChartAxis.Origin.X + (float)((objData.X - XTickSpacing / 2) * m_fXScale);
                        ptStart.Y = m_ChartAxis.Origin.Y - (float)(objData.Y * m_fYScale) + blank;
                        ptEnd.X = m_ChartAxis.Origin.X + (float)((objDataNext.X - XTickSpacing / 2) * m_fXScale);
                        ptEnd.Y = m_ChartAxis.Origin.Y - (float)(objDataNext.Y * m_fYScale) + blank;
                        m_obGraphics.DrawLine(obPen, ptStart, ptEnd);

                        rect.X = ptStart.X - 2;
                        rect.Y = ptStart.Y - 2;
                        m_obGraphics.FillEllipse(obBrush, rect);

                        rect.X = ptEnd.X - 2;
                        rect.Y = ptEnd.Y - 2;
                        m_obGraphics.FillEllipse(obBrush, rect);
                    }
                }
                GraphDataObject objData4 = (GraphDataObject)alObjData[0];
                objData4 = (GraphDataObject)alObjData[0];
                // The control lines run between the shifted X of the first and last points; with a
                // single point they have zero length.
                float x_start = (float)(objData4.X - XTickSpacing / 2);
                objData4 = (GraphDataObject)alObjData[alObjData.Count - 1];
                float x_end = (float)(objData4.X - XTickSpacing / 2);


                // The limits come only from the first island's title record.
                GraphGroupDataObject objGroupDataObject = (GraphGroupDataObject)m_GroupTitleList[0];
                float m_Ucl = objGroupDataObject.Ucl;
                float m_Cl = objGroupDataObject.Cl;
                float m_Lcl = objGroupDataObject.Lcl;

                PointF P1 = new PointF();
                PointF P2 = new PointF();
                PointF P3 = new PointF();
                PointF P4 = new PointF();
                PointF P5 = new PointF();
                PointF P6 = new PointF();
                P1.X = m_ChartAxis.Origin.X + (float)((x_start) * m_fXScale);
                P1.Y = m_ChartAxis.Origin.Y - (float)(m_Ucl * m_fYScale) + blank;
                P2.X = m_ChartAxis.Origin.X + (float)((x_end) * m_fXScale);
                P2.Y = m_ChartAxis.Origin.Y - (float)(m_Ucl * m_fYScale) + blank;
                P3.X = m_ChartAxis.Origin.X + (float)((x_start) * m_fXScale);
                P3.Y = m_ChartAxis.Origin.Y - (float)(m_Cl * m_fYScale) + blank;
                P4.X = m_ChartAxis.Origin.X + (float)((x_end) * m_fXScale);
                P4.Y = m_ChartAxis.Origin.Y - (float)(m_Cl * m_fYScale) + blank;
                P5.X = m_ChartAxis.Origin.X + (float)((x_start) * m_fXScale);
                P5.Y = m_ChartAxis.Origin.Y - (float)(m_Lcl * m_fYScale) + blank;
                P6.X = m_ChartAxis.Origin.X + (float)((x_end) * m_fXScale);
                P6.Y = m_ChartAxis.Origin.Y - (float)(m_Lcl * m_fYScale) + blank;

                // All three lines use the pen left over from the loop, which is the last segment's
                // color.
                m_obGraphics.DrawLine(obPen, P1, P2);
                m_obGraphics.DrawLine(obPen, P3, P4);
                m_obGraphics.DrawLine(obPen, P5, P6);
                if (obPen != null)
                    obPen.Dispose();
                obBrush.Dispose();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return false;
            }
            return true;
        }
    }
}
