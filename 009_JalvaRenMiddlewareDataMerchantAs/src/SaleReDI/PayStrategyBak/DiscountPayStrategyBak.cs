/*
 * Records a discount payment as two pay rows for one sheet. The first row carries the amount the
 * user paid, with FreeFlag "0". The second carries the combined platform and shop discount, with
 * FreeFlag "1". Both rows copy sheet, pay way, coin, sell way, trade number and DeductJf from the
 * inherited PayInfo. A product code read from the system settings picks one insert method, and
 * both rows go through it.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI.PayStrategyBak
{
    /// <summary>
    /// 折扣优惠
    /// </summary>
    public class DiscountPayStrategyBak : AbsPayStrategyBak
    {
        /// <summary>
        /// 折后券金额支付--t_pay
        /// </summary>
        public override void InsertPayInfo()
        {
            //优惠+支付
            string productCode = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;

            // First row: the user's paid amount from UserAmount, marked FreeFlag "0".
            MaTPayssDetailReq req = new MaTPayssDetailReq
            {
                SheetNo = PayInfo?.SheetNo,
                PayWay = PayInfo?.PayWay,
                PayAmt = PayInfo != null ? PayInfo.UserAmount : 0,
                CoinNo = PayInfo?.CoinNo,
                SellWay = PayInfo?.SellWay,
                TradeNo = PayInfo?.TradeNo,
                FreeFlag = "0",
                DeductJf = PayInfo.DeductJf
            };

            // Six product codes send the row to InsertPayBak, and any other code, null included,
            // sends it to InsertPay. The same list is repeated for the second row, so the two must
            // be edited together.
            if (productCode == "27"
                || productCode == "2"
                || productCode == "9"
                || productCode == "24"
                || productCode == "5"
                || productCode == "10")
            {
                // For these codes the row is written with InsertPayBak instead of InsertPay.
                InsertPayBak(req);
            }
            else
            {
                InsertPay(req);
            }

            // Second row holds the discount given (FreeFlag "1"), summing platform and shop
            // discounts. A null amount counts as 0. For example, 3 + 2 gives 5, and 3 + null
            // gives 3.
            MaTPayssDetailReq req2 = new MaTPayssDetailReq
            {
                SheetNo = PayInfo?.SheetNo,
                PayWay = PayInfo?.PayWay,
                PayAmt = (PayInfo?.PlatformDiscountAmount ?? 0) + (PayInfo?.ShopDiscountAmount ?? 0),
                CoinNo = PayInfo?.CoinNo,
                SellWay = PayInfo?.SellWay,
                TradeNo = PayInfo?.TradeNo,
                FreeFlag = "1",
                DeductJf = PayInfo.DeductJf
            };

            // This routing matches the first row's, so both rows of one payment go through the
            // same insert method.
            if (productCode == "27"
                || productCode == "2"
                || productCode == "9"
                || productCode == "24"
                || productCode == "5"
                || productCode == "10")
            {
                InsertPayBak(req2);
            }
            else
            {
                InsertPay(req2);
            }
        }
    }
}
