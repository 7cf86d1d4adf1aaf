namespace ASPNet_Drawing
{
    /// <summary>
    /// p和np控制图的数据, 由Spc_Data.p计算
    /// </summary>
    public class CSpc_Data_p
    {
        /// <summary>
        /// k is stored apart from the arrays, and nothing here keeps it equal to their lengths.
        /// </summary>
        public int k;               //子组数
        public double[] CL_pk;      //每组不合格品率
        public double[] CL_npk;     //每组不合格品数
        public double p;            //p图中心线(平均不合格品率)
        public double UCL_p;
        public double LCL_p;
        public double np;           //np图中心线
        public double UCL_np;
        public double LCL_np;
    }
}
