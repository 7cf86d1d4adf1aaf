using System.Drawing;
using System.Reflection;
using ASPNet_Drawing;
using ASPNet_Drawing.Table;
using Xunit;

namespace SPC.Tests.ASPNet_Drawing
{
    // Three subgroups of n = 3: {9,10,11} {10,12,14} {8,11,14}
    // means 10, 12, 11 (grand mean 11); ranges 2, 4, 6 (R-bar 4); S 1, 2, 3 (S-bar 2); sums 30, 36, 33.
    // n = 3 constants from Xml_Spc_Param: A2 1.023, D3 0, D4 2.574, A3 1.954, B3 0, B4 2.568, d2 1.693.
    public class SpcStatisticsTests
    {
        /// <summary>
        /// The nine values are read as consecutive subgroups of 3 in this order, so reordering them
        /// changes every per-subgroup figure below.
        /// </summary>
        private static readonly double[] X = { 9, 10, 11, 10, 12, 14, 8, 11, 14 };

        [Fact]
        public void XRAndXSCentreLinesAndLimits()
        {
            CSpc_Data_XR xr = Spc_Data.XR(X, 3);
            Assert.Equal(3, xr.k);
            Assert.Equal(new double[] { 10, 12, 11 }, xr.CL_Xk);
            Assert.Equal(new double[] { 2, 4, 6 }, xr.CL_Rk);
            Assert.Equal(11, xr.CL_X, 9);
            Assert.Equal(15.092, xr.UCL_X, 9);   // 11 + 1.023 * 4
            // 11 - 1.023 * 4 = 6.908, the mirror image of UCL_X around the grand mean.
            Assert.Equal(6.908, xr.LCL_X, 9);
            Assert.Equal(4, xr.CL_R, 9);
            Assert.Equal(10.296, xr.UCL_R, 9);   // 2.574 * 4
            // D3 is 0 for n = 3, so the lower range limit is 0 whatever R-bar is.
            Assert.Equal(0, xr.LCL_R, 9);

            CSpc_Data_XS xs = Spc_Data.XS(X, 3);
            Assert.Equal(3, xs.k);
            // S uses the n - 1 divisor: {8,11,14} gives squares 9 + 0 + 9 = 18, 18 / 2 = 9, and
            // sqrt 9 = 3.
            Assert.Equal(new double[] { 1, 2, 3 }, xs.CL_Sk);
            Assert.Equal(2, xs.CL_S, 9);
            Assert.Equal(14.908, xs.UCL_X, 9);   // 11 + 1.954 * 2
            // 11 - 1.954 * 2 = 7.092.
            Assert.Equal(7.092, xs.LCL_X, 9);
            Assert.Equal(5.136, xs.UCL_S, 9);    // 2.568 * 2
            // B3 is 0 for n = 3, so LCL_S is 0.
            Assert.Equal(0, xs.LCL_S, 9);
        }

        [Fact]
        public void TableDataSubgroupsAndCapability()
        {
            double[] R, Xbar, Sum, S;
            SPC_Table_Data.CalcSumXbarR(X, 3, out R, out Xbar, out Sum);
            Assert.Equal(new double[] { 2, 4, 6 }, R);
            Assert.Equal(new double[] { 10, 12, 11 }, Xbar);
            Assert.Equal(new double[] { 30, 36, 33 }, Sum);
            SPC_Table_Data.CaluS(X, 3, out S);
            Assert.Equal(new double[] { 1, 2, 3 }, S);
            Assert.Equal(11, SPC_Table_Data.CalcXbarbar(X, 3), 9);
            Assert.Equal(4, SPC_Table_Data.CalcRbar(X, 3), 9);
            Assert.Equal(2, SPC_Table_Data.CalcSbar(X, 3), 9);

            // LSL 5, USL 16. Within sigma 4 / 1.693: Cp = 11 * 1.693 / 24, Cpu = 5 * 1.693 / 12, Cpl = 6 * 1.693 / 12.
            Assert.Equal(0.775958, SPC_Table_Data.CalcCp(3, X, 5, 16), 6);
            // CalcCp takes the subgroup size first and LSL before USL; CalcCpu and CalcCpl take
            // the data first and a single limit.
            double cpu = SPC_Table_Data.CalcCpu(X, 3, 16);
            double cpl = SPC_Table_Data.CalcCpl(X, 3, 5);
            Assert.Equal(0.705417, cpu, 6);
            Assert.Equal(0.8465, cpl, 6);
            // Cpk is the smaller side here: Cpu 0.705 is below Cpl 0.8465.
            Assert.Equal(0.705417, SPC_Table_Data.CalcCpk(cpu, cpl), 6);

            // Overall s = sqrt(34 / 8) = 2.061553: Pp = 11 / 6s, Ppu = 5 / 3s, Ppl = 6 / 3s.
            Assert.Equal(0.889297, SPC_Table_Data.CalcPp(3, X, 5, 16), 6);
            double ppu = SPC_Table_Data.CalcPpu(X, 3, 16);
            double ppl = SPC_Table_Data.CalcPpl(X, 3, 5);
            Assert.Equal(0.808452, ppu, 6);
            Assert.Equal(0.970143, ppl, 6);
            Assert.Equal(0.808452, SPC_Table_Data.CalcPpk(ppu, ppl), 6);
        }

        [Fact]
        public void CpkAndHistogramOrNullWithoutResult()
        {
            // The limits here are passed as USL 16 and then LSL 5, the reverse of the CalcCp
            // order.
            CSpc_Data_Cpk cpk = Spc_Data.Cpk(X, 3, 16, 5);
            Assert.Equal(0.705417, cpk.CPU, 6);
            Assert.Equal(0.8465, cpk.CPL, 6);
            Assert.Equal(0.705417, cpk.Cpk, 6);
            // 10.5 = (16 + 5) / 2.
            Assert.Equal(10.5, cpk.SL, 9);
            // 9 values: 3 classes of width 2 from 8; the last class holds its upper end 14.
            Assert.Equal(new double[] { 9, 11, 13 }, cpk.Xk);
            Assert.Equal(new double[] { 2, 4, 3 }, cpk.YkCount);
            // Yk is a percentage: 4 of 9 values = 44.44.
            Assert.Equal(44.444444, cpk.Yk[1], 5);
            // Normal curve at the mean: 100 * width 2 / (sigma 2.362670 * sqrt(2 pi)) percent.
            Assert.Equal(11, cpk.NormalDistributionX[30], 9);
            Assert.Equal(33.7705, cpk.NormalDistributionY[30], 4);
            // BarCpk gets only the data and yields the same class counts.
            Assert.Equal(cpk.YkCount, Spc_Data.BarCpk(X).YkCount);

            Assert.Null(Spc_Data.Cpk(X, 1, 16, 5));                       // no constants for n = 1
            Assert.Null(Spc_Data.Cpk(X, 3, 5, 16));                       // USL below LSL
            // Both subgroups {7,7} have range 0, so the within sigma is 0.
            Assert.Null(Spc_Data.Cpk(new double[] { 7, 7, 7, 7 }, 2, 9, 5)); // no spread within subgroups
        }

        [Fact]
        public void PAndNpLimits()
        {
            // 4 samples of 100 with 8, 12, 10, 10 nonconforming: p-bar 0.1, sigma_p = 0.03, np-bar 10, sigma_np = 3.
            CSpc_Data_p p = Spc_Data.p(new double[] { 8, 12, 10, 10 }, 100, 4);
            Assert.Equal(new double[] { 0.08, 0.12, 0.1, 0.1 }, p.CL_pk);
            Assert.Equal(new double[] { 8, 12, 10, 10 }, p.CL_npk);
            Assert.Equal(0.1, p.p, 9);
            Assert.Equal(0.19, p.UCL_p, 9);
            Assert.Equal(0.01, p.LCL_p, 9);
            Assert.Equal(10, p.np, 9);
            // 10 + 3 * 3 = 19, and 10 - 9 = 1.
            Assert.Equal(19, p.UCL_np, 9);
            Assert.Equal(1, p.LCL_np, 9);

            // 2 samples of 50 with 1 and 2: p-bar 0.03, the lower limits would be negative and stay at 0.
            p = Spc_Data.p(new double[] { 1, 2 }, 50, 2);
            Assert.Equal(0, p.LCL_p);
            Assert.Equal(0, p.LCL_np);
        }

        [Fact]
        public void XRTableJobReturnsItsBitmap()
        {
            // SPC_DrawTable is internal; Spc_Draw calls it for the table under the X-R chart.
            MethodInfo job = typeof(SPC_Table_Data).Assembly.GetType("ASPNet_Drawing.Table.SPC_DrawTable").GetMethod("Spc_Table_XR");
            Bitmap bitmap = (Bitmap)job.Invoke(null, new object[] { X, 3, 5.0, 16.0 });
            // Width is fixed at 1000. Height 200 = (k 3 + 10) rows of 15 plus 5.
            Assert.Equal(new Size(1000, (3 + 10) * 15 + 5), bitmap.Size);
        }
    }
}
