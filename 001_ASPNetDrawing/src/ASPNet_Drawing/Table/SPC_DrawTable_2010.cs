/*
 * Renders statistical process control summary tables with System.Drawing, either onto a Graphics
 * the caller supplies or into new bitmaps. The two Graphics-based methods lay out a grid whose
 * columns are subgroups and whose rows are the n observations plus three statistic rows. They then
 * add centre values, the USL/LSL limits and, when both limits are nonzero, capability indices
 * obtained from SPC_Table_Data and Spc_Data. X is read as consecutive subgroups of n values, so
 * X.Length / n gives the subgroup count and any remainder is not drawn into the grid. The bitmap
 * methods repeat the grid part on a 1000-pixel-wide image, and the last one draws a four-row table
 * of sample number, sample size, count and ratio for k samples. No state is shared between calls,
 * and every drawing method builds its own pens, fonts and layout values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
namespace ASPNet_Drawing.Table
{
    /// <summary>
    /// Stateless holder of static drawing routines; besides the public table drawers it has only
    /// the private Max and Min helpers, which feed the capability block of the XR and XS tables.
    /// </summary>
    public class SPC_DrawTable_2010
    {
        /// <summary>
        /// Returns the largest element by starting from Xn[0] and keeping any later element that
        /// compares greater; starting the loop at index 0 only repeats the first comparison. An
        /// empty array throws IndexOutOfRangeException on the first read. A NaN never compares
        /// greater, so NaN entries are skipped unless Xn[0] is NaN, in which case the result stays
        /// NaN. Example: {2.1, 3.4, 1.9} returns 3.4.
        /// </summary>
        private static double Max(double[] Xn)
        {
            double t = Xn[0];
            for (int i = 0; i < Xn.Length; i++)
            {
                if (Xn[i] > t)
                    t = Xn[i];
            }
            return t;

        }
        /// <summary>
        /// Mirror of Max that returns the smallest element, with the same empty-array exception and
        /// NaN behaviour; {2.1, 3.4, 1.9} returns 1.9.
        /// </summary>
        private static double Min(double[] Xn)
        {
            double t = Xn[0];
            for (int i = 0; i < Xn.Length; i++)
            {
                if (Xn[i] < t)
                    t = Xn[i];
            }
            return t;

        }
        //XR图统计汇总表
        public static void Spc_Table_XR(double[] X, int n, double LSL, double USL, Graphics g)
        {
            // left and UP are the pixel offsets of the table's top-left corner on the caller's
            // Graphics, and every coordinate below adds them, so nothing is drawn above y 400. n
            // must be nonzero, or the subgroup count division throws DivideByZeroException. That
            // division is integer, so 27 values with n = 5 give k = 5 and the last two values stay
            // out of the grid.
            int left = 5;
            int UP = 400;
            //计算取样组数
            int k = X.Length / n;

            // The pen and the three fonts are disposed at the end. Myfont (7 pt) is used for grid
            // cells, Myfont1 (bold 8 pt) for statistic labels, and Myfont2 (8 pt) for statistic
            // values and the notes.
            Pen p = new Pen(Color.Black, 1);
            Font Myfont = new Font("Tahoma", 7);
            Font Myfont1 = new Font("Tahoma", 8, FontStyle.Bold);
            Font Myfont2 = new Font("Tahoma", 8);
            //计算单元格的宽度
            int col_width = 990 / (k + 1);
            // Each row is 15 px high. Column 0 holds row labels and columns 1..k hold the
            // subgroups, so col_width = 990 / (k + 1) in whole pixels. With k = 5 it is 165, and
            // the grid spans x 5 to 995. A k of 990 or more drives col_width to 0.
            int line_width = 15;

            // Fixed notes printed in the right half of the area below the grid: s1 and s2 list the
            // abnormal-pattern criteria, and s3 heads the section under them.
            string s1 = "异常情况分析：(1)出现超出控制限的点；(2)连续七个点全在控制限之上或之下；";
            string s2 = "(3)任何其他明显非随机的图形；";
            string s3 = "内容(原因分析、对策和整改情况)：";

            //加入平滑处理
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;


            // The TextRenderingHint set just above stays on the caller's Graphics after this
            // method returns. The top-left cell gets the header of the label column.
            g.DrawString("组号", Myfont, Brushes.Black, left, 4 + UP);

            //绘制横线
            for (int i = 0; i <= n + 4; i++)
            {
                // The loop draws n + 5 horizontal rules at y = UP + i*15 for i = 0..n+4, giving n
                // + 4 rows. Row 0 holds column headers, rows 1..n hold the observations, and rows
                // n+1, n+2 and n+3 hold the three per-subgroup statistics. With n = 5 the rules
                // run from y 400 to 535.
                g.DrawLine(p, left, i * line_width + UP, (k + 1) * col_width + left, i * line_width + UP);
                // Rows 1..n are numbered in the label column; the number is the observation's
                // position within a subgroup.
                if (i > 0 && i <= n)
                {
                    //填写子组号
                    g.DrawString(i.ToString(), Myfont, Brushes.Black, 10 + left, 4 + i * line_width + UP);
                }
                // Each statistic-row label is chosen by an exact index match, so it appears
                // exactly once.
                if (i == n + 1) g.DrawString("求和", Myfont, Brushes.Black, 3 + left, 4 + i * line_width + UP);
                if (i == n + 2)
                {
                    g.DrawString("X", Myfont, Brushes.Black, 10 + left, 4 + i * line_width + UP);
                    // A 5 px stroke at the top edge of the X text box overlines the letter to show
                    // X-bar.
                    g.DrawLine(p, 11 + left, 4 + i * line_width + UP, 16 + left, 4 + i * line_width + UP);
                }
                if (i == n + 3) g.DrawString("R", Myfont, Brushes.Black, 10 + left, 4 + i * line_width + UP);
            }
            //绘制纵线
            for (int i = 0; i <= k + 1; i++)
            {
                // Vertical rules for i = 0..k+1 close both sides of the grid and stop at row n+4,
                // where the bottom area begins. Columns 1..k get subgroup numbers in the header
                // row.
                g.DrawLine(p, i * col_width + left, UP, i * col_width + left, (n + 4) * line_width + UP);
                if (i > 0 && i <= k)
                {
                    //填写子组号
                    g.DrawString(i.ToString(), Myfont, Brushes.Black, 10 + i * col_width + left, 4 + UP);

                }

            }

            //绘制底部
            g.DrawLine(p, left, (n + 10) * line_width + UP, (k + 1) * col_width + left, (n + 10) * line_width + UP);
            // The bottom area spans rows n+4 to n+10 (90 px). This divider splits it at half the
            // grid width, (k+1)*col_width/2. The left half takes the summary statistics and the
            // right half the notes; with k = 5 the split is at x 500.
            g.DrawLine(p, (k + 1) * col_width / 2 + left, (n + 4) * line_width + UP, (k + 1) * col_width / 2 + left, (n + 10) * line_width + UP);
            // A rule at row n+6, drawn across only the right half, separates the criteria text
            // above from the section headed by s3 below.
            g.DrawLine(p, (k + 1) * col_width / 2 + left, (n + 6) * line_width + UP, (k + 1) * col_width + left, (n + 6) * line_width + UP);

            // Note text starts 3 px inside the divider.
            g.DrawString(s1, Myfont2, Brushes.Black, 3 + (k + 1) * col_width / 2 + left, 3 + (n + 4) * line_width + UP);
            // s2 is offset 87 px right and 18 px down so it reads as the continuation of s1. These
            // are fixed pixel values, so they do not follow a change of font or text length.
            g.DrawString(s2, Myfont2, Brushes.Black, 87 + (k + 1) * col_width / 2 + left, 18 + (n + 4) * line_width + UP);
            g.DrawString(s3, Myfont2, Brushes.Black, 3 + (k + 1) * col_width / 2 + left, 3 + (n + 6) * line_width + UP);

            //熏入子组数据
            for (int m = 1; m <= k; m++)
            {
                // Observation j of subgroup m is X[(m-1)*n + (j-1)], drawn in column m, row j; for
                // n = 5 the third value of subgroup 2 is X[7].
                for (int j = 1; j <= n; j++)
                {

                    // The value is formatted to three decimals and then only trailing zeros are
                    // trimmed. So 12.5 prints as 12.5, while 3 prints as "3." because the decimal
                    // point is kept.
                    g.DrawString(X[(m - 1) * n + (j - 1)].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 1 + m * col_width + left, 4 + j * line_width + UP);

                }
            }
            //填写统计结果

            double[] barX = new double[X.Length / n];
            double[] barR1 = new double[X.Length / n];
            double[] R = new double[X.Length / n];

            //求每组的和\平均值\极差
            SPC_Table_Data.CalcSumXbarR(X, n, out barX, out barR1, out R);
            // One column per subgroup, i from 0 to k - 1. R[i], barR1[i] and barX[i] from
            // CalcSumXbarR fill rows n+1, n+2 and n+3 of column i+1, in that order. The row n+2
            // value uses two-decimal formatting and the others use three.
            for (int i = 0; i < X.Length / n; i++)
            {
                g.DrawString(R[i].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width + left, 4 + (n + 1) * line_width + UP);
                g.DrawString(barR1[i].ToString("0.00").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width + left, 4 + (n + 2) * line_width + UP);
                g.DrawString(barX[i].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width + left, 4 + (n + 3) * line_width + UP);
            }


            //计算Xbarbar barRbar
            double barXbar = SPC_Table_Data.CalcXbarbar(X, n);//计算中心
            // The left half of the bottom area uses rows n+5 to n+8, with labels at x 15 and
            // values at x 35 (45 for the limits).
            g.DrawString("X=", Myfont1, Brushes.Black, 10 + left, 4 + (n + 5) * line_width + UP);
            // Two stacked 7 px strokes above the X label form a double bar, marking the value as
            // the grand mean barXbar.
            g.DrawLine(p, 11 + left, 3 + (n + 5) * line_width + UP, 18 + left, 3 + (n + 5) * line_width + UP);
            g.DrawLine(p, 11 + left, 1 + (n + 5) * line_width + UP, 18 + left, 1 + (n + 5) * line_width + UP);
            g.DrawString(barXbar.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 30 + left, 4 + (n + 5) * line_width + UP);

            double barRbar = SPC_Table_Data.CalcRbar(X, n);//计算中心
            g.DrawString("R=", Myfont1, Brushes.Black, 10 + left, 4 + (n + 6) * line_width + UP);
            // A single stroke overlines R for the barRbar value.
            g.DrawLine(p, 11 + left, 3 + (n + 6) * line_width + UP, 18 + left, 3 + (n + 6) * line_width + UP);
            g.DrawString(barRbar.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 30 + left, 4 + (n + 6) * line_width + UP);


            //计算Cpk图
            SolidBrush drwaSolidBrush = new SolidBrush(Color.GreenYellow);

            // USL and LSL are always printed, with default ToString formatting, even when the
            // capability block below is skipped.
            g.DrawString("USL=", Myfont1, Brushes.Black, 10 + left, 4 + (n + 7) * line_width + UP);
            g.DrawString(USL.ToString(), Myfont2, Brushes.Black, 40 + left, 4 + (n + 7) * line_width + UP);
            g.DrawString("LSL=", Myfont1, Brushes.Black, 10 + left, 4 + (n + 8) * line_width + UP);
            g.DrawString(LSL.ToString(), Myfont2, Brushes.Black, 40 + left, 4 + (n + 8) * line_width + UP);


            // The capability block runs only when both limits are nonzero, so a limit of exactly 0
            // hides every index. Its values fill three label/value column pairs at x 125/155,
            // 235/265 and 335/365, in rows n+5 to n+8.
            if (USL != 0 && LSL != 0)
            {
                double cp = SPC_Table_Data.CalcCp(n, X, LSL, USL);//计算Cp 短期
                g.DrawString("Cp=", Myfont1, Brushes.Black, 120 + left, 4 + (n + 5) * line_width + UP);
                g.DrawString(cp.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 150 + left, 4 + (n + 5) * line_width + UP);

                // These extremes cover every element of X, including any remainder beyond the k
                // full subgroups, and are passed on to Spc_Data.Cpk.
                double Xmax = Max(X);
                double Xmin = Min(X);

                // The returned CSpc_Data_Cpk supplies the three values drawn in the next rows:
                // Cpk, CPU and CPL.
                CSpc_Data_Cpk spcdata1 = Spc_Data.Cpk(X, n, Xmax, Xmin);//计算CPK or CPU or CPL
                g.DrawString("Cpk=", Myfont1, Brushes.Black, 120 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString(spcdata1.Cpk.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 150 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString("Cpu=", Myfont1, Brushes.Black, 120 + left, 4 + (n + 7) * line_width + UP);
                g.DrawString(spcdata1.CPU.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 150 + left, 4 + (n + 7) * line_width + UP);
                g.DrawString("Cpl=", Myfont1, Brushes.Black, 120 + left, 4 + (n + 8) * line_width + UP);
                g.DrawString(spcdata1.CPL.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 150 + left, 4 + (n + 8) * line_width + UP);
                // Pp heads the second column of indices, with Ppk, Ppu and Ppl drawn below it.
                double Pp = SPC_Table_Data.CalcPp(n, X, LSL, USL);
                //调用计算Ppp函数 长期

                g.DrawString("Pp=", Myfont1, Brushes.Black, 230 + left, 4 + (n + 5) * line_width + UP);
                g.DrawString(Pp.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 260 + left, 4 + (n + 5) * line_width + UP);
                double Ppu = SPC_Table_Data.CalcPpu(X, n, USL);
                double Ppl = SPC_Table_Data.CalcPpl(X, n, LSL);
                // Ppk is computed only from the Ppu and Ppl already obtained, so those two calls
                // must come first.
                double Ppk = SPC_Table_Data.CalcPpk(Ppu, Ppl);
                g.DrawString("Ppk=", Myfont1, Brushes.Black, 230 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString(Ppk.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 260 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString("Ppu=", Myfont1, Brushes.Black, 230 + left, 4 + (n + 7) * line_width + UP);
                g.DrawString(Ppu.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 260 + left, 4 + (n + 7) * line_width + UP);
                g.DrawString("Ppl=", Myfont1, Brushes.Black, 230 + left, 4 + (n + 8) * line_width + UP);
                g.DrawString(Ppl.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 260 + left, 4 + (n + 8) * line_width + UP);

                // Cr is the reciprocal of cp, so cp = 1.25 gives 0.8. With double division, a cp
                // of 0 yields an infinity rather than an exception.
                double Cr = 1 / (cp);
                g.DrawString("Cr=", Myfont1, Brushes.Black, 330 + left, 4 + (n + 5) * line_width + UP);
                g.DrawString(Cr.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 360 + left, 4 + (n + 5) * line_width + UP);
                //调用计算Cpr Ppr
                double Pr = 1 / (Pp);
                // Pr mirrors Cr using Pp; Pp = 2 gives 0.5.
                g.DrawString("Pr=", Myfont1, Brushes.Black, 330 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString(Pr.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 360 + left, 4 + (n + 6) * line_width + UP);



            }

            // Only the pen and the three fonts are released; the Graphics belongs to the caller
            // and stays open.
            p.Dispose();
            Myfont.Dispose();
            Myfont1.Dispose();
            Myfont2.Dispose();
        }
        //XS图统计汇总表
        public static void Spc_Table_XS(double[] X, int n, double LSL, double USL, Graphics g)
        {
            // Same layout, offsets and limit rows as Spc_Table_XR. The differences are that row
            // n+3 is labelled S and holds per-subgroup values from CaluS, and that the S-bar
            // centre from CalcSbar takes the place of R-bar. n = 0 throws DivideByZeroException in
            // the next division.
            int left = 5;
            int UP = 400;
			//计算取样组数
            int k = X.Length / n;

            Pen p = new Pen(Color.Black, 1);
            Font Myfont = new Font("Tahoma", 7);
            Font Myfont1 = new Font("Tahoma", 8, FontStyle.Bold);
            Font Myfont2 = new Font("Tahoma", 8);

            //计算单元格的宽度
            int col_width = 990 / (k + 1);
            int line_width = 15;

            string s1 = "异常情况分析：(1)出现超出控制限的点；(2)连续七个点全在控制限之上或之下；";
            string s2 = "(3)任何其他明显非随机的图形；";
            string s3 = "内容(原因分析、对策和整改情况)：";
            //加入平滑处理
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;


            g.DrawString("组号", Myfont, Brushes.Black, left, 4 + UP);

            //绘制横线
            for (int i = 0; i <= n + 4; i++)
            {
                g.DrawLine(p, left, i * line_width + UP, (k + 1) * col_width + left, i * line_width + UP);
                if (i > 0 && i <= n)
                {
                    //填写子组号
                    g.DrawString(i.ToString(), Myfont, Brushes.Black, 10 + left, 4 + i * line_width + UP);
                }
                if (i == n + 1) g.DrawString("求和", Myfont, Brushes.Black, 3 + left, 4 + i * line_width + UP);
                if (i == n + 2)
                {
                    g.DrawString("X", Myfont, Brushes.Black, 10 + left, 4 + i * line_width + UP);
                    g.DrawLine(p, 11 + left, 4 + i * line_width + UP, 16 + left, 4 + i * line_width + UP);
                }
                // Row n+3 is labelled S here because it shows S[i] rather than the third
                // CalcSumXbarR output.
                if (i == n + 3) g.DrawString("S", Myfont, Brushes.Black, 10 + left, 4 + i * line_width + UP);
            }
            //绘制纵线
            for (int i = 0; i <= k + 1; i++)
            {
                g.DrawLine(p, i * col_width + left, UP, i * col_width + left, (n + 4) * line_width + UP);
                if (i > 0 && i <= k)
                {
                    //填写子组号
                    g.DrawString(i.ToString(), Myfont, Brushes.Black, 10 + i * col_width + left, 4 + UP);

                }

            }

            //绘制底部
            g.DrawLine(p, left, (n + 10) * line_width + UP, (k + 1) * col_width + left, (n + 10) * line_width + UP);
            g.DrawLine(p, (k + 1) * col_width / 2 + left, (n + 4) * line_width + UP, (k + 1) * col_width / 2 + left, (n + 10) * line_width + UP);
            g.DrawLine(p, (k + 1) * col_width / 2 + left, (n + 6) * line_width + UP, (k + 1) * col_width + left, (n + 6) * line_width + UP);
            //绘制底部加字
            g.DrawString(s1, Myfont2, Brushes.Black, 3 + (k + 1) * col_width / 2 + left, 3 + (n + 4) * line_width + UP);
            g.DrawString(s2, Myfont2, Brushes.Black, 87 + (k + 1) * col_width / 2 + left, 18 + (n + 4) * line_width + UP);
            g.DrawString(s3, Myfont2, Brushes.Black, 3 + (k + 1) * col_width / 2 + left, 3 + (n + 6) * line_width + UP);

            //熏入子组数据

            for (int m = 1; m <= k; m++)
            {
                for (int j = 1; j <= n; j++)
                {

                    g.DrawString(X[(m - 1) * n + (j - 1)].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 1 + m * col_width + left, 4 + j * line_width + UP);

                }
            }
            //填写统计结果
            double[] barX = new double[X.Length / n];
            double[] barR1 = new double[X.Length / n];
            double[] R = new double[X.Length / n];
            double[] S = new double[X.Length / n];

            //求每组的和/平均值/极差
            SPC_Table_Data.CalcSumXbarR(X, n, out barX, out barR1, out R);
            // CaluS supplies S, which the loop below reads at each index from 0 to k - 1.
            SPC_Table_Data.CaluS(X, n, out S);
            for (int i = 0; i < X.Length / n; i++)
            {
                g.DrawString(R[i].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width + left, 4 + (n + 1) * line_width + UP);
                g.DrawString(barR1[i].ToString("0.00").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width + left, 4 + (n + 2) * line_width + UP);
                // The third statistic row takes S[i]; the first two rows keep R[i] and barR1[i] as
                // in the XR table.
                g.DrawString(S[i].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width + left, 4 + (n + 3) * line_width + UP);
            }


            //计算barbar_Sbar
            double barXbar = SPC_Table_Data.CalcXbarbar(X, n);//计算中心
            g.DrawString("X=", Myfont1, Brushes.Black, 10 + left, 4 + (n + 5) * line_width + UP);
            g.DrawLine(p, 11 + left, 3 + (n + 5) * line_width + UP, 18 + left, 3 + (n + 5) * line_width + UP);
            g.DrawLine(p, 11 + left, 1 + (n + 5) * line_width + UP, 18 + left, 1 + (n + 5) * line_width + UP);
            g.DrawString(barXbar.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 30 + left, 4 + (n + 5) * line_width + UP);

            // barSbar takes the place of barRbar in the second centre row and is overlined with a
            // single stroke.
            double barSbar = SPC_Table_Data.CalcSbar(X, n);//计算中心
            g.DrawString("S=", Myfont1, Brushes.Black, 10 + left, 4 + (n + 6) * line_width + UP);
            g.DrawLine(p, 11 + left, 3 + (n + 6) * line_width + UP, 18 + left, 3 + (n + 6) * line_width + UP);
            g.DrawString(barSbar.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 30 + left, 4 + (n + 6) * line_width + UP);


            //计算Cpk图
            SolidBrush drwaSolidBrush = new SolidBrush(Color.GreenYellow);

            g.DrawString("USL=", Myfont1, Brushes.Black, 10 + left, 4 + (n + 7) * line_width + UP);
            g.DrawString(USL.ToString(), Myfont2, Brushes.Black, 40 + left, 4 + (n + 7) * line_width + UP);
            g.DrawString("LSL=", Myfont1, Brushes.Black, 10 + left, 4 + (n + 8) * line_width + UP);
            g.DrawString(LSL.ToString(), Myfont2, Brushes.Black, 40 + left, 4 + (n + 8) * line_width + UP);


            // Same zero-limit guard, calls, arguments and positions as the capability block of
            // Spc_Table_XR.
            if (USL != 0 && LSL != 0)
            {
                double cp = SPC_Table_Data.CalcCp(n, X, LSL, USL);//计算Cp 短期
                g.DrawString("Cp=", Myfont1, Brushes.Black, 120 + left, 4 + (n + 5) * line_width + UP);
                g.DrawString(cp.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 150 + left, 4 + (n + 5) * line_width + UP);

                double Xmax = Max(X);
                double Xmin = Min(X);

                CSpc_Data_Cpk spcdata1 = Spc_Data.Cpk(X, n, Xmax, Xmin);//计算CPK or CPU or CPL
                g.DrawString("Cpk=", Myfont1, Brushes.Black, 120 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString(spcdata1.Cpk.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 150 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString("Cpu=", Myfont1, Brushes.Black, 120 + left, 4 + (n + 7) * line_width + UP);
                g.DrawString(spcdata1.CPU.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 150 + left, 4 + (n + 7) * line_width + UP);
                g.DrawString("Cpl=", Myfont1, Brushes.Black, 120 + left, 4 + (n + 8) * line_width + UP);
                g.DrawString(spcdata1.CPL.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 150 + left, 4 + (n + 8) * line_width + UP);


                double Pp = SPC_Table_Data.CalcPp(n, X, LSL, USL);
                //调用计算Ppp函数 长期

                g.DrawString("Pp=", Myfont1, Brushes.Black, 230 + left, 4 + (n + 5) * line_width + UP);
                g.DrawString(Pp.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 260 + left, 4 + (n + 5) * line_width + UP);
                double Ppu = SPC_Table_Data.CalcPpu(X, n, USL);
                double Ppl = SPC_Table_Data.CalcPpl(X, n, LSL);
                double Ppk = SPC_Table_Data.CalcPpk(Ppu, Ppl);
                g.DrawString("Ppk=", Myfont1, Brushes.Black, 230 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString(Ppk.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 260 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString("Ppu=", Myfont1, Brushes.Black, 230 + left, 4 + (n + 7) * line_width + UP);
                g.DrawString(Ppu.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 260 + left, 4 + (n + 7) * line_width + UP);
                g.DrawString("Ppl=", Myfont1, Brushes.Black, 230 + left, 4 + (n + 8) * line_width + UP);
                g.DrawString(Ppl.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 260 + left, 4 + (n + 8) * line_width + UP);

                double Cr = 1 / (cp);
                g.DrawString("Cr=", Myfont1, Brushes.Black, 330 + left, 4 + (n + 5) * line_width + UP);
                g.DrawString(Cr.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 360 + left, 4 + (n + 5) * line_width + UP);
                //调用计算Cpr Ppr
                double Pr = 1 / (Pp);
                g.DrawString("Pr=", Myfont1, Brushes.Black, 330 + left, 4 + (n + 6) * line_width + UP);
                g.DrawString(Pr.ToString("0.000").ToString().TrimEnd('0'), Myfont2, Brushes.Black, 360 + left, 4 + (n + 6) * line_width + UP);



            }

            // As in Spc_Table_XR, only the pen and fonts are released and the caller keeps the
            // Graphics.
            p.Dispose();
            Myfont.Dispose();
            Myfont1.Dispose();
            Myfont2.Dispose();
        }
        //绘制Cpk图
        public static Bitmap Spc_Table_Cpk(double[] X, int n)
        {
            //计算取样组数
            int k = X.Length / n;
            // Builds the grid part of the XR table on a new bitmap at origin 0,0, with no bottom
            // area. The image is 1000 px wide and (n+4)*15+5 high, so n = 5 gives 140 px with the
            // last rule at y 135. k again comes from integer division, and n = 0 throws
            // DivideByZeroException.
            Pen p = new Pen(Color.Black, 1);
            // The returned Bitmap is the caller's to dispose.
            Bitmap bitmap = new Bitmap(1000, (n + 4) * 15 + 5);
            Graphics g = Graphics.FromImage(bitmap);
            Font Myfont = new Font("Tahoma", 7);
            Font Myfont1 = new Font("Tahoma", 8, FontStyle.Bold);
            Font Myfont2 = new Font("Tahoma", 8);

            // Clearing to white is needed because a new Bitmap starts fully transparent.
            g.Clear(Color.White);//清掉背景色
            //计算单元格的宽度
            int col_width = 1000 / (k + 1);
            // Here col_width = 1000 / (k + 1), for example 166 for k = 5, so horizontal rules end
            // at x 996 inside the image.
            int line_width = 15;

            //加入平滑处理
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;


            // Text and lines use the same rows and offsets inside a cell as the XR grid, but
            // without the left and UP shift.
            g.DrawString("组号", Myfont, Brushes.Black, 0, 4);

            //绘制横线
            for (int i = 0; i <= n + 4; i++)
            {
                g.DrawLine(p, 0, i * line_width, (k + 1) * col_width, i * line_width);
                if (i > 0 && i <= n)
                {
                    //填写子组号
                    g.DrawString(i.ToString(), Myfont, Brushes.Black, 10, 4 + i * line_width);
                }
                if (i == n + 1) g.DrawString("求和", Myfont, Brushes.Black, 3, 4 + i * line_width);
                if (i == n + 2)
                {
                    g.DrawString("X", Myfont, Brushes.Black, 10, 4 + i * line_width);
                    g.DrawLine(p, 11, 4 + i * line_width, 16, 4 + i * line_width);
                }
                if (i == n + 3) g.DrawString("R", Myfont, Brushes.Black, 10, 4 + i * line_width);
            }
            //绘制纵线
            for (int i = 0; i <= k; i++)
            {
                // Each vertical rule runs the full grid height of (n+4)*15 px, and columns 1..k
                // get subgroup numbers in the header row.
                g.DrawLine(p, i * col_width, 0, i * col_width, (n + 4) * line_width);
                if (i > 0 && i <= k)
                {
                    //填写子组号
                    g.DrawString(i.ToString(), Myfont, Brushes.Black, 10 + i * col_width, 4);

                }

            }

            //熏入子组数据
            for (int m = 1; m <= k; m++)
            {
                for (int j = 1; j <= n; j++)
                {

                    // Same subgroup-major indexing as the XR table: column m, row j shows
                    // X[(m-1)*n + (j-1)].
                    g.DrawString(X[(m - 1) * n + (j - 1)].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 1 + m * col_width, 4 + j * line_width);

                }
            }
            //填写统计结果
            double[] barX = new double[X.Length / n];
            double[] barR1 = new double[X.Length / n];
            double[] R = new double[X.Length / n];
            double[] S = new double[X.Length / n];
            //求每组的和、平均值、极差
            SPC_Table_Data.CalcSumXbarR(X, n, out barX, out barR1, out R);
            // Rows n+1 to n+3 take R, barR1 and barX in the same order and formats as in
            // Spc_Table_XR.
            for (int i = 0; i < X.Length / n; i++)
            {
                g.DrawString(R[i].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width, 4 + (n + 1) * line_width);
                g.DrawString(barR1[i].ToString("0.00").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width, 4 + (n + 2) * line_width);
                g.DrawString(barX[i].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width, 4 + (n + 3) * line_width);
            }



            // The image holds only the grid, with no centre values or capability indices.
            return bitmap;

        }

    
        /// <summary>
        /// Draws the same grid, values and statistic rows as Spc_Table_Cpk, step for step, and
        /// returns a new bitmap of the same size.
        /// </summary>
        public static Bitmap Spc_Table_BarCpk(double[] X, int n)
        {
            //计算取样组数
            int k = X.Length / n;
            Pen p = new Pen(Color.Black, 1);
            Bitmap bitmap = new Bitmap(1000, (n + 4) * 15 + 5);
            Graphics g = Graphics.FromImage(bitmap);
            Font Myfont = new Font("Tahoma", 7);
            Font Myfont1 = new Font("Tahoma", 8, FontStyle.Bold);
            Font Myfont2 = new Font("Tahoma", 8);

            // As in Spc_Table_Cpk, the white clear replaces the transparent start of the new
            // bitmap.
            g.Clear(Color.White);//清掉背景色
            //计算单元格的宽度
            int col_width = 1000 / (k + 1);
            int line_width = 15;

            //加入平滑处理
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;


            g.DrawString("组号", Myfont, Brushes.Black, 0, 4);

            //绘制横线
            for (int i = 0; i <= n + 4; i++)
            {
                g.DrawLine(p, 0, i * line_width, (k + 1) * col_width, i * line_width);
                if (i > 0 && i <= n)
                {
                    //填写子组号
                    g.DrawString(i.ToString(), Myfont, Brushes.Black, 10, 4 + i * line_width);
                }
                if (i == n + 1) g.DrawString("求和", Myfont, Brushes.Black, 3, 4 + i * line_width);
                if (i == n + 2)
                {
                    g.DrawString("X", Myfont, Brushes.Black, 10, 4 + i * line_width);
                    g.DrawLine(p, 11, 4 + i * line_width, 16, 4 + i * line_width);
                }
                if (i == n + 3) g.DrawString("R", Myfont, Brushes.Black, 10, 4 + i * line_width);
            }
            //绘制纵线
            for (int i = 0; i <= k; i++)
            {
                g.DrawLine(p, i * col_width, 0, i * col_width, (n + 4) * line_width);
                if (i > 0 && i <= k)
                {
                    //填写子组号
                    g.DrawString(i.ToString(), Myfont, Brushes.Black, 10 + i * col_width, 4);

                }

            }

            //熏入子组数据
            for (int m = 1; m <= k; m++)
            {
                for (int j = 1; j <= n; j++)
                {

                    g.DrawString(X[(m - 1) * n + (j - 1)].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 1 + m * col_width, 4 + j * line_width);

                }
            }
            //填写统计结果
            double[] barX = new double[X.Length / n];
            double[] barR1 = new double[X.Length / n];
            double[] R = new double[X.Length / n];
            double[] S = new double[X.Length / n];
            //求每组的和、平均值、极差
            SPC_Table_Data.CalcSumXbarR(X, n, out barX, out barR1, out R);
            // One column per subgroup up to k = X.Length / n; values past k*n are not shown.
            for (int i = 0; i < X.Length / n; i++)
            {
                g.DrawString(R[i].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width, 4 + (n + 1) * line_width);
                g.DrawString(barR1[i].ToString("0.00").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width, 4 + (n + 2) * line_width);
                g.DrawString(barX[i].ToString("0.000").ToString().TrimEnd('0'), Myfont, Brushes.Black, 2 + (i + 1) * col_width, 4 + (n + 3) * line_width);
            }



            // The bitmap's size depends only on n, not on k.
            return bitmap;

        }
        //绘制NP图
        public static Bitmap Spc_Table_PNP(double[] X, int n,int k)
        {

            // Draws a four-row attribute table for k samples of fixed size n, showing sample
            // number, sample size, the count X[i] and the ratio X[i]/n. Unlike the other methods,
            // k is a parameter rather than derived from X, so X must hold at least k values or the
            // loops below throw IndexOutOfRangeException.
            Pen p = new Pen(Color.Black, 1);
            // The height (n+4)*15+5 follows n, while the table itself is 4 rows of 18 px (72 px);
            // n = 1 gives an 80 px image.
            Bitmap bitmap = new Bitmap(1000, (n + 4) * 15 + 5);
            Graphics g = Graphics.FromImage(bitmap);
            Font Myfont = new Font("Tahoma", 7);
            Font Myfont1 = new Font("Tahoma", 8, FontStyle.Bold);
            Font Myfont2 = new Font("Tahoma", 8);

            g.Clear(Color.White);//清掉背景色
            //计算单元格的宽度

            int A_width = System.Convert.ToInt16 (g.MeasureString("样本容量", new Font("Tahoma", 8)).Width);

            // The label column is as wide as the text 样本容量 measured at the same size as Myfont2,
            // which draws the row labels, rounded to whole pixels by Convert.ToInt16. The
            // remaining width is split evenly over k columns, so k = 0 throws
            // DivideByZeroException. Example: a 52 px label leaves 948 px, so k = 10 gives 94 px
            // columns.
            int col_width = (1000-A_width) / k;
            // Rows are 18 px high here instead of 15.
            int line_width = 18;

            //加入平滑处理
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;


            //绘制横线
            for (int i = 0; i <5; i++)
            {
                // Five rules at y 0, 18, 36, 54 and 72 bound the four rows, each ending at A_width
                // + (k+1)*col_width.
                g.DrawLine(p, 0, i * line_width, (k + 1) * col_width+A_width, i *line_width);
            }
            // Row labels sit 4 px below each rule in the label column.
            g.DrawString("样本号", Myfont2, Brushes.Black, 0,4 );
            g.DrawString("样本容量", Myfont2, Brushes.Black, 0,4+line_width);
            g.DrawString("不合格数",Myfont2, Brushes.Black,0,4+2*line_width);
            g.DrawString("不合格率", Myfont2, Brushes.Black, 0,4+3*line_width);


            //绘制纵线
            g.DrawLine(p, 0, 0, 0,4* line_width);
            // The left edge and the label-column edge close the rows; the loop below adds the
            // column separators.
            g.DrawLine(p, A_width, 0, A_width,4* line_width);

            for (int i = 0; i <k ; i++)
            {
                // Separator i sits at A_width + i*col_width for i = 0..k-1, so the first one
                // coincides with the label-column edge. Sample numbers start at 1 in the header
                // row.
                g.DrawLine(p, A_width+ i * col_width, 0, A_width +i * col_width, 4 * line_width);
                if (i >= 0 && i <= k)
                {
                    //填写样本号
                    g.DrawString((i+1).ToString(), Myfont, Brushes.Black, 10+A_width+ i * col_width, 4);

                }

            }

            //熏入数据
            for (int i = 0; i < k; i++)
            {
                
                    // Every column repeats the sample size n, placed at the row's top rule without
                    // the 4 px offset used by the labels.
                    g.DrawString(n.ToString(), Myfont2, Brushes.Black, 10+A_width+i*col_width, line_width);

                
            }
            for (int i = 0; i < k; i++)
            {
 
                // X[i] is printed with default ToString formatting, unlike the trimmed
                // three-decimal format of the other tables.
                g.DrawString(X[i].ToString(), Myfont2, Brushes.Black, 10 + A_width + i * col_width, 2 * line_width);

            }
            for (int i = 0; i < k; i++)
            {

                // The ratio divides the double X[i] by n, so n = 0 yields infinity or NaN rather
                // than an exception; X[i] = 3 with n = 50 prints 0.06.
                g.DrawString((X[i]/n).ToString(), Myfont2, Brushes.Black, 10 + A_width + i * col_width, 3 * line_width);

            }

            // The returned bitmap is the caller's to dispose.
            return bitmap;

        }





    }
}
