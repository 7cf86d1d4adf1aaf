namespace ASPNet_Drawing
{
    /// <summary>
    /// 均值-标准差控制图的数据, 由Spc_Data.XS计算
    /// </summary>
    public class CSpc_Data_XS
    {
        /// <summary>
        /// k is stored apart from the arrays, and nothing here keeps it equal to their lengths.
        /// </summary>
        public int k;               //子组数
        public double[] CL_Xk;      //每组均值
        public double[] CL_Sk;      //每组标准差
        public double CL_X;         //均值图中心线(总均值)
        public double UCL_X;
        public double LCL_X;
        public double CL_S;         //标准差图中心线(平均标准差)
        public double UCL_S;
        public double LCL_S;
    }
}
