/*
 * Computes the figures of an SPC summary table from one flat array of samples grouped n at a time.
 * CalcSumXbarR is the base: its per-group means and ranges feed the grand mean, the mean range and
 * the within-group sigma used by the Cp family. The Pp family works from the whole array without
 * grouping. Every public method regroups the data from scratch, so nothing is cached between
 * calls.
 */
using System;
namespace ASPNet_Drawing.Table
{
    /// <summary>
    /// SPC统计汇总表的计算. X为按子组顺序排列的样本数据, 每个子组n个;
    /// Cp类指数用组内标准差 R均值/d2, Pp类指数用全部数据的样本标准差
    /// </summary>
    public class SPC_Table_Data
    {
        /// <summary>
        /// 求每组的和、平均值、极差; 输出次序与汇总表的行相同: R行, X均值行, 求和行
        /// </summary>
        public static void CalcSumXbarR(double[] X, int n, out double[] R, out double[] Xbar, out double[] Sum)
        {
            // Integer division drops a partial last group: 10 values with n = 4 give k = 2, and
            // the last two samples are ignored. n = 0 throws DivideByZeroException.
            int k = X.Length / n;
            R = new double[k];
            Xbar = new double[k];
            Sum = new double[k];
            for (int i = 0; i < k; i++)
            {
                // Max and min start at the group's first sample. For example, the group {5, 2, 7}
                // gives Sum 14, Xbar 4.667 and R 7 - 2 = 5.
                double max = X[i * n];
                double min = X[i * n];
                for (int j = 0; j < n; j++)
                {
                    double x = X[i * n + j];
                    Sum[i] += x;
                    max = x > max ? x : max;
                    min = x < min ? x : min;
                }
                Xbar[i] = Sum[i] / n;
                R[i] = max - min;
            }
        }

        /// <summary>
        /// 求每组的标准差(n-1)
        /// </summary>
        public static void CaluS(double[] X, int n, out double[] S)
        {
            double[] R, Xbar, Sum;
            CalcSumXbarR(X, n, out R, out Xbar, out Sum);
            S = new double[Xbar.Length];
            for (int i = 0; i < Xbar.Length; i++)
            {
                double sum = 0;
                for (int j = 0; j < n; j++)
                {
                    double d = X[i * n + j] - Xbar[i];
                    sum += d * d;
                }
                // With n = 1 the divisor is 0, so the result is NaN rather than an exception.
                S[i] = Math.Sqrt(sum / (n - 1));
            }
        }

        private static double Average(double[] Y)
        {
            double sum = 0;
            for (int i = 0; i < Y.Length; i++)
            {
                sum += Y[i];
            }
            return sum / Y.Length;
        }

        /// <summary>
        /// 总均值
        /// </summary>
        public static double CalcXbarbar(double[] X, int n)
        {
            double[] R, Xbar, Sum;
            CalcSumXbarR(X, n, out R, out Xbar, out Sum);
            return Average(Xbar);
        }

        /// <summary>
        /// 平均极差
        /// </summary>
        public static double CalcRbar(double[] X, int n)
        {
            double[] R, Xbar, Sum;
            CalcSumXbarR(X, n, out R, out Xbar, out Sum);
            return Average(R);
        }

        /// <summary>
        /// 平均标准差
        /// </summary>
        public static double CalcSbar(double[] X, int n)
        {
            double[] S;
            CaluS(X, n, out S);
            return Average(S);
        }

        /// <summary>
        /// 组内标准差 R均值/d2, d2取自Xml_Spc_Param
        /// </summary>
        private static double SigmaWithin(double[] X, int n)
        {
            Xml_Spc_Param TemXml_Spc_Param = new Xml_Spc_Param();
            // Rows are indexed by n - 2, so n = 2 reads row 0, and n below 2 or past the last row
            // throws. A new Xml_Spc_Param is built on every call.
            double d2 = (double)TemXml_Spc_Param.Tables[Xml_Spc_Param.Table_Name].Rows[n - 2][Xml_Spc_Param.Param_L_D1];
            return CalcRbar(X, n) / d2;
        }

        /// <summary>
        /// 全部数据的样本标准差(n-1)
        /// </summary>
        private static double SigmaOverall(double[] X)
        {
            double mean = Average(X);
            double sum = 0;
            for (int i = 0; i < X.Length; i++)
            {
                sum += (X[i] - mean) * (X[i] - mean);
            }
            // For example, X = {1, 2, 3} has mean 2 and squared deviations 1 + 0 + 1 = 2, so sigma
            // = sqrt(2 / 2) = 1.
            return Math.Sqrt(sum / (X.Length - 1));
        }

        public static double CalcCp(int n, double[] X, double LSL, double USL)
        {
            // With LSL 4, USL 10 and Rbar / d2 = 1, Cp = 6 / (6 * 1) = 1. Here n comes before X,
            // unlike in CalcCpu and CalcCpl.
            return (USL - LSL) / (6 * SigmaWithin(X, n));
        }

        public static double CalcCpu(double[] X, int n, double USL)
        {
            // This measures the distance from the grand mean up to USL in units of three sigma: a
            // mean of 8, USL 10 and sigma 1 give 2 / 3 = 0.667.
            return (USL - CalcXbarbar(X, n)) / (3 * SigmaWithin(X, n));
        }

        public static double CalcCpl(double[] X, int n, double LSL)
        {
            return (CalcXbarbar(X, n) - LSL) / (3 * SigmaWithin(X, n));
        }

        public static double CalcCpk(double Cpu, double Cpl)
        {
            // For example, Cpu 0.667 and Cpl 1.333 give Cpk 0.667, the side nearer its limit.
            return Math.Min(Cpu, Cpl);
        }

        public static double CalcPp(int n, double[] X, double LSL, double USL)
        {
            return (USL - LSL) / (6 * SigmaOverall(X));
        }

        public static double CalcPpu(double[] X, int n, double USL)
        {
            // This uses the plain mean of all samples. That equals the grand mean only when
            // X.Length is a whole multiple of n.
            return (USL - Average(X)) / (3 * SigmaOverall(X));
        }

        public static double CalcPpl(double[] X, int n, double LSL)
        {
            return (Average(X) - LSL) / (3 * SigmaOverall(X));
        }

        public static double CalcPpk(double Ppu, double Ppl)
        {
            return Math.Min(Ppu, Ppl);
        }
    }
}
