/*
 * Wraps member, counter-slip, online-platform order and local sales-order operations so that each
 * returns a ReturnModel, filled through CommonDealReturnModel.Success or Fail. Member methods
 * first check HttpRequestZT.IsCyraVia(). When it is true they call the remote member service and
 * reshape its answer into the same JObject or DataTable shape that the VipInfoDI path returns.
 * Most methods share one error path: any exception is logged with a "DWT:" prefix and the current
 * method name, and the result is Fail with status "-9". Sales-order sync holds a per-order lock
 * while it writes the master row, then the detail rows, then calls the push step.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo;
using MemberGradeResp = JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest.memberGradeResp;
using SystemDI = JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;
using TicketDI = JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
using UpFlagDI = JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using VipInfoDI = JalvaRen.Middleware.Data.MerchantAssistant.VipInfoDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    public partial class CommonBLL
    {
        #region 会员
        /// <summary>
        /// 插入微平台会员
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> InsertVipInfo(InsertVipInfoReq req)
        {
            // An empty model is created up front so the success, remote-failure and exception
            // paths all fill the same instance.
            ReturnModel<JObject> r = new ReturnModel<JObject>();
            try
            {
                // On the remote member service the local database is skipped completely; the local
                // insert below runs only when this check is false.
                if (HttpRequestZT.IsCyraVia())
                {
                    // Sex text is mapped to a code: "女" gives "2", "男" gives "1", and anything
                    // else, including null, gives "0". The memo is placed into a one-element JSON
                    // array string under the key dwtMemo.
                    addMemberReq addMemberReq = new addMemberReq
                    {
                        gradeId = req.CardType,
                        name = req.VipName,
                        sex = "女".Equals(req.VipSex) ? "2" : ("男".Equals(req.VipSex) ? "1" : "0"),
                        tel = req.MobilePhone,
                        birth = req.VipBirthDate,
                        entityCardNo = req.CardId,
                        bsalesmanId = req.OperId,
                        storeCode = req.CurBranchId,
                        extField = "[{\"key\":\"dwtMemo\", \"value\":\"" + req.Memo + "\"}]"
                    };
                    // The Data of a successful reply is treated as the new member's id and is
                    // returned as the only property, userId.
                    ReturnModel<string> responseModel = HttpRequestZT.CreateInstance().CyraViaAddMember(addMemberReq);
                    if (responseModel.Success)
                    {
                        JObject memberUserJObject = new JObject
                        {
                            ["userId"] = responseModel.Data
                        };
                        return CommonDealReturnModel.Success(r, memberUserJObject);
                    }
                    else
                    {
                        // A remote failure passes the service's own status and message through
                        // unchanged instead of the generic "-9".
                        return CommonDealReturnModel.Fail(r, responseModel.StatusNo, responseModel.Message, null);
                    }
                }


                // The local insert returns a DataSet; which table holds the answer depends on the
                // product code checked next.
                ReturnModel<DataSet> obj = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).InsertVipInfo(req);

                // Commas wrap both the list and the code so that only whole codes match. For
                // example, code "1" becomes ",1,", which is not found, although "1" alone occurs
                // inside "19". For the listed codes the result comes from the second table, but
                // only when at least two tables came back; otherwise it comes from the first.
                if (",4,19,21,29,".Contains("," + SystemSetConfigHelper.Current.SystemSetModel.Product.Code + ",") && obj.Data.Tables.Count >= 2)
                {
                    // FirstOrDefaultToJObject turns only the first row into the returned JObject.
                    return CommonDealReturnModel.Success(r, obj.Data.Tables[1].FirstOrDefaultToJObject());
                }
                else
                {
                    return CommonDealReturnModel.Success(r, obj.Data.Tables[0].FirstOrDefaultToJObject());
                }
            }
            catch (Exception ex)
            {
                // The exception's message becomes the failure message returned to the caller.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(r, (-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// 获取微平台会员明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> GetVipDetail(GetVipDetailReq req)
        {
            ReturnModel<JObject> r = new ReturnModel<JObject>();
            try
            {
                // Only card type "1" gets the card-number conversion below; every other type,
                // including null or blank, goes straight to the lookup.
                if (!string.IsNullOrWhiteSpace(req.CardType) && req.CardType == "1") //如查是实体卡需要判断渠道商
                {
                    // For product codes "27", "2" and "9", the card number is transformed through
                    // KmdesDI using a key read from the pos_vipic_pw setting. For all other codes
                    // it goes through EncryptHelper.WX_Sn_Encrypt.
                    switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
                    {
                        case "27":
                        case "2":
                        case "9":
                            {
                                // The configuration value pos_vipic_pw is read per customer and
                                // used as the Key of the KmdesDI request.
                                var sysCode = SystemDI.AbsSystemDI.Create(req.MELROVANCustId).GetConfigValue("pos_vipic_pw");
                                var enCretpWord = KmdesDI.Instance.ReGetBossData<Middleware.Business.MerchantAssistant.Core.GetInfo.MsgDTO, string>(
                                    new Middleware.Business.MerchantAssistant.Core.GetInfo.MsgDTO
                                    {
                                        Key = sysCode,
                                        Str = req.CardId
                                    }).Data;

                                // A fresh request carries only the converted CardId and the
                                // CardType, so other fields of the caller's request are not passed
                                // to this lookup.
                                var obj = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetVipDetail(
                                    new GetVipDetailReq
                                    {
                                        CardId = enCretpWord,//解密出来的是正常
                                        CardType = req.CardType,
                                    });
                                CommonDealReturnModel.Success(r, obj.Data.Tables[0].FirstOrDefaultToJObject());
                                // If the wrapped result succeeds but its StatusNo is "-16", the
                                // lookup is repeated with the caller's original, unconverted
                                // request. That second result overwrites r.
                                if (r.Success && (-16).ToString().Equals(r.StatusNo))
                                {
                                    // The original req still holds the card number as received,
                                    // because this branch never changes req.CardId.
                                    var obj1 = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetVipDetail(req);
                                    CommonDealReturnModel.Success(r, obj1.Data.Tables[0].FirstOrDefaultToJObject());
                                }
                                // r is returned directly because Success was called only for its
                                // effect on r, not for its return value.
                                return r;
                            }

                        default:
                            {
                                // This overwrites CardId on the caller's request object, so the
                                // caller sees the converted number after the call.
                                req.CardId = EncryptHelper.WX_Sn_Encrypt(req.CardId);
                                var obj = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetVipDetail(req);
                                return CommonDealReturnModel.Success(r, obj.Data.Tables[0].FirstOrDefaultToJObject());
                            }
                    }
                }
                else
                {
                    var obj = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetVipDetail(req);
                    return CommonDealReturnModel.Success(r, obj.Data.Tables[0].FirstOrDefaultToJObject());
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(r, (-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// 获取微平台会员卡类型
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetVipType(GetVipTypeReq req)
        {
            ReturnModel<DataTable> r = new ReturnModel<DataTable>();
            try
            {
                // The remote grade list is reshaped into the same three columns that the local
                // query returns, so callers need not know which source answered.
                if (HttpRequestZT.IsCyraVia())
                {
                    var responseModel = HttpRequestZT.CreateInstance().CyraViaGetMemberGrade();
                    if (responseModel.Success)
                    {
                        DataTable dt = new DataTable();
                        dt.Columns.Add("CardTypeId");
                        dt.Columns.Add("CardTypeNO");
                        dt.Columns.Add("CardTypeName");
                        // Each remote grade becomes one row: its id goes to CardTypeId, erpCode to
                        // CardTypeNO and name to CardTypeName.
                        foreach (MemberGradeResp memberGradeResp in responseModel.Data)
                        {
                            DataRow dataRow = dt.NewRow();
                            dataRow["CardTypeId"] = memberGradeResp.id;
                            dataRow["CardTypeNO"] = memberGradeResp.erpCode;
                            dataRow["CardTypeName"] = memberGradeResp.name;
                            dt.Rows.Add(dataRow);
                        }
                        return CommonDealReturnModel.Success(r, dt);
                    }
                    else
                    {
                        return CommonDealReturnModel.Fail(r, responseModel.StatusNo, responseModel.Message, null);
                    }

                }

                var obj = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetVipType(req);
                // Only the first table of the local DataSet is returned.
                return CommonDealReturnModel.Success(r, obj.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(r, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取微平台会员列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetVipList(GetVipListReq req)
        {
            ReturnModel<DataTable> r = new ReturnModel<DataTable>();
            try
            {
                // On the remote service, only VipNo from the request is used; other filters in
                // GetVipListReq are ignored on this path.
                if (HttpRequestZT.IsCyraVia())
                {
                    return CommonDealReturnModel.Success(r, GetVipDetailListZT(req.VipNo));
                }

                var obj = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetVipList(req);
                return CommonDealReturnModel.Success(r, obj.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(r, (-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// 获取实卡会员明细列表
        /// </summary>
        /// <param name="VipNo"></param>
        /// <returns></returns>
        private DataTable GetVipDetailListZT(string VipNo)
        {
            // All five columns are strings so that both remote sources below can fill the same
            // table. If neither source returns a list, the result is this empty table with its
            // columns.
            DataTable dtOutput = new DataTable();
            dtOutput.Columns.Add("CardId", typeof(string));
            dtOutput.Columns.Add("VipName", typeof(string));
            dtOutput.Columns.Add("VipTel", typeof(string));
            dtOutput.Columns.Add("CardTypeName", typeof(string));
            dtOutput.Columns.Add("EntityCardStatus", typeof(string));

            // The member list is tried first. A non-null list ends the method even if it is empty,
            // so the entity-card lookup runs only when Item1 is null.
            var responseModel = HttpRequestZT.CreateInstance().CyraViaGetVipInfoCoreList(VipNo);
            if (responseModel.Item1 != null)
            {
                foreach (var item in responseModel.Item1)
                {
                    DataRow dataRow = dtOutput.NewRow();
                    dataRow[0] = item.cardNo;
                    dataRow[1] = item.name;
                    dataRow[2] = item.tel;
                    dataRow[3] = item.gradeName;
                    // Status comes from the member's entity card whose number equals the trimmed
                    // VipNo. It is an empty string when no card matches or the card's status is
                    // null. When entityCards itself is null, the column is left unset.
                    if (item.entityCards != null)
                    {
                        var xx = item.entityCards.Where(x => x.entityCardNo == VipNo?.Trim()).FirstOrDefault();
                        dataRow[4] = xx?.status == null ? "" : xx?.status.ToString();
                    }
                    dtOutput.Rows.Add(dataRow);
                }
                return dtOutput;
            }
            // As a fallback, the lookup searches entity cards directly; these carry no grade, so
            // CardTypeName is set to an empty string.
            var responseModel1 = HttpRequestZT.CreateInstance().CyraViaGetEntityCardList(VipNo);
            if (responseModel1.Item1 != null)
            {
                foreach (var item in responseModel1.Item1)
                {
                    DataRow dataRow = dtOutput.NewRow();
                    dataRow[0] = item.entityCardNo;
                    dataRow[1] = item.name;
                    dataRow[2] = item.tel;
                    dataRow[3] = "";
                    // Here status is converted to text without a null check, unlike the member
                    // path above.
                    dataRow[4] = item.status.ToString();
                    dtOutput.Rows.Add(dataRow);
                }
                return dtOutput;
            }
            return dtOutput;
        }
        #endregion

        #region 柜台单
        /// <summary>
        /// 获取柜台单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetCounterList(GetCounterListReq req)
        {
            ReturnModel<DataTable> r = new ReturnModel<DataTable>();
            try
            {
                // The counter-slip list is a straight pass-through to the local data layer,
                // returning its first table.
                var obj = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetCounterList(req);
                return CommonDealReturnModel.Success(r, obj.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(r, (-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// 获取柜台单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> GetCounterDetail(GetCounterDetailReq req)
        {
            ReturnModel<JObject> r = new ReturnModel<JObject>();
            try
            {
                // Only the first row of the first table is returned, as a JObject.
                var obj = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).GetCounterDetail(req);
                return CommonDealReturnModel.Success(r, obj.Data.Tables[0].FirstOrDefaultToJObject());
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(r, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 保存柜台单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<JObject> InsertCounterInfo(InsertCounterInfoReq req)
        {
            ReturnModel<JObject> r = new ReturnModel<JObject>();
            try
            {
                // The first row of the first returned table is passed back as the saved slip's
                // result.
                var obj = VipInfoDI.AbsVipInfoDI.Create(req.MELROVANCustId).InsertCounterInfo(req);
                return CommonDealReturnModel.Success(r, obj.Data.Tables[0].FirstOrDefaultToJObject());
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(r, (-9).ToString(), ex.Message, null);
            }
        }
        #endregion

        #region 微平台
        public ReturnModel<object> UpdateWPTOrderStatus(UpdateWPTOrderStatusReq req)
        {
            ReturnModel<object> r = new ReturnModel<object>();
            try
            {
                // Status "1" is only allowed once the local record of the platform order exists;
                // otherwise the call fails before any remote request is sent.
                if (req.Status == "1")
                {
                    if (!JalvaRen.Middleware.Data.MerchantAssistant.WPTDI.AbsWPTDI.Create(req.MELROVANCustId).CheckWPTOrderExist(req)) //单据还没有推送成功
                    {
                        return CommonDealReturnModel.Fail(r, (-9).ToString(), "微平台订单还未推送成功，可以尝试重启微平台助手", null);
                    }
                }

                // The remote request carries the customer id, sheet number and status. The status
                // is also repeated in a dictionary of fields.
                var reqDic = new Dictionary<string, string>();
                reqDic.Add("status", req.Status);
                var reqDTO = new MerchantAssistant_Req<int, string, string, Dictionary<string, string>>(
                    req.CustId, req.SheetNo, req.Status, reqDic);
                // Local storage is updated below only after the remote platform answers, and the
                // status written there may differ from the one requested.
                var resp = JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest.WPTDI.Instance.UpdateWPTOrderStatus<object>(reqDTO);

                string extInfoStr = null;
                // extInfo is serialized back to a JSON string so it can be searched as text and
                // deserialized into specific response types below.
                if (resp?.extInfo != null)
                {
                    extInfoStr = JsonHelper.JsonConvertSerialize(resp?.extInfo);
                }

                //已支付的情况
                if (!resp.IsOk && resp?.code == "0502")
                {
                    // When the remote rejects the change with code "0502" and extInfo has an
                    // OnlineStatus, that platform status replaces the requested one. It is then
                    // saved locally and returned as success. A "0502" reply without OnlineStatus
                    // falls through to the failure branch.
                    if (extInfoStr?.Contains("OnlineStatus") == true)
                    {
                        req.Status = JsonHelper.JsonConvertDeserialize<UpdateWPTOrderStatus_Resp2>(extInfoStr)?.OnlineStatus;
                        JalvaRen.Middleware.Data.MerchantAssistant.WPTDI.AbsWPTDI.Create(req.MELROVANCustId).UpdateWPTOrderStatus(req);
                        return CommonDealReturnModel.Success(r, new { status = req.Status }, null);
                    }
                }
                // Only a reply that is both IsOk and code "0000" counts as success. Any other
                // combination returns the remote msg with the requested status as data.
                if (resp.IsOk && resp.code == "0000")
                {
                    //部分退单，处理结果
                    if (req.Status == "13")
                    {
                        // For status "13", the remote extInfo is deserialized into a
                        // partial-refund result and attached to the request before the local
                        // update, so the data layer receives it.
                        req.extInfo = JsonHelper.JsonConvertDeserialize<WPTPartRefundOrderResp>(extInfoStr);
                    }
                    JalvaRen.Middleware.Data.MerchantAssistant.WPTDI.AbsWPTDI.Create(req.MELROVANCustId).UpdateWPTOrderStatus(req);
                    return CommonDealReturnModel.Success(r, new { status = req.Status }, null);
                }
                else
                {
                    // On failure the requested status is still returned as data next to the remote
                    // message.
                    return CommonDealReturnModel.Fail(r, (-9).ToString(),
                     resp.msg, new { status = req.Status });
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(r, (-9).ToString(), ex.Message, null);
            }
        }
        #endregion

        #region 本地销售管理
        /// <summary>
        /// 单据同步
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<Boolean> InsertXQWMOrder(InsertXQWMOrderReq req)
        {
            ReturnModel<Boolean> r = new ReturnModel<bool>();
            // LockHelper hands out a lock object keyed by the order's master id, so saves of the
            // same order run one at a time through the monitor.
            var MasterLockObj = LockHelper.GetLock(req.Master.id);
            Monitor.Enter(MasterLockObj);
            // A save is rejected while the lock's ExpireDate is set and not yet past. The date is
            // set 3 seconds ahead at the start of a save and cleared in finally.
            if (MasterLockObj.ExpireDate != null && MasterLockObj.ExpireDate >= DateTime.Now)//3S内不能保存重复
            {
                return CommonDealReturnModel.Fail(r, (-9).ToString(), "3s内不能重复保存", false);
            }

            MasterLockObj.ExpireDate = DateTime.Now.AddSeconds(3);
            bool masterWritten = false;
            try
            {
                // Only Type "1" is accepted; any other value fails, and the finally block still
                // clears the lock.
                if (req.Type != "1")
                {
                    return CommonDealReturnModel.Fail(r, (-9).ToString(), "下单接口参数Type=1", false);
                }

                // If wm_t_temp_master already holds a row with this id, the order is treated as
                // already saved and nothing is written.
                if (UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).IsExistData("wm_t_temp_master", "id", req.Master.id))
                {
                    return CommonDealReturnModel.Fail(r, (-9).ToString(), "单据已生成，请确认", false);
                }
                TicketDI.AbsTicketDI dibll = TicketDI.AbsTicketDI.Create(req.MELROVANCustId);
                // Rows with this id are deleted before the insert, so the insert does not add a
                // second copy.
                dibll.DeleteByColumn(req.Master.id, "id", "wm_t_temp_master");
                // The flag is raised before the insert, so a failure inside the insert itself also
                // triggers the master-row cleanup in catch.
                masterWritten = true;
                dibll.InsertXQWMOrderMaster(req.Master);
                // Detail rows are replaced only when details are sent; an order with a null or
                // empty detail list gets a master row only.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    dibll.DeleteByColumn(req.Master.id, "id", "wm_t_temp_detail");
                    foreach (wm_t_temp_detail item in req.Detail)
                    {
                        dibll.InsertXQWMOrderDetail(item);
                    }
                }
                // The push runs after master and details are written. Branch_no is passed in two
                // argument positions, and req.Type, which is always "1" here, is passed through.
                dibll.PushXQWMOrder(req.Oper_id, req.Branch_no, req.cash_no, req.Pay_way, req.Branch_no, req.Master.id, req.Type);
                return CommonDealReturnModel.Success(r, true);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // Only master rows are removed here; detail rows already inserted stay in
                // wm_t_temp_detail.
                if (masterWritten)
                {
                    // A save that did not finish removes its master row so the same order can be saved again.
                    try
                    {
                        TicketDI.AbsTicketDI.Create(req.MELROVANCustId).DeleteByColumn(req.Master.id, "id", "wm_t_temp_master");
                    }
                    catch (Exception delEx)
                    {
                        // A failed cleanup is logged on its own and does not replace the original
                        // error returned below.
                        LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, delEx);
                    }
                }
                return CommonDealReturnModel.Fail(r, (-9).ToString(), ex.Message, false);
            }
            finally
            {
                // ExpireDate is cleared before the monitor is released, so the next save of the
                // same id does not see the 3-second block.
                MasterLockObj.ExpireDate = null;
                Monitor.Exit(MasterLockObj);
            }
        }
        #endregion
    }
}
