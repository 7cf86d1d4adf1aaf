namespace ASPNet_Drawing
{
    /// <summary>
    /// 均值-极差控制图的数据, 由Spc_Data.XR计算
    /// </summary>
    public class CSpc_Data_XR
    {
        /// <summary>
        /// k is stored apart from the arrays, and nothing here keeps it equal to their lengths.
        /// </summary>
        public int k;               //子组数
        public double[] CL_Xk;      //每组均值
        public double[] CL_Rk;      //每组极差
        public double CL_X;         //均值图中心线(总均值)
        public double UCL_X;
        public double LCL_X;
        public double CL_R;         //极差图中心线(平均极差)
        public double UCL_R;
        public double LCL_R;
    }
}
