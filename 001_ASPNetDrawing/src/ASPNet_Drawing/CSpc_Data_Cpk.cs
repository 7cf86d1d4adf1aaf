/*
 * Holds one process-capability result: the upper and lower specification limits and the target,
 * the CPU, CPL and Cpk indices, the histogram class midpoints with their percentage and count, and
 * the normal-curve points.
 */
namespace ASPNet_Drawing
{
    /// <summary>
    /// 工序能力图的数据, 由Spc_Data.Cpk计算
    /// </summary>
    public class CSpc_Data_Cpk
    {
        public double USL;                    //规格上限
        public double SL;                     //目标值(规格中心)
        public double LSL;                    //规格下限
        public double CPU;
        public double CPL;
        public double Cpk;
        public double[] Xk;                   //直方图组中值
        public double[] Yk;                   //频率%
        public double[] YkCount;              //频数
        public double[] NormalDistributionX;  //正态分布曲线的点
        public double[] NormalDistributionY;
    }
}
