/*
 * Checks that the productive-time query parses both times and sends them in full, along with the
 * order flag and the order number.
 */
using System.Data;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    public class QualityData_ProductiveTimeSelectTests : StandInTests
    {
        [Fact]
        public void QuerySendsParsedTimes()
        {
            DataTable dt;
            QualityData_ProductiveTimeSelect.Select_ProductiveTime("2026-03-01", "2026-03-02 17:45:30", true, "PO'7", out dt);
            Assert.Equal(4, dt.Rows.Count);
            Assert.Equal("质量数据查询_测量数据发动机在线状态_作业时间_查询", dt.Rows[0]["proc"]);
            Assert.Equal("1", Value(dt, "@订单号_ischeck"));
            Assert.Equal("PO'7", Value(dt, "@订单号"));
            // A date-only start becomes midnight, and given seconds are kept: 17:45:30 becomes
            // 17:45:30.000.
            Assert.Equal("2026-03-01 00:00:00.000", Value(dt, "@开始时间"));
            Assert.Equal("2026-03-02 17:45:30.000", Value(dt, "@结束时间"));
        }
    }
}
