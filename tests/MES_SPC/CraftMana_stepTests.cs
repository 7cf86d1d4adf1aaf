using System.Data;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    public class CraftMana_stepTests : StandInTests
    {
        [Fact]
        public void QueryAndEditsThroughTheStandIn()
        {
            DataTable tb;
            Assert.True(CraftMana_step.CraftNumSelect("OP10", "YC'6", 3, out tb));
            Assert.Equal(3, tb.Rows.Count);
            Assert.Equal("电子看板_工序内容_查询_工步号", tb.Rows[0]["proc"]);
            // The quote reaches the parameter as given, not doubled.
            Assert.Equal("YC'6", Value(tb, "@产品型号代码"));
            // The step number arrives as the string "3".
            Assert.Equal("3", Value(tb, "@工步号"));

            // the picture goes as varbinary; the call succeeds only when the server can read it
            Assert.True(CraftMana_step.SaveImageFile("OP10", "YC6", new byte[] { 0x89, 0x50, 0x4E, 0x47 }, "png"));
            // The id is passed as a string.
            Assert.True(CraftMana_step.craftdelete("17"));
        }
    }
}
