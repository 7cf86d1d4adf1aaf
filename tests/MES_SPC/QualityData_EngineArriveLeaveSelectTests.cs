/*
 * Runs the engine arrive/leave report and its paged query on a StandInTests fixture and reads back
 * the procedure and parameters each one sent. It checks the flag values, the time formatting, the
 * rejection of a bad date and the page and item counts.
 */
using System.Data;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    public class QualityData_EngineArriveLeaveSelectTests : StandInTests
    {
        [Fact]
        public void ReportPagingAndBadDateThroughTheStandIn()
        {
            DataTable dt;
            QualityData_EngineArriveLeaveSelect.SelectEngineArriveLeaveReport(true, "E1", true, "OP10", false, "", false, "", "2026-03-01 06:00", "2026-03-01 22:00", out dt);
            Assert.Equal(10, dt.Rows.Count);
            Assert.Equal("[质量数据查询_测量数据发动机在线状态_报表_NEW]", dt.Rows[0]["proc"]);
            Assert.Equal("1", Value(dt, "@工位号_check"));
            Assert.Equal("0", Value(dt, "@工位号N_ischeck"));
            // The report parses its times: 22:00 is sent as 22:00:00.000.
            Assert.Equal("2026-03-01 22:00:00.000", Value(dt, "@结束时间"));
            QualityData_EngineArriveLeaveSelect.SelectEngineArriveLeaveReport(true, "E1", true, "OP10", false, "", false, "", "2026-03-01 06:00", "22:00 tomorrow", out dt);
            // "22:00 tomorrow" does not parse, so the table is null.
            Assert.Null(dt);

            int pageCount, itemCount;
            QualityData_EngineArriveLeaveSelect.Select_engineArriveLeave("2026-03-01", "2026-03-31", false, "", false, "", true, "OP'30", false, "", 2, 15, out pageCount, out itemCount, out dt);
            Assert.Equal("[质量数据查询_测量数据发动机在线状态_查询_NEW]", dt.Rows[0]["proc"]);
            // As a parameter value, the quote in OP'30 is sent as-is, unlike the doubled quotes in
            // built where text.
            Assert.Equal("OP'30", Value(dt, "@工位号N"));
            Assert.Equal(12, pageCount);
            Assert.Equal(12, itemCount);
        }
    }
}
