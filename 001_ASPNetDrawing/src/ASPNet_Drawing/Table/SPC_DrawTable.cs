/*
 * Renders statistical process control data sheets as GDI+ bitmaps 1000 pixels wide. The X-R, X-S
 * and Cpk variants read a flat array of measurements stored subgroup by subgroup, n values per
 * subgroup. They lay the values out one subgroup per column and add rows of per-subgroup sums,
 * ranges and means or standard deviations, all computed by SPC_Table_Data. The X-R and X-S
 * variants also draw a footer with overall averages, the specification limits and, when both
 * limits are nonzero, capability and performance indices. The PNP variant instead draws a four-row
 * table of sample size, count and ratio for k samples.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
namespace ASPNet_Drawing.Table
{
    /// <summary>
    /// Holds only static drawing methods and no fields, so calls share no state; every method
    /// builds and returns a fresh Bitmap.
    /// </summary>
    class SPC_DrawTable
    {
        /// <summary>
        /// Draws the X-bar/R sheet in three parts: the grid, the statistic rows, and the footer.
        /// Row height is fixed at 15 px, and column width comes from the subgroup count. The
        /// returned Bitmap belongs to the caller.
        /// </summary>
        public static Bitmap Spc_Table_XR(double[] X, int n, double LSL, double USL)
        {
            // Number of subgroups. With 25 values and n = 5, k = 5. Integer division drops any
            // trailing values when the length is not a multiple of n, and n = 0 throws
            // DivideByZeroException.
            int k = X.Length / n;
            Pen p = new Pen(Color.Black, 1);
            // The height holds the header row, n data rows, three statistic rows and six footer
            // rows at 15 px each, plus a 5 px margin. For n = 5 that is 15 * 15 + 5 = 230.
            Bitmap Bmp = new Bitmap(1000, (n + 10) * 15 + 5);
            Graphics g = Graphics.FromImage(Bmp);
            Font font1 = new Font("Tahoma", 7);
            Font font2 = new Font("Tahoma", 8, FontStyle.Bold);
            Font font3 = new Font("Tahoma", 8);
            g.Clear(Color.White);
            // One extra column holds the row labels. For k = 5, dx = 1000 / 6 = 166, so the grid
            // ends at 6 * 166 = 996 and the remainder of the width stays blank.
            int dx = 1000 / (k + 1);    //横向步长
            int dy = 15; //纵向步长
            // These three strings are the fixed note text printed in the right half of the footer.
            // They do not depend on the data.
            string Str1 = "异常情况分析：(1)出现超出控制限的点；(2)连续七个点全在控制限之上或之下；";
            string Str2 = "(3)任何其他明显非随机的图形；";
            string Str3 = "内容(原因分析、对策和整改情况)：";
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.DrawString("组号", font1, Brushes.Black, 0, 4);
            //画横线
            for (int i = 0; i <= n + 4; i++)
            {
                // The loop runs i = 0 to n + 4, giving n + 5 rules that bound the header, the n
                // data rows and the three statistic rows. Each row's label is printed 4 px below
                // its top rule.
                g.DrawLine(p, 0, i * dy, (k + 1) * dx, i * dy);
                if ((i > 0) && (i <= n))
                {
                    g.DrawString(i.ToString(), font1, Brushes.Black, 10, 4 + i * dy);
                }
                if (i == n + 1)
                {
                    g.DrawString("求和", font1, Brushes.Black, 3, 4 + i * dy);
                }
                if (i == n + 2)
                {
                    g.DrawString("X", font1, Brushes.Black, 10, 4 + i * dy);
                    // A 5 px stroke drawn across the top of the "X" glyph turns it into an X-bar
                    // label.
                    g.DrawLine(p, 11, 4 + i * dy, 16, 4 + i * dy);
                }
                if (i == n + 3)
                {
                    g.DrawString("R", font1, Brushes.Black, 10, 4 + i * dy);
                }
            }
            //画数组
            for (int i = 0; i <= k; i++)
            {
                // Each vertical rule runs from the top to (n + 4) * dy, so it spans the data and
                // statistic rows but stops at the footer.
                g.DrawLine(p, i * dx, 0, i * dx, (n + 4) * dy);
                if ((i > 0) && (i <= k))
                {
                    // Column 0 is the label column, so subgroup numbers 1..k are printed only from
                    // column 1 onward.
                    g.DrawString(i.ToString(), font1, Brushes.Black, 10 + i * dx, 4);
                }
            }
            // This is the footer's bottom rule at (n + 10) * dy, 5 px above the bitmap's lower
            // edge.
            g.DrawLine(p, 0, (n + 10) * dy, (k + 1) * dx, (n + 10) * dy);   //xbarbar与LSL之间的那条线
            // The vertical divider at half the grid width splits the footer into a left statistics
            // area and a right notes area.
            g.DrawLine(p, (k + 1) * dx / 2, (n + 4) * dy, (k + 1) * dx / 2, (n + 10) * dy);
            // This partial rule spans only the right half, separating the two note lines above
            // from the third note below.
            g.DrawLine(p, (k + 1) * dx / 2, (n + 6) * dy, (k + 1) * dx, (n + 6) * dy);
            g.DrawString(Str1, font3, Brushes.Black, 3 + (k + 1) * dx / 2, 3 + (n + 4) * dy);
            // The second note line sits 18 px lower and 87 px further right than the first, so it
            // reads as a continuation.
            g.DrawString(Str2, font3, Brushes.Black, 87 + (k + 1) * dx / 2, 18 + (n + 4) * dy);
            g.DrawString(Str3, font3, Brushes.Black, 3 + (k + 1) * dx / 2, 3 + (n + 6) * dy);//注解
            //将数组中数据写入矩阵
            for (int j = 1; j <= k; j++)
            {
                //横列数定为行数
                //运用精确计算来达到原值保留
                for (int i = 1; i <= n; i++)
                {
                    // Column j holds subgroup j and row i holds its i-th value. For example, j = 2
                    // and i = 3 with n = 5 reads X[7]. Formatting to three decimals and trimming
                    // zeros turns 1.25 into "1.25", but 2.0 becomes "2." because the decimal point
                    // is kept.
                    g.DrawString(X[(j - 1) * n + (i - 1)].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 1 + j * dx, 4 + i * dy);
                }
            }
            // These are sized to k so they match the column count. The out parameters of the
            // following call assign them, so these allocations only give the variables a value
            // beforehand.
            double[] Xbar = new double[X.Length / n]; //将数组分组得到的平均值组成的数组,C#中不能定义变长数组，所以必须将数组长度求出
            double[] R = new double[X.Length / n];   //将数组分组得到的极差值组成
            double[] Xsum = new double[X.Length / n]; //子组i内单值合计数
            //由小标题求出Xbar,R,Xsum
            SPC_Table_Data.CalcSumXbarR(X, n, out Xbar, out R, out Xsum);
            //将求出的Xbar（组内均值合计数）写入矩阵
            for (int i = 0; i < X.Length / n; i++)
            {
                // Each subgroup column gets its sum in row n + 1, R[i] in row n + 2 and Xbar[i] in
                // row n + 3. Column i + 1 is used because column 0 holds the labels.
                g.DrawString(Xsum[i].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 1) * dy);
                // Ranges are formatted with two decimals instead of three before the zeros are
                // trimmed. For example, 0.50 prints as "0.5".
                g.DrawString(R[i].ToString("0.00").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 2) * dy);
                g.DrawString(Xbar[i].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 3) * dy);
            }
            // 求出n,X,LSL,USL之后调用CalcCp();
            double X_X = SPC_Table_Data.CalcXbarbar(X, n);
            // The overall average comes from the whole array. Two short strokes at 1 px and 3 px
            // below the row top draw a double bar over the "X" label.
            g.DrawString("X=", font2, Brushes.Black, 10, 4 + (n + 5) * dy);
            g.DrawLine(p, 11, 3 + (n + 5) * dy, 18, 3 + (n + 5) * dy);
            g.DrawLine(p, 11, 1 + (n + 5) * dy, 18, 1 + (n + 5) * dy);
            g.DrawString(X_X.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 30, 4 + (n + 5) * dy);

            // The average range sits one row below and gets a single bar stroke, matching the
            // R-bar notation.
            double R_ = SPC_Table_Data.CalcRbar(X, n);
            g.DrawString("R=", font2, Brushes.Black, 10, 4 + (n + 6) * dy);
            g.DrawLine(p, 11, 3 + (n + 6) * dy, 18, 3 + (n + 6) * dy);
            g.DrawString(R_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 30, 4 + (n + 6) * dy);
            SolidBrush LSL_USL_BackColor = new SolidBrush(Color.GreenYellow);
            // The fill is drawn before the labels so the text stays visible on top of it. Its 34
            // px height covers the USL and LSL rows, which are 15 px apart.
            g.FillRectangle(LSL_USL_BackColor, 10, 4 + (n + 7) * dy, 65, 34);
            g.DrawString("USL=", font2, Brushes.Black, 10, 4 + (n + 7) * dy);
            g.DrawString(USL.ToString(), font3, Brushes.Black, 40, 4 + (n + 7) * dy);
            g.DrawString("LSL=", font2, Brushes.Black, 10, 4 + (n + 8) * dy);
            g.DrawString(LSL.ToString(), font3, Brushes.Black, 40, 4 + (n + 8) * dy);
            // Indices are drawn only when both limits are nonzero. If either limit is 0, only the
            // USL and LSL values appear in the footer.
            if ((USL != 0) && (LSL != 0))
            {
                // Capability values fill a second footer column at x = 120, one per row from n + 5
                // to n + 8.
                double Cp_ = SPC_Table_Data.CalcCp(n, X, LSL, USL);
                g.DrawString("Cp=", font2, Brushes.Black, 120, 4 + (n + 5) * dy);
                g.DrawString(Cp_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 150, 4 + (n + 5) * dy);
                double Cpu_ = SPC_Table_Data.CalcCpu(X, n, USL);
                double Cpl_ = SPC_Table_Data.CalcCpl(X, n, LSL);
                // Cpk is derived from the already computed Cpu and Cpl, so those two calls must
                // come before this one.
                double Cpk_ = SPC_Table_Data.CalcCpk(Cpu_, Cpl_);
                g.DrawString("Cpk=", font2, Brushes.Black, 120, 4 + (n + 6) * dy);
                g.DrawString(Cpk_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 150, 4 + (n + 6) * dy);
                g.DrawString("Cpu=", font2, Brushes.Black, 120, 4 + (n + 7) * dy);
                g.DrawString(Cpu_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 150, 4 + (n + 7) * dy);
                g.DrawString("Cpl=", font2, Brushes.Black, 120, 4 + (n + 8) * dy);
                g.DrawString(Cpl_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 150, 4 + (n + 8) * dy);
                // Performance indices mirror the capability column in a third column at x = 230,
                // with Ppk likewise built from Ppu and Ppl.
                double Pp_ = SPC_Table_Data.CalcPp(n, X, LSL, USL);
                g.DrawString("Pp=", font2, Brushes.Black, 230, 4 + (n + 5) * dy);
                g.DrawString(Pp_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 260, 4 + (n + 5) * dy);
                double Ppu_ = SPC_Table_Data.CalcPpu(X, n, USL);
                double Ppl_ = SPC_Table_Data.CalcPpl(X, n, LSL);
                double Ppk_ = SPC_Table_Data.CalcPpk(Ppu_, Ppl_);
                g.DrawString("Ppk=", font2, Brushes.Black, 230, 4 + (n + 6) * dy);
                g.DrawString(Ppk_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 260, 4 + (n + 6) * dy);
                g.DrawString("Ppu=", font2, Brushes.Black, 230, 4 + (n + 7) * dy);
                g.DrawString(Ppu_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 260, 4 + (n + 7) * dy);
                g.DrawString("Ppl=", font2, Brushes.Black, 230, 4 + (n + 8) * dy);
                g.DrawString(Ppl_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 260, 4 + (n + 8) * dy);
                // Cr is the reciprocal of Cp. For example, Cp = 1.333 gives about 0.75. Because
                // this is double division, Cp = 0 yields infinity instead of throwing.
                double Cr_ = 1 / Cp_;
                g.DrawString("Cr=", font2, Brushes.Black, 330, 4 + (n + 5) * dy);
                g.DrawString(Cr_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 360, 4 + (n + 5) * dy);
                // Pr is the reciprocal of Pp, shown beneath Cr in the fourth column at x = 330.
                double Pr_ = 1 / Pp_;
                g.DrawString("Pr=", font2, Brushes.Black, 330, 4 + (n + 6) * dy);
                g.DrawString(Pr_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 360, 4 + (n + 6) * dy);
            }
            // The Graphics object, pen and fonts are released before returning. The Bitmap stays
            // open for the caller to save or dispose.
            g.Dispose();
            p.Dispose();
            font1.Dispose();
            font2.Dispose();
            font3.Dispose();
            return Bmp;
        }

        /// <summary>
        /// Draws the X-bar/S sheet with the same grid and footer layout as Spc_Table_XR. Row n + 3
        /// is labelled S and holds per-subgroup S values, and the footer shows S-bar in place of
        /// R-bar.
        /// </summary>
        public static Bitmap Spc_Table_XS(double[] X, int n, double LSL, double USL)
        {
            int k = X.Length / n;
            Pen p = new Pen(Color.Black, 1);
            // The height formula matches the X-R sheet, so both sheets have the same size for
            // equal n.
            Bitmap Bmp = new Bitmap(1000, (n + 10) * 15 + 5);
            Graphics g = Graphics.FromImage(Bmp);
            Font font1 = new Font("Tahoma", 7);
            Font font2 = new Font("Tahoma", 8, FontStyle.Bold);
            Font font3 = new Font("Tahoma", 8);
            g.Clear(Color.White);
            // As in the X-R sheet, the k + 1 columns include the label column. For k = 4, dx =
            // 200.
            int dx = 1000 / (k + 1);    //横向步长
            int dy = 15; //纵向步长
            string Str1 = "异常情况分析：(1)出现超出控制限的点；(2)连续七个点全在控制限之上或之下；";
            string Str2 = "(3)任何其他明显非随机的图形；";
            string Str3 = "内容(原因分析、对策和整改情况)：";
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.DrawString("组号", font1, Brushes.Black, 0, 4);
            //画横线
            for (int i = 0; i <= n + 4; i++)
            {
                // The rules bound the header, n data rows and three statistic rows. Row n + 3 is
                // labelled "S" in this variant.
                g.DrawLine(p, 0, i * dy, (k + 1) * dx, i * dy);
                if ((i > 0) && (i <= n))
                {
                    g.DrawString(i.ToString(), font1, Brushes.Black, 10, 4 + i * dy);
                }
                if (i == n + 1)
                {
                    g.DrawString("求和", font1, Brushes.Black, 3, 4 + i * dy);
                }
                if (i == n + 2)
                {
                    g.DrawString("X", font1, Brushes.Black, 10, 4 + i * dy);
                    g.DrawLine(p, 11, 4 + i * dy, 16, 4 + i * dy);
                }
                if (i == n + 3)
                {
                    g.DrawString("S", font1, Brushes.Black, 10, 4 + i * dy);
                }
            }
            //画数组
            for (int i = 0; i <= k; i++)
            {
                // Vertical rules stop at (n + 4) * dy so the footer keeps its own two-part layout.
                g.DrawLine(p, i * dx, 0, i * dx, (n + 4) * dy);
                if ((i > 0) && (i <= k))
                {
                    g.DrawString(i.ToString(), font1, Brushes.Black, 10 + i * dx, 4);
                }
            }
            // This is the footer's bottom rule, 5 px above the bitmap's lower edge.
            g.DrawLine(p, 0, (n + 10) * dy, (k + 1) * dx, (n + 10) * dy);   //xbarbar与LSL之间的那条线
            g.DrawLine(p, (k + 1) * dx / 2, (n + 4) * dy, (k + 1) * dx / 2, (n + 10) * dy);
            g.DrawLine(p, (k + 1) * dx / 2, (n + 6) * dy, (k + 1) * dx, (n + 6) * dy);
            g.DrawString(Str1, font3, Brushes.Black, 3 + (k + 1) * dx / 2, 3 + (n + 4) * dy);
            g.DrawString(Str2, font3, Brushes.Black, 87 + (k + 1) * dx / 2, 18 + (n + 4) * dy);
            g.DrawString(Str3, font3, Brushes.Black, 3 + (k + 1) * dx / 2, 3 + (n + 6) * dy);//注解
            //将数组中数据写入矩阵
            for (int j = 1; j <= k; j++)
            {
                //横列数定为行数
                //运用精确计算来达到原值保留
                for (int i = 1; i <= n; i++)
                {
                    // The value indexing is the same as in the X-R sheet: subgroup j is column j
                    // and value i is row i.
                    g.DrawString(X[(j - 1) * n + (i - 1)].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 1 + j * dx, 4 + i * dy);
                }
            }
            double[] Xbar = new double[X.Length / n]; //将数组分组得到的平均值组成的数组,C#中不能定义变长数组，所以必须将数组长度求出
            double[] R = new double[X.Length / n];   //将数组分组得到的极差值组成
            double[] Xsum = new double[X.Length / n]; //子组i内单值合计数
            // S gets its contents from the CaluS out parameter below, which returns one standard
            // deviation per subgroup.
            double[] S = new double[X.Length / n];
            //由小标题求出Xbar,R,Xsum
            SPC_Table_Data.CalcSumXbarR(X, n, out Xbar, out R, out Xsum);
            // Called after CalcSumXbarR. The two calls are independent and each reads only X and
            // n.
            SPC_Table_Data.CaluS(X, n, out S);
            //将求出的Xbar（组内均值合计数）写入矩阵
            for (int i = 0; i < X.Length / n; i++)
            {
                g.DrawString(Xsum[i].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 1) * dy);
                g.DrawString(R[i].ToString("0.00").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 2) * dy);               
                // Per-subgroup S values occupy row n + 3, the row where the X-R sheet prints
                // subgroup means.
                g.DrawString(S[i].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 3) * dy);
            }
            // 求出n,X,LSL,USL之后调用CalcCp();
            double X_X = SPC_Table_Data.CalcXbarbar(X, n);
            g.DrawString("X=", font2, Brushes.Black, 10, 4 + (n + 5) * dy);
            g.DrawLine(p, 11, 3 + (n + 5) * dy, 18, 3 + (n + 5) * dy);
            g.DrawLine(p, 11, 1 + (n + 5) * dy, 18, 1 + (n + 5) * dy);
            // The overall average is printed with a double bar over the label, as in the X-R
            // sheet.
            g.DrawString(X_X.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 30, 4 + (n + 5) * dy);

            // The average subgroup standard deviation replaces R-bar in the second footer row.
            double S_ = SPC_Table_Data.CalcSbar(X, n);
            g.DrawString("S=", font2, Brushes.Black, 10, 4 + (n + 6) * dy);
            g.DrawLine(p, 11, 3 + (n + 6) * dy, 18, 3 + (n + 6) * dy);
            g.DrawString(S_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 30, 4 + (n + 6) * dy);
            SolidBrush LSL_USL_BackColor = new SolidBrush(Color.GreenYellow);
            // The highlight is drawn first so the USL and LSL text remains on top.
            g.FillRectangle(LSL_USL_BackColor, 10, 4 + (n + 7) * dy, 65, 34);
            g.DrawString("USL=", font2, Brushes.Black, 10, 4 + (n + 7) * dy);
            g.DrawString(USL.ToString(), font3, Brushes.Black, 40, 4 + (n + 7) * dy);
            g.DrawString("LSL=", font2, Brushes.Black, 10, 4 + (n + 8) * dy);
            g.DrawString(LSL.ToString(), font3, Brushes.Black, 40, 4 + (n + 8) * dy);
            // The same gate applies: both limits must be nonzero before any index is computed or
            // drawn.
            if ((USL != 0) && (LSL != 0))
            {
                double Cp_ = SPC_Table_Data.CalcCp(n, X, LSL, USL);
                g.DrawString("Cp=", font2, Brushes.Black, 120, 4 + (n + 5) * dy);
                g.DrawString(Cp_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 150, 4 + (n + 5) * dy);
                double Cpu_ = SPC_Table_Data.CalcCpu(X, n, USL);
                double Cpl_ = SPC_Table_Data.CalcCpl(X, n, LSL);
                // Cpk needs the Cpu and Cpl values from the two preceding calls.
                double Cpk_ = SPC_Table_Data.CalcCpk(Cpu_, Cpl_);
                g.DrawString("Cpk=", font2, Brushes.Black, 120, 4 + (n + 6) * dy);
                g.DrawString(Cpk_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 150, 4 + (n + 6) * dy);
                g.DrawString("Cpu=", font2, Brushes.Black, 120, 4 + (n + 7) * dy);
                g.DrawString(Cpu_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 150, 4 + (n + 7) * dy);
                g.DrawString("Cpl=", font2, Brushes.Black, 120, 4 + (n + 8) * dy);
                g.DrawString(Cpl_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 150, 4 + (n + 8) * dy);
                double Pp_ = SPC_Table_Data.CalcPp(n, X, LSL, USL);
                g.DrawString("Pp=", font2, Brushes.Black, 230, 4 + (n + 5) * dy);
                g.DrawString(Pp_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 260, 4 + (n + 5) * dy);
                double Ppu_ = SPC_Table_Data.CalcPpu(X, n, USL);
                double Ppl_ = SPC_Table_Data.CalcPpl(X, n, LSL);
                // Ppk is likewise derived from the Ppu and Ppl values computed just above.
                double Ppk_ = SPC_Table_Data.CalcPpk(Ppu_, Ppl_);
                g.DrawString("Ppk=", font2, Brushes.Black, 230, 4 + (n + 6) * dy);
                g.DrawString(Ppk_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 260, 4 + (n + 6) * dy);
                g.DrawString("Ppu=", font2, Brushes.Black, 230, 4 + (n + 7) * dy);
                g.DrawString(Ppu_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 260, 4 + (n + 7) * dy);
                g.DrawString("Ppl=", font2, Brushes.Black, 230, 4 + (n + 8) * dy);
                g.DrawString(Ppl_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 260, 4 + (n + 8) * dy);
                // Cr = 1 / Cp. A Cp of 2 prints as "0.5".
                double Cr_ = 1 / Cp_;
                g.DrawString("Cr=", font2, Brushes.Black, 330, 4 + (n + 5) * dy);
                g.DrawString(Cr_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 360, 4 + (n + 5) * dy);
                double Pr_ = 1 / Pp_;
                g.DrawString("Pr=", font2, Brushes.Black, 330, 4 + (n + 6) * dy);
                g.DrawString(Pr_.ToString("0.000").ToString().TrimEnd('0'), font3, Brushes.Black, 360, 4 + (n + 6) * dy);
            }
            // Drawing resources are freed here, and ownership of the bitmap passes to the caller.
            g.Dispose();
            p.Dispose();
            font1.Dispose();
            font2.Dispose();
            font3.Dispose();
            return Bmp;
        }

        /// <summary>
        /// Draws only the measurement grid and the three statistic rows of the X-R sheet, with no
        /// footer, specification limits or indices.
        /// </summary>
        public static Bitmap Spc_Table_Cpk(double[] X, int n)
        {
            int k = X.Length / n;
            Pen p = new Pen(Color.Black, 1);
            // The height covers only n + 4 rows plus the 5 px margin. For n = 5 that is 140, and
            // the last rule lands at y = 135.
            Bitmap Bmp = new Bitmap(1000, (n + 4) * 15 + 5);
            Graphics g = Graphics.FromImage(Bmp);
            Font font1 = new Font("Tahoma", 7);
            Font font2 = new Font("Tahoma", 8, FontStyle.Bold);
            Font font3 = new Font("Tahoma", 8);
            g.Clear(Color.White);
            int dx = 1000 / (k + 1);    //横向步长
            int dy = 15; //纵向步长
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.DrawString("组号", font1, Brushes.Black, 0, 4);
            //画横线
            for (int i = 0; i <= n + 4; i++)
            {
                // The last rule at (n + 4) * dy closes the R row, which is also the bottom of the
                // drawn table.
                g.DrawLine(p, 0, i * dy, (k + 1) * dx, i * dy);
                if ((i > 0) && (i <= n))
                {
                    g.DrawString(i.ToString(), font1, Brushes.Black, 10, 4 + i * dy);
                }
                if (i == n + 1)
                {
                    g.DrawString("求和", font1, Brushes.Black, 3, 4 + i * dy);
                }
                if (i == n + 2)
                {
                    g.DrawString("X", font1, Brushes.Black, 10, 4 + i * dy);
                    g.DrawLine(p, 11, 4 + i * dy, 16, 4 + i * dy);
                }
                if (i == n + 3)
                {
                    g.DrawString("R", font1, Brushes.Black, 10, 4 + i * dy);
                }
            }
            //画数组
            for (int i = 0; i <= k; i++)
            {
                g.DrawLine(p, i * dx, 0, i * dx, (n + 4) * dy);
                if ((i > 0) && (i <= k))
                {
                    g.DrawString(i.ToString(), font1, Brushes.Black, 10 + i * dx, 4);
                }
            }
            //将数组中数据写入矩阵
            for (int j = 1; j <= k; j++)
            {
                //横列数定为行数
                //运用精确计算来达到原值保留
                for (int i = 1; i <= n; i++)
                {
                    // Values are laid out subgroup by subgroup, column by column, exactly as in
                    // the full sheets.
                    g.DrawString(X[(j - 1) * n + (i - 1)].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 1 + j * dx, 4 + i * dy);
                }
            }
            double[] Xbar = new double[X.Length / n]; //将数组分组得到的平均值组成的数组,C#中不能定义变长数组，所以必须将数组长度求出
            double[] R = new double[X.Length / n];   //将数组分组得到的极差值组成
            double[] Xsum = new double[X.Length / n]; //子组i内单值合计数
            double[] S = new double[X.Length / n];
            //由小标题求出Xbar,R,Xsum
            SPC_Table_Data.CalcSumXbarR(X, n, out Xbar, out R, out Xsum);
            //将求出的Xbar（组内均值合计数）写入矩阵
            for (int i = 0; i < X.Length / n; i++)
            {
                // The statistic rows use the same placement and formatting as the X-R sheet.
                g.DrawString(Xsum[i].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 1) * dy);
                g.DrawString(R[i].ToString("0.00").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 2) * dy);
                g.DrawString(Xbar[i].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 3) * dy);
            }
            // Returns right after the statistic rows, so the bitmap ends at the table's last row.
            return Bmp;
        }

        /// <summary>
        /// Draws the same grid and statistic rows as Spc_Table_Cpk, with the same bitmap size.
        /// </summary>
        public static Bitmap Spc_Table_BarCpk(double[] X, int n)
        {
            int k = X.Length / n;
            Pen p = new Pen(Color.Black, 1);
            // The height is again n + 4 rows of 15 px plus a 5 px margin.
            Bitmap Bmp = new Bitmap(1000, (n + 4) * 15 + 5);
            Graphics g = Graphics.FromImage(Bmp);
            Font font1 = new Font("Tahoma", 7);
            Font font2 = new Font("Tahoma", 8, FontStyle.Bold);
            Font font3 = new Font("Tahoma", 8);
            g.Clear(Color.White);
            int dx = 1000 / (k + 1);    //横向步长
            int dy = 15; //纵向步长
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            g.DrawString("组号", font1, Brushes.Black, 0, 4);
            //画横线
            for (int i = 0; i <= n + 4; i++)
            {
                g.DrawLine(p, 0, i * dy, (k + 1) * dx, i * dy);
                if ((i > 0) && (i <= n))
                {
                    g.DrawString(i.ToString(), font1, Brushes.Black, 10, 4 + i * dy);
                }
                if (i == n + 1)
                {
                    g.DrawString("求和", font1, Brushes.Black, 3, 4 + i * dy);
                }
                if (i == n + 2)
                {
                    g.DrawString("X", font1, Brushes.Black, 10, 4 + i * dy);
                    g.DrawLine(p, 11, 4 + i * dy, 16, 4 + i * dy);
                }
                if (i == n + 3)
                {
                    g.DrawString("R", font1, Brushes.Black, 10, 4 + i * dy);
                }
            }
            //画数组
            for (int i = 0; i <= k; i++)
            {
                g.DrawLine(p, i * dx, 0, i * dx, (n + 4) * dy);
                if ((i > 0) && (i <= k))
                {
                    g.DrawString(i.ToString(), font1, Brushes.Black, 10 + i * dx, 4);
                }
            }
            //将数组中数据写入矩阵
            for (int j = 1; j <= k; j++)
            {
                //横列数定为行数
                //运用精确计算来达到原值保留
                for (int i = 1; i <= n; i++)
                {
                    // Index (j - 1) * n + (i - 1) maps subgroup j, position i into the flat array.
                    g.DrawString(X[(j - 1) * n + (i - 1)].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 1 + j * dx, 4 + i * dy);
                }
            }
            double[] Xbar = new double[X.Length / n]; //将数组分组得到的平均值组成的数组,C#中不能定义变长数组，所以必须将数组长度求出
            double[] R = new double[X.Length / n];   //将数组分组得到的极差值组成
            double[] Xsum = new double[X.Length / n]; //子组i内单值合计数
            double[] S = new double[X.Length / n];
            //由小标题求出Xbar,R,Xsum
            SPC_Table_Data.CalcSumXbarR(X, n, out Xbar, out R, out Xsum);
            //将求出的Xbar（组内均值合计数）写入矩阵
            for (int i = 0; i < X.Length / n; i++)
            {
                // Sums, ranges and subgroup means fill rows n + 1 through n + 3 of each subgroup
                // column.
                g.DrawString(Xsum[i].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 1) * dy);
                g.DrawString(R[i].ToString("0.00").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 2) * dy);
                g.DrawString(Xbar[i].ToString("0.000").ToString().TrimEnd('0'), font1, Brushes.Black, 2 + (i + 1) * dx, 4 + (n + 3) * dy);
            }
            return Bmp;
        }

        /// <summary>
        /// Draws a four-row table for k samples of fixed size n. X[i] is taken as sample i's count,
        /// and the method prints n, X[i] and X[i] / n in each sample column. X needs at least k
        /// elements.
        /// </summary>
        public static Bitmap Spc_Table_PNP(double[] X, int n, int k)
        {
            Pen p = new Pen(Color.Black, 1);
            // The height is four 18 px rows plus a 5 px margin, so 77 px regardless of k.
            Bitmap Bmp = new Bitmap(1000, 4 * 18 + 5);
            Graphics g = Graphics.FromImage(Bmp);
            Font font1 = new Font("Tahoma", 7);
            Font font2 = new Font("Tahoma", 8, FontStyle.Bold);
            Font font3 = new Font("Tahoma", 8);
            g.Clear(Color.White);

            // The label column is sized to the measured width of one label in 8 pt Tahoma. The
            // value is converted to a 16-bit integer, which rounds the float width.
            int a = System.Convert.ToInt16(g.MeasureString("样本容量", new Font("Tahoma", 8)).Width);
            // The remaining width is split evenly among the k samples. For a = 50 and k = 19, dx =
            // 50.
            int dx = (1000 - a) / k;    //横向步长
            int dy = 18; //纵向步长
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            for (int i = 0; i < 5; i++)
            {
                // Five rules at y = 0, 18, 36, 54 and 72 bound the four rows. They extend to a +
                // (k + 1) * dx.
                g.DrawLine(p, 0, i * dy, (k + 1) * dx + a, i * dy);
            }
            g.DrawString("样本号", font3, Brushes.Black, 0, 4);
            g.DrawString("样本容量", font3, Brushes.Black, 0, 4 + dy);
            g.DrawString("不合格数", font3, Brushes.Black, 0, 4 + 2 * dy);
            g.DrawString("不合格率", font3, Brushes.Black, 0, 4 + 3 * dy);
            g.DrawLine(p, 0, 0, 0, 4 * dy);
            // The rule at x = a separates the row labels from the first sample column.
            g.DrawLine(p, a, 0, a, 4 * dy);
            for (int i = 0; i < k; i++)
            {
                g.DrawLine(p, a + i * dx, 0, a + i * dx, 4 * dy);
                if ((i >= 0) && (i <= k))
                {
                    // Sample numbers are one-based, so loop index 0 prints "1".
                    g.DrawString((i + 1).ToString(), font1, Brushes.Black, 10 + a + i * dx, 4);
                }
            }
            for (int i = 0; i < k; i++)
            {
                g.DrawString(n.ToString(), font3, Brushes.Black, 10 + a + i * dx, dy);
                // X[i] is printed unformatted with the default double formatting. For example, 3.0
                // prints as "3".
                g.DrawString(X[i].ToString(), font3, Brushes.Black, 10 + a + i * dx, 2 * dy);
                // The ratio uses double division. For example, 3 / 50 prints as "0.06", while
                // counts that do not divide evenly can print many digits.
                g.DrawString((X[i] / n).ToString(), font3, Brushes.Black, 10 + a + i * dx, 3 * dy);
            }
            // Ownership of the bitmap passes to the caller.
            return Bmp;
        }
    }
}
