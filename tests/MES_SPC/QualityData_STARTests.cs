/*
 * Runs the STAR query and a report on a StandInTests fixture, checking the parameters sent and
 * that an empty end date gives a null table.
 */
using System.Data;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    public class QualityData_STARTests : StandInTests
    {
        [Fact]
        public void StarQueryAndBadDateThroughTheStandIn()
        {
            DataTable dt;
            QualityData_STAR.Select_STAR("2026-03-01", "2026-03-31", true, "OP'20", out dt);
            Assert.Equal(4, dt.Rows.Count);
            Assert.Equal("[玉柴管理软件_计算STAR]", dt.Rows[0]["proc"]);
            // The STAR query sends its end date as given, with no time added.
            Assert.Equal("2026-03-31", Value(dt, "@结束时间"));
            Assert.Equal("1", Value(dt, "@工位号_check"));
            Assert.Equal("OP'20", Value(dt, "@工位号"));

            QualityData_STAR.SelectEngineArriveLeaveReport(false, "", false, "", false, "", false, "", "2026-03-01", "", out dt);
            // An empty end date cannot be parsed, so the report returns a null table.
            Assert.Null(dt);
        }
    }
}
