/*
 * Computes statistical process control figures from raw sample arrays. For mean–range and
 * mean–standard-deviation charts it finds centre lines and limits, and it does the same for p and
 * np charts. It also gives process capability with a histogram and a fitted normal curve.
 * Measurement data come in as one flat array, read as consecutive subgroups of n values.
 * GroupMeanRange turns that array into per-group means and ranges, Average reduces them, and
 * GetParam supplies the coefficient row for size n that scales the limits. All methods are static
 * and share no state, so the public calls can come in any order; Cpk reuses Histogram, whose
 * returned bin width sets the height of the normal curve.
 */
using System;
using System.Data;
using System.Diagnostics;
namespace ASPNet_Drawing
{
    /// <summary>
    /// SPC统计计算: X-R, X-S, p/np控制图的中心线和控制限, 工序能力Cpk和直方图
    /// X为按子组顺序排列的样本数据, 每个子组n个
    /// </summary>
    public class Spc_Data
    {
        /// <summary>
        /// 取子组大小为n的控制图系数(A2,A3,B3,B4,D3,D4,C4,L_D1=d2), 与StatisticalFunction的取法相同
        /// </summary>
        private static DataRow GetParam(int n)
        {
            // A new parameter table object is built on every call. Row index n - 2 means row 0
            // holds subgroup size 2, so n = 5 reads row 3, and an n below 2 or past the last row
            // fails at the indexer.
            Xml_Spc_Param TemXml_Spc_Param = new Xml_Spc_Param();
            return TemXml_Spc_Param.Tables[Xml_Spc_Param.Table_Name].Rows[n - 2];
        }

        /// <summary>
        /// 每个子组的均值和极差
        /// </summary>
        private static void GroupMeanRange(double[] X, int n, int k, out double[] Xk, out double[] Rk)
        {
            // Only the first k * n values are read, and trailing values that do not fill a whole
            // group are ignored. Example with n = 3, k = 2 and X = {1, 3, 2, 4, 4, 7}: Xk = {2, 5}
            // and Rk = {3 - 1, 7 - 4} = {2, 3}.
            Xk = new double[k];
            Rk = new double[k];
            for (int i = 0; i < k; i++)
            {
                double sum = 0;
                // max and min start at the group's own first value, so a group of identical values
                // gets range 0.
                double max = X[i * n];
                double min = X[i * n];
                for (int j = 0; j < n; j++)
                {
                    double x = X[i * n + j];
                    sum += x;
                    max = x > max ? x : max;
                    min = x < min ? x : min;
                }
                Xk[i] = sum / n;
                Rk[i] = max - min;
            }
        }

        private static double Average(double[] Y)
        {
            double sum = 0;
            for (int i = 0; i < Y.Length; i++)
            {
                sum += Y[i];
            }
            // An empty array gives 0 / 0, which for doubles is NaN rather than an exception.
            return sum / Y.Length;
        }

        /// <summary>
        /// 均值-极差控制图
        /// </summary>
        public static CSpc_Data_XR XR(double[] X, int n)
        {
            CSpc_Data_XR data = new CSpc_Data_XR();
            // Integer division: 23 samples with n = 5 give k = 4, and the last 3 samples are
            // dropped.
            data.k = X.Length / n;
            GroupMeanRange(X, n, data.k, out data.CL_Xk, out data.CL_Rk);
            DataRow param = GetParam(n);
            double A2 = (double)param[Xml_Spc_Param.Param_A2];
            double D3 = (double)param[Xml_Spc_Param.Param_D3];
            double D4 = (double)param[Xml_Spc_Param.Param_D4];
            data.CL_X = Average(data.CL_Xk);
            data.CL_R = Average(data.CL_Rk);
            // With CL_X = 3.5 and CL_R = 2.5, the limits are 3.5 ± 2.5·A2. The range limits scale
            // CL_R by D4 and D3.
            data.UCL_X = data.CL_X + A2 * data.CL_R;
            data.LCL_X = data.CL_X - A2 * data.CL_R;
            data.UCL_R = D4 * data.CL_R;
            data.LCL_R = D3 * data.CL_R;
            return data;
        }

        /// <summary>
        /// 均值-标准差控制图
        /// </summary>
        public static CSpc_Data_XS XS(double[] X, int n)
        {
            CSpc_Data_XS data = new CSpc_Data_XS();
            double[] Rk;
            data.k = X.Length / n;
            GroupMeanRange(X, n, data.k, out data.CL_Xk, out Rk);
            data.CL_Sk = new double[data.k];
            for (int i = 0; i < data.k; i++)
            {
                double sum = 0;
                for (int j = 0; j < n; j++)
                {
                    double d = X[i * n + j] - data.CL_Xk[i];
                    sum += d * d;
                }
                // The divisor n - 1 gives the sample standard deviation. n must be at least 2,
                // both for this divisor and because GetParam has no row below size 2.
                data.CL_Sk[i] = Math.Sqrt(sum / (n - 1));
            }
            DataRow param = GetParam(n);
            double A3 = (double)param[Xml_Spc_Param.Param_A3];
            double B3 = (double)param[Xml_Spc_Param.Param_B3];
            double B4 = (double)param[Xml_Spc_Param.Param_B4];
            data.CL_X = Average(data.CL_Xk);
            data.CL_S = Average(data.CL_Sk);
            // These limits mirror the X-R chart, with CL_S and A3 in place of CL_R and A2; the S
            // limits are B4 and B3 times CL_S.
            data.UCL_X = data.CL_X + A3 * data.CL_S;
            data.LCL_X = data.CL_X - A3 * data.CL_S;
            data.UCL_S = B4 * data.CL_S;
            data.LCL_S = B3 * data.CL_S;
            return data;
        }

        /// <summary>
        /// 不合格品率p和不合格品数np控制图, X[i]为第i组(样本量n)中的不合格品数, 共k组
        /// </summary>
        public static CSpc_Data_p p(double[] X, int n, int k)
        {
            CSpc_Data_p data = new CSpc_Data_p();
            data.k = k;
            data.CL_pk = new double[k];
            data.CL_npk = new double[k];
            double sum = 0;
            // Only X[0] to X[k - 1] are read, so X needs at least k entries, each a count of
            // nonconforming items in a sample of n.
            for (int i = 0; i < k; i++)
            {
                data.CL_npk[i] = X[i];
                data.CL_pk[i] = X[i] / n;
                sum += X[i];
            }
            // Example: n = 50, k = 4 and X = {2, 3, 1, 4} give p = 10 / 200 = 0.05 and np = 2.5.
            data.p = sum / ((double)n * k);
            data.np = n * data.p;
            // For that example, sigma_p = √(0.05·0.95/50) ≈ 0.0308 and sigma_np = √(2.5·0.95) ≈
            // 1.541. That gives UCL_p ≈ 0.1425 and UCL_np ≈ 7.12.
            double sigma_p = Math.Sqrt(data.p * (1 - data.p) / n);
            double sigma_np = Math.Sqrt(data.np * (1 - data.p));
            data.UCL_p = data.p + 3 * sigma_p;
            // A negative lower limit is clamped to 0; in the example, 0.05 - 0.0925 is below zero,
            // so LCL_p is 0.
            data.LCL_p = Math.Max(0, data.p - 3 * sigma_p);
            data.UCL_np = data.np + 3 * sigma_np;
            data.LCL_np = Math.Max(0, data.np - 3 * sigma_np);
            return data;
        }

        /// <summary>
        /// 工序能力: 规格上限USL,下限LSL, 组内标准差 R均值/d2; 数据不能给出结果时返回null
        /// </summary>
        public static CSpc_Data_Cpk Cpk(double[] X, int n, double USL, double LSL)
        {
            // n is tested before dividing so n = 0 gives k = 0 instead of a divide-by-zero. The
            // range 2..25 keeps GetParam's row n - 2 between 0 and 23.
            int k = n > 0 ? X.Length / n : 0;
            if (n < 2 || n > 25 || k < 1 || USL <= LSL)
            {
                Trace.WriteLine("Cpk: needs 2 to 25 samples a subgroup, one whole subgroup and USL above LSL");
                return null;
            }
            double[] Xk, Rk;
            GroupMeanRange(X, n, k, out Xk, out Rk);
            double d2 = (double)GetParam(n)[Xml_Spc_Param.Param_L_D1];
            // Sigma is the mean range divided by d2. If every group has zero range, sigma is 0,
            // and that case is refused next because it would divide the capability ratios by zero.
            double sigma = Average(Rk) / d2;
            if (sigma <= 0)
            {
                Trace.WriteLine("Cpk: the subgroups have no spread");
                return null;
            }
            CSpc_Data_Cpk data = new CSpc_Data_Cpk();
            double mean = Average(Xk);
            data.USL = USL;
            data.LSL = LSL;
            data.SL = (USL + LSL) / 2;
            // Example: USL = 10, LSL = 4, mean = 8 and sigma = 0.5 give CPU = 2 / 1.5 ≈ 1.333 and
            // CPL = 4 / 1.5 ≈ 2.667. Cpk takes the smaller, 1.333.
            data.CPU = (USL - mean) / (3 * sigma);
            data.CPL = (mean - LSL) / (3 * sigma);
            data.Cpk = Math.Min(data.CPU, data.CPL);
            // The histogram covers every value in X, including trailing ones outside a whole
            // subgroup. Because sigma > 0 means some group has spread, max exceeds min and the
            // width is positive here.
            double width = Histogram(X, out data.Xk, out data.Yk, out data.YkCount);
            //正态分布曲线, 以频率%表示每个分组宽度内的期望比例, 与直方图同一刻度
            int points = 61;
            data.NormalDistributionX = new double[points];
            data.NormalDistributionY = new double[points];
            for (int i = 0; i < points; i++)
            {
                // z runs from -3 to +3 in steps of 6 / 60 = 0.1, so the curve spans mean ± 3 sigma
                // with point i = 30 at the mean.
                double z = -3 + 6.0 * i / (points - 1);
                data.NormalDistributionX[i] = mean + z * sigma;
                // Density times bin width is the expected share of samples in one bin, and times
                // 100 it matches Yk's percent scale. At z = 0 with width 1 and sigma 0.5, the
                // height is 100·0.3989/0.5 ≈ 79.8.
                data.NormalDistributionY[i] = 100 * width * Math.Exp(-z * z / 2) / (sigma * Math.Sqrt(2 * Math.PI));
            }
            return data;
        }

        /// <summary>
        /// 直方图
        /// </summary>
        public static CSpc_Data_BarCpk BarCpk(double[] X)
        {
            CSpc_Data_BarCpk data = new CSpc_Data_BarCpk();
            Histogram(X, out data.Xk, out data.Yk, out data.YkCount);
            return data;
        }

        /// <summary>
        /// 分组: 组数为样本数的平方根(向上取整), 等宽; Xk为组中值, YkCount为频数, Yk为频率%; 返回组宽
        /// </summary>
        private static double Histogram(double[] X, out double[] Xk, out double[] Yk, out double[] YkCount)
        {
            // X must hold at least one value, because X[0] seeds both extremes.
            double max = X[0];
            double min = X[0];
            for (int i = 0; i < X.Length; i++)
            {
                max = X[i] > max ? X[i] : max;
                min = X[i] < min ? X[i] : min;
            }
            // Square-root rule: 20 samples give ⌈4.47⌉ = 5 bins, and with min 1 and max 11 the
            // width is 2.
            int classes = (int)Math.Ceiling(Math.Sqrt(X.Length));
            double width = (max - min) / classes;
            if (width <= 0)
            {
                // When all values are equal the width is 0, so one bin holds every sample and its
                // centre is min.
                classes = 1;
            }
            Xk = new double[classes];
            Yk = new double[classes];
            YkCount = new double[classes];
            for (int i = 0; i < X.Length; i++)
            {
                // The maximum maps to index classes exactly (11 → (11 - 1)/2 = 5), so it is folded
                // into the last bin.
                int c = width > 0 ? (int)((X[i] - min) / width) : 0;
                YkCount[c < classes ? c : classes - 1]++;
            }
            for (int c = 0; c < classes; c++)
            {
                // Centres are min + (c + 0.5)·width, which gives 2, 4, 6, 8 and 10 in the example.
                // Yk divides by the full sample count, so the percentages sum to 100.
                Xk[c] = min + (c + 0.5) * width;
                Yk[c] = 100 * YkCount[c] / X.Length;
            }
            return width;
        }
    }
}
