/*
 * Console demo that calls three static QualityData methods in turn and prints each answer row by
 * row through Print, reusing one dt variable across the calls.
 */
using System;
using System.Data;
using System.Text;

namespace MES_SPC.Example
{
    // Runs a query, a paging query and an edit of QualityData against the database in App.config and prints the answers
    public static class Program
    {
        public static void Main()
        {
            // UTF8Encoding(false) writes UTF-8 without a byte-order mark, so non-ASCII column
            // values print without stray BOM bytes in front.
            Console.OutputEncoding = new UTF8Encoding(false);
            Console.WriteLine("ConnectionString: " + ApplicationConfiguration.ERP_ConnectionString);

            DataTable dt;
            QualityData.GetOpNameAll(out dt);
            Print("GetOpNameAll", dt);

            int pageCount, itemCount;
            QualityData.SelectArriveLeaveTime(true, "E0'1", false, "", "2026-01-01", "2026-12-31", 1, 20, out pageCount, out itemCount, out dt);
            Print("SelectArriveLeaveTime", dt);
            Console.WriteLine("PageCount " + pageCount + ", ItemCount " + itemCount);

            bool deleted = QualityData.DeleteTagValue("42");
            Console.WriteLine("DeleteTagValue(\"42\"): " + deleted);
        }

        private static void Print(string call, DataTable dt)
        {
            // A null table is reported and skipped instead of having its Rows read.
            if (dt == null)
            {
                Console.WriteLine(call + ": no answer");
                return;
            }
            Console.WriteLine(call + ": " + dt.Rows.Count + " rows");
            foreach (DataRow row in dt.Rows)
            {
                Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
            }
        }
    }
}
