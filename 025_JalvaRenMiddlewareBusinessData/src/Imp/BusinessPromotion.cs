using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Promotion;
using JalvaRen.Middleware.Model.Data.UI;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// Basket pricing against the branch database, and the branch check that guards it.
    /// </summary>
    public class BusinessPromotion
    {
        /// <summary>
        /// True when the order's branch is the branch this middleware serves, or is one of its
        /// branches (its up_branchno is the middleware's branch).
        /// </summary>
        public bool CheckMidBrAndOrderBrForYs(string midBranchNo, string orderBranchNo)
        {
            if (string.IsNullOrWhiteSpace(midBranchNo) || string.IsNullOrWhiteSpace(orderBranchNo))
            {
                return false;
            }
            if (midBranchNo == orderBranchNo)
            {
                return true;
            }
            string count = DBHelper.Instance.GetModelStr(ProcessRMType.SQL,
                "select count(1) from bi_t_branch_info where branch_no = @branch_no and up_branchno = @up_branchno",
                new DbPars[] {
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@branch_no", Value = orderBranchNo },
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@up_branchno", Value = midBranchNo } },
                DbModelType.SqlServer);
            return !string.IsNullOrWhiteSpace(count) && count.Trim() != "0";
        }

        /// <summary>
        /// 众阳: each line priced by the branch's self-checkout item procedure.
        /// </summary>
        public DalvevioResult<PromotionModel> GetNewPromotionForZY(List<Item> itemList, string branchNo, string vipNo)
        {
            return PriceByItemDetail(itemList, branchNo, vipNo);
        }

        /// <summary>
        /// 易订: each line priced by the branch's self-checkout item procedure.
        /// </summary>
        public DalvevioResult<PromotionModel> GetNewPromotionForYD(List<Item> itemList, string branchNo, string vipNo)
        {
            return PriceByItemDetail(itemList, branchNo, vipNo);
        }

        /// <summary>
        /// Lines the procedure does not resolve go to ErrorItemList; the others carry the
        /// procedure's prices for their quantity. code "0000" is success.
        /// </summary>
        private DalvevioResult<PromotionModel> PriceByItemDetail(List<Item> itemList, string branchNo, string vipNo)
        {
            var model = new PromotionModel { ItemList = new List<Item>(), ErrorItemList = new List<ErrorItemSubno>(), ReduceCashInfo = new reducecash(), GiftItems = new List<Item>() };
            foreach (var line in itemList ?? new List<Item>())
            {
                var detail = MerchandiseUtil.MerchandiseHelper.GetItemDetail(branchNo, line.item_subno, vipNo);
                if (detail == null || detail.ret == "0")
                {
                    model.ErrorItemList.Add(new ErrorItemSubno { ItemSubNo = line.item_subno, Msg = detail?.msg ?? "商品不存在" });
                    continue;
                }
                model.ItemList.Add(MerchandiseUtil.MerchandiseHelper.ToItem(detail, line.sale_qty));
            }
            return new DalvevioResult<PromotionModel> { code = "0000", msg = "成功", data = model };
        }
    }
}
