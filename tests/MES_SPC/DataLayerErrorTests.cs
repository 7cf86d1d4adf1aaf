/*
 * Points the ERP connection string at a local port with no listener and checks how QualityData
 * calls report failure. A failed query returns false and a null table. The paging query also
 * leaves both counts at 1, and the delete call returns false.
 */
using System.Data;
using System.Net;
using System.Net.Sockets;
using MES_SPC;
using Xunit;

namespace SPC.Tests.MES_SPC
{
    // The data layer's error path through real BLL calls: nothing listens on the port.
    public class DataLayerErrorTests
    {
        private static string DeadConnectionString()
        {
            // Port 0 lets the OS pick a free port; the listener is stopped at once, so nothing
            // should be accepting on that port when the calls run.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The 3-second connect timeout keeps each failing call short.
            return "Data Source=127.0.0.1," + port + ";Initial Catalog=MES;User ID=sa;Password=x;Connect Timeout=3";
        }

        [Fact]
        public void QueryPagingAndEditFailWithoutServer()
        {
            // The connection string is static and shared, so it is restored in finally even when
            // an assertion fails.
            string saved = ApplicationConfiguration.ERP_ConnectionString;
            ApplicationConfiguration.ERP_ConnectionString = DeadConnectionString();
            try
            {
                DataTable dt;
                Assert.False(QualityData.GetBasicEngineType(out dt));
                Assert.Null(dt);

                int pageCount, itemCount;
                QualityData.SelectArriveLeaveTime(false, "", false, "", "2026-01-01", "2026-12-31", 1, 20, out pageCount, out itemCount, out dt);
                Assert.Null(dt);
                // With no server, both out counts come back as 1, not 0.
                Assert.Equal(1, pageCount);
                Assert.Equal(1, itemCount);

                Assert.False(QualityData.DeleteTagValue("1"));
            }
            finally
            {
                ApplicationConfiguration.ERP_ConnectionString = saved;
            }
        }
    }
}
