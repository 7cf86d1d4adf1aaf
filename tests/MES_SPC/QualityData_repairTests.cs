/*
 * Runs the paged repair query and a report on a StandInTests fixture, checking the engine-number
 * and page-size parameters, the returned counts, and that a malformed date yields a null table.
 */
using System.Data;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    public class QualityData_repairTests : StandInTests
    {
        [Fact]
        public void PagingAndBadDateThroughTheStandIn()
        {
            DataTable dt;
            int pageCount, itemCount;
            QualityData_repair.Select_repair("2026-03-01", "2026-03-31", true, "E'9", 1, 30, out pageCount, out itemCount, out dt);
            Assert.Equal("电子看板_发动机号_工件流转过程表_查询分页", dt.Rows[0]["proc"]);
            // The quote in E'9 is sent unchanged as a parameter value.
            Assert.Equal("E'9", Value(dt, "@发动机号"));
            Assert.Equal("30", Value(dt, "@PageSize"));
            Assert.Equal(6, pageCount);
            Assert.Equal(6, itemCount);

            // "3/x/2026" does not parse as a date, so the report returns a null table.
            QualityData_repair.SelectEngineArriveLeaveReport(false, "", false, "", false, "", false, "", "3/x/2026", "2026-03-31", out dt);
            Assert.Null(dt);
        }
    }
}
