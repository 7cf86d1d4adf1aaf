/*
 * Holds process-wide static settings: a database connection string read once from the AppSettings
 * key ConnectionString, and GPRS host and port strings.
 */
namespace MES_SPC
{
    public class ApplicationConfiguration
    {

        public static string ERP_ConnectionString = System.Configuration.ConfigurationManager.AppSettings["ConnectionString"];

        /// <summary>
        /// GPRS服务器地址
        /// </summary>
        public static string GPRSDataHost;
        /// <summary>
        /// GPRS服务器端口
        /// </summary>
        public static string GPRSDataPort;

        public ApplicationConfiguration()
        {
        }
    }
}
