/*
 * Holds three requests. One creates a card with holder details, one fetches one card by id and
 * type, and a type lookup adds no fields beyond BaseReq.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /*新增会员卡接口：InsertVipInfo*/
    public class InsertVipInfoReq : BaseReq
    {
        public string CardId { get; set; }
        public string MobilePhone { get; set; }
        public string VipName { get; set; }
        public string VipSex { get; set; }
        /// <summary>
        /// VipBirthDate is a string, so its date format is left to sender and receiver.
        /// </summary>
        public string VipBirthDate { get; set; }
        public string CardType { get; set; }
        public string OperId { get; set; }
        public string CashNo { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// CurBranchId is a string like the rest, so the branch value is passed through without
        /// conversion.
        /// </summary>
        public string CurBranchId { get; set; }/*发卡门店：原1DMServer是传branchid*/
    }

    /*会员卡详情接口：GetVipDetail*/
    public class GetVipDetailReq : BaseReq
    {
        public string CardId { get; set; }
        public string CardType { get; set; }
    }

    /*会员类型获取接口：GetVipType*/
    public class GetVipTypeReq : BaseReq
    {
    }

}
