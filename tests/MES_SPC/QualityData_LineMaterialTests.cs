/*
 * Runs the line-material queries on a StandInTests fixture, checking the engine lookup's single
 * row, the repair paging parameters and counts, and a report that refuses an impossible date.
 */
using System;
using System.Data;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    public class QualityData_LineMaterialTests : StandInTests
    {
        [Fact]
        public void QueryPagingAndBadDateThroughTheStandIn()
        {
            DataTable dt;
            Assert.True(QualityData_LineMaterial.EngineSelect(out dt));
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("线首Id查询_发动机号", dt.Rows[0]["proc"]);
            // The single returned row has no value in "name", so it reads as DBNull.
            Assert.Equal(DBNull.Value, dt.Rows[0]["name"]);

            int pageCount, itemCount;
            QualityData_LineMaterial.Select_repair("2026-03-01", "2026-03-31", 0, true, "E'5", 4, 10, true, out pageCount, out itemCount, out dt);
            Assert.Equal("二维码反查询_质量数据", dt.Rows[0]["proc"]);
            // The integer 0 passed for the pass flag is sent as "0".
            Assert.Equal("0", Value(dt, "@合格标志"));
            Assert.Equal("E'5", Value(dt, "@发动机号"));
            Assert.Equal(7, pageCount);
            Assert.Equal(7, itemCount);

            // February 30 does not exist, so parsing fails and the table is null.
            QualityData_LineMaterial.SelectMaterialReport(false, "", false, "", false, "", false, "", false, "", false, "", "2026-02-30", "2026-03-31", out dt);
            Assert.Null(dt);
        }
    }
}
