/*
 * Defines data shapes for requests to and replies from the member platform: member and entity-card
 * records, member creation, grades, clerks, recharge rules and results, refund results, and
 * balance-type constants. The classes carry no logic, and property names keep their exact spelling
 * so a name-based serializer reads and writes them unchanged. Money fields hold whole fen, so
 * 12345 stands for 123.45 yuan.
 */
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest
{
    /// <summary>
    /// 中台会员(会员号、卡号、等级、余额与积分)。金额单位为分
    /// </summary>
    public class vipInfoCoreResp
    {
        public string userId { get; set; }
        public string cardNo { get; set; }
        public string name { get; set; }
        public string tel { get; set; }
        /// <summary>
        /// Nullable, so a reply without a birth date maps to null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? birth { get; set; }
        /// <summary>
        /// Both balances are nullable fen amounts, so a missing value is null, not 0.
        /// </summary>
        public long? rechargeBalance { get; set; }
        public long? consumBalance { get; set; }
        /// <summary>
        /// Points are kept as decimal here, while memberRechargeResp holds a property of the same
        /// name as a string.
        /// </summary>
        public decimal? currentIntegralB { get; set; }
        public decimal? discount { get; set; }
        public int? preferentialType { get; set; }
        public int? isPwd { get; set; }
        public long? gradeId { get; set; }
        public string gradeName { get; set; }
        public string erpCode { get; set; }
        /// <summary>
        /// Null when the reply omits the list.
        /// </summary>
        public List<entityCardResp> entityCards { get; set; }
    }

    /// <summary>
    /// 中台实体卡(购物卡/会员实体卡)。defaultMoney为余额(分)
    /// </summary>
    public class entityCardResp
    {
        public string id { get; set; }
        public string entityCardNo { get; set; }
        public string name { get; set; }
        public string tel { get; set; }
        /// <summary>
        /// Not nullable, so a missing amount reads as 0 fen.
        /// </summary>
        public long defaultMoney { get; set; }
        public string erpCode { get; set; }
        public string cardGradeId { get; set; }
        public int? status { get; set; }
    }

    /// <summary>
    /// 新增会员的请求(sex：1男 2女 0未知)
    /// </summary>
    public class addMemberReq
    {
        public string gradeId { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Sex is a string code, so "1" is sent rather than the number 1.
        /// </summary>
        public string sex { get; set; }
        public string tel { get; set; }
        /// <summary>
        /// Birth is text here, unlike the DateTime? in vipInfoCoreResp.
        /// </summary>
        public string birth { get; set; }
        public string entityCardNo { get; set; }
        public string bsalesmanId { get; set; }
        public string storeCode { get; set; }
        public string extField { get; set; }
    }

    /// <summary>
    /// 会员等级
    /// </summary>
    public class memberGradeResp
    {
        /// <summary>
        /// id is a long here, while vipInfoCoreResp.gradeId is long? and addMemberReq.gradeId is a
        /// string.
        /// </summary>
        public long id { get; set; }
        public string erpCode { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// 门店店员
    /// </summary>
    public class storeClerkResp
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// 充值规则：充值额、赠送额、赠送积分与赠券，会员日(memberDay为"1")与首充(firstRecharge为"0")的加赠(金额单位为分)
    /// </summary>
    public class rechargeRuleResp
    {
        public string ruleId { get; set; }
        /// <summary>
        /// Amounts are in fen: money 10000 with giveMoney 1000 means a 100 yuan recharge with 10
        /// yuan given on top.
        /// </summary>
        public long money { get; set; }
        public long giveMoney { get; set; }
        public long giveIntegral { get; set; }
        /// <summary>
        /// The three coupon lists are kept separately: the base gift, the member-day extra and the
        /// first-recharge extra.
        /// </summary>
        public List<giveCouponsVo> giveCouponsVoList { get; set; }
        public string memberDay { get; set; }
        public long memberDayGiveMoney { get; set; }
        public long memberDayGiveScore { get; set; }
        public List<giveCouponsVo> memberDayGiveCouponsList { get; set; }
        public string firstRecharge { get; set; }
        public long firstGiveMoney { get; set; }
        public List<giveCouponsVo> firstGiveCouponsVoList { get; set; }
    }

    /// <summary>
    /// 充值赠送的券
    /// </summary>
    public class giveCouponsVo
    {
        public string couponId { get; set; }
        public string couponName { get; set; }
        /// <summary>
        /// num is how many of this coupon are given.
        /// </summary>
        public int num { get; set; }
    }

    /// <summary>
    /// 实体卡充值结果(currentMoney为充值后余额，分)
    /// </summary>
    public class entityCardRechargeResp
    {
        public long currentMoney { get; set; }
    }

    /// <summary>
    /// 会员充值结果(rechargeBalance为充值后余额(分)，currentIntegralB为当前积分)
    /// </summary>
    public class memberRechargeResp
    {
        public long rechargeBalance { get; set; }
        /// <summary>
        /// A string here, while vipInfoCoreResp keeps the same points as decimal?.
        /// </summary>
        public string currentIntegralB { get; set; }
    }

    /// <summary>
    /// 退货单上报结果：退回的积分与会员当前积分
    /// </summary>
    public class refundOrderResponse
    {
        /// <summary>
        /// Decimal, so fractional points are kept.
        /// </summary>
        public decimal returnIntegration { get; set; }
        public decimal curScore { get; set; }
    }

    /// <summary>
    /// 会员卡相关常量
    /// </summary>
    public class KmMembershipSatusEnumHepler
    {
        /// <summary>
        /// The constants are nested in ZT, so code refers to them as
        /// KmMembershipSatusEnumHepler.ZT.VipBalanceType.
        /// </summary>
        public class ZT
        {
            /// <summary>
            /// 会员预付扣款的余额类型
            /// </summary>
            public static class VipBalanceType
            {
                /// <summary>储值余额(需密码)</summary>
                public const int 储值 = 1;
                /// <summary>积分</summary>
                public const int 积分 = 2;
            }
        }
    }
}
