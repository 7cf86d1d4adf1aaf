using System;
using System.Data;
using MES_SPC;
using MesDbStandIn;

namespace SPC.Tests.MES_SPC
{
    // Base of the business-class tests: starts the MES SQL Server stand-in on a free port and points
    // ApplicationConfiguration.ERP_ConnectionString at it for the test; restores both afterwards.
    public abstract class StandInTests : IDisposable
    {
        private readonly MesDbServer m_server = new MesDbServer(0);
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the connection
        /// string before the test replaces it.
        /// </summary>
        private readonly string m_saved = ApplicationConfiguration.ERP_ConnectionString;

        protected StandInTests()
        {
            m_server.Start();
            // Port is read after Start, since port 0 leaves the choice to the server.
            ApplicationConfiguration.ERP_ConnectionString = "Data Source=127.0.0.1," + m_server.Port
                + ";Initial Catalog=MES;User ID=sa;Password=x;Pooling=false;Connect Timeout=5";
        }

        public void Dispose()
        {
            ApplicationConfiguration.ERP_ConnectionString = m_saved;
            m_server.Stop();
        }

        // The value of one input parameter as the stand-in received it (the row whose name column matches)
        protected static object Value(DataTable dt, string name)
        {
            foreach (DataRow row in dt.Rows)
            {
                // DBNull or non-string cells never match; the first matching row wins.
                if (name.Equals(row["name"]))
                {
                    return row["value"];
                }
            }
            throw new ArgumentException("no parameter " + name);
        }
    }
}
