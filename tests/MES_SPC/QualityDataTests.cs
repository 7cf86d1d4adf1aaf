/*
 * Runs QualityData queries and an edit on a StandInTests fixture, whose returned rows echo the
 * command or procedure sent and its parameters, read through Value. The tests check how SQL text
 * is escaped, how where clauses and paging parameters are built, how page and item counts come
 * back, and that an unparseable date yields a null table instead of an exception.
 */
using System.Data;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    public class QualityDataTests : StandInTests
    {
        [Fact]
        public void BatchPagingEditAndBadDateThroughTheStandIn()
        {
            DataTable dt;
            QualityData.GetEngineOrderNum("YC'6", out dt);
            // The model code goes into concatenated SQL text, so its single quote is doubled: YC'6
            // becomes 'YC''6'.
            Assert.Equal("select distinct 订单号 from 生产计划_派工订单 where 产品型号='YC''6'", dt.Rows[0]["text"]);

            int pageCount, itemCount;
            QualityData.SelectGoodData(true, "E'1", false, "", false, "", true, "缸径", "2026-01-01", "2026-01-31", 2, 50, out pageCount, out itemCount, out dt);
            Assert.Equal("sp_xt_pagesplit", dt.Rows[0]["proc"]);
            // Filters whose flag is true are appended after the date range with the same quote
            // doubling; the false ones are left out.
            Assert.Equal(" Id <> 0 and 生产日期 <= '2026-01-31' and 生产日期 >= '2026-01-01'  and 发动机号 = 'E''1' and 测量项目 = '缸径'", Value(dt, "@where"));
            Assert.Equal("2", Value(dt, "@PageCurrent"));
            Assert.Equal("50", Value(dt, "@PageSize"));
            // Page count and item count both come back as the same value, 7.
            Assert.Equal(7, pageCount);
            Assert.Equal(7, itemCount);

            // the trend query's page and item counts come back from its output parameters (the stand-in's row count)
            QualityData.GetQualityDataEveryOpNameDataListTable_Trend("2026-01-01", "2026-01-31", true, "YC6", false, "", true, "OP10", false, "", true, "缸径", 1, 1, 50, out pageCount, out itemCount, out dt);
            Assert.Equal(9, pageCount);
            Assert.Equal(9, itemCount);

            Assert.True(QualityData.DeleteTagValue("42"));

            QualityData.SelectScraptDataReport(true, "E1", false, "", false, "", false, "", "2026-01-01", "2026-01-31 18:00", out dt);
            Assert.Equal("质量数据查询_综合查询_不合格数据", dt.Rows[0]["proc"]);
            // Each boolean flag is sent as "1" or "0" beside its value.
            Assert.Equal("1", Value(dt, "@发动机号_ischeck"));
            Assert.Equal("0", Value(dt, "@工位号_ischeck"));
            // The end time is parsed and sent with seconds and milliseconds: 18:00 becomes
            // 18:00:00.000.
            Assert.Equal("2026-01-31 18:00:00.000", Value(dt, "@结束时间"));
            QualityData.SelectScraptDataReport(true, "E1", false, "", false, "", false, "", "2026-01-01", "not a date", out dt);
            // "not a date" cannot be parsed, so the call returns a null table.
            Assert.Null(dt);
        }
    }
}
