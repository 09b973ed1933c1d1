/*
 * Forwards branch, item, stock-bill and POS-return requests to singleton Core services and returns
 * each answer as a Stream through Result. The Core classes used are BranchCore,
 * MaPrGetBranchListCore, MaPrGetPosItemDetailCore, MaPrGetItemUnitListCore,
 * MaPrInsertStocktakingCore and MaPrInsertPosSaleReCore. Every method except Refund1 and Refund2
 * first sends the request's AccessToken to ValidateAccessToken. That method returns the validation
 * model itself, without calling any Core, unless its StatusNo is "-100" or "-15". Refund1 and
 * Refund2 skip that check and instead rebuild any Core result whose status is not "-100". No
 * method here reads or writes a field, so calls need no particular order.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Local
{
    public partial class CommonLoaclBLL : AccessTokenBaseBLL
    {
        /// <summary>
        /// Gated lookup of league branch credit; the Core answer is passed back without change.
        /// </summary>
        public Stream GetLeagueBranchCredit(GetLeagueBranchCreditReq req)
        {
            // Only the AccessToken is copied into the validation request; nothing else in req is
            // examined before the Core call.
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            // The gate is a plain string comparison against "-100" and "-15": a StatusNo of "-15"
            // falls through to the Core call exactly like "-100", while any other text, including
            // null, returns at once.
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                // On rejection the caller receives the serialized validation model, so its status
                // replaces any Core data.
                return Result(verificationReturn);
            }
            // The whole request, token included, goes unchanged to the shared BranchCore instance.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.BranchCore.Instance.GetLeagueBranchCredit(req);
            return Result(r);
        }

        public Stream GetDcBranchItemQty(GetDcBranchItemQtyReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            // This two-status gate is written out again in every token-checked method below, so a
            // change to the accepted statuses has to be made in each copy.
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // Same BranchCore instance as GetLeagueBranchCredit, here asked for item quantities
            // instead of credit.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.BranchCore.Instance.GetDcBranchItemQty(req);
            return Result(r);
        }

        public Stream MaPrGetBranchList2(MaPrGetBranchListReq2 req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // The request type ending in 2 pairs with the Core's GetList2 method.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetBranchListCore.Instance.GetList2(req);
            return Result(r);
        }

        public Stream MaPrGetPosItemDetailList(MaPrGetPosItemDetailReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // This also calls a method named GetList2, but on MaPrGetPosItemDetailCore, so it is
            // unrelated to the branch list call above.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetPosItemDetailCore.Instance.GetList2(req);
            return Result(r);
        }

        public Stream GetItemSubnoList(GetItemSubnoListReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // This and the next four methods all route to MaPrGetItemUnitListCore, so one Core
            // instance serves its sub-number, item, list, update and check operations.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetItemUnitListCore.Instance.GetItemSubnoList(req);
            return Result(r);
        }

        public Stream GetItemInfo2(GetItemInfo2Req req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // This is the only Core call in the file returning ReturnModel<GetItemInfo2Resp>
            // instead of ReturnModel<object>, and Result accepts it unchanged.
            ReturnModel<GetItemInfo2Resp> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetItemUnitListCore.Instance.GetItemInfo2(req);
            return Result(r);
        }

        public Stream GetClerList(GetClerListReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // Same gate and the same Core as the item calls around it.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetItemUnitListCore.Instance.GetClerList(req);
            return Result(r);
        }

        public Stream UpdateItemUnit(UpdateItemUnitReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // The gate does not tell reads from writes, so a "-15" status admits this update just
            // as it admits the lookups.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetItemUnitListCore.Instance.UpdateItemUnit(req);
            return Result(r);
        }

        public Stream CheckItemSubno(CheckItemSubnoReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // The check result goes back unchanged; whatever status the Core sets is what the
            // caller sees.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.MaPrGetItemUnitListCore.Instance.CheckItemSubno(req);
            return Result(r);
        }

        public Stream StockGetUseBillList(StockGetUseBillListReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // From here through StockApproveBill every call goes to MaPrInsertStocktakingCore. The
            // calls come in list, info and insert triples for use bills, then report-bad bills,
            // then other bills, followed by the brief list and approval.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockGetUseBillList(req);
            return Result(r);
        }

        public Stream StockGetUseBillInfo(StockGetUseBillInfoReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // The detail read for a single use bill, paired with the list above it.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockGetUseBillInfo(req);
            return Result(r);
        }

        public Stream StockInsertUseBill(StockInsertUseBillReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // The insert goes through the same gate as the reads, and its Core result is returned
            // as is.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockInsertUseBill(req);
            return Result(r);
        }

        //报损单
        public Stream StockGetReportBadBillList(StockGetReportBadBillListReq req)
        {
            // Report-bad bills follow the same list, info and insert pattern as the use bills
            // above.
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // List of report-bad bills from the stocktaking Core.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockGetReportBadBillList(req);
            return Result(r);
        }

        public Stream StockGetReportBadBillInfo(StockGetReportBadBillInfoReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // Detail for one report-bad bill.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockGetReportBadBillInfo(req);
            return Result(r);
        }

        public Stream StockInsertReportBadBill(StockInsertReportBadBillReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // Insert of a report-bad bill, answered directly from the Core result.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockInsertReportBadBill(req);
            return Result(r);
        }

        //其他单库存单
        public Stream StockGetOtherBillList(StockGetOtherBillListReq req)
        {
            // Other bills repeat the triple once more with their own request types.
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // List of other bills.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockGetOtherBillList(req);
            return Result(r);
        }

        public Stream StockGetOtherBillInfo(StockGetOtherBillInfoReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // Detail for one other bill.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockGetOtherBillInfo(req);
            return Result(r);
        }

        public Stream StockInsertOtherBill(StockInsertOtherBillReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // Insert of an other bill.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockInsertOtherBill(req);
            return Result(r);
        }

        public Stream StockSheetBriefList(StockSheetBriefListReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // The brief sheet list is a separate read from the per-kind lists above, though it
            // uses the same Core.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockSheetBriefList(req);
            return Result(r);
        }

        public Stream StockApproveBill(StockApproveBillReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // Approval returns ReturnModel<string> instead of ReturnModel<object>, and Result
            // takes it as is.
            ReturnModel<string> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertStocktakingCore.Instance.StockApproveBill(req);
            return Result(r);
        }

        #region POS退货
        /// <summary>
        /// Both return-bill reads go to MaPrInsertPosSaleReCore, the Core also used by the refund
        /// methods below.
        /// </summary>
        public Stream GetReturnBill(GetReturnBillReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // Reads return bills once the token gate passes.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertPosSaleReCore.Instance.GetReturnBill(req);
            return Result(r);
        }

        public Stream GetReturnBillDetail(GetReturnBillDetailReq req)
        {
            var verificationReturn = this.ValidateAccessToken(new AuthorityVerificationReq
            {
                AccessToken = req.AccessToken
            });
            if (verificationReturn.StatusNo != (-100).ToString() && verificationReturn.StatusNo != (-15).ToString())
            {
                return Result(verificationReturn);
            }
            // Detail for a single return bill, behind the same gate.
            ReturnModel<object> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertPosSaleReCore.Instance.GetReturnBillDetail(req);
            return Result(r);
        }
        #endregion

        #region POS退货录入
        public Stream Refund1(MaPrVipCostAndPayReq req)
        {
            // No ValidateAccessToken call is made here; req goes straight to the Core's Refund1.
            ReturnModel<MaPrInsertPosSaleReResp> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertPosSaleReCore.Instance.Refund1(req);
            // Only "-100" passes through unchanged here, so a Core result of "-15", accepted by
            // the token gate elsewhere, is rebuilt like any other status.
            if (r.StatusNo != (-100).ToString())
            {
                // The replacement model is built fresh and receives only r.StatusNo and r.Message
                // from the Core result. No other content of r is copied into it.
                ReturnModel<MaPrInsertPosSaleReResp> resultJson = new ReturnModel<MaPrInsertPosSaleReResp>();
                // Enum.Parse accepts a ReturnEnum member name or an integer string; "-15" parses
                // to the value -15 even without a matching member, while null or text naming no
                // member throws, and the exception leaves the method.
                resultJson.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), r.StatusNo))
                    .CommonResult2(new MaPrInsertPosSaleReResp
                    {
                        Ret = "1",//判断执行成功与否的标识

                    })
                    .CommonResult3(r.Message)
                    .CommonResult4(string.Empty, string.Empty)
                    .CommonResult5("")
                    .CommonResult6(0);
                // Only the rebuilt model is returned on this path, with Ret "1" in its response
                // object.
                return Result(resultJson);
            }
            // On "-100" the Core model, data included, goes out untouched.
            return Result(r);
        }

        public Stream Refund2(MaPrVipCostAndPayReq req)
        {
            // Mirrors Refund1 step for step and differs only in calling the Core's Refund2, so the
            // error reshaping has to be kept the same in both methods.
            ReturnModel<MaPrInsertPosSaleReResp> r = JalvaRen.Middleware.Business.MerchantAssistant.Core.insert.MaPrInsertPosSaleReCore.Instance.Refund2(req);
            // As in Refund1, any status other than "-100" is reshaped, and "-15" is not treated as
            // a pass.
            if (r.StatusNo != (-100).ToString())
            {
                ReturnModel<MaPrInsertPosSaleReResp> resultJson = new ReturnModel<MaPrInsertPosSaleReResp>();
                // The same fluent chain as in Refund1: status, response, message, then the empty
                // string and zero values passed to CommonResult4 through CommonResult6.
                resultJson.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), r.StatusNo))
                    .CommonResult2(new MaPrInsertPosSaleReResp
                    {
                        Ret = "1",//判断执行成功与否的标识

                    })
                    .CommonResult3(r.Message)
                    .CommonResult4(string.Empty, string.Empty)
                    .CommonResult5("")
                    .CommonResult6(0);
                return Result(resultJson);
            }
            // The successful Core result is returned directly.
            return Result(r);
        }
        #endregion

    }
}
