/*
 * Draws a line chart of one data series with three horizontal limit lines (UCL, CL, LCL), and
 * loads the chart's look from a settings object. LoadAndSetGraph reads the settings into
 * base-class fields and into this class's own line, dot and digit fields. DrawData then draws the
 * first list in m_obIslandList against the first group in m_GroupTitleList. It uses the base-class
 * layout fields m_ChartAxis, m_fXScale, m_fYScale, XTickSpacing and m_obGraphics, so they must
 * already hold the current layout. Limit labels are rounded, and visible points strictly outside
 * the rounded limits are drawn in red.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.Drawing;


namespace ASPNet_Drawing
{
    public class Spc_XS_Graph2D : Spc_XS_Graph
    {
	/// <summary>
	/// Colour of the segments joining consecutive points; DrawData pairs it with m_Spc_XS_LineWidth
	/// when building the segment pen.
	/// </summary>
	protected Color m_Spc_XS_DataLine_Color;
	/// <summary>
	/// Colour shared by the UCL and the LCL lines, because DrawData draws both with one pen built
	/// from this field.
	/// </summary>
	protected Color m_Spc_XS_UCL_LCL_Color;
	/// <summary>
	/// Colour of the CL line only.
	/// </summary>
	protected Color m_Spc_XS_CL_Color;
	/// <summary>
	/// Pen width for the connecting segments only; the three limit lines use the default pen width.
	/// </summary>
	protected int m_Spc_XS_LineWidth;
	/// <summary>
	/// Dot colour for visible points inside the limits; points outside the limits use Color.Red
	/// with the same shape and size.
	/// </summary>
	protected Color m_Spc_XS_LineDot_Color;
	/// <summary>
	/// Passed unchanged as the first argument of DrawLineDot; this class does not interpret the
	/// value.
	/// </summary>
	protected int m_Spc_XS_LineDot_shape;
	protected int m_Spc_XS_LineDot_Size;
	/// <summary>
	/// Decimal places for the limit labels when Title is exactly "均值控制图".
	/// </summary>
	protected int m_Spc_XS_X_Digits;
	/// <summary>
	/// Decimal places for the limit labels under any other Title.
	/// </summary>
	protected int m_Spc_XS_S_Digits;
	
	/// <summary>
	/// LoadAndSetGraph later overwrites every colour here unconditionally, and each integer here
	/// only when its setting text parses as an integer.
	/// </summary>
	public Spc_XS_Graph2D()
	{
	    m_Spc_XS_DataLine_Color = Color.DarkBlue;
	    m_Spc_XS_UCL_LCL_Color = Color.DarkBlue;
	    m_Spc_XS_CL_Color = Color.DarkBlue;
	    m_Spc_XS_LineWidth = 2;
	    m_Spc_XS_LineDot_Color = Color.DarkBlue;
	    m_Spc_XS_LineDot_shape = 2;
	    m_Spc_XS_LineDot_Size = 2;

	    m_GraphType = Type.LineGraph2D;
	    m_QuadrantToShow = QuadrantType.Quad1;
	    m_Spc_XS_X_Digits = 3;
	    m_Spc_XS_S_Digits = 3;	    
	}
	#region public interface 属性输出接口
	/// <summary>
	/// A value set through these properties before LoadAndSetGraph runs is replaced for the
	/// colours, and for the integers whenever the matching setting is an integer.
	/// </summary>
	public Color Spc_XS_DataLine_Color
	{
	    get { return m_Spc_XS_DataLine_Color;}
	    set { m_Spc_XS_DataLine_Color = value;}
	}
	public Color Spc_XS_UCL_LCL_Color
	{
	    get { return m_Spc_XS_UCL_LCL_Color;}
	    set { m_Spc_XS_UCL_LCL_Color = value;}
	}
	public Color Spc_XS_CL_Color
	{
	    get { return m_Spc_XS_CL_Color;}
	    set { m_Spc_XS_CL_Color = value;}
	}
	public int Spc_XS_LineWidth
	{
	    get { return m_Spc_XS_LineWidth;}
	    set { m_Spc_XS_LineWidth = value;}
	}
	public Color Spc_XS_LineDot_Color
	{
	    get { return m_Spc_XS_LineDot_Color;}
	    set { m_Spc_XS_LineDot_Color = value;}
	}
	public int Spc_XS_LineDot_shape
	{
	    get { return m_Spc_XS_LineDot_shape;}
	    set { m_Spc_XS_LineDot_shape = value;}
	}
	public int Spc_XS_LineDot_Size
	{
	    get { return m_Spc_XS_LineDot_Size;}
	    set { m_Spc_XS_LineDot_Size = value;}
	}
	public int Spc_XS_X_Digits
	{
	    get { return m_Spc_XS_X_Digits;}
	    set { m_Spc_XS_X_Digits = value;}
	}
	public int Spc_XS_S_Digits
	{
	    get { return m_Spc_XS_S_Digits;}
	    set { m_Spc_XS_S_Digits = value;}
	}
	#endregion

	/// <summary>
        /// 产生一个传入的指针对象集的图形
        /// </summary>
        protected override bool DrawData()
        {
	    // Any exception, including a bad cast or an out-of-range index below, is traced and turns
	    // into a false result. Whatever was drawn before the failure stays on m_obGraphics.
	    try
	    {
		//形成数据之前需要确定横轴数值的方向
		CalculateTickerTextDirection();

		// Only the first list is drawn. An empty m_obIslandList throws on this index and ends in
		// the catch.
		ArrayList islandInList = (ArrayList)(m_obIslandList[0]);

		if (islandInList == null || islandInList.Count==0)
		{
		    System.Diagnostics.Trace.WriteLine("There is no data list present in the array.");
		    return false;
		}
		// Must succeed before any drawing; a failure returns false with nothing drawn.
		if (false == GenerateColorsFromColorText())
		{
		    System.Diagnostics.Trace.WriteLine("Failed to geenrate ColorsFromColorText");
		    return false;
		}
		
		int iCount = islandInList.Count;
		
		GraphDataObject gdoTemp;
		PointF	pfStartPoint = new PointF();
		PointF	pfEndPoint = new PointF();
		
		//计算出位移比例
		double dTemp = (double)m_iMinYVal/(double)(MaxYValue-MinYValue);
		int iDisplacement = (int)((m_iYAxisSpan)*dTemp);
		Pen obPen = new Pen(new SolidBrush(m_Spc_XS_DataLine_Color));
		// The names and colours cross over: obUCL_Pen carries the CL colour and draws the CL line,
		// while obLCL_Pen carries the UCL_LCL colour and draws both the UCL and the LCL lines.
		Pen obUCL_Pen = new Pen(new SolidBrush(m_Spc_XS_CL_Color));
		Pen obLCL_Pen = new Pen(new SolidBrush(m_Spc_XS_UCL_LCL_Color));
		
		//比首尾,决定UCL,CL,LCL直线的首尾位置
		float xStart, xEnd;
		// The limit lines span from the X of the first entry to the X of the last entry, taken in
		// list order. The list is not sorted here, and a null first or last entry throws into the
		// catch.
		gdoTemp= (GraphDataObject)islandInList[0];
		gdoTemp = (GraphDataObject)islandInList[0];
		xStart = (float)(gdoTemp.X );
		gdoTemp = (GraphDataObject)islandInList[islandInList.Count-1];
		xEnd = (float)gdoTemp.X ;
		
		//UCL,CL,LCL值先存好，再一起画
		float ftUCL, ftCL, ftLCL;
		
		// All three limits come from the first group entry, and the dot loop compares points
		// against them.
		GraphGroupDataObject ggdo = (GraphGroupDataObject)m_GroupTitleList[0];
		ftUCL = ggdo.Ucl;
		ftCL = ggdo.Cl;
		ftLCL = ggdo.Lcl;
		
		//UCL,CL,LCL 线段首尾位置，先求出来
		PointF pfStart_UCL = new PointF();
		PointF pfEnd_UCL = new PointF();
		PointF pfStart_CL = new PointF();
		PointF pfEnd_CL = new PointF();
		PointF pfStart_LCL = new PointF();
		PointF pfEnd_LCL = new PointF();
		
		
		//UCL,CL,LCL 水平线段首尾位置
		pfStart_UCL.X = m_ChartAxis.Origin.X + (float)((xStart) * m_fXScale) - XTickSpacing * m_fXScale/2;
		pfStart_UCL.Y = m_ChartAxis.Origin.Y - (float)((ftUCL)*m_fYScale) + iDisplacement;
		pfEnd_UCL.X = m_ChartAxis.Origin.X + (float)((xEnd) * m_fXScale);
		pfEnd_UCL.Y = m_ChartAxis.Origin.Y - (float)((ftUCL)*m_fYScale) + iDisplacement;
		
		pfStart_CL.X = m_ChartAxis.Origin.X + (float)((xStart) * m_fXScale) - XTickSpacing * m_fXScale/2;
		pfStart_CL.Y = m_ChartAxis.Origin.Y - (float)((ftCL)*m_fYScale) + iDisplacement;
		pfEnd_CL.X = m_ChartAxis.Origin.X + (float)((xEnd) * m_fXScale);
		pfEnd_CL.Y = m_ChartAxis.Origin.Y - (float)((ftCL)*m_fYScale) + iDisplacement;
		
		pfStart_LCL.X = m_ChartAxis.Origin.X + (float)((xStart) * m_fXScale) - XTickSpacing * m_fXScale/2;
		pfStart_LCL.Y = m_ChartAxis.Origin.Y - (float)((ftLCL)*m_fYScale) + iDisplacement;
		pfEnd_LCL.X = m_ChartAxis.Origin.X + (float)((xEnd) * m_fXScale);
		pfEnd_LCL.Y = m_ChartAxis.Origin.Y - (float)((ftLCL)*m_fYScale) + iDisplacement;
		
		//画UCL,CL,LCL直线

		m_obGraphics.DrawLine(obLCL_Pen, pfStart_UCL, pfEnd_UCL);
		m_obGraphics.DrawLine(obUCL_Pen, pfStart_CL, pfEnd_CL);
		m_obGraphics.DrawLine(obLCL_Pen, pfStart_LCL, pfEnd_LCL);


		
		//Xbar,St分别来自于图形名称
		String stem ="UCL";
		// DrawString places text by its top-left corner. Lifting each label point by half the
		// measured height centres the label vertically on its line's right end.
		SizeF stringSize =m_obGraphics.MeasureString(stem,m_YTickFont);
		pfEnd_UCL.Y -= stringSize.Height/2;
		pfEnd_CL.Y -= stringSize.Height/2;
		pfEnd_LCL.Y -= stringSize.Height/2;
		// The limits are overwritten here with their rounded values, and the dot loop later tests
		// against these. With 3 digits, a UCL of 10.12345 becomes 10.123, so a point at 10.1235 is
		// drawn red. Math.Round throws for a digit count outside 0 to 15, which ends in the catch.
		if(this.Title=="均值控制图")
		{//按指定小数位数截取
		ftUCL=(float)Math.Round(ftUCL,Spc_XS_X_Digits);
		stem="UCL="+ftUCL.ToString();
		m_obGraphics.DrawString(stem,m_XTickFont,new SolidBrush(m_TickColor),pfEnd_UCL);
		ftCL=(float)Math.Round(ftCL,Spc_XS_X_Digits);
		stem="CL ="+ftCL.ToString();
		m_obGraphics.DrawString(stem,m_XTickFont,new SolidBrush(m_TickColor),pfEnd_CL);
		ftLCL=(float)Math.Round(ftLCL,Spc_XS_X_Digits);
		stem="LCL="+ftLCL.ToString();
		m_obGraphics.DrawString(stem,m_XTickFont,new SolidBrush(m_TickColor),pfEnd_LCL);
		}
		else
		{//按指定小数位数截取
		ftUCL=(float)Math.Round(ftUCL,Spc_XS_S_Digits);
		stem="UCL="+ftUCL.ToString();
		m_obGraphics.DrawString(stem,m_XTickFont,new SolidBrush(m_TickColor),pfEnd_UCL);
		ftCL=(float)Math.Round(ftCL, Spc_XS_S_Digits);
		stem="CL ="+ftCL.ToString();
		m_obGraphics.DrawString(stem,m_XTickFont,new SolidBrush(m_TickColor),pfEnd_CL);
		ftLCL=(float)Math.Round(ftLCL, Spc_XS_S_Digits);
		stem="LCL="+ftLCL.ToString();
		m_obGraphics.DrawString(stem,m_XTickFont,new SolidBrush(m_TickColor),pfEnd_LCL);
		
		}
		
		// The pens for the limit lines are no longer needed once the lines and labels are drawn.
		if (obPen!=null)  obPen.Dispose();
		if (obUCL_Pen!=null)  obUCL_Pen.Dispose();
		if (obLCL_Pen!=null)  obLCL_Pen.Dispose();


		//画连接线
		for(int i = 0;i < iCount - 1; i++)
		 {

		     // A new pen is built on each pass with the configured width, replacing the previous
		     // one.
		     if (obPen != null) obPen.Dispose();
		     obPen = new Pen(new SolidBrush(m_Spc_XS_DataLine_Color),m_Spc_XS_LineWidth);
		     GraphDataObject hotSpotData1 = (GraphDataObject)islandInList[i];
		     GraphDataObject hotSpotData2 = (GraphDataObject)islandInList[i+1];
		     // A null entry suppresses both segments that touch it. A segment is drawn only when
		     // both of its ends have Visible == 1, so hidden points leave gaps.
		     if (hotSpotData1 != null && hotSpotData2 !=null)
			{
			    pfStartPoint.X = m_ChartAxis.Origin.X + (float)((hotSpotData1.X) * m_fXScale);
			    pfStartPoint.Y = m_ChartAxis.Origin.Y - (float)((hotSpotData1.Y)*m_fYScale) + iDisplacement;
			    pfEndPoint.X = m_ChartAxis.Origin.X + (float)((hotSpotData2.X) * m_fXScale);
			    pfEndPoint.Y = m_ChartAxis.Origin.Y - (float)((hotSpotData2.Y)*m_fYScale) + iDisplacement;
			    if (hotSpotData1.Visible == 1  && hotSpotData2.Visible==1) 
			    {
				m_obGraphics.DrawLine(obPen, pfStartPoint, pfEndPoint);
			    }
			    
			}
		 }
		 
		 //画点
		 for(int i = 0;i < iCount; i++)
		 {
		     GraphDataObject hotSpotData = (GraphDataObject)islandInList[i];
		     
		     if (hotSpotData != null)
			{
			    pfStartPoint.X = m_ChartAxis.Origin.X + (float)((hotSpotData.X) * m_fXScale);
			    pfStartPoint.Y = m_ChartAxis.Origin.Y - (float)((hotSpotData.Y)*m_fYScale) + iDisplacement;
			    if (hotSpotData.Visible == 1)  
			    {
				// Strict comparisons mean a point exactly on a rounded limit keeps the normal dot
				// colour. Hidden points get no dot at all.
				if (ftUCL<hotSpotData.Y || ftLCL>hotSpotData.Y)//若超出界限，将点标成红色以警示
				{
				DrawLineDot(m_Spc_XS_LineDot_shape,pfStartPoint.X,pfStartPoint.Y,m_Spc_XS_LineDot_Size,Color.Red);
				}
				else
				{
				DrawLineDot(m_Spc_XS_LineDot_shape,pfStartPoint.X,pfStartPoint.Y,m_Spc_XS_LineDot_Size,m_Spc_XS_LineDot_Color);
				}
			    }
			}
			    
		    }
		
	    }
	    catch(Exception ex)
	    {
		// Every failure path reports through Trace and returns false, never rethrowing.
		System.Diagnostics.Trace.WriteLine(ex.Message);
		return false;
	    }

            return true;
        }
	
	/// <summary>
	/// 从User control的参数中读取数据，并设置相关的基本成员变量
	/// </summary>
	public override bool LoadAndSetGraph()
        {
	    // If Read_XS_Setting returns false, the method returns false before changing any field.
	    Spc_XS_RW_Chart_Config Charting_Setting = new Spc_XS_RW_Chart_Config();
	    if (Charting_Setting.Read_XS_Setting("Spc_XS"))
	    {
		//Part 1
	    //统一加载参数，通过ResizeGraph(width,height)函数设置工作区大小
		//width
		if (Charting_Setting.Spc_XS_width == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_width, ValidationDataType.Integer))
		    {
			this.Width = int.Parse(Charting_Setting.general_width);
		    }
		}
		else
		{
		    // Pattern used for each setting below: empty chart-specific text falls back to the
		    // general_ value. Non-empty specific text that is not an integer does not fall back;
		    // it leaves the current value unchanged.
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_width, ValidationDataType.Integer))
		    {
			this.Width = int.Parse(Charting_Setting.Spc_XS_width);
		    }
		}
		//height
		if (Charting_Setting.Spc_XS_height == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_height, ValidationDataType.Integer))
		    {
			this.Height = int.Parse(Charting_Setting.general_height);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_height, ValidationDataType.Integer))
		    {
			this.Height = int.Parse(Charting_Setting.Spc_XS_height);
		    }
		}
		
		
		
	    //设置模式：0 1 2
		//mode
		if (Charting_Setting.Spc_XS_mode == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_mode, ValidationDataType.Integer))
		    {
			// The mode number goes to SetMode as given; no range check is made here.
			this.SetMode(int.Parse(Charting_Setting.general_mode));
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_mode, ValidationDataType.Integer))
		    {
			this.SetMode(int.Parse(Charting_Setting.Spc_XS_mode));
		    }
		}
		
	    //convert hex color to rgb color object
		//bgcolor
		if (Charting_Setting.Spc_XS_bgcolor =="")
		{
		    // Colour text is converted with no check first. Text that FromHtml cannot parse
		    // throws, and this method has no catch, so the exception reaches the caller with the
		    // earlier settings already applied.
		    BackgroundColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_bgcolor);
		}
		else
		{
		    BackgroundColor =  System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_bgcolor);
		}
	    //background gradient
		//gradientfactor
		if (Charting_Setting.Spc_XS_gradientfactor =="")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_gradientfactor, ValidationDataType.Integer))
		    {
			// The integer check accepts values outside the short range, and short.Parse throws an
			// OverflowException for those, for example 40000.
			this.BackgroundGradientFactor = short.Parse(Charting_Setting.general_gradientfactor);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_gradientfactor, ValidationDataType.Integer))
		    {
			this.BackgroundGradientFactor = short.Parse(Charting_Setting.Spc_XS_gradientfactor);
		    }
		}
		
		//ftcolor1
		//ftcolor2
		Color[] ftColor;
		// The result is null when all four gradient texts are empty, one colour when neither
		// second colour is set, and otherwise two colours. In every case the chart-specific text
		// wins over the general text.
		if (Charting_Setting.Spc_XS_ftcolor1 == "" && Charting_Setting.Spc_XS_ftcolor2 == ""
		    && Charting_Setting.general_ftcolor1 == "" && Charting_Setting.general_ftcolor2 == "")
		    ftColor = null;
		else if( Charting_Setting.general_ftcolor2 =="" && Charting_Setting.Spc_XS_ftcolor2 =="")//只有1个，一种颜色变化到透明/断色
		{
		    // Reached only when at least one first colour is set. The final else covers a specific
		    // colour with an empty general colour.
		    if (Charting_Setting.general_ftcolor1 != "" && Charting_Setting.Spc_XS_ftcolor1 != "")
		    {
			ftColor = new Color[1];
			ftColor[0] = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_ftcolor1);
		    }
		    else if(Charting_Setting.general_ftcolor1 != "" && Charting_Setting.Spc_XS_ftcolor1 =="")
		    {
			ftColor = new  Color[1];
			ftColor[0] = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_ftcolor1);
		    }
		    else
		    {
			ftColor = new  Color[1];
			ftColor[0] = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_ftcolor1);
		    }
		}		//有2个，由1变2
		else
		{
		    // Each slot resolves on its own, so a slot whose specific text is empty takes the
		    // general text even if that is also empty, for example when only a second colour was
		    // configured.
		    ftColor = new Color[2];
		    if (Charting_Setting.Spc_XS_ftcolor1 == "")
		    {
			ftColor[0] = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_ftcolor1);
		    }
		    else
		    {
			ftColor[0] = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_ftcolor1);
		    }
		    
		    if (Charting_Setting.Spc_XS_ftcolor2 == "")
		    {
			ftColor[1] = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_ftcolor2);
		    }
		    else
		    {
			ftColor[1] = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_ftcolor2);
		    }
		}
		// A null array here is a valid outcome, meaning no gradient colours are configured.
		m_GradientColors = ftColor;
	    //hatchcolor
		if (Charting_Setting.Spc_XS_hatchcolor == "")
		{
		    m_HatchColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_hatchcolor);
		}
		else
		{
		    m_HatchColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_hatchcolor);
		}
		    

	    
	    //padding info： top bottom left right
		//top
		if (Charting_Setting.Spc_XS_paddingtop == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_paddingtop, ValidationDataType.Integer))
		    {
			m_iAxisPaddingTop = int.Parse(Charting_Setting.general_paddingtop);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_paddingtop, ValidationDataType.Integer))
		    {
			m_iAxisPaddingTop = int.Parse(Charting_Setting.Spc_XS_paddingtop);
		    }
		}
		//bottom
		if (Charting_Setting.Spc_XS_paddingbottom == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_paddingbottom, ValidationDataType.Integer))
		    {
			m_iAxisPaddingBottom = int.Parse(Charting_Setting.general_paddingbottom);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_paddingbottom, ValidationDataType.Integer))
		    {
			m_iAxisPaddingBottom = int.Parse(Charting_Setting.Spc_XS_paddingbottom);
		    }
		}
		//left
		if (Charting_Setting.Spc_XS_paddingleft == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_paddingleft, ValidationDataType.Integer))
		    {
			m_iAxisPaddingLeft = int.Parse(Charting_Setting.general_paddingleft);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_paddingleft, ValidationDataType.Integer))
		    {
			m_iAxisPaddingLeft = int.Parse(Charting_Setting.Spc_XS_paddingleft);
		    }
		}
		//right
		if (Charting_Setting.Spc_XS_paddingright == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_paddingright, ValidationDataType.Integer))
		    {
			m_iAxisPaddingRight = int.Parse(Charting_Setting.general_paddingright);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_paddingright, ValidationDataType.Integer))
		    {
			m_iAxisPaddingRight = int.Parse(Charting_Setting.Spc_XS_paddingright);
		    }
		}
	    //titlecolor
		if (Charting_Setting.Spc_XS_titlecolor == "")
		{
		    m_TitleColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_titlecolor);
		}
		else
		{
		    m_TitleColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_titlecolor);
		}
		
	    //tickcolor
		if (Charting_Setting.Spc_XS_tickcolor == "")
		{
		    m_TickColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_tickcolor);
		}
		else
		{
		    m_TickColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_tickcolor);
		}
	    //title
		if (Charting_Setting.Spc_XS_title == "")
		{
		    m_strTitle = Charting_Setting.general_title;
		}
		else
		{
		    m_strTitle = Charting_Setting.Spc_XS_title;
		}

		
	    //计算x/y轴范围的设置
		//mode_range
		if (Charting_Setting.Spc_XS_mode_range =="")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_mode_range, ValidationDataType.Integer))
		    {
			// Only the exact text "1" turns this on. "01" passes the integer check yet sets false,
			// unlike HasBorder below, which compares the parsed number, so "01" turns the border
			// on.
			if (Charting_Setting.general_mode_range=="1")
			{
			    m_SetGraphGroundRange = true;
			}
			else
			{
			    m_SetGraphGroundRange = false;
			}
		    }
		}
		else//如果特定设置的范围值是整数,则优先使用它
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_mode_range, ValidationDataType.Integer))
		    {
			if (Charting_Setting.Spc_XS_mode_range =="1")
			{
			    m_SetGraphGroundRange = true;
			}
			else
			{
			    m_SetGraphGroundRange = false;
			}
		    }
		}


		//xaxislabelcolor
		if (Charting_Setting.Spc_XS_xaxislabelcolor == "")
		{
		    m_XAxisLabelColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_xaxislabelcolor);
		}
		else
		{
		    m_XAxisLabelColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_xaxislabelcolor);
		}
		//yaxislabelcolor
		if (Charting_Setting.Spc_XS_yaxislabelcolor == "")
		{
		    m_YAxisLabelColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_yaxislabelcolor);
		}
		else
		{
		    m_YAxisLabelColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_yaxislabelcolor);
		}
	    //由数据得到的分层图数据点的Y轴的最小标签左边保留的字符个数
		//yaxislabelNumdigitLeft
		if (Charting_Setting.Spc_XS_yaxislabelNumdigitLeft == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_yaxislabelNumdigitLeft, ValidationDataType.Integer))
		    {
			m_YAxisLabelNumDigitLeft = int.Parse(Charting_Setting.general_yaxislabelNumdigitLeft);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_yaxislabelNumdigitLeft, ValidationDataType.Integer))
		    {
			m_YAxisLabelNumDigitLeft = int.Parse(Charting_Setting.Spc_XS_yaxislabelNumdigitLeft);
		    }
		}
	    //各种文字size
		//titlesize
		if (Charting_Setting.Spc_XS_titlesize == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_titlesize, ValidationDataType.Integer))
		    {
			m_TitleFontSize = int.Parse(Charting_Setting.general_titlesize);
			// A new bold Arial font in pixel units replaces the old one. The Font constructor
			// throws an ArgumentException for a size of zero or less.
			m_TitleFont = new System.Drawing.Font("Arial", (float)m_TitleFontSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_titlesize, ValidationDataType.Integer))
		    {
			m_TitleFontSize = int.Parse(Charting_Setting.Spc_XS_titlesize);
			m_TitleFont = new System.Drawing.Font("Arial", (float)m_TitleFontSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
		    }
		}
		//xaxislabelsize
		if (Charting_Setting.Spc_XS_xaxislabelsize == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_xaxislabelsize, ValidationDataType.Integer))
		    {
			m_XAxisLabelSize = int.Parse(Charting_Setting.general_xaxislabelsize);
			m_XAxisLabelFont = new System.Drawing.Font("Arial", (float)m_XAxisLabelSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_xaxislabelsize, ValidationDataType.Integer))
		    {
			m_XAxisLabelSize = int.Parse(Charting_Setting.Spc_XS_xaxislabelsize);
			m_XAxisLabelFont = new System.Drawing.Font("Arial", (float)m_XAxisLabelSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
		    }
		}
		//yaxislabelsize
		if (Charting_Setting.Spc_XS_yaxislabelsize == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_yaxislabelsize, ValidationDataType.Integer))
		    {
			m_YAxisLabelSize = int.Parse(Charting_Setting.general_yaxislabelsize);
			m_YAxisLabelFont = new System.Drawing.Font("Arial", (float)m_YAxisLabelSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_yaxislabelsize, ValidationDataType.Integer))
		    {
			m_YAxisLabelSize = int.Parse(Charting_Setting.Spc_XS_yaxislabelsize);
			m_YAxisLabelFont = new System.Drawing.Font("Arial", (float)m_YAxisLabelSize, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel);
		    }

		}
	    //标题离顶部高度/距离
		if (Charting_Setting.Spc_XS_TitlePaddingFromTop == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_TitlePaddingFromTop, ValidationDataType.Integer))
		    {
			m_dTitlePaddingFromTop = int.Parse(Charting_Setting.general_TitlePaddingFromTop);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_TitlePaddingFromTop, ValidationDataType.Integer))
		    {
			m_dTitlePaddingFromTop = int.Parse(Charting_Setting.Spc_XS_TitlePaddingFromTop);
		    }
		}
	    //图形是否有外框
		if (Charting_Setting.Spc_XS_HasBorder == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_HasBorder, ValidationDataType.Integer))
		    {
			// The parsed number is compared, so any integer other than 1 turns the border off.
			if (int.Parse(Charting_Setting.general_HasBorder)==1)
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
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_HasBorder, ValidationDataType.Integer))
		    {
			if (int.Parse(Charting_Setting.Spc_XS_HasBorder)==1)
			{
			    m_bHasBorder = true;
			}
			else
			{
			    m_bHasBorder = false;
			}
			    
		    }
		    
		}
		//外框线的颜色
		if (Charting_Setting.Spc_XS_BorderColor == "")
		{
		    
		    m_BorderColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.general_BorderColor);
		}
		else
		{

		    m_BorderColor = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_BorderColor);
		}
		//外框线的尺寸
		if (Charting_Setting.Spc_XS_BorderSize == "")
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.general_BorderSize, ValidationDataType.Integer))
		    {
			m_BorderSize = int.Parse(Charting_Setting.general_BorderSize);
		    }
		}
		else
		{
		    if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_BorderSize, ValidationDataType.Integer))
		    {
			m_BorderSize = int.Parse(Charting_Setting.Spc_XS_BorderSize);
		    }
		}		

		//Part2
		//Linegraph 自有的任意参数需要单独设置
		m_Spc_XS_DataLine_Color = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_DataLine_Color);
		// These line-specific settings are read only from the Spc_XS_ keys, with no general
		// fallback. The colours are always overwritten, so empty or invalid text here goes
		// straight to FromHtml.
		m_Spc_XS_UCL_LCL_Color = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_UCL_LCL_Color);
		m_Spc_XS_CL_Color = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_CL_Color);
		
		// The integers keep their current value, such as the constructor default, unless the text
		// is an integer.
		if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_LineWidth, ValidationDataType.Integer))
		{
		    m_Spc_XS_LineWidth = int.Parse(Charting_Setting.Spc_XS_LineWidth);
		}
		m_Spc_XS_LineDot_Color = System.Drawing.ColorTranslator.FromHtml(Charting_Setting.Spc_XS_LineDot_Color);
		if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_LineDot_shape, ValidationDataType.Integer))
		{
		    m_Spc_XS_LineDot_shape = int.Parse(Charting_Setting.Spc_XS_LineDot_shape);
		}
		if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_LineDot_Size, ValidationDataType.Integer))
		{
		    m_Spc_XS_LineDot_Size = int.Parse(Charting_Setting.Spc_XS_LineDot_Size);
		}
		// The digit counts feed Math.Round in DrawData. A parsed value outside 0 to 15 makes
		// drawing fail there rather than here.
		if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_X_Digits, ValidationDataType.Integer))
		{
		    m_Spc_XS_X_Digits = int.Parse(Charting_Setting.Spc_XS_X_Digits);
		}
		if (BaseCompareValidator.CanConvert(Charting_Setting.Spc_XS_S_Digits, ValidationDataType.Integer))
		{
		    m_Spc_XS_S_Digits = int.Parse(Charting_Setting.Spc_XS_S_Digits);
		}


		// Returning true only means the settings were read; a colour that fails to parse throws
		// before this point.
		return true;
	    
	    }
	    else
		return false;
        }	
	
    }
}
