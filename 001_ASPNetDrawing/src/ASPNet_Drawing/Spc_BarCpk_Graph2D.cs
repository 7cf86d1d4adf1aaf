/*
 * Draws a 2D bar chart as filled, outlined polygons on the graphics surface that the base graph
 * class supplies, after loading colors and a line width from stored settings. LoadAndSetGraph
 * overwrites the constructor defaults, and DrawData then uses the bar color and line width
 * together with the axis origin, scales and data islands that the base class holds. Drawing reads
 * island 0 for the bar heights and uses island 1 only for its count, which sizes the bars.
 */
using System;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Web.UI.WebControls;

namespace ASPNet_Drawing
{
	/// <summary>
	/// Summary description for Spc_BarCpk_Graph2D
	/// </summary>
	public class Spc_BarCpk_Graph2D:Spc_BarCpk_Graph {

        /// <summary>
        /// Color read from the upper and lower limit setting; DrawData does not use it.
        /// </summary>
        protected System.Drawing.Color m_Spc_GXNL_UCL_LCL_Color;				
        protected System.Drawing.Color m_Spc_GXNL_CL_Color;					
        protected System.Drawing.Color m_Spc_GXNL_Curve_Color;				
        /// <summary>
        /// Fill color for every bar. LoadAndSetGraph loads it from the Bar color setting.
        /// </summary>
        protected System.Drawing.Color m_Spc_GXNL_GXNL_Color;					
        /// <summary>
        /// Pen width for each bar outline. It keeps its earlier value when the stored setting is
        /// not an integer.
        /// </summary>
        protected int m_Spc_GXNL_LineWidth;										
        protected int m_Spc_GXNL_ParamDigits;

  #region property 

			public System.Drawing.Color Spc_GXNL_UCL_LCL_Color {
				get { return m_Spc_GXNL_UCL_LCL_Color; }
				set { m_Spc_GXNL_UCL_LCL_Color = value; }
			}

			public System.Drawing.Color Spc_GXNL_CL_Color {
				get { return m_Spc_GXNL_CL_Color; }
				set { m_Spc_GXNL_CL_Color = value; }
			}

			public System.Drawing.Color Spc_GXNL_Curve_Color {
				get { return m_Spc_GXNL_Curve_Color; }
				set { m_Spc_GXNL_Curve_Color = value; }
			}

			public System.Drawing.Color Spc_GXNL_GXNL_Color {
				get { return m_Spc_GXNL_GXNL_Color; }
				set { m_Spc_GXNL_GXNL_Color = value; }
			}

            public int Spc_GXNL_LineWidth {
				get { return m_Spc_GXNL_LineWidth; }
				set { m_Spc_GXNL_LineWidth = value; }
			}

            public int Spc_GXNL_ParamDigits {
				get { return m_Spc_GXNL_ParamDigits; }
				set { m_Spc_GXNL_ParamDigits = value; }
			}
		#endregion
	/// <summary>
	/// Constructor
	/// </summary>
        public Spc_BarCpk_Graph2D() {

            m_Spc_GXNL_UCL_LCL_Color = Color.Blue;
            m_Spc_GXNL_CL_Color = Color.Blue;
            m_Spc_GXNL_Curve_Color = Color.Blue;
            m_Spc_GXNL_GXNL_Color = Color.Blue;

            m_Spc_GXNL_LineWidth = 2;
            m_Spc_GXNL_ParamDigits = 4;

            // The graph type and quadrant are set on base fields, which the base class presumably
            // uses to lay out the axes.
            m_GraphType =Type.LineGraph2D;
            m_QuadrantToShow=QuadrantType.Quad1;
        }
        #region protected functions
        protected override bool DrawData(){
            
            String title;
            int shape=0;
            float size=0;
            Color brushColor = Color.Blue;
            Pen pen = null;

            try
            {
                int n1 = 0;
                int n2 = 0;

                // Holds at most 12 islands. A larger island count indexes past the end, and the
                // catch below turns that into a false return.
                ArrayList[] island = new ArrayList[12];

                XmlNode node;
                GraphGroupDataObject gdo;
    			

                for (int k=0; k<m_iNumberOfDataIslands; k++) {

                    node = (XmlNode)m_obDataIslandNodes[k];
                    gdo = (GraphGroupDataObject)m_GroupTitleList[k];
                    title = gdo.Title;
                    shape= gdo.Shape;
                    size = gdo.Size;
                    island[k] = (ArrayList)m_obIslandList[k];
                    if (island[k] == null) {
                        Trace.WriteLine("There is no data list present in the array.");
                        return false;
                    }                

                    // Runs once for each island. Any failure stops the whole draw.
                    if(!GenerateColorsFromColorText()){
                    Trace.WriteLine("Failed to geenrate ColorsFromColorText");
                        return false;	
                    }                
                }

                // At least two islands are needed. If island 1 was never filled, the Count call
                // throws and the method returns false.
                n1 = island[0].Count;
                n2 = island[1].Count;

                PointF[] iNumberPoints = new PointF[n1];
                RectangleF dotRect = new RectangleF();
                dotRect.Height = (float)(m_iYAxisSpan * 0.02);
                dotRect.Width = (float)(m_iYAxisSpan * 0.02);
                SolidBrush dotBrush = new SolidBrush(Color.Red);

                // The bar width comes from island 1's count, not from the number of bars drawn
                // from island 0.
                if (! CalculateBarWidth(n2)) {
					Trace.WriteLine("Failed to calculate bar width");
					return false;  
				}            
                if (!CalculateBarHeightScale()) {
                    Trace.WriteLine("Failed to calculate the scale factor");
                    return false;
                }		

                PointF[] points= new PointF[4];
                int xWidth = 0;
                int xHeight = 0;
                for (int m=0; m<n1; m++) {
                    Brush brush=null;
                    GraphDataObject gdOb = (GraphDataObject)island[0][m];
                    // Every bar gets the same color, so the shape and size read from each group do
                    // not change how it looks.
                    brushColor = m_Spc_GXNL_GXNL_Color ;

                    // Null entries draw nothing, but they still take up their slot, because the X
                    // offset uses m.
                    if (gdOb !=null) {

                        // The height in pixels is the data value times the scale, truncated. For
                        // example, Y = 10 with a scale of 5 gives 50.
                        xHeight = (int)((gdOb.Y)*m_dBarHeightScale) ;
                        xWidth = (int)(m_dDrawBarWidth);

                        // The left edge is the axis origin plus the offset of the first bar from
                        // the minimum X, plus m equal-width slots, truncated to a whole pixel.
                        // With origin X 50, zero offset, slot width 20 and m = 2, it is 90.
                        points[0].X =(float) (int)((m_ChartAxis.Origin.X + (MinBarXValue - MinXValue) * m_fXScale + (double)(m*m_dEqualBarWidth)));
                        points[0].Y =(float) m_ChartAxis.Origin.Y;
                        points[1].X = points[0].X + xWidth;
                        points[1].Y = points[0].Y;
                        points[2].X = points[1].X;
                        // Screen Y grows downward, so subtracting the height makes the bar rise
                        // above the axis. With origin Y 300 and height 50, the corners are
                        // (90,300), (90+w,300), (90+w,250) and (90,250). A negative value draws
                        // the bar below the axis.
                        points[2].Y = points[1].Y - xHeight;
                        points[3].X = points[0].X;
                        points[3].Y = points[2].Y;

                        Rectangle rect = new Rectangle();

						rect.X = (int) points[0].X;
						rect.Y = (int) points[0].Y;
						rect.Width = (int) m_dEqualBarWidth;
						rect.Height =(int) xHeight ;

                        brush = new SolidBrush(brushColor);
                        m_obGraphics.FillPolygon(brush,points);

                        // The outline is drawn after the fill so that it stays visible on top of
                        // the bar edges.
                        Pen BlackPen = new Pen(Color.Black,(float) m_Spc_GXNL_LineWidth);
                        m_obGraphics.DrawPolygon(BlackPen,points);

                        brush.Dispose();
                        BlackPen.Dispose();
                    }
                }

                if(pen!=null)
					pen.Dispose();
			
				dotBrush.Dispose();
            }

            catch (Exception e){
                Trace.WriteLine(e.Message);
				return false;
            }
            return true;
        }
        #endregion
        #region public function
        public override bool LoadAndSetGraph(){

            Spc_GXNL_RW_Chart_Config RWtmpChartConf = new Spc_GXNL_RW_Chart_Config();
            // When the settings cannot be read, the method returns false and every field keeps its
            // current value.
            if(RWtmpChartConf.Read_GXNL_Setting("Spc_GXNL"))
            {
                // ColorTranslator.FromHtml accepts HTML color names or hex strings and throws on
                // text it cannot parse. That exception is not caught here.
                m_Spc_GXNL_UCL_LCL_Color = ColorTranslator.FromHtml(RWtmpChartConf.Spc_GXNL_UCL_LCL_Color);				
                m_Spc_GXNL_CL_Color = ColorTranslator.FromHtml(RWtmpChartConf.Spc_GXNL_CL_Color);					
                m_Spc_GXNL_Curve_Color = ColorTranslator.FromHtml(RWtmpChartConf.Spc_GXNL_Curve_Color);				
                m_Spc_GXNL_GXNL_Color = ColorTranslator.FromHtml(RWtmpChartConf.Spc_GXNL_Bar_Color);				
        
                // Each integer setting is applied only if it converts, so a bad value leaves the
                // earlier width or digit count in place.
                if(BaseCompareValidator.CanConvert(RWtmpChartConf.Spc_GXNL_LineWidth,ValidationDataType.Integer))
                {
                    m_Spc_GXNL_LineWidth = int.Parse(RWtmpChartConf.Spc_GXNL_LineWidth);				
                }
                if(BaseCompareValidator.CanConvert(RWtmpChartConf.Spc_GXNL_ParamDigits,ValidationDataType.Integer))
                {
                m_Spc_GXNL_ParamDigits = int.Parse(RWtmpChartConf.Spc_GXNL_ParamDigits);				
                }
                return true;
            }
            else
            {
                return false;
            }
        } 
		#endregion
	}
}
