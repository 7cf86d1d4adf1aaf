/*
 * Draws a grouped line chart in which each chartdataisland of the XML data is one series.
 * ProcessChartData parses the document into one list of GraphDataObject per island and registers
 * each island's title, shape and size. It also tracks the minimum and maximum X and Y over all
 * points. DrawGraphAxis then sizes the axes and derives per-unit scales, and it draws the grid,
 * axes, ticks and labels in that order. DrawVerticalLegends relies on m_obIslandList and
 * m_GroupTitleList sharing the same index order, which ProcessChartData builds in one loop.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Xml;

namespace ASPNet_Drawing
{
	/// <summary>
	/// 分组折线图: 每个数据岛 (title, shape, size) 是一条折线, 原点为 (0, 0).
	/// </summary>
	public class LineGroupGraph : Graph
	{
		/// <summary>
		/// Axis span per data unit, set by CalculateXScale and CalculateYScale each time the axis
		/// is drawn; both start at 1.
		/// </summary>
		protected float m_fXScale;
		protected float m_fYScale;

		public LineGroupGraph() : base()
		{
			m_fXScale = 1;
			m_fYScale = 1;
			m_iXTickSpacing = 1;
			HasGridLines = true;
			HasLegends = true;
			HasGridLinesHorizontal = true;
			HasGridLinesVertical = false;
			m_LegendAlignment = LegendAlignmentType.Vertical;
			m_LegendOutsidePosition = OutsidePositionType.Right;
		}

		protected bool CalculateXScale()
		{
			try
			{
				// Example: an axis span of 400 over values 0 to 20 gives 20 per unit. Any
				// exception here is written to the trace and reported as false, which makes
				// DrawGraphAxis stop.
				m_fXScale = m_iXAxisSpan / (m_iMaxXVal - m_iMinXVal);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Works like CalculateXScale, using the Y span and the Y value range.
		/// </summary>
		protected bool CalculateYScale()
		{
			try
			{
				m_fYScale = m_iYAxisSpan / (m_iMaxYVal - m_iMinYVal);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		protected override bool ProcessChartData(bool StringData)
		{
			if (m_obGraphData == null)
			{
				Trace.WriteLine("Null XML document provided");
				return false;
			}

			try
			{
				XmlElement elemRoot = m_obGraphData.DocumentElement;
				// The // search finds chartdataisland elements at any depth, so the root element's
				// name does not matter, and document order sets the series order.
				m_obDataIslandNodes = elemRoot.SelectNodes("//chartdataisland");
				m_iNumberOfDataIslands = m_obDataIslandNodes.Count;
				if (m_iNumberOfDataIslands == 0)
				{
					Trace.WriteLine("There is no data in the xml document.");
					return false;
				}

				m_obIslandList = new ArrayList(m_iNumberOfDataIslands);
				InitializeGroupTitleCollection();
				InitializeLegendsCollection();
				InitializeColorsCollection();
				// Min starts very high and max very low, so the first point replaces both.
				m_dMinXValue = m_dMinYValue = 1e+99;
				m_dMaxXValue = m_dMaxYValue = -1e+99;

				for (int i = 0; i < m_iNumberOfDataIslands; i++)
				{
					XmlNode nodeDataIsland = m_obDataIslandNodes[i];
					// Each island needs title, shape and size; a missing one, or a shape or size
					// that does not parse, throws, and the catch below makes the whole parse
					// return false.
					string title = nodeDataIsland.Attributes["title"].InnerText;
					int shape = int.Parse(nodeDataIsland.Attributes["shape"].InnerText);
					float size = float.Parse(nodeDataIsland.Attributes["size"].InnerText);
					AddGroupTitleToCollection(title, shape, size);
					AddLegendTextToCollection(title);

					XmlNodeList xmlnodeList = nodeDataIsland.SelectNodes("chartdata");
					ArrayList alObjData = new ArrayList(xmlnodeList.Count);
					for (int j = 0; j < xmlnodeList.Count; j++)
					{
						XmlNode node = xmlnodeList[j];
						GraphDataObject objData = new GraphDataObject();
						// The x, y and color elements are required. When absent, legend falls back
						// to the x text and visible to 1, the same defaults that ChangeTableToXML
						// writes.
						objData.X = Convert.ToDouble(node["x"].InnerText);
						objData.Y = Convert.ToDouble(node["y"].InnerText);
						objData.Color = node["color"].InnerText;
						objData.Legend = node["x"].Attributes["legend"] != null ? node["x"].Attributes["legend"].Value : node["x"].InnerText;
						objData.Visible = node["x"].Attributes["visible"] != null ? Convert.ToInt32(node["x"].Attributes["visible"].Value) : 1;
						AddColorTextToCollection(objData.Color);

						m_dMinXValue = objData.X < m_dMinXValue ? objData.X : m_dMinXValue;
						m_dMinYValue = objData.Y < m_dMinYValue ? objData.Y : m_dMinYValue;
						m_dMaxXValue = objData.X > m_dMaxXValue ? objData.X : m_dMaxXValue;
						m_dMaxYValue = objData.Y > m_dMaxYValue ? objData.Y : m_dMaxYValue;

						alObjData.Add(objData);
					}
					m_obIslandList.Add(alObjData);
				}

				// This holds only when no island had any point; the bounds are then pinned to 0
				// instead of staying at ±1e99.
				if (m_dMinXValue > m_dMaxXValue)
				{
					m_dMinXValue = m_dMaxXValue = 0;
					m_dMinYValue = m_dMaxYValue = 0;
				}

				// Each island gets one legend entry, including islands that have no points.
				m_sLegendCount = (short)m_iNumberOfDataIslands;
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

		// 数据有负值时 X 轴在中间
		protected override bool CalculateQudarantToShow()
		{
			// Only the minimum Y decides; a minimum of exactly 0 still shows just the first
			// quadrant.
			m_QuadrantToShow = m_iMinYVal < 0 ? QuadrantType.Quad14 : QuadrantType.Quad1;
			return true;
		}

		protected override bool DrawGraphAxis()
		{
			// The scales divide the span that CalculateAxisSpan computes, so it must run first.
			// The first step that returns false ends drawing with false.
			if (!CalculateAxisSpan())
				return false;

			if (!CalculateXScale())
				return false;

			if (!CalculateYScale())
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

		// 图例: 每条折线的颜色, 数据点形状及标题
		protected override bool DrawVerticalLegends()
		{
			Pen rectPen = null;
			SolidBrush bgBrush = null;
			SolidBrush textBrush = null;
			try
			{
				rectPen = new Pen(Color.Black);
				bgBrush = new SolidBrush(BackgroundColor);
				textBrush = new SolidBrush(m_LegendColor);
				m_obGraphics.FillRectangle(bgBrush, m_LegendRectangle);
				m_obGraphics.DrawRectangle(rectPen, m_LegendRectangle);

				// Markers are centred in the first m_sLegendWidth pixels after a 2-pixel inset.
				// Each row sits m_sLegendHeight plus the spacing below the previous one; with
				// height 12 and spacing 4, row 2 starts 2 + 2 × 16 = 34 pixels below the box top.
				int x = m_LegendRectangle.X + 2 + m_sLegendWidth / 2;
				for (int i = 0; i < m_GroupTitleList.Count; i++)
				{
					GraphGroupDataObject group = (GraphGroupDataObject)m_GroupTitleList[i];
					ArrayList list = (ArrayList)m_obIslandList[i];
					int y = m_LegendRectangle.Y + 2 + i * (m_sLegendHeight + m_sVertcalLegendSpacing);
					// The marker takes the colour of the island's first point; an island with no
					// points shows only its title text.
					if (list.Count > 0)
					{
						Color color = Color.FromName(((GraphDataObject)list[0]).Color);
						DrawLineDotLegend(group.Shape, x, y + m_sLegendHeight / 2, group.Size, color);
					}
					m_obGraphics.DrawString(group.Title, m_LegendFont, textBrush, x + m_sLegendWidth / 2 + m_sLegendTextSpacing, y);
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				// Pens and brushes are disposed even when drawing throws partway.
				if (rectPen != null) rectPen.Dispose();
				if (bgBrush != null) bgBrush.Dispose();
				if (textBrush != null) textBrush.Dispose();
			}
			return true;
		}
	}
}
