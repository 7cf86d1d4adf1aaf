/*
 * Runs line-quality queries on a StandInTests fixture. It checks the escaped where text of the
 * measure-extent query, the parameters and counts of the part-data query, an insert, and a report
 * given an invalid month.
 */
using System.Data;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    public class QualityData_LineQualityTests : StandInTests
    {
        [Fact]
        public void PagingEditAndBadDateThroughTheStandIn()
        {
            DataTable dt;
            int pageCount, itemCount;
            QualityData_LineQuality.SelectMeasureExtent(true, "YC'6", false, "", true, "OP'10", false, "", false, "", 1, 20, out pageCount, out itemCount, out dt);
            // The where text starts from a non-empty code test and adds only the checked filters,
            // with quotes doubled: YC'6 becomes 'YC''6'.
            Assert.Equal(" 数值代码<>'' and 发动机型号代码='YC''6' and 工位号='OP''10'", Value(dt, "@where"));
            Assert.Equal(7, pageCount);
            Assert.Equal(7, itemCount);

            // output parameters declared from int variables rather than SqlDbType.Int: 20 input rows
            QualityData_LineQuality.GetQualityPartData("2026-01-01", "2026-01-31", false, "", true, "E1", false, "", false, "", false, "", false, "", false, "", 1, 1, 20, true, out pageCount, out itemCount, out dt);
            Assert.Equal("[质量数据_发动机分线质量数据_综合查询]", dt.Rows[0]["proc"]);
            Assert.Equal("1", Value(dt, "@合格标志"));
            // The final true is sent as the Isuse flag "1".
            Assert.Equal("1", Value(dt, "@Isuse"));
            Assert.Equal(20, pageCount);
            Assert.Equal(20, itemCount);

            Assert.True(QualityData_LineQuality.InsertTagValue("6", "OP10", "缸孔", "圆度", "E1", "0.012", "YC6"));

            // Month 13 cannot be parsed, so the report returns a null table.
            QualityData_LineQuality.SelectGoodDataReport_TrendPictureBasic_baobiao(false, "", false, "", false, "", false, "", false, "", "2026-13-01", "2026-01-31", out dt);
            Assert.Null(dt);
        }
    }
}
