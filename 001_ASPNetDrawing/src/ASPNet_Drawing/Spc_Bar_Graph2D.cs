/*
 * Draws a two-dimensional bar chart onto the shared m_obGraphics surface, using the axis geometry,
 * data lists, scales, colors and legends kept in the Spc_Bar_Graph base. DrawData first sets the
 * ticker text direction and then picks the vertical or horizontal drawing path by GraphAlignment.
 * Each path reads the first data list and runs three preparation steps in a fixed order: bar
 * width, height scale, then colors. It then draws one bar per item, stepping away from the axis
 * origin one slot per index. DrawAxisForVerticalAlignment draws value grid lines and labels along
 * the x axis before the two axis lines. LoadAndSetGraph reads the "Spc_Bar" settings, where each
 * non-empty chart-specific value overrides its general counterpart.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Summary description for Spc_Bar_Graph2D_V3.
/// This class defines a 2D Bar Chart.
/// </summary>
namespace ASPNet_Drawing
{
	/// <summary>
	/// Adds an outline color and pen width, used when drawing horizontally, to the inherited
	/// bar-graph state. It overrides the data-drawing, vertical-axis and configuration-loading
	/// steps.
	/// </summary>
	public class Spc_Bar_Graph2D : Spc_Bar_Graph
	{
		/// <summary>
		/// Outline color for each bar polygon in the horizontal path; LoadAndSetGraph overwrites it
		/// from the chart-specific setting only, with no general fallback.
		/// </summary>
		protected Color	m_Spc_Bar_DataLine_Color;
		/// <summary>
		/// Outline pen width in pixels; the config value replaces it only when that value parses as
		/// an integer.
		/// </summary>
		protected int   m_Spc_Bar_LineWidth;

		/// <summary>
		/// Defaults that hold until LoadAndSetGraph runs: a dark blue outline 2 pixels wide. The
		/// chart type is recorded as BarGraph2D and Quad1 is chosen as the quadrant to show.
		/// </summary>
		public Spc_Bar_Graph2D ()
		{
			m_Spc_Bar_DataLine_Color = Color.DarkBlue;
			m_Spc_Bar_LineWidth = 2;
			m_GraphType = Type.BarGraph2D;	
			m_QuadrantToShow = QuadrantType.Quad1;
		}

		/// <summary>
		/// Plain pass-through; a value set here before LoadAndSetGraph is replaced when the
		/// configuration is read.
		/// </summary>
		public Color Spc_Bar_DataLine_Color
		{
			get
			{
				return m_Spc_Bar_DataLine_Color;
			}
			set 
			{
				m_Spc_Bar_DataLine_Color = value;
			}

		}

		/// <summary>
		/// No range check is made here, so whatever is stored goes straight into the Pen built for
		/// each bar outline.
		/// </summary>
		public int Spc_Bar_LineWidth
		{
			get
			{
				return m_Spc_Bar_LineWidth;
			}
			set 
			{
				m_Spc_Bar_LineWidth = value;
			}

		}

		/// <summary>
		/// Specific method that draws the 2D Bar Chart. The axis are already drawn by the Graph base class
		/// before this method gets called.
		/// </summary>
		protected override bool DrawData ()
		{
			bool bret = false;
			// This must run before either drawing path, because both pass m_TickerTextDirection to
			// every DrawChartTicker call.
			CalculateTickerTextDirection ();
			
			// The chosen path's result is returned unchanged; false means a preparation step
			// failed or an exception was traced.
			if (GraphAlignment == Alignment.Vertical)
				bret = DrawDataForVerticalAlignment ();
			else
				bret = DrawDataForHorizontalAlignment ();
			
			return bret;
		}


		protected override bool DrawDataForVerticalAlignment ()
		{
			try
			{
				// Only the first entry of the island list is drawn. Any exception from reading it,
				// such as an empty list or a wrong type, is caught below and turns into false.
				ArrayList arrDataList = (ArrayList)m_obIslandList[0];
		
				if (arrDataList == null || arrDataList.Count == 0)
				{
					Trace.WriteLine ("There is no data list present in the array.");
					return false;
				}

				// The count drives the bar width calculation. The loop then reads
				// m_dEqualBarWidth, m_dDrawBarWidth, m_dBarHeightScale and m_arrColors, which the
				// next three calls fill, so they must run first and in this order. Any failure is
				// traced and returns false before anything is drawn.
				int iCount = arrDataList.Count;

				// Calculate the Bar Width
				if (!CalculateBarWidth (iCount))
				{
					Trace.WriteLine ("Failed to calculate bar width");
					return false;
				}

				// Calculate the scale factor
				if (!CalculateBarHeightScale ())
				{
					Trace.WriteLine ("Failed to calculate the scale factor");
					return false;
				}

				// Generate Color to be used to draw the bars
				if (!GenerateColorsFromColorText ())
				{
					Trace.WriteLine ("Failed to geenrate random color");
					return false;
				}

				// Bars are placed relative to the axis origin; X stays at the origin for every
				// bar, while Y moves one slot per item.
				PointF	obPt = new PointF ();
				// Start point is the x axis origin
				obPt.X = m_ChartAxis.Origin.X;
				obPt.Y = m_ChartAxis.Origin.Y;
				double dHeight = 0;	// Bar Height
				double dEqualBarWidth = 0;  // Width of the bar along with gap
				// Gap between the full slot (m_dEqualBarWidth) and the drawn bar
				// (m_dDrawBarWidth). It is added back to each bar's Y so the bar sits at the
				// origin end of its slot.
				double dRemainder = m_dEqualBarWidth-m_dDrawBarWidth;
				for (int i=0; i < iCount; i++)
				{
					Color drawColor = (Color)m_arrColors[i];
					SolidBrush ob = new SolidBrush (drawColor);
					GraphDataObject obGDO = (GraphDataObject)arrDataList[i];

					if (obGDO != null)
					{
						// Slot i ends i+1 slots above the origin, shifted back by the gap.
						// Example: origin Y 300, slot 40, drawn 30 gives remainder 10; i=0 gives
						// 300-40+10=270 and i=1 gives 230.
						obPt.Y = (float) (m_ChartAxis.Origin.Y - ((i+1) * m_dEqualBarWidth) + dRemainder);
						dEqualBarWidth  =  m_dDrawBarWidth;
						// The data value times the scale gives the bar length in pixels; for
						// example, Y=5 with scale 20 gives 100.
						dHeight =  obGDO.Y * m_dBarHeightScale;	// Calculate the height depending on the y value
						// The position is truncated to whole pixels before drawing, and the bar's
						// thickness is the drawn width, not the full slot.
						DrawBar (m_obGraphics, (int)obPt.X, (int)obPt.Y, (float)dHeight, (float)dEqualBarWidth, 0, drawColor); // Angle is 0 all the times
						DrawChartTicker (m_obGraphics, obPt.X, obPt.Y, dHeight, dEqualBarWidth, 3, m_LegendsList[i], m_TickerTextDirection, GraphAlignment, m_TickColor);						
					}

					// The brush is disposed on every pass. A null item draws nothing, but later
					// bars keep their positions because Y comes from i and not from a running
					// total.
					ob.Dispose ();
				}
			}
			catch (Exception obe)
			{
				Trace.WriteLine (obe.Message);
				return false;
			}
			
			return true;
		}

		protected override bool DrawDataForHorizontalAlignment ()
		{
			try
			{
				// Same input checks and preparation order as the vertical path; here bars rise
				// upward from the x axis, one slot to the right per item.
				ArrayList arrDataList = (ArrayList)m_obIslandList[0];
		
				if (arrDataList == null || arrDataList.Count == 0)
				{
					Trace.WriteLine ("There is no data list present in the array.");
					return false;
				}

				int iCount = arrDataList.Count;

				// Calculate the Bar Width
				if (!CalculateBarWidth (iCount))
				{
					Trace.WriteLine ("Failed to calculate bar width");
					return false;
				}

				// Calculate the scale factor
				if (!CalculateBarHeightScale ())
				{
					Trace.WriteLine ("Failed to calculate the scale factor");
					return false;
				}

				// Generate Color to be used to draw the bars
				if (!GenerateColorsFromColorText ())
				{
					Trace.WriteLine ("Failed to geenrate random color");
					return false;
				}


				// The four corners are reused across iterations; all four are rewritten before
				// each fill, so values left from the last bar are never drawn.
				PointF[] obarDrawingPoints = new PointF[4];
				int iBarHeight = 0;
				int iBarWidth = 0;
				for (int i=0; i < iCount; i++)
				{
					Color drawColor = (Color)m_arrColors[i];
					Brush ob = null;

					GraphDataObject obGDO = (GraphDataObject)arrDataList[i];

					if (obGDO != null)
					{
						// Both sizes are truncated to int. A value that scales to under one pixel
						// gives a zero-height polygon.
						iBarHeight = (int)(obGDO.Y * m_dBarHeightScale);	// Calculate the height depending on the y value
						iBarWidth = (int)m_dDrawBarWidth;	// Generate a narrow width of the bars
						
						// Left edge of slot i. Example: origin X 50, slot 40, i=2 gives 130; with
						// a drawn width of 30, the right edge is 160.
						obarDrawingPoints[0].X = (int)(m_ChartAxis.Origin.X + (i * m_dEqualBarWidth));
						obarDrawingPoints[0].Y =  m_ChartAxis.Origin.Y;

						// Corners run bottom-left, bottom-right, top-right, top-left; screen Y
						// grows downward, so subtracting the height moves the top edge up from the
						// axis.
						obarDrawingPoints[1].X = obarDrawingPoints[0].X + iBarWidth;
						obarDrawingPoints[1].Y = obarDrawingPoints[0].Y;

						obarDrawingPoints[2].X = obarDrawingPoints[1].X;
						obarDrawingPoints[2].Y = obarDrawingPoints[1].Y - iBarHeight;

						obarDrawingPoints[3].X = obarDrawingPoints[0].X;
						obarDrawingPoints[3].Y = obarDrawingPoints[2].Y;

						// This rectangle only bounds the gradient brush. It uses the full slot
						// width, so the gradient spans the slot rather than just the drawn bar.
						Rectangle obr = new Rectangle ((int)obarDrawingPoints[0].X, (int)obarDrawingPoints[0].Y, (int)m_dEqualBarWidth, iBarHeight);
						if (UseGradientColors)
							ob = GetLinearGradientBrush (obr, drawColor, 130, LinearGradientMode.Horizontal);
						else
							ob = new SolidBrush (drawColor);

						// The fill comes before the outline so the outline stays visible along the
						// bar's edges.
						m_obGraphics.FillPolygon (ob, obarDrawingPoints);
						Pen	obPen = new Pen (m_Spc_Bar_DataLine_Color, m_Spc_Bar_LineWidth);
						m_obGraphics.DrawPolygon (obPen, obarDrawingPoints);
						// With legends, each bar gets its legend text. After the last bar, one
						// more ticker is placed at the end of the final slot, showing the Cl value
						// of the first group title.
						if(m_LegendsList != null)
						{
							DrawChartTicker (m_obGraphics, obarDrawingPoints[0].X, obarDrawingPoints[0].Y, iBarWidth, iBarHeight, 3, m_LegendsList[i], m_TickerTextDirection, GraphAlignment, m_TickColor);
							if(i == iCount - 1)
							{
								// Example: origin X 50, slot 40, 5 items puts the closing ticker
								// at 50+5*40=250.
								obarDrawingPoints[0].X = (int)(m_ChartAxis.Origin.X + (iCount * m_dEqualBarWidth));
								obarDrawingPoints[0].Y =  m_ChartAxis.Origin.Y;
								GraphGroupDataObject Ob_TickTitle = (GraphGroupDataObject)m_GroupTitleList[0];
								DrawChartTicker (m_obGraphics, obarDrawingPoints[0].X, obarDrawingPoints[0].Y, iBarWidth, iBarHeight, 3, Ob_TickTitle.Cl.ToString(), m_TickerTextDirection, GraphAlignment, m_TickColor);
							}
						}
						else
						{
							// Without legends, tickers are still drawn at each bar, but with null
							// text.
							DrawChartTicker (m_obGraphics, obarDrawingPoints[0].X, obarDrawingPoints[0].Y, iBarWidth, iBarHeight, 3, null, m_TickerTextDirection, GraphAlignment, m_TickColor);
						}
					}

					// The brush stays null when the item is null, so disposal is skipped.
					if (ob != null)
						ob.Dispose ();
				}
				
			}
			catch (Exception obe)
			{
				Trace.WriteLine (obe.Message);
				return false;
			}
			
			return true;
		}
		/// <summary>
		/// This method is specific to a 2D bar graph where the alignment is in the vertical direction.
		/// The ground values are drawn on the x axis
		/// </summary>
		protected override bool DrawAxisForVerticalAlignment ()
		{
			Pen	obPen = null;
			Pen obGridPen = null;
			try
			{

				// Draw the X Axis ticker values that are parallel starting from y1 axis in the 
				// downward direction
				if(m_iYTickSpacing > 0)
				{
					// The whole tick and grid section is skipped when the spacing is zero or less,
					// which also keeps the step count below from dividing by zero.
					SizeF drawStringSize;
					String strDrawString = "";
					PointF	X1ObjDrawPoint = new PointF ();
					PointF	X2ObjDrawPoint = new PointF ();

					obGridPen  = new Pen (m_GridColor);
					// Number of tick intervals, truncated. Example: min 0, max 100, spacing 25
					// gives 4, and the loop draws 5 ticks (0 through 4).
					int iSteps = (int)((m_iMaxYVal - m_iMinYVal)/m_iYTickSpacing);
					// Pixels per data unit along the x axis; a 400-pixel span over 0..100 gives 4,
					// so tick i sits 100*i pixels right of X1.
					float iImageSpan = m_iXAxisSpan / (float)(m_iMaxYVal - m_iMinYVal);
					for (int i=0; i <= iSteps; i++)
					{
						X1ObjDrawPoint.X = m_ChartAxis.X1.X + (i * m_iYTickSpacing * iImageSpan);
						X2ObjDrawPoint.X = X1ObjDrawPoint.X;
						// Each grid line is vertical, starting at the Y2 point's height and rising
						// by the y-axis span.
						X1ObjDrawPoint.Y = (float)m_ChartAxis.Y2.Y;
						X2ObjDrawPoint.Y = X1ObjDrawPoint.Y - m_iYAxisSpan;
						
						//
						// Draw the Grid Lines
						//
						if (m_bHasGridLines)
							m_obGraphics.DrawLine (obGridPen, X1ObjDrawPoint, X2ObjDrawPoint);
						//
						// Draw the Y axis labels
						//
						X2ObjDrawPoint.Y = X1ObjDrawPoint.Y + 3;
						// The end point was moved 3 pixels below the start, so this draws a short
						// tick mark under the axis whether or not grid lines are on.
						m_obGraphics.DrawLine (obGridPen, X1ObjDrawPoint, X2ObjDrawPoint);
					
						// Label value for tick i; with min 0 and spacing 25, the labels are 0, 25,
						// 50, 75, 100.
						strDrawString = (m_iMinYVal + (i * (m_iYTickSpacing))).ToString();
						drawStringSize = m_obGraphics.MeasureString(strDrawString, m_YTickFont);

						// The label is centered on the tick by shifting it half its measured width
						// left, and it is placed 5 pixels below the axis (the 3-pixel tick plus
						// 2).
						X1ObjDrawPoint.X =  X1ObjDrawPoint.X - (drawStringSize.Width/2);
						X1ObjDrawPoint.Y =  X1ObjDrawPoint.Y + 3 + 2;
						m_obGraphics.DrawString (strDrawString, m_YTickFont, new SolidBrush (m_TitleColor), X1ObjDrawPoint);		

					}
				}

				// The axis lines are drawn after the grid so they lie on top of it.
				obPen = new Pen (new SolidBrush (Color.Black));
				
				// Draw the axis
				m_obGraphics.DrawLine (obPen, m_ChartAxis.X1, m_ChartAxis.X2);
				
				// Draw the Y Axis
				m_obGraphics.DrawLine (obPen, m_ChartAxis.Y2, m_ChartAxis.Y1);
			}
			catch (Exception obe)
			{
				Trace.WriteLine (obe.Message);
				return false;
			}
			finally
			{
				// The finally block disposes the axis pen on both success and failure.
				if (obPen != null)
					obPen.Dispose ();
				
			}
			return true;
		}

		/// <summary>
		///  Sets the common Graph properties from the Config file.
		/// </summary>
		public override bool LoadAndSetGraph ()
		{
			//
			//  Get he reference to the config writer object
			//
			Spc_Bar_RW_Chart_Config obREF = new Spc_Bar_RW_Chart_Config ();
			
			// If the settings cannot be read, the method returns false and leaves every property
			// unchanged. Otherwise, each setting follows one pattern: an empty chart-specific
			// value falls back to the general one. Numeric values are applied only when they pass
			// an integer check, so an invalid value leaves the current field as it is and does not
			// fall back.
			if (obREF.Read_Bar_Setting ("Spc_Bar"))
			{
				// Example: if Spc_Bar_width is "" and general_width is "640", Width becomes 640.
				// If Spc_Bar_width is "abc", Width is left unchanged even when general_width is
				// valid.
				if(obREF.Spc_Bar_width == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_width, System.Web.UI.WebControls.ValidationDataType.Integer))
                        Width = int.Parse(obREF.general_width);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_width, System.Web.UI.WebControls.ValidationDataType.Integer))
                        Width = int.Parse(obREF.Spc_Bar_width);
                }
                if(obREF.Spc_Bar_height == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_height, System.Web.UI.WebControls.ValidationDataType.Integer))
                        Height = int.Parse(obREF.general_height);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_height, System.Web.UI.WebControls.ValidationDataType.Integer))
                        Height = int.Parse(obREF.Spc_Bar_height);
                }
                if(obREF.Spc_Bar_mode == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_mode, System.Web.UI.WebControls.ValidationDataType.Integer))
                        SetMode(int.Parse(obREF.general_mode));
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_mode, System.Web.UI.WebControls.ValidationDataType.Integer))
                        SetMode(int.Parse(obREF.Spc_Bar_mode));
                }
				// Colors are parsed with ColorTranslator.FromHtml without a check, and there is no
				// try block in this method, so a color string it cannot parse throws out to the
				// caller.
				if(obREF.Spc_Bar_bgcolor == "")
					BackgroundColor = System.Drawing.ColorTranslator.FromHtml(obREF.general_bgcolor);
				else
					BackgroundColor = System.Drawing.ColorTranslator.FromHtml(obREF.Spc_Bar_bgcolor);

                if(obREF.Spc_Bar_gradientfactor == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_gradientfactor, System.Web.UI.WebControls.ValidationDataType.Integer))
                        BackgroundGradientFactor = System.Int16.Parse(obREF.general_gradientfactor);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_gradientfactor, System.Web.UI.WebControls.ValidationDataType.Integer))
                        BackgroundGradientFactor = System.Int16.Parse(obREF.Spc_Bar_gradientfactor);
                }

				Color [] obGArray = null;

				// The gradient array has no entries when all four colors are empty. It has one
				// entry when both second colors are empty, and two otherwise.
				if (obREF.Spc_Bar_ftcolor1 == "" && obREF.Spc_Bar_ftcolor2 == "" && obREF.general_ftcolor1 == "" && obREF.general_ftcolor2 == "")
					obGArray = null;
				else if (obREF.general_ftcolor2 == "" && obREF.Spc_Bar_ftcolor2 == "")
				{
					// In every one-color case the chart-specific first color wins when set; the
					// general first color is used only when the chart-specific one is empty.
					if (obREF.general_ftcolor1 != "" && obREF.Spc_Bar_ftcolor1 != "")
					{
						obGArray = new Color [1];
						obGArray[0] = ColorTranslator.FromHtml (obREF.Spc_Bar_ftcolor1);
					}
					else if (obREF.general_ftcolor1 != "" && obREF.Spc_Bar_ftcolor1 == "")
					{
						obGArray = new Color [1];
						obGArray[0] = ColorTranslator.FromHtml (obREF.general_ftcolor1);
					}
					else 
					{
						obGArray = new Color [1];
						obGArray[0] = ColorTranslator.FromHtml (obREF.Spc_Bar_ftcolor1);
					}

				}
				else
				{
					// Each of the two slots prefers its chart-specific color and falls back to the
					// general one independently.
					obGArray = new Color [2];
					if (obREF.Spc_Bar_ftcolor1 == "")
						obGArray[0] = ColorTranslator.FromHtml (obREF.general_ftcolor1);
					else
						obGArray[0] = ColorTranslator.FromHtml (obREF.Spc_Bar_ftcolor1);

					if (obREF.Spc_Bar_ftcolor2 == "")
						obGArray[1] = ColorTranslator.FromHtml (obREF.general_ftcolor2);
					else
						obGArray[1] = ColorTranslator.FromHtml (obREF.Spc_Bar_ftcolor2);
				
				}
			
				// A null array here means no gradient colors were configured.
				m_GradientColors = obGArray;

				if (obREF.Spc_Bar_hatchcolor == "")
					m_HatchColor = ColorTranslator.FromHtml (obREF.general_hatchcolor);
				else
					m_HatchColor = ColorTranslator.FromHtml (obREF.Spc_Bar_hatchcolor);

                // The four axis paddings follow the same fallback and integer check; each one is
                // independent, so one bad value does not block the others.
                if(obREF.Spc_Bar_paddingtop == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_paddingtop, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_iAxisPaddingTop = int.Parse(obREF.general_paddingtop);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_paddingtop, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_iAxisPaddingTop = int.Parse(obREF.Spc_Bar_paddingtop);
                }
                if(obREF.Spc_Bar_paddingbottom == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_paddingbottom, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_iAxisPaddingBottom = int.Parse(obREF.general_paddingbottom);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_paddingbottom, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_iAxisPaddingBottom = int.Parse(obREF.Spc_Bar_paddingbottom);
                }
                if(obREF.Spc_Bar_paddingleft == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_paddingleft, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_iAxisPaddingLeft = int.Parse(obREF.general_paddingleft);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_paddingleft, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_iAxisPaddingLeft = int.Parse(obREF.Spc_Bar_paddingleft);
                }
                if(obREF.Spc_Bar_paddingright == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_paddingright, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_iAxisPaddingRight = int.Parse(obREF.general_paddingright);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_paddingright, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_iAxisPaddingRight = int.Parse(obREF.Spc_Bar_paddingright);
                }
				if(obREF.Spc_Bar_titlecolor == "")
					m_TitleColor = ColorTranslator.FromHtml (obREF.general_titlecolor);
				else
					m_TitleColor = ColorTranslator.FromHtml (obREF.Spc_Bar_titlecolor);

				if(obREF.Spc_Bar_tickcolor == "")
					m_TickColor = ColorTranslator.FromHtml (obREF.general_tickcolor);
				else
					m_TickColor = ColorTranslator.FromHtml (obREF.Spc_Bar_tickcolor);

				// The title string is copied as-is, with no integer check; an empty chart-specific
				// title falls back to the general title, even if that is also empty.
				if(obREF.Spc_Bar_title == "")
					m_strTitle = obREF.general_title;
				else
					m_strTitle = obREF.Spc_Bar_title;

				// Any value that passes the integer check turns the ground range on only when the
				// text is exactly "1"; for example, "01" and "2" both turn it off.
				if(obREF.Spc_Bar_mode_range == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_mode_range, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                        if(obREF.general_mode_range == "1")
                            m_SetGraphGroundRange = true;
                        else
                            m_SetGraphGroundRange = false;
                    }
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_mode_range, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                        if(obREF.Spc_Bar_mode_range == "1")
                            m_SetGraphGroundRange = true;
                        else
                            m_SetGraphGroundRange = false;                    
                    }
                }
				if(obREF.Spc_Bar_xaxislabelcolor == "")
					m_XAxisLabelColor = ColorTranslator.FromHtml (obREF.general_xaxislabelcolor);
				else
					m_XAxisLabelColor = ColorTranslator.FromHtml (obREF.Spc_Bar_xaxislabelcolor);
                if(obREF.Spc_Bar_yaxislabelcolor == "")
                    m_YAxisLabelColor = ColorTranslator.FromHtml (obREF.general_yaxislabelcolor);
                else
                    m_YAxisLabelColor = ColorTranslator.FromHtml (obREF.Spc_Bar_yaxislabelcolor);
                if(obREF.Spc_Bar_xaxislabelNumdigit == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_xaxislabelNumdigit, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_XAxisLabelNumDigit = int.Parse(obREF.general_xaxislabelNumdigit);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_xaxislabelNumdigit, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_XAxisLabelNumDigit = int.Parse(obREF.Spc_Bar_xaxislabelNumdigit);
                }
                if(obREF.Spc_Bar_yaxislabelNumdigitLeft == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_yaxislabelNumdigitLeft, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_YAxisLabelNumDigitLeft = int.Parse(obREF.general_yaxislabelNumdigitLeft);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_yaxislabelNumdigitLeft, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_YAxisLabelNumDigitLeft = int.Parse(obREF.Spc_Bar_yaxislabelNumdigitLeft);
                }

				// A new bold Arial font, sized in pixels, is built only when the size parses.
				// Otherwise the earlier size and font both stay as they were.
				if(obREF.Spc_Bar_titlesize == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_titlesize, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                        m_TitleFontSize = int.Parse(obREF.general_titlesize);
                        m_TitleFont = new Font("Arial", (float)m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_titlesize, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                        m_TitleFontSize = int.Parse(obREF.Spc_Bar_titlesize);
                        m_TitleFont = new Font("Arial", (float)m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }

				if(obREF.Spc_Bar_xaxislabelsize == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_xaxislabelsize, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                        m_XAxisLabelSize = int.Parse(obREF.general_xaxislabelsize);
                        m_XAxisLabelFont = new Font("Arial", (float)m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_xaxislabelsize, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                        m_XAxisLabelSize = int.Parse(obREF.Spc_Bar_xaxislabelsize);
                        m_XAxisLabelFont = new Font("Arial", (float)m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
                if(obREF.Spc_Bar_yaxislabelsize == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_yaxislabelsize, System.Web.UI.WebControls.ValidationDataType.Integer)) {
						m_YAxisLabelSize = int.Parse(obREF.general_yaxislabelsize);
						m_YAxisLabelFont = new Font("Arial", (float)m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_yaxislabelsize, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                        m_YAxisLabelSize = int.Parse(obREF.Spc_Bar_yaxislabelsize);
						m_YAxisLabelFont = new Font("Arial", (float)m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    }
                }
				
                // Axis title sizes and paddings have no chart-specific setting; only the general
                // values are read, each under its own integer check.
                if(System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_XAxisTitleLabelSize, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                    m_XAxisTitleLabelSize = int.Parse(obREF.general_XAxisTitleLabelSize);
                    m_XAxisTitleLabelFont = new Font("Arial", (float)m_XAxisTitleLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                }
                if(System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_YAxisTitleLabelSize, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                    m_YAxisTitleLabelSize = int.Parse(obREF.general_YAxisTitleLabelSize);
                    m_YAxisTitleLabelFont = new Font("Arial", (float)m_YAxisTitleLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
                }
                if(System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_XAxisTitleLabelPadding, System.Web.UI.WebControls.ValidationDataType.Integer))
                    m_iXAxisTitleLabelPadding = int.Parse(obREF.general_XAxisTitleLabelPadding);
                if(System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_YAxisTitleLabelPadding, System.Web.UI.WebControls.ValidationDataType.Integer))
                    m_iYAxisTitleLabelPadding = int.Parse(obREF.general_YAxisTitleLabelPadding);

                // The top padding for the title follows the same fallback pattern as the other
                // paddings.
                if(obREF.Spc_Bar_TitlePaddingFromTop == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_TitlePaddingFromTop, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_dTitlePaddingFromTop = int.Parse(obREF.general_TitlePaddingFromTop);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_TitlePaddingFromTop, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_dTitlePaddingFromTop = int.Parse(obREF.Spc_Bar_TitlePaddingFromTop);
                }

                // The border is turned on only when the parsed value equals 1; any other integer
                // turns it off, and non-integer text leaves it unchanged.
                if(obREF.Spc_Bar_HasBorder == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_HasBorder, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                        if(int.Parse(obREF.general_HasBorder) == 1)
							m_bHasBorder = true;
                        else
							m_bHasBorder = false;
                    }
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_HasBorder, System.Web.UI.WebControls.ValidationDataType.Integer)) {
                        if(int.Parse(obREF.Spc_Bar_HasBorder) == 1)
							m_bHasBorder = true;
                        else
							m_bHasBorder = false;
                    }
                }
				if(obREF.Spc_Bar_BorderColor == "")
					m_BorderColor = ColorTranslator.FromHtml (obREF.general_BorderColor);
				else
					m_BorderColor = ColorTranslator.FromHtml (obREF.Spc_Bar_BorderColor);
                if(obREF.Spc_Bar_BorderSize == "") {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.general_BorderSize, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_BorderSize = int.Parse(obREF.general_BorderSize);
                }else {
                    if (System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_BorderSize, System.Web.UI.WebControls.ValidationDataType.Integer))
                        m_BorderSize = int.Parse(obREF.Spc_Bar_BorderSize);
                }

				// The outline color and width are read only from the chart-specific settings, with
				// no general fallback.
				m_Spc_Bar_DataLine_Color = ColorTranslator.FromHtml (obREF.Spc_Bar_DataLine_Color);
                if(System.Web.UI.WebControls.BaseCompareValidator.CanConvert(obREF.Spc_Bar_LineWidth, System.Web.UI.WebControls.ValidationDataType.Integer))
                    m_Spc_Bar_LineWidth = int.Parse(obREF.Spc_Bar_LineWidth);

				// True means the settings were read and applied; individual values that failed
				// their integer check were skipped without affecting this result.
				return true;
			}
			
			return false;

		}

	} //end of class

}
