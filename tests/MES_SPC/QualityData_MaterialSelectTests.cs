/*
 * Runs the material report and the paged material query on a StandInTests fixture. The report
 * parses and reformats its times and rejects text it cannot parse, while the paged query passes
 * its date strings through unchanged.
 */
using System.Data;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    public class QualityData_MaterialSelectTests : StandInTests
    {
        [Fact]
        public void ReportPagingAndBadDateThroughTheStandIn()
        {
            DataTable dt;
            QualityData_MaterialSelect.SelectMaterialReport(true, "E'1", false, "", true, "B01", "2026-03-01 08:30", "2026-03-02", out dt);
            Assert.Equal(8, dt.Rows.Count);
            Assert.Equal("物料数据查询_报表", dt.Rows[0]["proc"]);
            // The quote in E'1 travels unchanged inside the parameter.
            Assert.Equal("E'1", Value(dt, "@发动机号"));
            Assert.Equal("1", Value(dt, "@物料条码批次_ischeck"));
            // 08:30 is parsed and sent as 08:30:00.000.
            Assert.Equal("2026-03-01 08:30:00.000", Value(dt, "@开始时间"));
            QualityData_MaterialSelect.SelectMaterialReport(true, "E1", false, "", true, "B01", "yesterday", "2026-03-02", out dt);
            // "yesterday" is not a date, so the table is null.
            Assert.Null(dt);

            int pageCount, itemCount;
            QualityData_MaterialSelect.Select_material("2026-03-01", "2026-03-02", false, "", true, "OP10", false, "", 3, 25, out pageCount, out itemCount, out dt);
            Assert.Equal("[物料数据_视图_查询]", dt.Rows[0]["proc"]);
            // The paged query sends the start date exactly as given, without adding a time part.
            Assert.Equal("2026-03-01", Value(dt, "@开始时间"));
            Assert.Equal("3", Value(dt, "@PageCurrent"));
            Assert.Equal(10, pageCount);
            Assert.Equal(10, itemCount);
        }
    }
}
