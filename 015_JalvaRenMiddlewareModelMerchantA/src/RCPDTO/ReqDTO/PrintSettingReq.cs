namespace JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO
{
    /// <summary>
    /// 1.25.5门店打印设置请求
    /// </summary>
    public class PrintSettingReq : JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.BaseReq
    {
        #region 请求参数
        /*
        1	<Request>
        2	    <ProductType>1</ProductType>
        3	    <Protocol>1.0</Protocol>
        4	    <ResultFormat>0</ResultFormat>
        5	    <Sign>{sign}</Sign>
        6	    <CustId>172</CustId>
        7	    <BranchNo>134</BranchNo>
        8	    <OperId>123</OperId>
        9	    <AppVersion>2.43.2.48</AppVersion>
        10	</Request>
         */
        #endregion

        #region 属性
        /// <summary>
        /// 门店号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 客户Id
        /// </summary>
        public string CustId { get; set; }
        #endregion
    }
}
