using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web.UI.WebControls;
using System.Drawing.Text;
using System.Configuration;

namespace ASPNet_Drawing
{
	/// <summary>
	/// Draws a two dimensional bar graph.
	/// </summary>
	public class Spc_BarBase_Graph2D : Spc_BarBase_Graph
	{
		//Member variables	
		/// <summary>
		/// The base color for the data line
		/// </summary>
		protected System.Drawing.Color m_Spc_PL_DataLine_Color;
		/// <summary>
		/// The pen data line width
		/// </summary>
		protected int m_Spc_PL_LineWidth;
		/// <summary>
		/// The trend line Color
		/// </summary>
		protected System.Drawing.Color m_Spc_PL_TrendLine_Color;
		/// <summary>
		/// Thw Trend line size
		/// </summary>
		protected int m_Spc_PL_TrendLine_Size;
		/// <summary>
		/// The content font Color
		/// </summary>
		protected System.Drawing.Color m_Spc_PL_ContentFontColor;
		/// <summary>
		/// The base content font size
		/// </summary>
		protected int m_Spc_PL_ContentFontSize;
		/// <summary>
		/// The TickMark Color
		/// </summary>
		protected System.Drawing.Color m_Spc_PL_LineDot_Color;
		/// <summary>
		/// The TickMark shape
		/// </summary>
		protected int m_Spc_PL_LineDot_shape;
		/// <summary>
		/// The size of the Tick Mark
		/// </summary>
		protected int m_Spc_PL_LineDot_Size;

		/// <summary>
		/// This is the default contructor for the class, it sets the default values of the various members
		/// </summary>
		public Spc_BarBase_Graph2D() : base()
		{
			// These defaults hold until LoadAndSetGraph runs. It always replaces the data line,
			// dot and trend line colours, but replaces a width, size or shape only when the config
			// text parses as an integer.
			m_Spc_PL_DataLine_Color = System.Drawing.Color.DarkBlue;
			m_Spc_PL_LineWidth = 2;

			m_Spc_PL_TrendLine_Color = Color.DarkBlue;
			m_Spc_PL_TrendLine_Size = 2;

			m_Spc_PL_ContentFontColor = Color.DarkBlue;
			m_Spc_PL_ContentFontSize = 12;

			m_Spc_PL_LineDot_Color = Color.DarkBlue;
			m_Spc_PL_LineDot_shape = 2;
			m_Spc_PL_LineDot_Size = 2;

			m_GraphType = Type.BarGraph2D;

			m_QuadrantToShow = QuadrantType.Quad1;

		}

		public System.Drawing.Color Spc_PL_DataLine_Color
		{
			get
			{	
				return m_Spc_PL_DataLine_Color;
			}
			set
			{	
				m_Spc_PL_DataLine_Color = value;
			}
		}

		public int Spc_PL_LineWidth
		{
			get
			{	
				return m_Spc_PL_LineWidth;
			}
			set
			{	
				m_Spc_PL_LineWidth  = value;
			}
		}

		public System.Drawing.Color Spc_PL_TrendLine_Color
		{
			get
			{	
				return m_Spc_PL_TrendLine_Color;
			}
			set
			{	
				m_Spc_PL_TrendLine_Color = value;
			}
		}

		public int Spc_PL_TrendLine_Size
		{
			get
			{	
				return m_Spc_PL_TrendLine_Size;
			}
			set
			{	
				m_Spc_PL_TrendLine_Size  = value;
			}
		}

		public System.Drawing.Color Spc_PL_ContentFontColor
		{
			get
			{	
				return m_Spc_PL_ContentFontColor;
			}
			set
			{	
				m_Spc_PL_ContentFontColor = value;
			}
		}

		public int Spc_PL_ContentFontSize
		{
			get
			{	
				return m_Spc_PL_ContentFontSize;
			}
			set
			{	
				m_Spc_PL_ContentFontSize  = value;
			}
		}

		public System.Drawing.Color Spc_PL_LineDot_Color
		{
			get
			{	
				return m_Spc_PL_LineDot_Color;
			}
			set
			{	
				m_Spc_PL_LineDot_Color = value;
			}
		}

		public int Spc_PL_LineDot_shape
		{
			get
			{	
				return m_Spc_PL_LineDot_shape;
			}
			set
			{	
				m_Spc_PL_LineDot_shape = value;
			}
		}

		public int Spc_PL_LineDot_Size
		{
			get
			{	
				return m_Spc_PL_LineDot_Size;
			}
			set
			{	
				m_Spc_PL_LineDot_Size = value;
			}
		}
		
		/// <summary>
		/// This function draws the datum represented by the graph.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawData()
		{
			// The direction must be settled before either branch, because every DrawChartTicker
			// call reads m_TickerTextDirection.
			bool bRes = false;
			//Calculate the ticker text direction
			CalculateTickerTextDirection();

			// Vertical alignment draws bars lying sideways from the Y axis. Any other alignment
			// draws upright bars standing on the X axis.
			if( GraphAlignment == Alignment.Vertical )
			{
				bRes = DrawDataForVerticalAlignment();
			}
			else
			{
				bRes = DrawDataForHorizontalAlignment();
			}

			return bRes;
		}

		/// <summary>
		/// This function draws the data for vertical alignment graphs.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawDataForVerticalAlignment()
		{
			// Only the first data island is drawn. An empty m_obIslandList makes this index throw,
			// and the catch turns that into false like the other failures.
			try
			{
				//Obtain the first list in the Island list
				ArrayList oList = (ArrayList)m_obIslandList[0];

				//Check whether the List is there of not
				if (oList == null || oList.Count == 0)
				{
					System.Diagnostics.Trace.WriteLine("There is no data list present in the array.");
					return false;
				}

				// Bar width, scale and colours must all succeed before anything is drawn.
				// m_arrColors needs at least one entry per data item, or the cast in the loop
				// throws after earlier bars are already on the canvas.
				int iListCount = oList.Count;

				//Calculate the initial bar width according to the data
				if (!CalculateBarWidth(iListCount))
				{
					System.Diagnostics.Trace.WriteLine("Failed to calculate bar width");
					return false;
				}

				//Calculate the scale factor between the bar height and the data
				if (!CalculateBarHeightScale())
				{
					System.Diagnostics.Trace.WriteLine("Failed to calculate the scale factor");
					return false;
				}

				//Calculate the colors
				if (!GenerateColorsFromColorText())
				{
					System.Diagnostics.Trace.WriteLine("Failed to geenrate random color");
					return false;
				}

				//Initialize point for the top of the bar.
				PointF oBarTopPoint = new PointF ();
				//Set the point to Origin, y value will be incremented to draw bars in equal spaces.
				oBarTopPoint.X = (float)m_ChartAxis.Origin.X;
				oBarTopPoint.Y = (float)(m_ChartAxis.Origin.Y);

				double dBarHeight = 0F;
				double dBarWidth = 0F;
				// The margin is the unused part of each slot. With a slot of 50 and a drawn width
				// of 40 it is 10.
				double dBarMargin = m_dEqualBarWidth - m_dDrawBarWidth;
						

				for (int listIndex = 0 ; listIndex < iListCount; listIndex++)
				{
					System.Drawing.Color oBarColor = (System.Drawing.Color)m_arrColors[listIndex];
					SolidBrush oBarBrush = new SolidBrush(oBarColor);

					GraphDataObject oData = (GraphDataObject)oList[listIndex];

					// A null entry draws nothing but keeps its slot, so later bars do not shift.
					if (oData != null)
					{
						//Now Draw the bar horizontally
						oBarTopPoint.Y = (float)(m_ChartAxis.Origin.Y - (listIndex+1) * m_dEqualBarWidth + dBarMargin);
						// The names are swapped relative to the screen. dBarHeight holds the
						// thickness in Y, and dBarWidth holds the length along X (value times
						// scale).
						dBarHeight = m_dDrawBarWidth;  
						dBarWidth = oData.Y*m_dBarHeightScale;
						//draw the bar
						DrawBar(m_obGraphics, (int)oBarTopPoint.X, (int)oBarTopPoint.Y, (float)dBarWidth, (float)dBarHeight, 0, oBarColor);

						//Draw marker
						DrawChartTicker(m_obGraphics, oBarTopPoint.X, oBarTopPoint.Y, dBarWidth, dBarHeight, 3, (m_LegendsList != null) ? m_LegendsList[listIndex] : null, 
							m_TickerTextDirection, GraphAlignment, m_TickColor);
					}
					oBarBrush.Dispose();
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// This function draws the data for horizontal alignment graphs.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawDataForHorizontalAlignment()
		{
			try
			{
				//Obtain the first list in the Island list
				ArrayList oList = (ArrayList)m_obIslandList[0];

				//Check whether the List is there of not
				if (oList == null || oList.Count == 0)
				{
					System.Diagnostics.Trace.WriteLine("There is no data list present in the array.");
					return false;
				}

				int iListCount = oList.Count;

				//Calculate the initial bar width according to the data
				if (!CalculateBarWidth(iListCount))
				{
					System.Diagnostics.Trace.WriteLine("Failed to calculate bar width");
					return false;
				}

				//Calculate the scale factor between the bar height and the data
				if (!CalculateBarHeightScale())
				{
					System.Diagnostics.Trace.WriteLine("Failed to calculate the scale factor");
					return false;
				}

				//Calculate the colors
				if (!GenerateColorsFromColorText())
				{
					System.Diagnostics.Trace.WriteLine("Failed to geenrate random color");
					return false;
				}

				//Draw dawrn all the bar from the top left to right
				PointF[] ptBars ;
				int iBarHeight = 0; 
				int iBarWidth = 0; 

				Brush brushDraw = null ;
				System.Drawing.Color oBarColor;
				for (int listIndex = 0 ; listIndex < iListCount; listIndex++)
				{
					oBarColor = (System.Drawing.Color)m_arrColors[listIndex];

					GraphDataObject oData = (GraphDataObject)oList[listIndex];

					if (oData != null)
					{
						ptBars= new PointF[4];
						// Both sizes are truncated to whole pixels. With a scale of 10, Y = 12.37
						// gives a height of 123.
						iBarHeight = (int)(oData.Y*m_dBarHeightScale);
						iBarWidth = (int)(m_dDrawBarWidth);
						{
							// The points run bottom-left, bottom-right, top-right, top-left.
							// Screen Y grows downward, so subtracting the height moves the top up.
							// With Origin (50, 300), slot 40 and height 120, entry 2 gives
							// (130,300), (170,300), (170,180), (130,180).
							ptBars[0].X = (int)(m_ChartAxis.Origin.X + listIndex * m_dEqualBarWidth) ;
							ptBars[0].Y = m_ChartAxis.Origin.Y;
							ptBars[1].X = ptBars[0].X+iBarWidth;
							ptBars[1].Y = ptBars[0].Y;
							ptBars[2].X = ptBars[1].X;
							ptBars[2].Y = ptBars[1].Y-iBarHeight;
							ptBars[3].X = ptBars[0].X; 
							ptBars[3].Y = ptBars[2].Y;
						}

						//Now Draw the bar
						Rectangle oBarRect = new Rectangle();
						oBarRect.X = (int)ptBars[0].X;
						oBarRect.Y = (int)ptBars[0].Y;
						oBarRect.Height = (int)iBarHeight;
						// The gradient rectangle spans the full slot width, not only the drawn bar
						// width.
						oBarRect.Width = (int)m_dEqualBarWidth;
						if (UseGradientColors)
						{
							brushDraw = GetLinearGradientBrush(oBarRect, oBarColor, (short)130, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
						}
						else
						{
							brushDraw = new SolidBrush(oBarColor) ;
						}
						//Fill Polygon
						m_obGraphics.FillPolygon(brushDraw,ptBars);

						//Pen for the bar outline
						Pen pen1 = new Pen(m_Spc_PL_DataLine_Color, (float)m_Spc_PL_LineWidth);
						//Drw Polygon
						m_obGraphics.DrawPolygon(pen1,ptBars);

						//Draw marker
						if(m_LegendsList != null )
						{
							//Draw Content line   
							DrawChartTicker(m_obGraphics, ptBars[0].X, ptBars[0].Y, iBarWidth, iBarHeight, 3, m_LegendsList[listIndex], 
								m_TickerTextDirection, GraphAlignment, m_TickColor);
						}
						else
						{
							//Draw Content line   
							DrawChartTicker(m_obGraphics, ptBars[0].X, ptBars[0].Y, iBarWidth, iBarHeight, 3, null, 
								m_TickerTextDirection, GraphAlignment, m_TickColor);
						}
					}

				}

				//Dispose the brush
				brushDraw.Dispose();
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}


		/// <summary>
		/// Draw the axes for the graph.
		/// </summary>
		/// <returns></returns>
		protected override bool DrawAxisForVerticalAlignment()
		{
			// In vertical alignment values run along X. The value grid is therefore a set of
			// vertical lines, and the value labels sit below the X axis.
			Pen penAxis1 = null;
			Pen penAxis2 = null;

			try
			{
				//Draw the precision lines for Y axis
				if (m_iYTickSpacing > 0)
				{
					// Grid lines, dashes and labels are skipped when the spacing is zero or
					// negative. The primary axes below are still drawn.
					string sData = "";
					SizeF szLabel;
					PointF base1,base2;
					base1 = new PointF();
					base2 = new PointF(); 
					penAxis2 = new Pen(this.m_GridColor);

					
					//Get the total no of segments
					int iTotalSegments = (int)((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					//Calculate the XYRatio
					float fYRatio =  m_iXAxisSpan/(float)(m_iMaxYVal - m_iMinYVal);

					// Segments are truncated and the loop is inclusive, so both ends get a tick.
					// With min 0, max 100, spacing 20 and an X span of 400 there are 5 segments at
					// 4 pixels per unit. Lines fall at X1.X + 0, 80, ..., 400, labelled 0 to 100.
					for (int i = 0; i <= iTotalSegments; i++)
					{
						base1.X = m_ChartAxis.X1.X + (i*m_iYTickSpacing)*fYRatio;
						base2.X = base1.X;

						// Each grid line rises from the bottom at Y2.Y by the full Y span.
						base1.Y = m_ChartAxis.Y2.Y;
						base2.Y = base1.Y - m_iYAxisSpan;

						//draw the lines in the background
						if(m_bHasGridLines)
							m_obGraphics.DrawLine(penAxis2, base1, base2);

						//draw the small dashes
						base2.Y = base1.Y + 3;
						// The dash is drawn whether or not grid lines are on, and reaches 3 pixels
						// below the axis.
						m_obGraphics.DrawLine(penAxis2, base1, base2);

						//Retrieve the the y value at thi index
						sData = (m_iMinYVal + (i*m_iYTickSpacing)).ToString();
						
						//Using m_YTickFont get the length of the string
						szLabel = m_obGraphics.MeasureString(sData, m_YTickFont);

						//Obtain the starting point for the string.
						base1.X = base1.X - szLabel.Width/2;
						// The label starts 2 pixels below the end of the dash and is centred on
						// the tick by subtracting half its measured width.
						base1.Y = base1.Y + 3 + 2; 

						//Draw the tick label
						m_obGraphics.DrawString(sData, m_YTickFont, new SolidBrush(this.m_TitleColor), base1);
					}
					
				}

				//Draw the Primary axes through the middle.
				penAxis1 = new Pen(new SolidBrush(Color.Black));
				m_obGraphics.DrawLine(penAxis1, m_ChartAxis.X1, m_ChartAxis.X2);
				m_obGraphics.DrawLine(penAxis1, m_ChartAxis.Y2, m_ChartAxis.Y1);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if (penAxis1 != null)
				{
					//Dispose the pen 
					penAxis1.Dispose();
				}
			}

			return true;
		}


		/// <summary>
		/// This function sets each of the member variables for the control from values in the 
		/// XML Configuration file.
		/// </summary>
		/// <returns></returns>
		public override bool LoadAndSetGraph()
		{
			// Every setting follows one rule. A non-empty Spc_PL_ value wins, and an empty one
			// falls back to the general_ value. A value that fails the integer check leaves the
			// member unchanged. A non-empty Spc_PL_ value that is not an integer does not fall
			// back to general_.
			Spc_PL_RW_Chart_Config Spc_PL_config= new Spc_PL_RW_Chart_Config();

			// The method returns false, changing nothing, only when the "Spc_PL_BarBase" section
			// cannot be read. Colour strings are not checked first, so a malformed HTML colour
			// throws out of this method with the earlier settings already applied.
			if (Spc_PL_config.Read_PL_Setting("Spc_PL_BarBase"))//Read the graph config settings for "Spc_PL_BarBase"
			{
				//Set the Width of the Graph Control
				if (Spc_PL_config.Spc_PL_width == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_width, ValidationDataType.Integer))
					{
						this.Width = int.Parse(Spc_PL_config.general_width);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_width, ValidationDataType.Integer))
					{
						this.Width = int.Parse(Spc_PL_config.Spc_PL_width);
					}
				}


				//Set the Height of the Graph
				if (Spc_PL_config.Spc_PL_height == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_height, ValidationDataType.Integer))
					{
						this.Height = int.Parse(Spc_PL_config.general_height);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_height, ValidationDataType.Integer))
					{
						this.Height = int.Parse(Spc_PL_config.Spc_PL_height);
					}
				}
	
	
				//Set the mode of the graph
				if (Spc_PL_config.Spc_PL_mode == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_mode, ValidationDataType.Integer))
					{
						this.SetMode(int.Parse(Spc_PL_config.general_mode));
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_mode, ValidationDataType.Integer))
					{
						this.SetMode(int.Parse(Spc_PL_config.Spc_PL_mode));
					}
				}
	

				//Set the Background the Graph
				if (Spc_PL_config.Spc_PL_bgcolor == "")
				{
					this.BackgroundColor = ColorTranslator.FromHtml(Spc_PL_config.general_bgcolor);
				}
				else
				{
					this.BackgroundColor = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_bgcolor);
				}
				
	
				//Set the FaceGradient FactorColors of the graph 
				if (Spc_PL_config.Spc_PL_gradientfactor == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_gradientfactor, ValidationDataType.Integer))
					{
						// CanConvert accepts the whole Int32 range, so a number outside the short
						// range passes the check and short.Parse throws OverflowException.
						this.BackgroundGradientFactor = short.Parse(Spc_PL_config.general_gradientfactor);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_gradientfactor, ValidationDataType.Integer))
					{
						this.BackgroundGradientFactor = short.Parse(Spc_PL_config.Spc_PL_gradientfactor);
					}
				}
	

				//Set the FaceGradient Colors of the graph 
				Color[] oGColors = null;
				// All four empty gives null. If both second colours are empty, a single colour is
				// used. Otherwise two colours are used, each slot falling back to its general
				// value on its own.
				if (Spc_PL_config.Spc_PL_ftcolor1 == "" && 
					 Spc_PL_config.Spc_PL_ftcolor2 == "" && 
					 Spc_PL_config.general_ftcolor1 == "" && 
					 Spc_PL_config.general_ftcolor2 == "")
				{
					oGColors = null;
				}
				else if (Spc_PL_config.general_ftcolor2 == "" && Spc_PL_config.Spc_PL_ftcolor2 == "")
				{
					// When both first colours are set, the chart-specific one wins.
					if (Spc_PL_config.general_ftcolor1 != "" && Spc_PL_config.Spc_PL_ftcolor1 != "")
					{
						oGColors = new Color[1];
						oGColors[0] = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_ftcolor1);
					}
					else if (Spc_PL_config.general_ftcolor1 != "" && Spc_PL_config.Spc_PL_ftcolor1 == "")
					{
						oGColors = new Color[1];
						oGColors[0] = ColorTranslator.FromHtml(Spc_PL_config.general_ftcolor1);
					}
					else
					{
						oGColors = new Color[1];
						oGColors[0] = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_ftcolor1);
					}
				}
				else
				{
					oGColors = new Color[2];
					//Spc_PL_ftcolor1
					if (Spc_PL_config.Spc_PL_ftcolor1=="")
					{
						oGColors[0] = ColorTranslator.FromHtml(Spc_PL_config.general_ftcolor1);
					}
					else
					{
						oGColors[0] = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_ftcolor1);
					}

					//Spc_PL_ftcolor2
					if (Spc_PL_config.Spc_PL_ftcolor2=="")
					{
						oGColors[1] = ColorTranslator.FromHtml(Spc_PL_config.general_ftcolor2);
					}
					else
					{
						oGColors[1] = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_ftcolor2);
					}
				}
				this.m_GradientColors = oGColors;
				
				//Set the HatchColor of the graph 
				if (Spc_PL_config.Spc_PL_hatchcolor == "")
				{
					this.m_HatchColor = ColorTranslator.FromHtml(Spc_PL_config.general_hatchcolor);
				}
				else
				{
					this.m_HatchColor = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_hatchcolor);
				}
				

				//Set the m_iPaddingTop of the graph
				if (Spc_PL_config.Spc_PL_paddingtop == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_paddingtop, ValidationDataType.Integer))
					{
						this.m_iAxisPaddingTop = int.Parse(Spc_PL_config.general_paddingtop);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_paddingtop, ValidationDataType.Integer))
					{
						this.m_iAxisPaddingTop = int.Parse(Spc_PL_config.Spc_PL_paddingtop);
					}
				}
	

				//Set the m_iPaddingBottom of the graph
				if (Spc_PL_config.Spc_PL_paddingbottom == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_paddingbottom, ValidationDataType.Integer))
					{
						this.m_iAxisPaddingBottom = int.Parse(Spc_PL_config.general_paddingbottom);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_paddingbottom, ValidationDataType.Integer))
					{
						this.m_iAxisPaddingBottom = int.Parse(Spc_PL_config.Spc_PL_paddingbottom);
					}
				}
	

				//Set the m_iPaddingLeft of the graph
				if (Spc_PL_config.Spc_PL_paddingleft == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_paddingleft, ValidationDataType.Integer))
					{
						this.m_iAxisPaddingLeft = int.Parse(Spc_PL_config.general_paddingleft);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_paddingleft, ValidationDataType.Integer))
					{
						this.m_iAxisPaddingLeft = int.Parse(Spc_PL_config.Spc_PL_paddingleft);
					}
				}
	

				//Set the m_iPaddingRight of the graph
				if (Spc_PL_config.Spc_PL_paddingright == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_paddingright, ValidationDataType.Integer))
					{
						this.m_iAxisPaddingRight = int.Parse(Spc_PL_config.general_paddingright);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_paddingright, ValidationDataType.Integer))
					{
						this.m_iAxisPaddingRight = int.Parse(Spc_PL_config.Spc_PL_paddingright);
					}
				}
	

				//Set the title color of the the graph
				if (Spc_PL_config.Spc_PL_titlecolor == "")
				{
					this.m_TitleColor = ColorTranslator.FromHtml(Spc_PL_config.general_titlecolor);
				}
				else
				{   
					this.m_TitleColor = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_titlecolor);
				}
				

				//Set the tick color of the graph
				if (Spc_PL_config.Spc_PL_tickcolor == "")
				{
					this.m_TickColor = ColorTranslator.FromHtml(Spc_PL_config.general_tickcolor);
				}
				else
				{
					this.m_TickColor = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_tickcolor);
				}


				//Set the title of the graph
				if (Spc_PL_config.Spc_PL_title == "")
				{
					this.m_strTitle = Spc_PL_config.general_title;
				}
				else
				{
					this.m_strTitle = Spc_PL_config.Spc_PL_title;
				}
				

				//setting the mode_range of the graph, a value of "1" sets the ground range
				if (Spc_PL_config.Spc_PL_mode_range == "")
				{
					// Only the exact text "1" turns the ground range on. "01" passes the integer
					// check but turns it off, unlike HasBorder below, which compares the parsed
					// number.
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_mode_range, ValidationDataType.Integer))
					{
						if(Spc_PL_config.general_mode_range == "1")
						{
							m_SetGraphGroundRange = true;
						}
						else
						{
							m_SetGraphGroundRange = false;
						}
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_mode_range, ValidationDataType.Integer))
					{
						if(Spc_PL_config.Spc_PL_mode_range == "1")
						{
							m_SetGraphGroundRange = true;
						}
						else
						{
							m_SetGraphGroundRange = false;
						}
					}
				}
				

				//Set the XLabelColor of the graph
				if (Spc_PL_config.Spc_PL_xaxislabelcolor == "")
				{
					this.m_XAxisLabelColor = ColorTranslator.FromHtml(Spc_PL_config.general_xaxislabelcolor);
				}
				else
				{   
					this.m_XAxisLabelColor = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_xaxislabelcolor);
				}
				

				//Set the YLabelColor of the graph
				if (Spc_PL_config.Spc_PL_yaxislabelcolor == "")
				{
					this.m_YAxisLabelColor = ColorTranslator.FromHtml(Spc_PL_config.general_yaxislabelcolor);
				}
				else
				{   
					this.m_YAxisLabelColor = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_yaxislabelcolor);
				}
	

				//Setting the yaxislabelNumdigitLeft of the graph
				if (Spc_PL_config.Spc_PL_yaxislabelNumdigitLeft == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_yaxislabelNumdigitLeft, ValidationDataType.Integer))
					{
						this.m_YAxisLabelNumDigitLeft = int.Parse(Spc_PL_config.general_yaxislabelNumdigitLeft);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_yaxislabelNumdigitLeft, ValidationDataType.Integer))
					{
						this.m_YAxisLabelNumDigitLeft = int.Parse(Spc_PL_config.Spc_PL_yaxislabelNumdigitLeft);
					}

				}
				

				//Setting the yaxislabelNumdigitRight of the graph
				if (Spc_PL_config.Spc_PL_yaxislabelNumdigitRight == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_yaxislabelNumdigitRight, ValidationDataType.Integer))
					{
						this.m_YAxisLabelNumDigitRight = int.Parse(Spc_PL_config.general_yaxislabelNumdigitRight);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_yaxislabelNumdigitRight, ValidationDataType.Integer))
					{
						this.m_YAxisLabelNumDigitRight = int.Parse(Spc_PL_config.Spc_PL_yaxislabelNumdigitRight);
					}

				}


				//Setting the titlesize of the graph
				if (Spc_PL_config.Spc_PL_titlesize == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_titlesize, ValidationDataType.Integer))
					{
						// The font is rebuilt only when the size parses. Its size is given in
						// pixels.
						this.m_TitleFontSize = int.Parse(Spc_PL_config.general_titlesize);
						//Set the Title Font size ;
						m_TitleFont = new System.Drawing.Font("Arial", (float)m_TitleFontSize, FontStyle.Bold, 
						GraphicsUnit.Pixel) ;

					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_titlesize, ValidationDataType.Integer))
					{
						this.m_TitleFontSize = int.Parse(Spc_PL_config.Spc_PL_titlesize);
						//Set the Title Font size ;
						m_TitleFont = new System.Drawing.Font("Arial", (float)m_TitleFontSize, FontStyle.Bold, 
							GraphicsUnit.Pixel) ;
					}

				}
				

				//Setting the xaxislabelsize of the graph
				if (Spc_PL_config.Spc_PL_xaxislabelsize == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_xaxislabelsize, ValidationDataType.Integer))
					{
						this.m_XAxisLabelSize = int.Parse(Spc_PL_config.general_xaxislabelsize);
						//Setting the XLabel Font size ;
						m_XAxisLabelFont = new System.Drawing.Font("Arial", (float)m_XAxisLabelSize, FontStyle.Bold,
							GraphicsUnit.Pixel) ;
					}

				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_xaxislabelsize, ValidationDataType.Integer))
					{
						this.m_XAxisLabelSize = int.Parse(Spc_PL_config.Spc_PL_xaxislabelsize);
						//Setting the XLabel Font size ;
						m_XAxisLabelFont = new System.Drawing.Font("Arial", (float)m_XAxisLabelSize, FontStyle.Bold,
							GraphicsUnit.Pixel) ;
					}

				}
				

				//Setting the yaxislabelsize of the graph
				if (Spc_PL_config.Spc_PL_yaxislabelsize == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_yaxislabelsize, ValidationDataType.Integer))
					{
						this.m_YAxisLabelSize = int.Parse(Spc_PL_config.general_yaxislabelsize);
						//Setting the YLabel Font size ;
						m_YAxisLabelFont = new System.Drawing.Font("Arial", (float)m_YAxisLabelSize, FontStyle.Bold, 
							GraphicsUnit.Pixel) ;
					}

				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_yaxislabelsize, ValidationDataType.Integer))
					{
						this.m_YAxisLabelSize = int.Parse(Spc_PL_config.Spc_PL_yaxislabelsize);
						//Setting the YLabel Font size ;
						m_YAxisLabelFont = new System.Drawing.Font("Arial", (float)m_YAxisLabelSize, FontStyle.Bold,
							GraphicsUnit.Pixel) ;
					}

				}
				

				//Setting the TitlePaddingFromTop of the graph
				if (Spc_PL_config.Spc_PL_TitlePaddingFromTop == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_TitlePaddingFromTop, ValidationDataType.Integer))
					{
						this.m_dTitlePaddingFromTop = int.Parse(Spc_PL_config.general_TitlePaddingFromTop);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_TitlePaddingFromTop, ValidationDataType.Integer))
					{
						this.m_dTitlePaddingFromTop = int.Parse(Spc_PL_config.Spc_PL_TitlePaddingFromTop);
					}

				}
				

				//Setting the HasBorder of the graph
				if (Spc_PL_config.Spc_PL_HasBorder == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_HasBorder, ValidationDataType.Integer))
					{
						// "01" counts as 1 here because the parsed value is compared.
						if(int.Parse(Spc_PL_config.general_HasBorder) == 1)
						{
							m_bHasBorder = true;
						}
						else
						{
							m_bHasBorder = false;
						}
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_HasBorder, ValidationDataType.Integer))
					{
						if(int.Parse(Spc_PL_config.Spc_PL_HasBorder) == 1)
						{
							m_bHasBorder = true;
						}
						else
						{
							m_bHasBorder = false;
						}
					}

				}
				

				//Set the BorderColor of the graph
				Color ColorBorder;
				if (Spc_PL_config.Spc_PL_BorderColor == "")
				{
					ColorBorder = ColorTranslator.FromHtml(Spc_PL_config.general_BorderColor);
				}
				else
				{   
					ColorBorder = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_BorderColor);
				}
				

				//Setting the BorderSize of the graph
				if (Spc_PL_config.Spc_PL_BorderSize == "")
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.general_BorderSize, ValidationDataType.Integer))
					{
						this.m_BorderSize = int.Parse(Spc_PL_config.general_BorderSize);
					}
				}
				else
				{
					if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_BorderSize, ValidationDataType.Integer))
					{
						this.m_BorderSize = int.Parse(Spc_PL_config.Spc_PL_BorderSize);
					}

				}
				
	
				//Setting the Color of the data line
				m_Spc_PL_DataLine_Color = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_DataLine_Color);
			

				if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_LineWidth, ValidationDataType.Integer))
				{
					this.m_Spc_PL_LineWidth = int.Parse(Spc_PL_config.Spc_PL_LineWidth);
				}


				//Setting the MarkColor of the graph
				m_Spc_PL_LineDot_Color = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_LineDot_Color);			

				//Setting the Spc_PL_LineDot_shape of the graph
				if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_LineDot_shape, ValidationDataType.Integer))
				{
					this.m_Spc_PL_LineDot_shape = int.Parse(Spc_PL_config.Spc_PL_LineDot_shape);
				}
		
			
				//Setting the Spc_PL_LineDot_Size of the graph
				if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_LineDot_Size, ValidationDataType.Integer))
				{
					this.m_Spc_PL_LineDot_Size = int.Parse(Spc_PL_config.Spc_PL_LineDot_Size);
				}
		
		
				//Setting the Color of the Trend Line
				m_Spc_PL_TrendLine_Color = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_TrendLine_Color);			

				if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_TrendLine_Size, ValidationDataType.Integer))
				{
					this.m_Spc_PL_TrendLine_Size = int.Parse(Spc_PL_config.Spc_PL_TrendLine_Size);
				}


				//Setting the ContentFontColor for the graph
				m_ContentFontColor = ColorTranslator.FromHtml(Spc_PL_config.Spc_PL_ContentFontColor);			
			

				//Setting the ContentFontSize for the graph
				if (BaseCompareValidator.CanConvert(Spc_PL_config.Spc_PL_ContentFontSize, ValidationDataType.Integer))
				{
					this.m_ContentFontSize = int.Parse(Spc_PL_config.Spc_PL_ContentFontSize);
					//Setting the Content Font size ;
					m_ContentFont = new System.Drawing.Font("Arial", (float)m_ContentFontSize, FontStyle.Bold,
						GraphicsUnit.Pixel) ;
				}
									
				return true;
			}
			else
			{
				return false;
			}
		}



	}
}
