/*
 * Exposes three pick-sale queries over the same SsPrPickSaleRequest. GetList and GetList2 forward
 * to the inherited methods of the same name. GetSaleMaster is served by the inherited
 * GetOrderTicketNumber instead. None of them checks an access token.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;


namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SsPrPickSaleLocal : SsPrPickSaleRemote
    {
        #region 功能设计
        /// <summary>
        /// 提单体
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList(SsPrPickSaleRequest req)
        {
            return base.GetList(req);
        }

        /// <summary>
        /// 提单体
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetList2(SsPrPickSaleRequest req)
        {
            return base.GetList2(req);
        }

        /// <summary>
        /// 提单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSaleMaster(SsPrPickSaleRequest req)
        {
            // The method name and the callee differ, so callers of GetSaleMaster get whatever
            // GetOrderTicketNumber returns for this request.
            return GetOrderTicketNumber(req);
        }
        #endregion
    }
}
