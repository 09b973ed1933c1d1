/*
 * Chooses and hosts the product-specific way of recording a member-card payment. Create reads the
 * configured product code and returns one of four subclasses, each of which overrides
 * ToInsertVipCost. RefusedByProcedure gives those subclasses one shared way to turn a refusal from
 * ss_pr_insert_vip_cost into an error result. Get instances through Create, because the base
 * ToInsertVipCost only returns null.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA.InsertVipCost
{
    public class AbsInsertVipCostDI
    {
        public static AbsInsertVipCostDI Create()
        {
            AbsInsertVipCostDI DBOperate = null;
            // Codes 18, 4, 19, 21 and 29 map to the WX variant, 6 maps to CX, and 27, 9, 2, 24, 5
            // and 10 map to YSZY. Code 22 and any unlisted code, such as "99", map to YD.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "18":
                case "4":
                case "19":
                case "21":
                case "29":
                    DBOperate = new InsertVipCostWXDI();
                    break;
                case "6":
                    DBOperate = new InsertVipCostCXDI();
                    break;
                case "27":
                case "9":
                case "2":
                case "24":
                case "5":
                case "10":               
                    DBOperate = new InsertVipCostYSZYDI();
                    break;
                case "22":
                    DBOperate = new InsertVipCostYDDI();
                    break;
                default:
                    DBOperate = new InsertVipCostYDDI();
                    break;
            }

            return DBOperate;
        }

        /// <summary>
        /// 向数据库中写入会员卡
        /// </summary>
        public virtual ReturnModel<string> ToInsertVipCost(VipPayInfoRequest req)
        {
            // Every branch of Create returns a subclass, so this body runs only if the base class
            // is constructed directly.
            return null;
        }

        /// <summary>
        /// ss_pr_insert_vip_cost 的 @ret 为 "0" 时:以其 @msg 返回存储过程逻辑错误
        /// </summary>
        protected ReturnModel<string> RefusedByProcedure(ReturnModel<string> result, object msg)
        {
            // The same msg text fills both message slots, and a null msg leaves both null. The
            // method name reported is always ToInsertVipCost, together with the runtime subclass
            // type.
            return result.
                CommonResult1(JalvaRen.Middleware.REST.Util.Enum.ReturnEnum.SQLServerStoreLogicError).
                CommonResult2(msg?.ToString()).
                CommonResult3(msg?.ToString()).
                CommonResult4(this.GetType().ToString(), nameof(ToInsertVipCost)).
                CommonResult5("");
        }
    }
}
