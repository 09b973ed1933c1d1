/*
 * Adds a lazily created shared instance and paged assembly of stocktaking sheets on top of
 * InsertStocktakingBI. When the request's Flag is set, the full sheet is rebuilt page by page
 * through StocktakingCallBack and then saved through the base insert. A "-100" status then starts
 * a background follow-up built from the original request. Without Flag, the request goes straight
 * to the base class.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.BusinessCallBack;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System.Threading.Tasks;

namespace JalvaRen.Middleware.Business.MerchantAssistant.InsertStocktaking
{/// <summary>
 /// 商户助手,盘点入口
 /// </summary>
    public class InsertStocktakingRemoteBI : InsertStocktakingBI
    {
        /// <summary>
        /// Virtual so that InsertStocktakingLocalBI can report "Local" instead.
        /// </summary>
        public virtual string LogSource { get; set; } = "Remote";

        /// <summary>
        /// Backing field for Instance; it stays null until the first read.
        /// </summary>
        private static InsertStocktakingRemoteBI instanse;

        public static InsertStocktakingRemoteBI Instance
        {
            get
            {
                // Created on first access and returned on every later access.
                if (instanse == null)
                {
                    instanse = new InsertStocktakingRemoteBI();
                }
                return instanse;
            }
        }


        /// <summary>
        /// 盘点插入
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new ReturnModel<MaPrInsertStocktakingResp> InsertStocktaking(MaPrInsertStocktakingReq req)
        {
            ReturnModel<MaPrInsertStocktakingResp> res = new ReturnModel<MaPrInsertStocktakingResp>
            {
                Data = new MaPrInsertStocktakingResp { SheetNo = "" }
            };

            // A non-blank Flag means the request describes pages to fetch rather than carrying the
            // full detail list.
            if (!string.IsNullOrWhiteSpace(req.Flag))
            {
                MaPrInsertStocktakingReq BossReq = new MaPrInsertStocktakingReq();
                BossReq.MELROVANCustId = req.MELROVANCustId;
                BossReq.MELROVANBranchNo = req.MELROVANBranchNo;
                // Ceiling division: for example 250 rows at PageSize 100 gives 2, the remainder 50
                // adds one, so pages 0, 1 and 2 are fetched; PageSize must be non-zero.
                var cont = req.DetailTotalCount / req.PageSize;
                if (req.DetailTotalCount % req.PageSize > 0)
                {
                    cont++;
                }
                for (int i = 0; i < cont; i++)
                {
                    // PageIndex is set on the caller's request object itself, so after the loop it
                    // holds the last page index.
                    req.PageIndex = i;
                    var BakReq = StocktakingCallBack.Instance.InsertStocktaking3(req);
                    // Master is overwritten by each page, so the last page's master wins, while
                    // details accumulate in page order.
                    BossReq.Master = BakReq.Master;
                    BossReq.Detail.AddRange(BakReq.Detail);

                }
                // The merged request goes through the base flow of sheet-number resolution, delete
                // and insert.
                res = base.InsertStocktaking(BossReq);
                // StatusNo is text, so the check compares against the string "-100".
                if (res.StatusNo == (-100).ToString())
                {
                    // The task is started but not awaited, so the result returns without waiting
                    // for GetBossData, and errors inside it do not reach this caller.
                    Task.Factory.StartNew(new System.Action(() =>
                    {
                        new DeleteStocktaking().GetBossData(req);
                    }));
                }
            }
            else
            {
                // With no Flag, the request is saved exactly as received.
                res = base.InsertStocktaking(req);
            }
            return res;
        }


        /// <summary>
        /// 快盘入口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new ReturnModel<MaPrInsertFastStocktakingResp> InsertFastStocktaking(MaPrInsertFastStocktakingReq req)
        {
            ReturnModel<MaPrInsertFastStocktakingResp> res = new ReturnModel<MaPrInsertFastStocktakingResp>
            {
                Data = new MaPrInsertFastStocktakingResp { SheetNo = "" }
            };

            if (!string.IsNullOrWhiteSpace(req.Flag))
            {
                MaPrInsertFastStocktakingReq BossReq = new MaPrInsertFastStocktakingReq();
                BossReq.MELROVANCustId = req.MELROVANCustId;
                BossReq.MELROVANBranchNo = req.MELROVANBranchNo;
                // Same page count as the normal path: DetailTotalCount divided by PageSize, plus
                // one for a remainder.
                var cont = req.DetailTotalCount / req.PageSize;
                if (req.DetailTotalCount % req.PageSize > 0)
                {
                    cont++;
                }
                for (int i = 0; i < cont; i++)
                {
                    req.PageIndex = i;
                    // Pages come from the fast-stocktaking callback and merge the same way: the
                    // last master wins and details are appended.
                    var BakReq = StocktakingCallBack.Instance.InsertFastStocktaking3(req);
                    BossReq.Master = BakReq.Master;
                    BossReq.Detail.AddRange(BakReq.Detail);

                }
                res = base.InsertFastStocktaking(BossReq);
                // On "-100", the follow-up uses DeleteFastStocktaking with the original paged
                // request.
                if (res.StatusNo == (-100).ToString())
                {
                    Task.Factory.StartNew(new System.Action(() =>
                    {
                        new DeleteFastStocktaking().GetBossData(req);
                    }));
                }
            }
            else
            {
                res = base.InsertFastStocktaking(req);
            }
            return res;
        }


        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new ReturnModel<string> UpdateOrderStateResult(string sheetNo, string Msg, string custId)
        {
            // Forwards unchanged to InsertStocktakingBI.
            return base.UpdateOrderStateResult(sheetNo, Msg, custId);
        }
        /// <summary>
        /// 查询单据状态
        /// </summary>
        /// <returns></returns>
        public new ReturnModel<MaPrInsertStocktakingResp> GetOrderStateResult(OrderStateReq req)
        {
            // Forwards unchanged to InsertStocktakingBI.
            return base.GetOrderStateResult(req);

        }

    }
}
