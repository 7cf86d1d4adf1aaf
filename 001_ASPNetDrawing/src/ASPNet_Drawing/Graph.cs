/*
 * Renders a chart from an XML document into an in-memory bitmap using GDI+. Graph reads points
 * from chartdataisland/chartdata elements into lists of GraphDataObject. It derives axis ranges
 * and tick spacing from their extremes, lays the axes out inside the paddings, then draws grid,
 * ticks, labels, points and a legend box onto one Graphics object that every drawing step shares.
 * Order matters: legend layout during parsing widens the paddings that CalculateAxisSpan reads
 * later, and the rounded ranges set in SetDrawSystemValue feed every pixel scale after it.
 * Subclasses change the result by overriding the virtual steps while DrawGraph keeps the sequence.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Xml;


namespace ASPNet_Drawing
{
	// xaxis label 및 tickerText 관련
	public enum Alignment
	{
		/// <summary>
		/// Horizontal centres ticker text under its anchor point, or turns diagonal text 45 degrees
		/// clockwise about the anchor. Vertical ends the text just left of the anchor and centres
		/// it vertically, or turns diagonal text counter-clockwise.
		/// </summary>
		Vertical, Horizontal
	}

	public enum TextDirectionType
	{
		/// <summary>
		/// Diagonal is chosen when X labels are wider than the space between ticks; see
		/// CalculateTickerTextDirection.
		/// </summary>
		Horizontal, Diagonal
	}

	// 관리도에서 필요
	public enum QuadrantType
	{
		/// <summary>
		/// Switch statements only compare these values by name. In Graph.CalculateAxis, Quad1 takes
		/// the default branch.
		/// </summary>
		Quad1 = 1, Quad2 = 2, Quad3 = 3, Quad4 = 4, Quad12 = 12, Quad23 = 23, Quad34 = 34, Quad14 = 14, Quad1234 = 1234
	}

	/// <summary>
	/// Holds the five points computed by CalculateAxis: X1 to X2 is the X axis, and Y1 (top) to Y2
	/// (bottom) is the Y axis, drawn at the origin's X.
	/// </summary>
	public class ChartAxis
	{
		private Point m_Origin;
		private Point m_X1_Point;
		private Point m_X2_Point;
		private Point m_Y1_Point;
		private Point m_Y2_Point;

		public Point Origin
		{
			get { return m_Origin; }
			set { m_Origin = value; }
		}

		public Point X1
		{
			get { return m_X1_Point; }
			set { m_X1_Point = value; }
		}

		public Point X2
		{
			get { return m_X2_Point; }
			set { m_X2_Point = value; }
		}

		public Point Y1
		{
			get { return m_Y1_Point; }
			set { m_Y1_Point = value; }
		}

		public Point Y2
		{
			get { return m_Y2_Point; }
			set { m_Y2_Point = value; }
		}
	}

	// 图例在图外的位置
	public enum OutsidePositionType
	{
		Right, Bottom
	}

	// 图例位置：图外, 或者由 m_LegendOrigin 指定的位置
	public enum LegendPositionType
	{
		/// <summary>
		/// InputPositionChart places the legend box at m_LegendOrigin and leaves the paddings
		/// alone; OutsideChart reserves room by enlarging a padding.
		/// </summary>
		OutsideChart, InputPositionChart
	}

	public enum LegendAlignmentType
	{
		/// <summary>
		/// A Horizontal legend always goes below the chart when outside, whatever
		/// m_LegendOutsidePosition says.
		/// </summary>
		Horizontal, Vertical
	}

	/// <summary>
	/// 所有图形的基类: 数据岛, 坐标轴, 背景, 标题, 图例.
	/// DrawGraph 依次调用 ProcessChartData, SetDrawSystemValue, DrawGraphAxis, DrawData, DrawLegends.
	/// </summary>
	public class Graph
	{
		public enum Type
		{
			LineGraph2D, PieGraph2D, AreaGraph, BarGraph2D, BarGraph3D, BlocksGraph2D, StackBarGraph2D, StackBarGraph3D
		}

		/// <summary>
		/// The finished image; DrawGraph creates a new one of Width x Height on every call.
		/// </summary>
		public Bitmap m_obBitmap;
		/// <summary>
		/// Surface on m_obBitmap that all drawing and most measuring use; it stays null until
		/// DrawGraph runs, so MeasureText falls back to a temporary bitmap.
		/// </summary>
		protected Graphics m_obGraphics;
		protected XmlDocument m_obGraphData;
		protected ImageFormat m_obImageFormat;
		protected Type m_GraphType;

		// 数据岛
		protected XmlNodeList m_obDataIslandNodes;
		protected int m_iNumberOfDataIslands;
		/// <summary>
		/// One ArrayList of GraphDataObject per island, in document order; DrawData draws each as a
		/// separate polyline.
		/// </summary>
		protected ArrayList m_obIslandList;
		protected ArrayList m_GroupTitleList;
		protected StringCollection m_GroupBarTitleList;
		/// <summary>
		/// Group bar title widths, measured with m_XTickFont by AddGroupBarTitleToCollection.
		/// </summary>
		protected float m_fMaxGroupBarTitleWidth;
		protected float m_fTotalGroupBarTitleWidth;
		protected short m_sGroupBarSpacing;

		// 尺寸, 标题, 边框
		protected int m_iWidth;
		protected int m_iHeight;
		protected string m_strTitle;
		protected Font m_TitleFont;
		protected int m_TitleFontSize;
		protected Color m_TitleColor;
		protected int m_dTitlePaddingFromTop;
		protected bool m_bHasBorder;
		protected Color m_BorderColor;
		protected int m_BorderSize;

		// 背景: 0 单色, 1 两色渐变, 2 阴影线
		protected int m_iMode;
		protected Color m_BackgroundColor;
		protected Color[] m_GradientColors;
		protected short m_sBackgroundGradientFactor;
		protected Color m_HatchColor;
		/// <summary>
		/// When true, the gradient or hatch covers only the rectangle inside the axis paddings
		/// instead of the whole image.
		/// </summary>
		protected bool m_SetGraphGroundRange;
		protected bool m_bUseGradientColors;

		// 坐标轴
		protected int m_iAxisPaddingLeft;
		protected int m_iAxisPaddingRight;
		protected int m_iAxisPaddingTop;
		protected int m_iAxisPaddingBottom;
		/// <summary>
		/// Pixel lengths of the X and Y axes, set by CalculateAxisSpan from the size minus the
		/// paddings.
		/// </summary>
		protected float m_iXAxisSpan;
		protected float m_iYAxisSpan;
		protected Point m_Origin;
		protected ChartAxis m_ChartAxis;
		protected QuadrantType m_QuadrantToShow;
		/// <summary>
		/// Raw extremes of the parsed data, in data units.
		/// </summary>
		protected double m_dMinXValue;
		protected double m_dMaxXValue;
		protected double m_dMinYValue;
		protected double m_dMaxYValue;
		/// <summary>
		/// Extremes for a right-hand Y axis; they start empty (min above max), so
		/// SetYTickSpacingRight does nothing until something sets them.
		/// </summary>
		protected double m_dMinYValueRight;
		protected double m_dMaxYValueRight;
		protected double m_dMinBarXValue;
		protected double m_dMaxBarXValue;
		/// <summary>
		/// Axis ends in data units, rounded outward to whole ticks; every pixel scale divides by
		/// max minus min, so these must differ.
		/// </summary>
		protected float m_iMinXVal;
		protected float m_iMaxXVal;
		protected float m_iMinYVal;
		protected float m_iMaxYVal;
		protected float m_iMinYValRight;
		protected float m_iMaxYValRight;
		/// <summary>
		/// Distance between ticks in data units, not pixels.
		/// </summary>
		protected float m_iXTickSpacing;
		protected float m_iYTickSpacing;
		protected float m_iYTickSpacingRight;
		protected float m_fLineWidth;
		protected bool m_bHasGridLines;
		protected bool m_bHasGridLinesHorizontal;
		protected bool m_bHasGridLinesVertical;
		protected bool m_bHasTickers;
		protected Color m_GridColor;
		protected Color m_TickColor;
		protected Font m_XTickFont;
		protected Font m_YTickFont;
		protected Font m_TickerDataFont;
		protected Font m_TickerDescFont;
		protected TextDirectionType m_TickerTextDirection;

		// 坐标轴标签
		protected bool m_bHasXAxisLabel;
		protected bool m_bHasYAxisLabel;
		protected string m_strXAxisLabel;
		protected string m_strYAxisLabel;
		protected Font m_XAxisLabelFont;
		protected Font m_YAxisLabelFont;
		protected int m_XAxisLabelSize;
		protected int m_YAxisLabelSize;
		protected Color m_XAxisLabelColor;
		protected Color m_YAxisLabelColor;
		protected PointF m_XAxisLabelLocation;
		protected PointF m_YAxisLabelLocation;
		/// <summary>
		/// Decimal digits for the "N" format of X and Y tick labels.
		/// </summary>
		protected int m_XAxisLabelNumDigit;
		protected int m_YAxisLabelNumDigitLeft;
		protected int m_YAxisLabelNumDigitRight;
		protected Font m_XAxisTitleLabelFont;
		protected Font m_YAxisTitleLabelFont;
		protected int m_XAxisTitleLabelSize;
		protected int m_YAxisTitleLabelSize;
		protected int m_iXAxisTitleLabelPadding;
		protected int m_iYAxisTitleLabelPadding;
		protected Font m_ContentFont;
		protected int m_ContentFontSize;
		protected Color m_ContentFontColor;

		// 颜色
		protected StringCollection m_arrColorText;
		protected ArrayList m_arrColors;

		// 图例
		protected bool m_bHasLegends;
		protected bool m_bHasLegendsTextValue;
		protected StringCollection m_LegendsList;
		protected StringCollection m_LegendsTextValueList;
		/// <summary>
		/// Measured width of each entry of m_LegendsList, at the same index; the horizontal legend
		/// steps along by these widths.
		/// </summary>
		protected ArrayList m_arrLegendTextWidth;
		protected short m_sLegendCount;
		protected short m_sLegendWidth;
		protected short m_sLegendHeight;
		protected short m_sLegendTextSpacing;
		/// <summary>
		/// Vertical gap between rows of a vertical legend.
		/// </summary>
		protected short m_sVertcalLegendSpacing;
		protected float m_fMaxLegendTextWidth;
		protected float m_fMaxLegendTextHeight;
		protected float m_fMaxLegendTextValueWidth;
		protected float m_fTotalLegendTextWidth;
		protected float m_fAvgLegendTextWidth;
		protected Font m_LegendFont;
		protected Color m_LegendColor;
		protected Rectangle m_LegendRectangle;
		protected Point m_LegendOrigin;
		protected LegendPositionType m_LegendPoistion;
		protected OutsidePositionType m_LegendOutsidePosition;
		protected LegendAlignmentType m_LegendAlignment;

		public Graph()
		{
			m_iWidth = 600;
			m_iHeight = 400;
			m_strTitle = "";
			m_TitleFontSize = 12;
			m_TitleFont = new Font("Arial", m_TitleFontSize, FontStyle.Bold, GraphicsUnit.Pixel);
			m_TitleColor = Color.Black;
			m_dTitlePaddingFromTop = 5;
			m_bHasBorder = true;
			m_BorderColor = Color.Black;
			m_BorderSize = 1;

			m_iMode = 0;
			m_BackgroundColor = Color.White;
			m_GradientColors = null;
			m_sBackgroundGradientFactor = 60;
			m_HatchColor = Color.LightGray;
			m_SetGraphGroundRange = false;
			m_bUseGradientColors = false;

			m_iAxisPaddingLeft = 60;
			m_iAxisPaddingRight = 70;
			m_iAxisPaddingTop = 40;
			m_iAxisPaddingBottom = 50;
			m_ChartAxis = new ChartAxis();
			m_QuadrantToShow = QuadrantType.Quad1;
			// Starting extremes. Graph.ProcessChartData resets them, but
			// TendencyChart_TwentyPicture_Graph parses from these values, so a maximum there
			// starts at 0 and never ends below 0.
			m_dMinXValue = 1e+99;
			m_dMaxXValue = 0;
			m_dMinYValue = 0;
			m_dMaxYValue = 0;
			m_dMinYValueRight = 1e+99;
			m_dMaxYValueRight = -1e+99;
			m_dMinBarXValue = 1e+99;
			m_dMaxBarXValue = -1e+99;
			m_iXTickSpacing = 1;
			m_iYTickSpacing = 1;
			m_iYTickSpacingRight = 1;
			m_fLineWidth = 1;
			m_bHasGridLines = true;
			m_bHasGridLinesHorizontal = true;
			m_bHasGridLinesVertical = false;
			m_bHasTickers = true;
			m_GridColor = Color.LightGray;
			m_TickColor = Color.Black;
			m_XTickFont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel);
			m_YTickFont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel);
			m_TickerDataFont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel);
			m_TickerDescFont = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Pixel);
			m_TickerTextDirection = TextDirectionType.Horizontal;

			m_bHasXAxisLabel = false;
			m_bHasYAxisLabel = false;
			m_strXAxisLabel = "";
			m_strYAxisLabel = "";
			m_XAxisLabelSize = 12;
			m_YAxisLabelSize = 12;
			m_XAxisLabelFont = new Font("Arial", m_XAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
			m_YAxisLabelFont = new Font("Arial", m_YAxisLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
			m_XAxisLabelColor = Color.Black;
			m_YAxisLabelColor = Color.Black;
			m_XAxisLabelNumDigit = 0;
			m_YAxisLabelNumDigitLeft = 2;
			m_YAxisLabelNumDigitRight = 2;
			m_XAxisTitleLabelSize = 12;
			m_YAxisTitleLabelSize = 12;
			m_XAxisTitleLabelFont = new Font("Arial", m_XAxisTitleLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
			m_YAxisTitleLabelFont = new Font("Arial", m_YAxisTitleLabelSize, FontStyle.Bold, GraphicsUnit.Pixel);
			m_iXAxisTitleLabelPadding = 5;
			m_iYAxisTitleLabelPadding = 5;
			m_ContentFontSize = 10;
			m_ContentFont = new Font("Arial", m_ContentFontSize, FontStyle.Regular, GraphicsUnit.Pixel);
			m_ContentFontColor = Color.Black;

			m_bHasLegends = true;
			m_bHasLegendsTextValue = false;
			m_sLegendCount = 0;
			m_sLegendWidth = 10;
			m_sLegendHeight = 10;
			m_sLegendTextSpacing = 5;
			m_sVertcalLegendSpacing = 5;
			m_LegendFont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel);
			m_LegendColor = Color.Black;
			m_LegendRectangle = new Rectangle();
			m_LegendOrigin = new Point();
			m_LegendPoistion = LegendPositionType.OutsideChart;
			m_LegendOutsidePosition = OutsidePositionType.Right;
			m_LegendAlignment = LegendAlignmentType.Vertical;
			m_sGroupBarSpacing = 10;

			// Both collections must exist before any Add...ToCollection call, since those add to
			// them without a null check.
			InitializeColorsCollection();
			InitializeLegendsCollection();
		}

		#region Properties

		public int Width
		{
			get { return m_iWidth; }
			set { m_iWidth = value; }
		}

		public int Height
		{
			get { return m_iHeight; }
			set { m_iHeight = value; }
		}

		public string Title
		{
			get { return m_strTitle; }
			set { m_strTitle = value; }
		}

		public Color BackgroundColor
		{
			get { return m_BackgroundColor; }
			set { m_BackgroundColor = value; }
		}

		public short BackgroundGradientFactor
		{
			get { return m_sBackgroundGradientFactor; }
			set { m_sBackgroundGradientFactor = value; }
		}

		public bool UseGradientColors
		{
			get { return m_bUseGradientColors; }
			set { m_bUseGradientColors = value; }
		}

		public bool HasXAxisLabel
		{
			get { return m_bHasXAxisLabel; }
			set { m_bHasXAxisLabel = value; }
		}

		public bool HasYAxisLabel
		{
			get { return m_bHasYAxisLabel; }
			set { m_bHasYAxisLabel = value; }
		}

		public string XAxisLabel
		{
			get { return m_strXAxisLabel; }
			set { m_strXAxisLabel = value; }
		}

		public string YAxisLabel
		{
			get { return m_strYAxisLabel; }
			set { m_strYAxisLabel = value; }
		}

		public Font XAxisLabelFont
		{
			get { return m_XAxisLabelFont; }
			set { m_XAxisLabelFont = value; }
		}

		public Font YAxisLabelFont
		{
			get { return m_YAxisLabelFont; }
			set { m_YAxisLabelFont = value; }
		}

		public Font XAxisTitleLabelFont
		{
			get { return m_XAxisTitleLabelFont; }
			set { m_XAxisTitleLabelFont = value; }
		}

		public Color XAxisLabelColor
		{
			get { return m_XAxisLabelColor; }
			set { m_XAxisLabelColor = value; }
		}

		public Color YAxisLabelColor
		{
			get { return m_YAxisLabelColor; }
			set { m_YAxisLabelColor = value; }
		}

		public bool HasLegends
		{
			get { return m_bHasLegends; }
			set { m_bHasLegends = value; }
		}

		public bool HasLegendsTextValue
		{
			get { return m_bHasLegendsTextValue; }
			set { m_bHasLegendsTextValue = value; }
		}

		public Font LegendFont
		{
			get { return m_LegendFont; }
			set { m_LegendFont = value; }
		}

		public LegendAlignmentType LegendAlignment
		{
			get { return m_LegendAlignment; }
			set { m_LegendAlignment = value; }
		}

		public bool HasGridLines
		{
			get { return m_bHasGridLines; }
			set { m_bHasGridLines = value; }
		}

		public bool HasGridLinesHorizontal
		{
			get { return m_bHasGridLinesHorizontal; }
			set { m_bHasGridLinesHorizontal = value; }
		}

		public bool HasGridLinesVertical
		{
			get { return m_bHasGridLinesVertical; }
			set { m_bHasGridLinesVertical = value; }
		}

		public bool HasTickers
		{
			get { return m_bHasTickers; }
			set { m_bHasTickers = value; }
		}

		public int AxisPaddingLeft
		{
			get { return m_iAxisPaddingLeft; }
			set { m_iAxisPaddingLeft = value; }
		}

		public float XTickSpacing
		{
			get { return m_iXTickSpacing; }
			set { m_iXTickSpacing = value; }
		}

		// 坐标轴的数值范围 (SetDrawSystemValue 之后)
		public float MinXValue
		{
			get { return m_iMinXVal; }
			set { m_iMinXVal = value; }
		}

		public float MaxXValue
		{
			get { return m_iMaxXVal; }
			set { m_iMaxXVal = value; }
		}

		public float MinYValue
		{
			get { return m_iMinYVal; }
			set { m_iMinYVal = value; }
		}

		public float MaxYValue
		{
			get { return m_iMaxYVal; }
			set { m_iMaxYVal = value; }
		}

		// 柱状部分数据的 X 范围
		public double MinBarXValue
		{
			get { return m_dMinBarXValue; }
			set { m_dMinBarXValue = value; }
		}

		public double MaxBarXValue
		{
			get { return m_dMaxBarXValue; }
			set { m_dMaxBarXValue = value; }
		}

		#endregion

		#region Data

		/// <summary>
		/// Must be called before DrawGraph, which returns false while this document is null.
		/// </summary>
		public void SetGraphData(XmlDocument obGraphData)
		{
			m_obGraphData = obGraphData;
		}

		/// <summary>
		/// 读取设置 (Setting.xml), 由各个图形类实现; 普通图形不需要设置.
		/// </summary>
		public virtual bool LoadAndSetGraph()
		{
			return true;
		}

		/// <summary>
		/// 读取 XML 数据岛: 每个 chartdataisland 中的 chartdata (x, legend, visible, y, color).
		/// </summary>
		protected virtual bool ProcessChartData(bool StringData)
		{
			if (m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			try
			{
				// The leading // selects chartdataisland elements at any depth, in document order.
				m_obDataIslandNodes = m_obGraphData.DocumentElement.SelectNodes("//chartdataisland");
				m_iNumberOfDataIslands = m_obDataIslandNodes.Count;
				if (m_iNumberOfDataIslands == 0)
				{
					Trace.WriteLine("There is no data in the xml document.");
					return false;
				}

				// Collections and extremes are reset so a second call does not add to the first
				// call's legends and colours.
				m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
				InitializeLegendsCollection();
				InitializeColorsCollection();
				// Starting min at 1e+99 and max at -1e+99 lets the first point set both. For
				// points (1, 5) and (2, -3), X ends as 1..2 and Y as -3..5.
				m_dMinXValue = m_dMinYValue = 1e+99;
				m_dMaxXValue = m_dMaxYValue = -1e+99;

				for (int i = 0; i < m_iNumberOfDataIslands; i++)
				{
					XmlNodeList points = m_obDataIslandNodes[i].SelectNodes("chartdata");
					ArrayList all_data = new ArrayList(points.Count);

					for (int j = 0; j < points.Count; j++)
					{
						XmlNode dataNode = points[j];
						GraphDataObject obData = new GraphDataObject();

						obData.X = Convert.ToDouble(dataNode["x"].InnerText);
						obData.Y = Convert.ToDouble(dataNode["y"].InnerText);
						// Defaults: the legend falls back to the x text, visible to 1, and the
						// colour to "Black".
						obData.Legend = dataNode["x"].Attributes["legend"] != null ? dataNode["x"].Attributes["legend"].Value : dataNode["x"].InnerText;
						obData.Visible = dataNode["x"].Attributes["visible"] != null ? Convert.ToInt32(dataNode["x"].Attributes["visible"].Value) : 1;
						obData.Color = dataNode["color"] != null ? dataNode["color"].InnerText : "Black";

						// Legends and their Y value texts come only from the first island, so
						// legend i pairs with point i of island 0.
						if (i == 0)
						{
							AddLegendTextToCollection(obData.Legend);
							AddLegendTextToCollection(obData.Y);
						}
						// Colours are collected from every island in document order; DrawData
						// walks the same order with one running index.
						AddColorTextToCollection(obData.Color);

						m_dMinXValue = obData.X < m_dMinXValue ? obData.X : m_dMinXValue;
						m_dMaxXValue = obData.X > m_dMaxXValue ? obData.X : m_dMaxXValue;
						m_dMinYValue = obData.Y < m_dMinYValue ? obData.Y : m_dMinYValue;
						m_dMaxYValue = obData.Y > m_dMaxYValue ? obData.Y : m_dMaxYValue;

						all_data.Add(obData);
					}

					m_obIslandList.Add(all_data);
				}

				m_sLegendCount = (short)m_LegendsList.Count;
				// The minimum stays above the maximum only when no chartdata was read at all; the
				// ranges then collapse to 0.
				if (m_dMinXValue > m_dMaxXValue)
				{
					m_dMinXValue = m_dMaxXValue = 0;
					m_dMinYValue = m_dMaxYValue = 0;
				}
				// Laying out the legend here, before SetDrawSystemValue and CalculateAxisSpan,
				// matters because it enlarges a padding that the axis span is computed from.
				if (HasLegends)
				{
					CalculateLegendsRectangle(m_sLegendCount);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}

		public void InitializeColorsCollection()
		{
			m_arrColorText = new StringCollection();
			m_arrColors = new ArrayList();
		}

		public void AddColorTextToCollection(string strColor)
		{
			m_arrColorText.Add(strColor);
		}

		/// <summary>
		/// 把颜色文字 (颜色名 或 #RRGGBB) 变成 m_arrColors 中的颜色.
		/// </summary>
		protected bool GenerateColorsFromColorText()
		{
			try
			{
				m_arrColors = new ArrayList();
				if (m_arrColorText == null)
				{
					return true;
				}

				foreach (string strColor in m_arrColorText)
				{
					Color color = Color.FromName(strColor.Trim());
					if (!color.IsKnownColor)
					{
						color = ColorTranslator.FromHtml(strColor.Trim());
					}
					m_arrColors.Add(color);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}

		public void InitializeLegendsCollection()
		{
			m_LegendsList = new StringCollection();
			m_LegendsTextValueList = new StringCollection();
			m_arrLegendTextWidth = new ArrayList();
			m_fMaxLegendTextWidth = 0;
			m_fMaxLegendTextHeight = 0;
			m_fMaxLegendTextValueWidth = 0;
			m_fTotalLegendTextWidth = 0;
		}

		/// <summary>
		/// The width is measured in m_LegendFont, and the running total, maximum and average are
		/// updated on every add. Widths 20 and 30 give a total of 50, an average of 25 and a
		/// maximum of 30.
		/// </summary>
		public void AddLegendTextToCollection(string strLegend)
		{
			m_LegendsList.Add(strLegend);

			SizeF size = MeasureText(strLegend, m_LegendFont);
			m_arrLegendTextWidth.Add(size.Width);
			m_fTotalLegendTextWidth += size.Width;
			if (size.Width > m_fMaxLegendTextWidth)
				m_fMaxLegendTextWidth = size.Width;
			if (size.Height > m_fMaxLegendTextHeight)
				m_fMaxLegendTextHeight = size.Height;
			m_fAvgLegendTextWidth = m_fTotalLegendTextWidth / m_LegendsList.Count;
		}

		/// <summary>
		/// Value texts go to a separate list; only the widest is kept, for the value column of a
		/// vertical legend.
		/// </summary>
		public void AddLegendTextToCollection(double dValue)
		{
			string strValue = dValue.ToString();
			m_LegendsTextValueList.Add(strValue);

			SizeF size = MeasureText(strValue, m_LegendFont);
			if (size.Width > m_fMaxLegendTextValueWidth)
				m_fMaxLegendTextValueWidth = size.Width;
		}

		public void InitializeGroupTitleCollection()
		{
			m_GroupTitleList = new ArrayList();
		}

		public void AddGroupTitleToCollection(string strTitle, int iShape, float fSize)
		{
			GraphGroupDataObject obGroup = new GraphGroupDataObject();
			obGroup.Title = strTitle;
			obGroup.Shape = iShape;
			obGroup.Size = fSize;
			m_GroupTitleList.Add(obGroup);
		}

		public void AddGroupTitleToCollection(string strTitle, int iShape, float fSize, float fUcl, float fCl, float fLcl)
		{
			GraphGroupDataObject obGroup = new GraphGroupDataObject();
			obGroup.Title = strTitle;
			obGroup.Shape = iShape;
			obGroup.Size = fSize;
			obGroup.Ucl = fUcl;
			obGroup.Cl = fCl;
			obGroup.Lcl = fLcl;
			m_GroupTitleList.Add(obGroup);
		}

		public void InitializeGroupBarTitleCollection()
		{
			m_GroupBarTitleList = new StringCollection();
			m_fMaxGroupBarTitleWidth = 0;
			m_fTotalGroupBarTitleWidth = 0;
		}

		/// <summary>
		/// Measured with m_XTickFont, the font of the X tick labels these titles sit among.
		/// </summary>
		public void AddGroupBarTitleToCollection(string strTitle)
		{
			m_GroupBarTitleList.Add(strTitle);

			SizeF size = MeasureText(strTitle, m_XTickFont);
			m_fTotalGroupBarTitleWidth += size.Width;
			if (size.Width > m_fMaxGroupBarTitleWidth)
				m_fMaxGroupBarTitleWidth = size.Width;
		}

		/// <summary>
		/// 列表中数值的最小值和最大值.
		/// </summary>
		protected void GetMinMax(ArrayList list, ref double dMin, ref double dMax)
		{
			if (list == null || list.Count == 0)
				return;

			double min = Convert.ToDouble(list[0]);
			double max = min;
			foreach (object value in list)
			{
				double d = Convert.ToDouble(value);
				if (d < min) min = d;
				if (d > max) max = d;
			}
			dMin = min;
			dMax = max;
		}

		/// <summary>
		/// Measuring works before DrawGraph has created m_obGraphics by using a throwaway 1x1
		/// bitmap, so legends can be sized while parsing.
		/// </summary>
		private SizeF MeasureText(string strText, Font font)
		{
			if (m_obGraphics != null)
				return m_obGraphics.MeasureString(strText, font);

			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				return g.MeasureString(strText, font);
			}
		}

		#endregion

		#region Drawing pipeline

		/// <summary>
		/// 画图: 在 m_obBitmap (Width x Height) 中画背景, 边框, 标题, 坐标轴, 数据, 图例.
		/// </summary>
		public bool DrawGraph(ImageFormat format)
		{
			m_obImageFormat = format;

			if (m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			try
			{
				// The Graphics object is created before ProcessChartData so legend text is
				// measured on the surface it will be drawn on.
				m_obBitmap = new Bitmap(m_iWidth, m_iHeight);
				m_obGraphics = Graphics.FromImage(m_obBitmap);
				m_obGraphics.SmoothingMode = SmoothingMode.AntiAlias;
				m_obGraphics.TextRenderingHint = TextRenderingHint.AntiAlias;

				if (!ProcessChartData(false))
				{
					Trace.WriteLine("Failed to process the chart data.");
					return false;
				}

				// Ranges are rounded before the quadrant and axis steps, because those read
				// m_iMin/m_iMax values.
				SetDrawSystemValue();

				if (!CalculateQudarantToShow())
					return false;

				DrawBackground();
				DrawTitle();

				if (!DrawGraphAxis())
				{
					Trace.WriteLine("Failed to draw the graph axis.");
					return false;
				}

				if (!DrawData())
				{
					Trace.WriteLine("Failed to draw the graph data.");
					return false;
				}

				// Legends are drawn after the data so the filled legend box covers any lines under
				// it; the border comes last so nothing paints over it.
				if (HasLegends && !DrawLegends())
				{
					Trace.WriteLine("Failed to draw the legends.");
					return false;
				}

				DrawBorder();
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// 背景模式: 0 单色 (BackgroundColor), 1 两色渐变 (m_GradientColors), 2 阴影线 (m_HatchColor).
		/// </summary>
		public void SetMode(int iMode)
		{
			m_iMode = iMode;
		}

		protected virtual void DrawBackground()
		{
			// The whole image gets the plain background first, so the margins keep it when only
			// the axis area gets a gradient or hatch.
			Rectangle rect = new Rectangle(0, 0, m_iWidth, m_iHeight);

			using (SolidBrush brush = new SolidBrush(m_BackgroundColor))
			{
				m_obGraphics.FillRectangle(brush, rect);
			}

			// 只在坐标轴的范围内画渐变或阴影线
			if (m_SetGraphGroundRange)
			{
				rect = new Rectangle(m_iAxisPaddingLeft, m_iAxisPaddingTop,
					m_iWidth - m_iAxisPaddingLeft - m_iAxisPaddingRight,
					m_iHeight - m_iAxisPaddingTop - m_iAxisPaddingBottom);
			}

			// Paddings larger than the image leave no area to fill and stop here.
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			Brush groundBrush = null;
			switch (m_iMode)
			{
				case 1:
					Color color1 = m_BackgroundColor;
					// With the default factor of 60, GetDarkColor lightens: (100, 150, 200)
					// becomes (160, 210, 255), and pure white stays white.
					Color color2 = GetDarkColor(m_BackgroundColor, m_sBackgroundGradientFactor);
					if (m_GradientColors != null && m_GradientColors.Length > 0)
					{
						color1 = m_GradientColors[0];
						color2 = m_GradientColors.Length > 1 ? m_GradientColors[1] : GetDarkColor(color1, m_sBackgroundGradientFactor);
					}
					groundBrush = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical);
					break;
				case 2:
					// Hatch lines in m_HatchColor over the background colour.
					groundBrush = new HatchBrush(HatchStyle.DottedGrid, m_HatchColor, m_BackgroundColor);
					break;
				default:
					groundBrush = new SolidBrush(m_BackgroundColor);
					break;
			}

			m_obGraphics.FillRectangle(groundBrush, rect);
			groundBrush.Dispose();
		}

		protected virtual void DrawBorder()
		{
			if (!m_bHasBorder || m_BorderSize <= 0)
				return;

			using (Pen pen = new Pen(m_BorderColor, m_BorderSize))
			{
				// A pen strokes centred on its path, so inset by half its width keeps the stroke
				// inside the bitmap. With size 2 on 600x400, the rectangle runs from (1, 1) at
				// 598x398 and the stroke covers 0..600.
				float half = m_BorderSize / 2.0F;
				m_obGraphics.DrawRectangle(pen, half, half, m_iWidth - m_BorderSize, m_iHeight - m_BorderSize);
			}
		}

		protected virtual void DrawTitle()
		{
			if (m_strTitle == null || m_strTitle.Length == 0)
				return;

			SizeF size = m_obGraphics.MeasureString(m_strTitle, m_TitleFont);
			// Centred horizontally; a title wider than the image starts at a negative X and is cut
			// off on both sides.
			PointF pt = new PointF((m_iWidth - size.Width) / 2.0F, m_dTitlePaddingFromTop);
			using (SolidBrush brush = new SolidBrush(m_TitleColor))
			{
				m_obGraphics.DrawString(m_strTitle, m_TitleFont, brush, pt);
			}
		}

		/// <summary>
		/// 计算坐标轴的数值范围及刻度间距.
		/// </summary>
		protected virtual void SetDrawSystemValue()
		{
			// Spacing is chosen first, because the axis ends are rounded to multiples of it. For Y
			// data 3..77, the range 0..77 over 8 gives 9.625, so the spacing is 10 and the axis
			// runs 0..80.
			SetXTickSpacing();
			SetYTickSpacing();

			// Zero is always inside the Y range, so bars and lines are measured from a visible
			// zero.
			double dMinY = Math.Min(0.0, m_dMinYValue);
			double dMaxY = Math.Max(0.0, m_dMaxYValue);
			m_iMinYVal = (float)(Math.Floor(dMinY / m_iYTickSpacing) * m_iYTickSpacing);
			m_iMaxYVal = (float)(Math.Ceiling(dMaxY / m_iYTickSpacing) * m_iYTickSpacing);
			// All-zero data gives equal ends; widening by one tick keeps later divisions by max
			// minus min non-zero.
			if (m_iMaxYVal <= m_iMinYVal)
				m_iMaxYVal = m_iMinYVal + m_iYTickSpacing;

			// For X data 1..25, SetXTickSpacing picks 2, and the axis runs from floor(0/2)*2 = 0
			// to ceil(25/2)*2 = 26.
			m_iMinXVal = (float)(Math.Floor(Math.Min(0.0, m_dMinXValue) / m_iXTickSpacing) * m_iXTickSpacing);
			m_iMaxXVal = (float)(Math.Ceiling(Math.Max(0.0, m_dMaxXValue) / m_iXTickSpacing) * m_iXTickSpacing);
			if (m_iMaxXVal <= m_iMinXVal)
				m_iMaxXVal = m_iMinXVal + m_iXTickSpacing;

			SetYTickSpacingRight();
		}

		protected virtual void SetXTickSpacing()
		{
			// Ranges up to 10 get a step of 1; wider ranges aim at about ten ticks. Range 25 gives
			// 2.5, which rounds to 2.
			double dRange = Math.Max(0.0, m_dMaxXValue) - Math.Min(0.0, m_dMinXValue);
			if (dRange <= 10)
				m_iXTickSpacing = 1;
			else
				m_iXTickSpacing = GetYTickSpacing(dRange / 10.0);
		}

		protected virtual void SetYTickSpacing()
		{
			// Aims at about eight intervals over the range, which always includes 0.
			double dIncrement = (Math.Max(0.0, m_dMaxYValue) - Math.Min(0.0, m_dMinYValue)) / 8.0;
			m_iYTickSpacing = GetYTickSpacing(dIncrement);
		}

		protected virtual void SetYTickSpacingRight()
		{
			if (m_dMinYValueRight > m_dMaxYValueRight)
				return;

			// Unlike the left axis, the top of the right axis is not forced up to 0.
			double dIncrement = (m_dMaxYValueRight - Math.Min(0.0, m_dMinYValueRight)) / 8.0;
			m_iYTickSpacingRight = GetYTickSpacing(dIncrement);
			m_iMinYValRight = (float)(Math.Floor(Math.Min(0.0, m_dMinYValueRight) / m_iYTickSpacingRight) * m_iYTickSpacingRight);
			m_iMaxYValRight = (float)(Math.Ceiling(m_dMaxYValueRight / m_iYTickSpacingRight) * m_iYTickSpacingRight);
			if (m_iMaxYValRight <= m_iMinYValRight)
				m_iMaxYValRight = m_iMinYValRight + m_iYTickSpacingRight;
		}

		/// <summary>
		/// 把刻度间距取整为 1, 2, 5 乘以 10 的幂.
		/// </summary>
		protected virtual float GetYTickSpacing(double d_value)
		{
			// Non-positive, NaN or infinite input gives 1, so callers always get a usable positive
			// step.
			if (d_value <= 0 || double.IsNaN(d_value) || double.IsInfinity(d_value))
				return 1.0F;

			// The value is split into a power of ten and a mantissa in [1, 10), and the mantissa
			// is snapped to 1, 2, 5 or 10. For 12.5: 10 x 1.25 gives 10. For 37: 10 x 3.7 gives
			// 50.
			double dPower = Math.Pow(10.0, Math.Floor(Math.Log10(d_value)));
			double dMantissa = d_value / dPower;

			if (dMantissa < 1.5)
				dMantissa = 1.0;
			else if (dMantissa < 3.5)
				dMantissa = 2.0;
			else if (dMantissa < 7.5)
				dMantissa = 5.0;
			else
				dMantissa = 10.0;

			return (float)(dMantissa * dPower);
		}

		/// <summary>
		/// 坐标轴所在的象限, 由各个图形类在构造时设定.
		/// </summary>
		protected virtual bool CalculateQudarantToShow()
		{
			return true;
		}

		protected virtual bool DrawGraphAxis()
		{
			// Each step returns false to stop the pipeline. Spans come first because location,
			// labels and every scale use them, and grid lines are drawn before the axis lines so
			// the axes paint over them.
			if (!CalculateAxisSpan())
				return false;

			if (!CalculateAxisLocation())
				return false;

			if (!CalculateAxisLabelLocations())
				return false;

			if (!DrawGridLines())
				return false;

			if (!DrawAxisLines())
				return false;

			if (!DrawTickers())
				return false;

			if (!DrawAxisLabels())
				return false;

			return true;
		}

		/// <summary>
		/// 坐标轴的长度: 图的尺寸减去四边的间距.
		/// </summary>
		protected bool CalculateAxisSpan()
		{
			// With the defaults, 600 - 60 - 70 = 470 and 400 - 40 - 50 = 310; a vertical legend 80
			// wide on the right raises the right padding to 160 and cuts the X span to 380.
			m_iXAxisSpan = m_iWidth - m_iAxisPaddingLeft - m_iAxisPaddingRight;
			m_iYAxisSpan = m_iHeight - m_iAxisPaddingTop - m_iAxisPaddingBottom;

			if (m_iXAxisSpan <= 0 || m_iYAxisSpan <= 0)
			{
				Trace.WriteLine("The graph is too small for its paddings.");
				return false;
			}
			return true;
		}

		protected virtual bool CalculateAxisLocation()
		{
			return CalculateAxis();
		}

		/// <summary>
		/// 按象限计算原点及两轴的端点 (X1-X2 为 X 轴, Y1 在上, Y2 在下).
		/// 第一象限时 X 轴在下边, 原点在 Y 值为 0 的高度.
		/// </summary>
		protected virtual bool CalculateAxis()
		{
			try
			{
				int iLeft = m_iAxisPaddingLeft;
				int iRight = (int)(m_iAxisPaddingLeft + m_iXAxisSpan);
				int iTop = m_iAxisPaddingTop;
				int iBottom = (int)(m_iAxisPaddingTop + m_iYAxisSpan);
				int iMiddleX = (int)(m_iAxisPaddingLeft + m_iXAxisSpan / 2.0F);
				int iMiddleY = (int)(m_iAxisPaddingTop + m_iYAxisSpan / 2.0F);

				switch (m_QuadrantToShow)
				{
					case QuadrantType.Quad2:
						m_Origin = new Point(iRight, iBottom);
						break;
					case QuadrantType.Quad3:
						m_Origin = new Point(iRight, iTop);
						break;
					case QuadrantType.Quad4:
						m_Origin = new Point(iLeft, iTop);
						break;
					case QuadrantType.Quad12:
						m_Origin = new Point(iMiddleX, iBottom);
						break;
					case QuadrantType.Quad23:
						m_Origin = new Point(iRight, iMiddleY);
						break;
					case QuadrantType.Quad34:
						m_Origin = new Point(iMiddleX, iTop);
						break;
					case QuadrantType.Quad14:
						m_Origin = new Point(iLeft, iMiddleY);
						// The origin moves to the height of value 0 when the range crosses zero.
						// For Y -20..80 over 300 px from top 40, zero sits 240 px down, at 280.
						if (m_iMaxYVal > m_iMinYVal && m_iMinYVal < 0)
							m_Origin.Y = (int)(iTop + m_iYAxisSpan * m_iMaxYVal / (m_iMaxYVal - m_iMinYVal));
						break;
					case QuadrantType.Quad1234:
						m_Origin = new Point(iMiddleX, iMiddleY);
						break;
					default:
						// X 轴在下边; 原点是数值 0 的位置 (数据从原点量起)
						m_Origin = new Point(iLeft, iBottom);
						if (m_iMaxYVal > m_iMinYVal)
							m_Origin.Y = (int)(iBottom + m_iYAxisSpan * m_iMinYVal / (m_iMaxYVal - m_iMinYVal));
						break;
				}

				// In Quad1 the X axis stays on the bottom edge even when the origin is raised for
				// negative values; in the other quadrants it passes through the origin.
				int iXAxisY = m_QuadrantToShow == QuadrantType.Quad1 ? iBottom : m_Origin.Y;
				m_ChartAxis.Origin = m_Origin;
				m_ChartAxis.X1 = new Point(iLeft, iXAxisY);
				m_ChartAxis.X2 = new Point(iRight, iXAxisY);
				// The Y axis always spans the full plot height at the origin's X.
				m_ChartAxis.Y1 = new Point(m_Origin.X, iTop);
				m_ChartAxis.Y2 = new Point(m_Origin.X, iBottom);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// X 轴标签在 X 轴下方居中, Y 轴标签在 Y 轴左方居中 (竖写).
		/// </summary>
		protected bool CalculateAxisLabelLocations()
		{
			try
			{
				SizeF xSize = m_obGraphics.MeasureString(m_strXAxisLabel == null ? "" : m_strXAxisLabel, m_XAxisLabelFont);
				SizeF ySize = MeasureVerticalText(m_strYAxisLabel, m_YAxisLabelFont);

				m_XAxisLabelLocation.X = m_iAxisPaddingLeft + (m_iXAxisSpan - xSize.Width) / 2.0F;
				// The X label is centred in the bottom padding and moved down 8 px, then pulled up
				// if it would leave the image. With height 400, padding 50 and text height 14, Y =
				// 400 - 25 - 7 + 8 = 376.
				m_XAxisLabelLocation.Y = m_iHeight - m_iAxisPaddingBottom / 2.0F - xSize.Height / 2.0F + 8;
				if (m_XAxisLabelLocation.Y + xSize.Height > m_iHeight)
					m_XAxisLabelLocation.Y = m_iHeight - xSize.Height;

				// The Y label sits 2 px from the left edge, centred on the plot height.
				m_YAxisLabelLocation.X = 2;
				m_YAxisLabelLocation.Y = m_iAxisPaddingTop + (m_iYAxisSpan - ySize.Height) / 2.0F;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected virtual bool DrawAxisLines()
		{
			try
			{
				using (Pen pen = new Pen(m_TickColor))
				{
					m_obGraphics.DrawLine(pen, m_ChartAxis.X1, m_ChartAxis.X2);
					m_obGraphics.DrawLine(pen, m_ChartAxis.Y1, m_ChartAxis.Y2);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected virtual bool DrawGridLines()
		{
			// Nothing is drawn when disabled or when the range is empty, which also keeps the
			// scale division below non-zero.
			if (!m_bHasGridLines || m_iYTickSpacing <= 0 || m_iMaxYVal <= m_iMinYVal)
				return true;

			try
			{
				float fYScale = m_iYAxisSpan / (m_iMaxYVal - m_iMinYVal);
				float fXScale = m_iXAxisSpan / (m_iMaxXVal - m_iMinXVal);
				int iTop = m_iAxisPaddingTop;
				float fBottom = m_iAxisPaddingTop + m_iYAxisSpan;

				using (Pen pen = new Pen(m_GridColor))
				{
					if (m_bHasGridLinesHorizontal)
					{
						// Lines are counted from the bottom edge, which stands for m_iMinYVal.
						// Range 0..80 with spacing 10 gives 9 lines, 38.75 px apart over 310 px.
						int iCount = (int)Math.Round((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
						for (int i = 0; i <= iCount; i++)
						{
							float y = fBottom - i * m_iYTickSpacing * fYScale;
							m_obGraphics.DrawLine(pen, m_iAxisPaddingLeft, y, m_iAxisPaddingLeft + m_iXAxisSpan, y);
						}
					}

					// Vertical lines start at the left padding, which stands for m_iMinXVal.
					if (m_bHasGridLinesVertical && m_iXTickSpacing > 0 && m_iMaxXVal > m_iMinXVal)
					{
						int iCount = (int)Math.Round((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);
						for (int i = 0; i <= iCount; i++)
						{
							float x = m_iAxisPaddingLeft + i * m_iXTickSpacing * fXScale;
							m_obGraphics.DrawLine(pen, x, iTop, x, fBottom);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// 两轴上的刻度线及刻度值.
		/// </summary>
		protected virtual bool DrawTickers()
		{
			// Skipped when there is nothing to scale, so the divisions below never see a zero
			// range.
			if (!m_bHasTickers || m_iMaxYVal <= m_iMinYVal || m_iMaxXVal <= m_iMinXVal)
				return true;

			try
			{
				// Decided before any X label is drawn, so all labels share one direction.
				CalculateTickerTextDirection();

				float fYScale = m_iYAxisSpan / (m_iMaxYVal - m_iMinYVal);
				float fXScale = m_iXAxisSpan / (m_iMaxXVal - m_iMinXVal);
				float fBottom = m_iAxisPaddingTop + m_iYAxisSpan;

				using (Pen pen = new Pen(m_TickColor))
				using (SolidBrush brush = new SolidBrush(m_TickColor))
				{
					int iCount = (int)Math.Round((m_iMaxYVal - m_iMinYVal) / m_iYTickSpacing);
					for (int i = 0; i <= iCount; i++)
					{
						float y = fBottom - i * m_iYTickSpacing * fYScale;
						// Y ticks and labels sit at the Y axis position, which is the origin's X;
						// in centred quadrants they appear mid-plot. Labels are right-aligned 4 px
						// left of the axis.
						m_obGraphics.DrawLine(pen, m_ChartAxis.Y2.X - 3, y, m_ChartAxis.Y2.X, y);

						// Formatting uses the current culture; N2 turns 1250 into "1,250.00" where
						// "," groups digits.
						string label = (m_iMinYVal + i * m_iYTickSpacing).ToString("N" + m_YAxisLabelNumDigitLeft);
						SizeF size = m_obGraphics.MeasureString(label, m_YTickFont);
						m_obGraphics.DrawString(label, m_YTickFont, brush, m_ChartAxis.Y2.X - 4 - size.Width, y - size.Height / 2);
					}

					iCount = (int)Math.Round((m_iMaxXVal - m_iMinXVal) / m_iXTickSpacing);
					for (int i = 0; i <= iCount; i++)
					{
						// X ticks hang 3 px below the X axis line, and their labels start 4 px
						// below it.
						PointF pt = new PointF(m_iAxisPaddingLeft + i * m_iXTickSpacing * fXScale, m_ChartAxis.X1.Y);
						m_obGraphics.DrawLine(pen, pt.X, pt.Y, pt.X, pt.Y + 3);
						pt.Y += 4;

						string label = (m_iMinXVal + i * m_iXTickSpacing).ToString("N" + m_XAxisLabelNumDigit);
						if (m_TickerTextDirection == TextDirectionType.Diagonal)
							DrawDiagonalTickerText(m_obGraphics, label, pt, m_XTickFont, m_TickColor, Alignment.Horizontal);
						else
							DrawHorizontalTickerText(m_obGraphics, label, pt, m_XTickFont, m_TickColor, Alignment.Horizontal);
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// X 刻度的文字太宽时斜写.
		/// </summary>
		protected virtual void CalculateTickerTextDirection()
		{
			if (m_iXTickSpacing <= 0 || m_iMaxXVal <= m_iMinXVal || m_obGraphics == null)
				return;

			// Pixels between X ticks, compared with the widest likely label, the one for the
			// maximum. Spacing 2 over 470 px and range 26 gives 36.2 px, so labels switch to
			// diagonal only if wider than 32.5 px. Nothing here switches them back to horizontal.
			float fSpace = m_iXTickSpacing * m_iXAxisSpan / (m_iMaxXVal - m_iMinXVal);
			string label = m_iMaxXVal.ToString("N" + m_XAxisLabelNumDigit);
			if (m_obGraphics.MeasureString(label, m_XTickFont).Width > fSpace * 0.9F)
				m_TickerTextDirection = TextDirectionType.Diagonal;
		}

		protected virtual void DrawHorizontalTickerText(Graphics obGraphics, string strText, PointF pt, Font font, Color color, Alignment align)
		{
			if (strText == null)
				return;

			SizeF size = obGraphics.MeasureString(strText, font);
			if (align == Alignment.Horizontal)
			{
				// pt is a struct copy, so these shifts stay local to this call.
				pt.X -= size.Width / 2.0F;
			}
			else
			{
				pt.X -= size.Width;
				pt.Y -= size.Height / 2.0F;
			}

			using (SolidBrush brush = new SolidBrush(color))
			{
				obGraphics.DrawString(strText, font, brush, pt);
			}
		}

		protected virtual void DrawDiagonalTickerText(Graphics obGraphics, string strText, PointF pt, Font font, Color color, Alignment align)
		{
			if (strText == null)
				return;

			// The container saves the transform, and EndContainer in finally restores it, so the
			// translation and rotation never leak into later drawing.
			GraphicsContainer container = obGraphics.BeginContainer();
			try
			{
				obGraphics.TranslateTransform(pt.X, pt.Y);
				if (align == Alignment.Horizontal)
				{
					obGraphics.RotateTransform(45);
					using (SolidBrush brush = new SolidBrush(color))
					{
						// With the anchor translated to the origin, the text starts 2 px left of
						// it and runs down-right at 45 degrees.
						obGraphics.DrawString(strText, font, brush, new PointF(-2, 0));
					}
				}
				else
				{
					SizeF size = obGraphics.MeasureString(strText, font);
					obGraphics.RotateTransform(-45);
					using (SolidBrush brush = new SolidBrush(color))
					{
						obGraphics.DrawString(strText, font, brush, new PointF(-size.Width - 3, -size.Height / 2.0F));
					}
				}
			}
			finally
			{
				obGraphics.EndContainer(container);
			}
		}

		protected virtual bool DrawAxisLabels()
		{
			try
			{
				if (m_bHasXAxisLabel && m_strXAxisLabel != null)
				{
					using (SolidBrush brush = new SolidBrush(m_XAxisLabelColor))
					{
						m_obGraphics.DrawString(m_strXAxisLabel, m_XAxisLabelFont, brush, m_XAxisLabelLocation);
					}
				}

				if (m_bHasYAxisLabel && m_strYAxisLabel != null)
				{
					DrawVerticalText(m_strYAxisLabel, m_YAxisLabelFont, m_YAxisLabelColor, m_YAxisLabelLocation);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		// 竖写: 字一个一个从上往下排 (中文的竖写)
		private SizeF MeasureVerticalText(string strText, Font font)
		{
			// The width is that of the widest single character; the height is one font line per
			// character. This needs m_obGraphics, so it works only during DrawGraph.
			if (strText == null || strText.Length == 0)
				return new SizeF(0, 0);

			float fWidth = 0;
			foreach (char ch in strText)
				fWidth = Math.Max(fWidth, m_obGraphics.MeasureString(ch.ToString(), font).Width);
			return new SizeF(fWidth, strText.Length * font.GetHeight(m_obGraphics));
		}

		private void DrawVerticalText(string strText, Font font, Color color, PointF pt)
		{
			SizeF size = MeasureVerticalText(strText, font);
			float fLineHeight = font.GetHeight(m_obGraphics);
			using (SolidBrush brush = new SolidBrush(color))
			{
				for (int i = 0; i < strText.Length; i++)
				{
					string strChar = strText[i].ToString();
					float fCharWidth = m_obGraphics.MeasureString(strChar, font).Width;
					// Each character is centred within the column width and placed one line below
					// the previous one.
					m_obGraphics.DrawString(strChar, font, brush, pt.X + (size.Width - fCharWidth) / 2.0F, pt.Y + i * fLineHeight);
				}
			}
		}

		/// <summary>
		/// 普通图形: 每个数据岛画一条折线.
		/// </summary>
		protected virtual bool DrawData()
		{
			if (m_obIslandList == null || m_obIslandList.Count == 0)
			{
				Trace.WriteLine("There is no data list present in the array.");
				return false;
			}

			// Colours are rebuilt from text on every draw; a bad colour string stops the drawing
			// with false.
			if (!GenerateColorsFromColorText())
				return false;

			// SetDrawSystemValue guarantees that both ranges are non-zero here. With X 0..26 over
			// 470 px, X = 5 maps to 60 + 5 * 18.08 = 150.4.
			float fXScale = m_iXAxisSpan / (m_iMaxXVal - m_iMinXVal);
			float fYScale = m_iYAxisSpan / (m_iMaxYVal - m_iMinYVal);
			float fBottom = m_iAxisPaddingTop + m_iYAxisSpan;
			int iColor = 0;

			foreach (ArrayList list in m_obIslandList)
			{
				PointF ptLast = PointF.Empty;
				bool bHasLast = false;
				foreach (GraphDataObject obData in list)
				{
					// One colour index runs across all islands in the order ProcessChartData
					// collected them, so every point, hidden ones included, uses its own entry;
					// points without one are black.
					Color color = iColor < m_arrColors.Count ? (Color)m_arrColors[iColor] : Color.Black;
					iColor++;
					// A hidden point breaks the line: the next visible point starts a new segment
					// and is not joined to the last.
					if (obData.Visible != 1)
					{
						bHasLast = false;
						continue;
					}

					PointF pt = new PointF(m_iAxisPaddingLeft + (float)(obData.X - m_iMinXVal) * fXScale,
						fBottom - (float)(obData.Y - m_iMinYVal) * fYScale);
					if (bHasLast)
					{
						using (Pen pen = new Pen(color, m_fLineWidth))
						{
							m_obGraphics.DrawLine(pen, ptLast, pt);
						}
					}
					// Each visible point gets a round dot of radius 3 on top of its segment.
					DrawLineDot(2, pt.X, pt.Y, 3, color);
					ptLast = pt;
					bHasLast = true;
				}
			}
			return true;
		}

		#endregion

		#region Legends

		/// <summary>
		/// 图例的区域; 在图外时让出右边 (竖排) 或下边 (横排) 的位置.
		/// </summary>
		protected void CalculateLegendsRectangle(short sLegendCount)
		{
			// Rows are at least as tall as the tallest legend text.
			if (m_fMaxLegendTextHeight > m_sLegendHeight)
				m_sLegendHeight = (short)m_fMaxLegendTextHeight;

			float fWidth;
			float fHeight;
			if (m_LegendAlignment == LegendAlignmentType.Vertical)
			{
				// Vertical box: 2 px margin, colour box, gap, widest text, 2 px margin. Box 10,
				// gap 5 and text 40 give 59; three rows of height 10 with a gap of 5 give 2 + 3 *
				// 15 = 47.
				fWidth = 2 + m_sLegendWidth + m_sLegendTextSpacing + m_fMaxLegendTextWidth + 2;
				if (HasLegendsTextValue)
					fWidth += m_sLegendTextSpacing + m_fMaxLegendTextValueWidth;
				fHeight = 2 + sLegendCount * (m_sLegendHeight + m_sVertcalLegendSpacing);
			}
			else
			{
				// Horizontal box: each entry takes its colour box, two gaps and its measured text
				// width, which matches how DrawHorizontalLegends steps along.
				fWidth = 2 + sLegendCount * (m_sLegendWidth + 2 * m_sLegendTextSpacing) + m_fTotalLegendTextWidth;
				fHeight = 4 + m_sLegendHeight;
			}

			m_LegendRectangle.Width = (int)fWidth;
			m_LegendRectangle.Height = (int)fHeight;

			if (m_LegendPoistion == LegendPositionType.InputPositionChart)
			{
				m_LegendRectangle.X = m_LegendOrigin.X;
				m_LegendRectangle.Y = m_LegendOrigin.Y;
			}
			else if (m_LegendOutsidePosition == OutsidePositionType.Bottom || m_LegendAlignment == LegendAlignmentType.Horizontal)
			{
				m_LegendRectangle.X = m_iAxisPaddingLeft;
				m_LegendRectangle.Y = m_iHeight - (int)fHeight - 5;
				// The padding grows on every call, so the plot area shrinks by the legend size
				// each time legends are laid out on the same object.
				m_iAxisPaddingBottom += (int)fHeight + 5;
			}
			else
			{
				m_LegendRectangle.X = m_iWidth - (int)fWidth - 5;
				m_LegendRectangle.Y = m_iAxisPaddingTop;
				// Reserves the legend width plus 10 px on the right; the box sits 5 px from the
				// image edge, level with the top padding.
				m_iAxisPaddingRight += (int)fWidth + 10;
			}
		}

		protected virtual bool DrawLegends()
		{
			if (m_LegendsList == null || m_LegendsList.Count == 0)
				return true;

			switch (m_LegendAlignment)
			{
				case LegendAlignmentType.Horizontal:
					return DrawHorizontalLegends();
				default:
					return DrawVerticalLegends();
			}
		}

		protected virtual bool DrawVerticalLegends()
		{
			try
			{
				GenerateColorsFromColorText();
				using (Pen pen = new Pen(Color.Black))
				using (SolidBrush background = new SolidBrush(m_BackgroundColor))
				using (SolidBrush textBrush = new SolidBrush(m_LegendColor))
				{
					// The box is cleared with the background colour and outlined in black before
					// the entries are drawn.
					m_obGraphics.FillRectangle(background, m_LegendRectangle);
					m_obGraphics.DrawRectangle(pen, m_LegendRectangle);

					int x = m_LegendRectangle.X + 2;
					for (int i = 0; i < m_sLegendCount && i < m_LegendsList.Count; i++)
					{
						// Row i sits at a fixed pitch of row height plus spacing, and its colour
						// box takes colour i, which is point i of the first island.
						int y = m_LegendRectangle.Y + 2 + i * (m_sLegendHeight + m_sVertcalLegendSpacing);
						DrawLegendBox(x, y, i);
						m_obGraphics.DrawString(m_LegendsList[i], m_LegendFont, textBrush, x + m_sLegendWidth + m_sLegendTextSpacing, y);
						if (HasLegendsTextValue && i < m_LegendsTextValueList.Count)
						{
							// The value column starts after the widest legend text, so values line
							// up across rows.
							m_obGraphics.DrawString(m_LegendsTextValueList[i], m_LegendFont, textBrush,
								x + m_sLegendWidth + 2 * m_sLegendTextSpacing + m_fMaxLegendTextWidth, y);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected virtual bool DrawHorizontalLegends()
		{
			try
			{
				GenerateColorsFromColorText();
				using (Pen pen = new Pen(Color.Black))
				using (SolidBrush background = new SolidBrush(m_BackgroundColor))
				using (SolidBrush textBrush = new SolidBrush(m_LegendColor))
				{
					m_obGraphics.FillRectangle(background, m_LegendRectangle);
					m_obGraphics.DrawRectangle(pen, m_LegendRectangle);

					float x = m_LegendRectangle.X + 2;
					int y = m_LegendRectangle.Y + 2;
					for (int i = 0; i < m_sLegendCount && i < m_LegendsList.Count; i++)
					{
						DrawLegendBox((int)x, y, i);
						x += m_sLegendWidth + m_sLegendTextSpacing;
						m_obGraphics.DrawString(m_LegendsList[i], m_LegendFont, textBrush, x, y);
						// Advances by this entry's measured width so the next colour box follows
						// its text.
						x += (float)m_arrLegendTextWidth[i] + m_sLegendTextSpacing;
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		private void DrawLegendBox(int x, int y, int index)
		{
			// Index i of the parsed colours, or black past the end.
			Color color = index < m_arrColors.Count ? (Color)m_arrColors[index] : Color.Black;
			using (SolidBrush brush = new SolidBrush(color))
			{
				m_obGraphics.FillRectangle(brush, x, y, m_sLegendWidth, m_sLegendHeight);
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// 数据点: 0 不画, 1 方块, 2 圆点, 3 三角, 4 菱形, 其他 叉.
		/// </summary>
		protected void DrawLineDot(int iShape, float x, float y, float fSize, Color color)
		{
			if (iShape == 0 || fSize <= 0)
				return;

			float r = fSize;
			using (SolidBrush brush = new SolidBrush(color))
			using (Pen pen = new Pen(color))
			{
				switch (iShape)
				{
					case 1:
						m_obGraphics.FillRectangle(brush, x - r, y - r, 2 * r, 2 * r);
						break;
					case 2:
						m_obGraphics.FillEllipse(brush, x - r, y - r, 2 * r, 2 * r);
						break;
					case 3:
						m_obGraphics.FillPolygon(brush, new PointF[] {
							new PointF(x, y - r), new PointF(x + r, y + r), new PointF(x - r, y + r) });
						break;
					case 4:
						m_obGraphics.FillPolygon(brush, new PointF[] {
							new PointF(x, y - r), new PointF(x + r, y), new PointF(x, y + r), new PointF(x - r, y) });
						break;
					default:
						m_obGraphics.DrawLine(pen, x - r, y - r, x + r, y + r);
						m_obGraphics.DrawLine(pen, x - r, y + r, x + r, y - r);
						break;
				}
			}
		}

		/// <summary>
		/// 折线图例: 以 (x, y) 为中心的一段线及其数据点.
		/// </summary>
		protected void DrawLineDotLegend(int iShape, float x, float y, float fSize, Color color)
		{
			using (Pen pen = new Pen(color, m_fLineWidth))
			{
				m_obGraphics.DrawLine(pen, x - m_sLegendWidth / 2.0F, y, x + m_sLegendWidth / 2.0F, y);
			}
			DrawLineDot(iShape, x, y, fSize, color);
		}

		/// <summary>
		/// 从 color 到其亮色 (factor) 的渐变画刷.
		/// </summary>
		protected Brush GetLinearGradientBrush(Rectangle rect, Color color, short factor, LinearGradientMode mode)
		{
			// Zero sizes become 1 and negative sizes are flipped by moving the corner, so the
			// brush always gets a positive rectangle: X 10, Width -4 becomes X 6, Width 4.
			if (rect.Width == 0)
				rect.Width = 1;
			if (rect.Height == 0)
				rect.Height = 1;
			if (rect.Width < 0)
			{
				rect.X += rect.Width;
				rect.Width = -rect.Width;
			}
			if (rect.Height < 0)
			{
				rect.Y += rect.Height;
				rect.Height = -rect.Height;
			}

			return new LinearGradientBrush(rect, color, GetDarkColor(color, factor), mode);
		}

		/// <summary>
		/// 颜色变亮 (delta > 0) 或变暗 (delta < 0): 每个分量加 delta, 限于 0..255.
		/// </summary>
		protected Color GetDarkColor(Color color, int delta)
		{
			return Color.FromArgb(color.A,
				Math.Max(0, Math.Min(255, color.R + delta)),
				Math.Max(0, Math.Min(255, color.G + delta)),
				Math.Max(0, Math.Min(255, color.B + delta)));
		}

		#endregion
	}
}
