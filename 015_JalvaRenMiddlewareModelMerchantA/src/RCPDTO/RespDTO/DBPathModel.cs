/*
 * Carries a data path together with the branch number and customer id it belongs to. All three are
 * plain strings, so nothing here parses or checks them.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.RespDTO
{
    /// <summary>
    /// 获取ERP数据返回信息
    /// </summary>
    public class DBPathModel
    {
        #region 返回内容 原版为：
        /*
        2	<AppVersion>2.43</AppVersion>
        3	<BranchNo>136</BranchNo>
        4	<Msg>操作完成</Msg>
        5	<ServerTime>2016-01-11 18:19:17</ServerTime>
        6	<ResultState>1</ResultState>
        7	<CustId>172</CustId>
        8	<Extension>2.43.2.40</Extension>
         */
        #endregion

        #region propertys
        public string DBPath { get; set; }
        public string BranchNo { get; set; }
        public string CustId { get; set; }
        #endregion
    }
}
