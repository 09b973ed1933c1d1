namespace JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO
{
    /// <summary>
    /// 检查应用程序的版本状态
    /// </summary>
    public class AppVersionStatusReq : JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.BaseReq
    {
        #region 请求参数
        /*
         #region [原版字段传入]
        1	<Request>
        2	    <ProductType>1</ProductType>
        3	    <Protocol>1.0</Protocol>
        4	    <ResultFormat>0</ResultFormat>
        5	    <Sign>{sign}</Sign>
        6	    <CustId>172</CustId>
        7	    <BranchNo>134</BranchNo>
        8	    <OperId>020215</OperId>
        9	    <AppVersion>2.43</AppVersion>
        10	</Request>
        
        1	<Request>
        2	    <ProductType>1</ProductType>
        3	    <CustId>172</CustId>
        4	    <BranchNo>136</BranchNo>
        5	    <IMEI>{imei}</IMEI>
        6	    <CurrVersion>2.43.2.48</CurrVersion>
        7	    <Sign>{sign}</Sign>
        8	</Request>
         #endregion
         */
        #endregion

        #region 属性
        /// <summary>
        /// 应用程序类型
        /// 1-PDA商业版 2-PDA超市版 3-PDA物流版 4-PC客户端
        /// </summary>
        public int ProductType { get; set; }
        /// <summary>
        /// 客户Id
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 所属门店(若无则传空字符串)
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 客户端唯一识别码(若无则传空字符串)
        /// </summary>
        public string IMEI { get; set; }
        /// <summary>
        /// 当前版本号(若无则传空字符串)
        /// </summary>
        public string CurrVersion { get; set; }
        /// <summary>
        /// 是否中间层请求？api ：tcp（0代表tcp,1代表api）
        /// </summary>
        public string isMidToApi { get; set; }
        #endregion
    }
}
