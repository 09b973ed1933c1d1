/*
 * Reads member data from the middle platform through HttpRequestZT and reshapes it into the types
 * this layer returns. It produces either one detail record wrapped in a ReturnModel or a
 * four-column DataTable for lists. In each returned tuple, Item1 is the payload and Item2 is the
 * error text used in the failure message.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo
{
    public class DefaultVipPayCommonBIZT
    {
        /// <summary>
        /// 中台会员查询
        /// </summary>
        public static ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetailZT(string VipNo)
        {
            var model = new ReturnModel<MaPrGetVipPayDetailResp>();

            var ztResult = HttpRequestZT.CreateInstance().CyraViaGetVipInfoCore(VipNo);
            var rep = ztResult.Item1;
            if (rep != null)
            {

                var dto = new MaPrGetVipPayDetailRespZT
                {
                    Ret = "1",
                    CardNo = rep.cardNo,
                };
                // A null balance counts as 0, and the value is cast to int and then scaled by
                // 0.01, so 12345 becomes "123.45" and null becomes "0.00".
                dto.CardAmt = (((rep.rechargeBalance == null ? 0 : (int)(rep.rechargeBalance)) * 0.01).ToString("#0.00"));
                dto.VipIntegral = rep.currentIntegralB?.ToString();
                dto.VipName = rep.name;
                dto.VipMobile = rep.tel;
                dto.VipBirthDate = (rep.birth)?.ToString("yyyy-MM-dd");
                // Unlike the balance, a null consumption amount stays null instead of "0.00".
                // Otherwise it is divided by 100, so 5000 becomes "50.00".
                dto.VipConsAmount = (rep.consumBalance == null ? (double?)null : ((double)rep.consumBalance / 100))?.ToString("#0.00");
                dto.CardType = rep.erpCode;
                dto.CardTypeName = rep.gradeName;
                // The discount keeps its fractional part, so 9.5 is sent as "9.5", and a missing value
                // as "0".
                dto.Discount = (rep.discount == null ? "0" : rep.discount.ToString());
                dto.PreferentialType = (rep.preferentialType != null ? rep.preferentialType.ToString() : "");
                dto.userId = rep.userId;
                dto.CzFlag = "1"; //充值标记
                dto.IsPwd = (rep.isPwd != null ? rep.isPwd.ToString() : null);
                // Product code 18 overrides the erpCode card type with the grade id.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18")
                {
                    dto.CardType = rep.gradeId.ToString();
                }
                model.SuccessResult2(dto);
                return model;
            }
            // A null record gives Ret "0" and a message that combines the card number with the
            // platform's error text from Item2.
            return model.CommonResult2(new MaPrGetVipPayDetailResp() { Ret = "0", Msg = "中台" + VipNo + "会员查询失败:" + ztResult.Item2 });
        }

        /// <summary>
        /// 查询会员列表
        /// </summary>
        public static System.Data.DataTable GetVipDetailListZT(string VipNo)
        {
            var model = new ReturnModel<MaPrGetVipPayDetailResp>();

            // If Item1 is null the table is still returned with its columns but no rows, so
            // callers serialize it as an empty array.
            var qrRes = HttpRequestZT.CreateInstance().CyraViaGetVipInfoCoreList(VipNo);
            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("CardId", typeof(string));
            dataTable.Columns.Add("VipName", typeof(string));
            dataTable.Columns.Add("VipTel", typeof(string));
            dataTable.Columns.Add("CardTypeName", typeof(string));
            if (qrRes.Item1 != null)
            {
                foreach (var model2 in qrRes.Item1)
                {
                    var row = dataTable.NewRow();
                    // Cells are set by position and must follow the column order added above.
                    row[0] = model2.cardNo;
                    row[1] = model2.name;
                    row[2] = model2.tel;
                    row[3] = model2.gradeName;
                    dataTable.Rows.Add(row);
                }
            }
            return dataTable;
        }
    }
}
