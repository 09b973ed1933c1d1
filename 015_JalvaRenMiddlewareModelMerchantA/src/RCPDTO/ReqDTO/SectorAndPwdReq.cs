namespace JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO
{
    /// <summary>
    /// 获取Erp数据请求
    /// </summary>
    public class SectorAndPwdReq : JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.BaseReq
    {
        #region 请求参数
        /*   
        1	<Request>
        2	    <ProductType>1</ProductType>
        3	    <Protocol>1.0</Protocol>
        4	    <ResultFormat>0</ResultFormat>
        5	    <Sign>{sign}</Sign>
        6	    <CustId>172</CustId>
        7	</Request>      
         */
        #endregion

        #region 属性
        /// <summary>
        /// 客户Id
        /// </summary>
        public int CustId { get; set; }
        #endregion
    }
}
