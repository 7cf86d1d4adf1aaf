/*
 * Draws a p-type SPC control chart onto the base class's graphics surface and loads its look from
 * a configuration reader. DrawData expects three data islands: group 0 holds the upper limit,
 * group 1 the plotted values and group 2 the lower limit. It draws a center line at group 1's Cl
 * value, stepped upper and lower limit lines, the data polyline, and then a dot per visible point,
 * red when the point lies outside its limits. LoadAndSetGraph fills the shared base-class fields
 * (size, colors, fonts, padding) and this class's line settings from the "Spc_P" section, so it is
 * meant to run before drawing. Every point is mapped through m_ChartAxis.Origin, m_fXScale,
 * m_fYScale and the sMinLength offset computed in DrawData.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Diagnostics;
using System.Collections;
using System.Web.UI.WebControls;

namespace ASPNet_Drawing
{ 
	/// <summary>
	/// Line-style SPC p chart: adds colors, pen width and dot settings on top of Spc_P_Graph and
	/// overrides its data drawing and settings loading.
	/// </summary>
	public class Spc_P_Graph2D : Spc_P_Graph
	{
		#region Member variables for Spc_P
		protected Color		m_Spc_P_DataLine_Color;			// Spc_P Data line color
		protected Color		m_Spc_P_UCL_LCL_Color;			// UCL, LCL Line Color
		protected Color		m_Spc_P_CL_Color;				// CL Line Color
		/// <summary>
		/// Pen width shared by the center line, limit lines and data line pens.
		/// </summary>
		protected int		m_Spc_P_LineWidth;				// Spc_P Line Width
		protected Color		m_Spc_P_LineDot_Color;			// Line Dot color
		/// <summary>
		/// Passed unchanged to DrawLineDot as the dot shape code; this class does not interpret it.
		/// </summary>
		protected int		m_Spc_P_LineDot_shape;			// Line Dot shape
		/// <summary>
		/// Passed unchanged to DrawLineDot as the dot size for every marked point.
		/// </summary>
		protected int		m_Spc_P_LineDot_Size;			// Line Dot Size
		#endregion
		#region Properties for Spc_P
		public Color Spc_P_DataLine_Color
		{
			get{ return m_Spc_P_DataLine_Color;}
			set{ m_Spc_P_DataLine_Color = value;}
		}

		public Color Spc_P_UCL_LCL_Color
		{
			get{ return m_Spc_P_UCL_LCL_Color;}
			set{ m_Spc_P_UCL_LCL_Color = value;}
		}

		public Color Spc_P_CL_Color
		{
			get{ return m_Spc_P_CL_Color;}
			set{ m_Spc_P_CL_Color = value;}
		}

		public int Spc_P_LineWidth
		{
			get{ return m_Spc_P_LineWidth;}
			set{ m_Spc_P_LineWidth = value;}
		}

		public Color Spc_P_LineDot_Color
		{
			get{ return m_Spc_P_LineDot_Color;}
			set{ m_Spc_P_LineDot_Color = value;}
		}

		public int Spc_P_LineDot_shape
		{
			get{ return m_Spc_P_LineDot_shape;}
			set{ m_Spc_P_LineDot_shape = value;}
		}

		public int Spc_P_LineDot_Size
		{
			get{ return m_Spc_P_LineDot_Size;}
			set{ m_Spc_P_LineDot_Size = value;}
		}

		#endregion

		/// <summary>
		/// Sets defaults that LoadAndSetGraph later overwrites when the "Spc_P" settings are read
		/// and the values parse.
		/// </summary>
		public Spc_P_Graph2D()
		{
			m_Spc_P_DataLine_Color = Color.DarkBlue;
			m_Spc_P_UCL_LCL_Color = Color.DarkBlue;
			m_Spc_P_CL_Color = Color.DarkBlue;
			m_Spc_P_LineWidth = 2;

			m_Spc_P_LineDot_Color = Color.DarkBlue;
			m_Spc_P_LineDot_shape = 2;
			m_Spc_P_LineDot_Size = 8;

			// Base-class fields: the chart is treated as a 2D line graph shown in the first
			// quadrant only.
			m_GraphType = Type.LineGraph2D;
			m_QuadrantToShow = QuadrantType.Quad1;
		}

		#region Drawing methods
		/// <summary>
		/// Returns false when color generation fails or when any exception is thrown inside the try
		/// block; drawing finished before the failure stays on the surface. Groups 0 and 2 must
		/// hold at least as many records as group 1 and as each other, because they are indexed
		/// with the same k.
		/// </summary>
		protected override bool DrawData()
		{
			// Runs before the try block, so an exception thrown here reaches the caller instead of
			// turning into a false result.
			CalculateTickerTextDirection();
			try
			{			
				string g_LegendGroupLabel;
				int g_i_LegendGroupShape = 0;
				float g_f_LegendGroupSize = 0f;

				// Holds up to 12 groups; a thirteenth island throws IndexOutOfRangeException,
				// which the catch below turns into false.
				ArrayList[] DataParseInGroup = new ArrayList[12];

				// Copies each island's record list into the slot with the same index, so the group
				// order in the source data decides which list is the upper limit, data and lower
				// limit.
				for(int i = 0; i < this.m_iNumberOfDataIslands; i++)
				{
					XmlNode DataNode = m_obDataIslandNodes[i];
					GraphGroupDataObject GroupObject = (GraphGroupDataObject)m_GroupTitleList[i];
					g_LegendGroupLabel = GroupObject.Title;
					g_i_LegendGroupShape = GroupObject.Shape;
					g_f_LegendGroupSize = GroupObject.Size;
					DataParseInGroup[i] = (ArrayList)this.m_obIslandList[i];
				}

				if (DataParseInGroup == null)
				{
					Trace.WriteLine("There is no data list present in the array.");
					return false;
				}

				if(!GenerateColorsFromColorText())
				{
					Trace.WriteLine("Failed to geenrate ColorsFromColorText");
					return false;
				}
				
				// At least three groups are required; with fewer, the missing slot is null and
				// Count throws, which ends in the catch.
				int iRecordCount1 = DataParseInGroup[0].Count;		// upper confidence Level
				int iRecordCount2 = DataParseInGroup[1].Count;		// Data Line
				int iRecordCount3 = DataParseInGroup[2].Count;		// Lower confidence level
				PointF CurrPoint1 = new PointF(), CurrPoint4 = new PointF(), CurrPoint5 = new PointF(), CurrPoint6 = new PointF();
				PointF[] cPt = new PointF[iRecordCount1];	
			
			
				// Offset that shifts every plotted y down by the pixel length of the minimum.
				// Example: m_iMinYVal 10, MaxYValue 50, MinYValue 10, m_iYAxisSpan 200 gives 0.25
				// and sMinLength 50; with m_fYScale 5 a value of 10 maps to Origin.Y - 50 + 50,
				// right on the x axis.
				double percentageLen = (double)m_iMinYVal/(double)(MaxYValue-MinYValue);
				int sMinLength = (int)(m_iYAxisSpan * percentageLen);

				#region Draw data line, control line
				Pen UCLLCLPen1 = new Pen(new SolidBrush(m_Spc_P_DataLine_Color), m_Spc_P_LineWidth);
				Pen CLLPen = new Pen(new SolidBrush(m_Spc_P_CL_Color), m_Spc_P_LineWidth);
				Pen UCLLCPen = new Pen(new SolidBrush(m_Spc_P_UCL_LCL_Color), m_Spc_P_LineWidth);

				PointF CLPoint1 = new PointF();
				PointF CLPoint2 = new PointF();
				PointF CLPointT = new PointF();
				PointF UCLLPoint = new PointF();

				// draw center line
				float fCL = ((GraphGroupDataObject)m_GroupTitleList[1]).Cl;

				GraphDataObject g_FirstRecord = (GraphDataObject)DataParseInGroup[1][0];
				float fminX =  (float)g_FirstRecord.X;

				GraphDataObject g_LastRecord = (GraphDataObject)DataParseInGroup[1][iRecordCount2-1];
				float fmaxX =  (float)g_LastRecord.X;

				// The center line starts half a tick before the first data X and ends exactly at
				// the last data X, where the "CL" label goes. Example: Origin.X 50, first X 2,
				// scale 20, XTickSpacing 2 gives 50 + 40 - 20 = 70.
				CLPoint1.X = m_ChartAxis.Origin.X + (float)(fminX * m_fXScale) - (float)(this.XTickSpacing*m_fXScale/2);
				CLPoint1.Y = m_ChartAxis.Origin.Y - (float)(fCL * m_fYScale) + sMinLength;
				
				CLPoint2.X = m_ChartAxis.Origin.X + (float)(fmaxX * m_fXScale);
				
				
				CLPoint2.Y = m_ChartAxis.Origin.Y - (float)(fCL * m_fYScale)+ sMinLength;
				m_obGraphics.DrawLine(CLLPen, CLPoint1, CLPoint2);
				
				string text = "CL";
				SizeF tickerTextOffsetSize = m_obGraphics.MeasureString(text,m_YTickFont);
				// Raising the text by half its measured height centers the label vertically on the
				// end of the line.
				CLPoint2.Y = CLPoint2.Y - ((float)tickerTextOffsetSize.Height/2);
				m_obGraphics.DrawString("CL",m_XTickFont,new SolidBrush(m_TickColor),CLPoint2);
				CLLPen.Dispose();
				
				// draw upper confidence level and lower confidence level
				for(int k=0; k < iRecordCount1-1; k++)
				{
					GraphDataObject g_UPData = (GraphDataObject)DataParseInGroup[0][k];
					GraphDataObject g_UPData_Next = (GraphDataObject)DataParseInGroup[0][k+1];
					if(g_UPData != null && g_UPData_Next != null)
					{
						CurrPoint1.X = (float)(m_ChartAxis.Origin.X + ((g_UPData_Next.X - XTickSpacing/2)*m_fXScale));
						CurrPoint1.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData_Next.Y * m_fYScale) + sMinLength);
						
						CurrPoint5.X = (float)(m_ChartAxis.Origin.X + ((g_UPData.X - XTickSpacing/2)*m_fXScale));
						CurrPoint5.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData.Y * m_fYScale) + sMinLength); 
						
						CurrPoint4.X = (float)(m_ChartAxis.Origin.X + ((g_UPData.X + XTickSpacing/2)*m_fXScale));
						CurrPoint4.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData.Y * m_fYScale) + sMinLength);
	
						CurrPoint6.X = (float)(m_ChartAxis.Origin.X + ((g_UPData_Next.X - XTickSpacing/2)*m_fXScale));
						CurrPoint6.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData_Next.Y * m_fYScale) + sMinLength);

						// On the last pair the run stops at the point's own X instead of X+h, and
						// the label is placed there; the label is drawn even when the pair is
						// hidden.
						if(k == iRecordCount1 - 2) 
						{
							//Adding a UCL label
							UCLLPoint.X = (float)(m_ChartAxis.Origin.X + ((g_UPData_Next.X) * m_fXScale));
							UCLLPoint.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData_Next.Y * m_fYScale) + sMinLength);
							CLPointT = UCLLPoint;

							text = "UCL";
							tickerTextOffsetSize = m_obGraphics.MeasureString(text,m_YTickFont);
							CLPointT.Y = CLPointT.Y - ((float)tickerTextOffsetSize.Height/2);
							m_obGraphics.DrawString("UCL",m_XTickFont,new SolidBrush(m_TickColor),CLPointT);

						}
						else
						{
							UCLLPoint.X = (float)(m_ChartAxis.Origin.X + ((g_UPData_Next.X + XTickSpacing/2 )*m_fXScale));
							UCLLPoint.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData_Next.Y * m_fYScale) + sMinLength); 
						}
						// A pair's three segments are skipped unless both records have Visible ==
						// 1, which leaves a gap in the limit line.
						if(g_UPData.Visible == 1 && g_UPData_Next.Visible == 1 )
						{						
							m_obGraphics.DrawLine(UCLLCPen, CurrPoint5, CurrPoint4);
							m_obGraphics.DrawLine(UCLLCPen, CurrPoint4, CurrPoint1);
							m_obGraphics.DrawLine(UCLLCPen, CurrPoint6, UCLLPoint);
						}
						
						// The same variables are reused for the lower limit at the same index, so
						// the lower step line mirrors the upper one segment by segment.
						g_UPData = (GraphDataObject)DataParseInGroup[2][k];
						g_UPData_Next = (GraphDataObject)DataParseInGroup[2][k+1];

						CurrPoint1.X = (float)(m_ChartAxis.Origin.X + ((g_UPData_Next.X - XTickSpacing/2 )*m_fXScale));
						CurrPoint1.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData_Next.Y * m_fYScale) + sMinLength);
						
						CurrPoint5.X = (float)(m_ChartAxis.Origin.X + ((g_UPData.X - XTickSpacing/2 )*m_fXScale));
						CurrPoint5.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData.Y * m_fYScale) + sMinLength); 
						
						CurrPoint4.X = (float)(m_ChartAxis.Origin.X + ((g_UPData.X + XTickSpacing/2 )*m_fXScale));
						CurrPoint4.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData.Y * m_fYScale) + sMinLength);

						CurrPoint6.X = (float)(m_ChartAxis.Origin.X + ((g_UPData_Next.X - XTickSpacing/2 )*m_fXScale));
						CurrPoint6.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData_Next.Y * m_fYScale) + sMinLength);

						if(k == iRecordCount1 - 2) 
						{
							//Adding a LCL label
							UCLLPoint.X = (float)(m_ChartAxis.Origin.X + ((g_UPData_Next.X ) * m_fXScale));
							UCLLPoint.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData_Next.Y * m_fYScale) + sMinLength); 
							
							// CLPoint2 is reused only as the label position for "LCL"; the center
							// line has already been drawn.
							CLPoint2 = UCLLPoint;

							text = "LCL";
							tickerTextOffsetSize = m_obGraphics.MeasureString(text,m_YTickFont);
							CLPoint2.Y = CLPoint2.Y - ((float)tickerTextOffsetSize.Height/2);
							
							m_obGraphics.DrawString("LCL",m_XTickFont,new SolidBrush(m_TickColor),CLPoint2);
						}
						else
						{
							UCLLPoint.X = (float)(m_ChartAxis.Origin.X + ((g_UPData_Next.X + XTickSpacing/2 )*m_fXScale));
							UCLLPoint.Y = (float)(m_ChartAxis.Origin.Y - (g_UPData_Next.Y * m_fYScale) + sMinLength); 
						}

						if(g_UPData.Visible == 1 && g_UPData_Next.Visible == 1)
						{
							m_obGraphics.DrawLine(UCLLCPen, CurrPoint5, CurrPoint4);
							m_obGraphics.DrawLine(UCLLCPen, CurrPoint4, CurrPoint1);
							m_obGraphics.DrawLine(UCLLCPen, CurrPoint6, UCLLPoint);
						}
					}
				}
				UCLLCLPen1.Dispose();
				CLLPen.Dispose();
				UCLLCPen.Dispose();

				// The data line joins consecutive points at their exact X positions, with no
				// half-tick shift, and skips a pair when either record is null or not visible.
				for(int j=0; j< iRecordCount2 -1 ; j++)
				{
					Pen DataLPen = new Pen(new SolidBrush(m_Spc_P_DataLine_Color), m_Spc_P_LineWidth);

					GraphDataObject g_Data = (GraphDataObject)DataParseInGroup[1][j];
					GraphDataObject g_Data_Next = (GraphDataObject)DataParseInGroup[1][j+1];
						
					if(g_Data != null && g_Data_Next != null)
					{
						CurrPoint1.X = (float)(m_ChartAxis.Origin.X + (g_Data.X * m_fXScale));
						CurrPoint1.Y = (float)(m_ChartAxis.Origin.Y - (g_Data.Y * m_fYScale) + sMinLength);
						CurrPoint4.X = (float)(m_ChartAxis.Origin.X + (g_Data_Next.X * m_fXScale));
						CurrPoint4.Y = (float)(m_ChartAxis.Origin.Y - (g_Data_Next.Y * m_fYScale) + sMinLength);
						
						if(g_Data.Visible == 1 && g_Data_Next.Visible == 1)
						{
							m_obGraphics.DrawLine(DataLPen, CurrPoint1, CurrPoint4);
						}
					}
				}
				#endregion

				#region Draw special dots in data range
				// Runs after all lines so the dots are painted on top of them. Out-of-limit tests
				// are strict: with upper 0.3 and lower 0.1, a value of 0.35 gets a red dot while a
				// value of exactly 0.3 gets m_Spc_P_LineDot_Color.
				for(int k=0; k< iRecordCount2 ; k++)
				{					
					GraphDataObject g_DataU = (GraphDataObject)DataParseInGroup[0][k];	
					GraphDataObject g_DataC = (GraphDataObject)DataParseInGroup[1][k];			
					GraphDataObject g_DataL = (GraphDataObject)DataParseInGroup[2][k];	
						
					if(g_DataC != null && g_DataL != null)
					{
						CurrPoint1.X = (float)(m_ChartAxis.Origin.X + (g_DataC.X * m_fXScale));
						CurrPoint1.Y = (float)(m_ChartAxis.Origin.Y - (g_DataC.Y * m_fYScale) + sMinLength);
						
						// Hidden points get no dot at all, whatever their value.
						if(g_DataC.Visible == 1)
						{
							if(g_DataC.Y > g_DataU.Y || g_DataC.Y < g_DataL.Y)
							{
								DrawLineDot(m_Spc_P_LineDot_shape, CurrPoint1.X, CurrPoint1.Y, 
									m_Spc_P_LineDot_Size, Color.Red);
							}
							else 
							{
								DrawLineDot(m_Spc_P_LineDot_shape, CurrPoint1.X, CurrPoint1.Y, 
									m_Spc_P_LineDot_Size, m_Spc_P_LineDot_Color);
							}
						}						
					}
				}				
				#endregion
			}
			catch(Exception ex)
			{				
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Returns false without changing any field when the "Spc_P" section cannot be read. For
		/// each base setting the chart-specific string wins when it is non-empty, otherwise the
		/// general string is used. Numeric values are applied only when they convert to an integer,
		/// so a bad number keeps the current value, while color strings go straight to
		/// ColorTranslator.FromHtml and its exceptions are not caught here.
		/// </summary>
		public override bool LoadAndSetGraph()
		{
			Spc_P_RW_Chart_Config m_Setting = new Spc_P_RW_Chart_Config();
				
			if(m_Setting.Read_P_Setting("Spc_P"))
			{
				#region Setting the graph
				if(m_Setting.Spc_P_width == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_width, ValidationDataType.Integer))
						this.Width = System.Int32.Parse(m_Setting.general_width);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_width, ValidationDataType.Integer))
						this.Width = System.Int32.Parse(m_Setting.Spc_P_width);
				}

				if(m_Setting.Spc_P_height == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_height, ValidationDataType.Integer))
						this.Height = System.Int32.Parse(m_Setting.general_height);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_height, ValidationDataType.Integer))
						this.Height = System.Int32.Parse(m_Setting.Spc_P_height);
				}

				// The parsed integer is handed to SetMode; how modes are interpreted is left to
				// the base class.
				if(m_Setting.Spc_P_mode == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_mode, ValidationDataType.Integer))
						this.SetMode(System.Int32.Parse(m_Setting.general_mode));
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_mode, ValidationDataType.Integer))
						this.SetMode(System.Int32.Parse(m_Setting.Spc_P_mode));
				}

				if(m_Setting.Spc_P_bgcolor == "")
				{
					this.BackgroundColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_bgcolor);
				}
				else
				{
					this.BackgroundColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_bgcolor);
				}

				if(m_Setting.Spc_P_gradientfactor == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_gradientfactor, ValidationDataType.Integer))
						this.BackgroundGradientFactor = System.Int16.Parse(m_Setting.general_gradientfactor);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_gradientfactor, ValidationDataType.Integer))
						this.BackgroundGradientFactor = System.Int16.Parse(m_Setting.Spc_P_gradientfactor);
				}

				// Three outcomes: no gradient when all four strings are empty; one color when both
				// second colors are empty, taking Spc_P_ftcolor1 if set and general_ftcolor1
				// otherwise; else two colors, each slot preferring the Spc_P value. Example: only
				// Spc_P_ftcolor1 and general_ftcolor2 set gives [Spc_P_ftcolor1,
				// general_ftcolor2].
				Color[] GradientColors = null;
				if(m_Setting.Spc_P_ftcolor1 == "" && m_Setting.Spc_P_ftcolor2 == ""
					&& m_Setting.general_ftcolor1 == "" && m_Setting.general_ftcolor2 == "")
				{
					GradientColors = null;
				}
				else if(m_Setting.general_ftcolor2 == "" && m_Setting.Spc_P_ftcolor2 == "")
				{
					if(m_Setting.general_ftcolor1 != "" && m_Setting.Spc_P_ftcolor1 != "")
					{
						GradientColors = new Color[1];
						GradientColors[0] = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_ftcolor1);
					}
					else if(m_Setting.general_ftcolor1 != "" && m_Setting.Spc_P_ftcolor1 == "")
					{
						GradientColors = new Color[1];
						GradientColors[0] = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_ftcolor1);
					}
					else
					{
						GradientColors = new Color[1];
						GradientColors[0] = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_ftcolor1);
					}
				}
				else
				{
					GradientColors = new Color[2];
					if(m_Setting.Spc_P_ftcolor1 == "")
					{
						GradientColors[0] = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_ftcolor1);
					}
					else
					{
						GradientColors[0] = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_ftcolor1);
					}

					if(m_Setting.Spc_P_ftcolor2 == "")
					{
						GradientColors[1] = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_ftcolor2);
					}
					else
					{
						GradientColors[1] = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_ftcolor2);
					}
				}
				// Assigned even when null, which clears any gradient set earlier.
				this.m_GradientColors = GradientColors;

				if(m_Setting.Spc_P_hatchcolor == "")
				{
					this.m_HatchColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_hatchcolor);
				}
				else
				{
					this.m_HatchColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_hatchcolor);
				}

				if(m_Setting.Spc_P_paddingtop == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_paddingtop, ValidationDataType.Integer))
						this.m_iAxisPaddingTop = System.Int32.Parse(m_Setting.general_paddingtop);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_paddingtop, ValidationDataType.Integer))
						this.m_iAxisPaddingTop = System.Int32.Parse(m_Setting.Spc_P_paddingtop);
				}

				if(m_Setting.Spc_P_paddingbottom == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_paddingbottom, ValidationDataType.Integer))
						this.m_iAxisPaddingBottom = System.Int32.Parse(m_Setting.general_paddingbottom);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_paddingbottom, ValidationDataType.Integer))
						this.m_iAxisPaddingBottom = System.Int32.Parse(m_Setting.Spc_P_paddingbottom);
				}

				if(m_Setting.Spc_P_paddingleft == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_paddingleft, ValidationDataType.Integer))
						this.m_iAxisPaddingLeft = System.Int32.Parse(m_Setting.general_paddingleft);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_paddingleft, ValidationDataType.Integer))
						this.m_iAxisPaddingLeft = System.Int32.Parse(m_Setting.Spc_P_paddingleft);
				}

				if(m_Setting.Spc_P_paddingright == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_paddingright, ValidationDataType.Integer))
						this.m_iAxisPaddingRight = System.Int32.Parse(m_Setting.general_paddingright);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_paddingright, ValidationDataType.Integer))
						this.m_iAxisPaddingRight = System.Int32.Parse(m_Setting.Spc_P_paddingright);
				}

				if(m_Setting.Spc_P_titlecolor == "")
				{
					this.m_TitleColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_titlecolor);
				}
				else
				{
					this.m_TitleColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_titlecolor);
				}

				if(m_Setting.Spc_P_tickcolor == "")
				{
					this.m_TickColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_tickcolor);
				}
				else
				{
					this.m_TickColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_tickcolor);
				}

				if(m_Setting.Spc_P_title == "")
				{
					this.m_strTitle = m_Setting.general_title;
				}
				else
				{
					this.m_strTitle = m_Setting.Spc_P_title;
				}

				// Only the exact string "1" turns the range mode on; any other integer string,
				// such as "0" or "01", turns it off, and a non-integer leaves the field unchanged.
				if(m_Setting.Spc_P_mode_range == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_mode_range, ValidationDataType.Integer))
					{
						if(m_Setting.general_mode_range == "1")
						{
							this.m_SetGraphGroundRange = true;
						}
						else
						{
							this.m_SetGraphGroundRange = false;
						}
					}
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_mode_range, ValidationDataType.Integer))
					{
						if(m_Setting.Spc_P_mode_range == "1")
						{
							this.m_SetGraphGroundRange = true;
						}
						else
						{
							this.m_SetGraphGroundRange = false;
						}
					}
				}

				if(m_Setting.Spc_P_xaxislabelcolor == "")
				{
					this.m_XAxisLabelColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_xaxislabelcolor);
				}
				else
				{
					this.m_XAxisLabelColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_xaxislabelcolor);
				}

				if(m_Setting.Spc_P_yaxislabelcolor == "")
				{
					this.m_YAxisLabelColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_yaxislabelcolor);
				}
				else
				{
					this.m_YAxisLabelColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_yaxislabelcolor);
				}

				if(m_Setting.Spc_P_yaxislabelNumdigitLeft == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_yaxislabelNumdigitLeft, ValidationDataType.Integer))
						this.m_YAxisLabelNumDigitLeft = System.Int32.Parse(m_Setting.general_yaxislabelNumdigitLeft);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_yaxislabelNumdigitLeft, ValidationDataType.Integer))
						this.m_YAxisLabelNumDigitLeft = System.Int32.Parse(m_Setting.Spc_P_yaxislabelNumdigitLeft);
				}

				// A new size also rebuilds the title font as bold Arial in pixel units, so size
				// and font stay in step.
				if(m_Setting.Spc_P_titlesize == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_titlesize, ValidationDataType.Integer))
					{
						this.m_TitleFontSize = System.Int32.Parse(m_Setting.general_titlesize);
						this.m_TitleFont = new Font("Arial", m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
					}
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_titlesize, ValidationDataType.Integer))
					{
						this.m_TitleFontSize = System.Int32.Parse(m_Setting.Spc_P_titlesize);
						this.m_TitleFont = new Font("Arial", m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
					}
				}

				if(m_Setting.Spc_P_xaxislabelsize == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_xaxislabelsize, ValidationDataType.Integer))
					{
						this.m_XAxisLabelSize = System.Int32.Parse(m_Setting.general_xaxislabelsize);
						this.m_XAxisLabelFont = new Font("Arial", m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
					}
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_xaxislabelsize, ValidationDataType.Integer))
					{
						this.m_XAxisLabelSize = System.Int32.Parse(m_Setting.Spc_P_xaxislabelsize);
						this.m_XAxisLabelFont = new Font("Arial", m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
					}
				}

				if(m_Setting.Spc_P_yaxislabelsize == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_yaxislabelsize, ValidationDataType.Integer))
					{
						this.m_YAxisLabelSize = System.Int32.Parse(m_Setting.general_yaxislabelsize);
						this.m_YAxisLabelFont = new Font("Arial", m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
					}
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_yaxislabelsize, ValidationDataType.Integer))
					{
						this.m_YAxisLabelSize = System.Int32.Parse(m_Setting.Spc_P_yaxislabelsize);				
						this.m_YAxisLabelFont = new Font("Arial", m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
					}
				}

				// The setting is parsed as Int32 and stored in m_dTitlePaddingFromTop.
				if(m_Setting.Spc_P_TitlePaddingFromTop == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_TitlePaddingFromTop, ValidationDataType.Integer))
						this.m_dTitlePaddingFromTop = System.Int32.Parse(m_Setting.general_TitlePaddingFromTop);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_TitlePaddingFromTop, ValidationDataType.Integer))
						this.m_dTitlePaddingFromTop = System.Int32.Parse(m_Setting.Spc_P_TitlePaddingFromTop);
				}

				// Unlike the range mode, this compares the parsed number, so "01" counts as 1 and
				// enables the border.
				if(m_Setting.Spc_P_HasBorder == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_HasBorder, ValidationDataType.Integer))
					{
						if(System.Int32.Parse(m_Setting.general_HasBorder) == 1)
						{
							this.m_bHasBorder = true;
						}
						else
						{
							this.m_bHasBorder = false;
						}
					}
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_HasBorder, ValidationDataType.Integer))
					{
						if(System.Int32.Parse(m_Setting.Spc_P_HasBorder) == 1)
						{
							this.m_bHasBorder = true;
						}
						else
						{
							this.m_bHasBorder = false;
						}
					}
				}

				if(m_Setting.Spc_P_BorderColor == "")
				{
					this.m_BorderColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.general_BorderColor);
				}
				else
				{
					this.m_BorderColor = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_BorderColor);
				}

				if(m_Setting.Spc_P_BorderSize == "")
				{
					if(BaseCompareValidator.CanConvert(m_Setting.general_BorderSize, ValidationDataType.Integer))
						this.m_BorderSize = System.Int32.Parse(m_Setting.general_BorderSize);
				}
				else
				{
					if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_BorderSize, ValidationDataType.Integer))
						this.m_BorderSize = System.Int32.Parse(m_Setting.Spc_P_BorderSize);
				}
				#endregion

				#region Setting the line chart

				// These line settings have no general fallback: the colors always come from the
				// Spc_P strings, and width, dot shape and dot size change only when their strings
				// convert to integers, otherwise the constructor defaults stay.
				this.m_Spc_P_DataLine_Color = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_DataLine_Color);
				this.m_Spc_P_UCL_LCL_Color = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_UCL_LCL_Color);
				this.m_Spc_P_CL_Color = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_CL_Color);

				if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_LineWidth, ValidationDataType.Integer))
				{
					this.m_Spc_P_LineWidth = System.Int32.Parse(m_Setting.Spc_P_LineWidth);					
				}
				this.m_Spc_P_LineDot_Color = System.Drawing.ColorTranslator.FromHtml(m_Setting.Spc_P_LineDot_Color);

				if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_LineDot_shape, ValidationDataType.Integer))
				{
					this.m_Spc_P_LineDot_shape = System.Int32.Parse(m_Setting.Spc_P_LineDot_shape);
				}

				if(BaseCompareValidator.CanConvert(m_Setting.Spc_P_LineDot_Size, ValidationDataType.Integer))
				{
					this.m_Spc_P_LineDot_Size = System.Int32.Parse(m_Setting.Spc_P_LineDot_Size);
				}
				#endregion
				
				// True means the section was read and the settings above were applied; any that
				// failed the integer check kept their previous values.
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
