namespace ASPNet_Drawing
{
    /// <summary>
    /// 直方图的数据, 由Spc_Data.BarCpk计算
    /// </summary>
    public class CSpc_Data_BarCpk
    {
        /// <summary>
        /// Public fields; each array stays null until a caller assigns it.
        /// </summary>
        public double[] Xk;         //组中值
        public double[] Yk;         //频率%
        public double[] YkCount;    //频数
    }
}
