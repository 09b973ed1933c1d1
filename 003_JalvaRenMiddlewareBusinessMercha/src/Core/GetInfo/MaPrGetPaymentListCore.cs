/*
 * Fetches payment data through AbsGetPaymentListDI, chosen by the request's MELROVANCustId, and
 * passes the whole request to the data layer. GetList returns the data layer's typed model
 * directly. GetPaymentListsPay turns the first table of its data set into a JSON array and wraps
 * it with the SuccessResult chain. Exceptions are handed by ref to
 * DBHelper.Instance.ResultException, and its model is returned.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Data.MerchantAssistant.PaymentDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
	public class MaPrGetPaymentListCore
	{
		private static MaPrGetPaymentListCore instanse;

		public static MaPrGetPaymentListCore Instance
		{
			get
			{
				if (instanse == null)
				{
					instanse = new MaPrGetPaymentListCore();
				}
				return instanse;
			}
		}

		public ReturnModel<List<MaPrGetPaymentListResp>> GetList(MaPrGetPaymentListReq req)
		{
			ReturnModel<List<MaPrGetPaymentListResp>> returnModel = new ReturnModel<List<MaPrGetPaymentListResp>>() { Data = new List<MaPrGetPaymentListResp>() };
			try
			{
				// This replaces the preset model, so the empty list survives only if the call
				// throws.
				return returnModel = AbsGetPaymentListDI.Create(req.MELROVANCustId).GetPaymentList(req);
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}

		public ReturnModel<object> GetPaymentListsPay(GetPaymentListsPayReq req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>() };
			try
			{
				string jsonStr = JsonConvert.SerializeObject(AbsGetPaymentListDI.Create(req.MELROVANCustId).GetPaymentListsPay(req).Data.Tables[0]);
				// An empty table yields an empty JSON array here, not null.
				object DataObj = JsonConvert.DeserializeObject(jsonStr);
				var r = returnModel.SuccessResult1()
							.SuccessResult2(DataObj)
							.SuccessResult3("成功")
							.SuccessResult4("", "")
							.SuccessResult5(0);
				return r;
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}
	}
}
