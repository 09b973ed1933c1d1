/*
 * Reads operator data for a branch through AbsOperatorDI, chosen by the request's MELROVANCustId.
 * GetList returns every row of the first table as a JSON array built by a Newtonsoft round trip.
 * GetOperatorById loads the typed operator list and picks one entry from it. Failures are handed
 * by ref to DBHelper.Instance.ResultException, and its model is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Data.MerchantAssistant.OperatorDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
	public class MaPrGetOperatorListCore
	{
		private static MaPrGetOperatorListCore instanse;

		public static MaPrGetOperatorListCore Instance
		{
			get
			{
				if (instanse == null)
				{
					instanse = new MaPrGetOperatorListCore();
				}
				return instanse;
			}
		}

		public ReturnModel<object> GetList(MaPrGetOperatorListReq req)
		{
			ReturnModel<object> returnModel = new ReturnModel<object>() { Data = new List<object>() };
			try
			{
				//对读取数据进行转换
				string jsonStr = JsonConvert.SerializeObject(AbsOperatorDI.Create(req.MELROVANCustId).GetOperatorList(req.BranchNo, req.RowVersion).Data.Tables[0]);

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

		public ReturnModel<MaPrGetOperatorListResp> GetOperatorById(GetOperatorByIdReq req)
		{
			ReturnModel<MaPrGetOperatorListResp> returnModel = new ReturnModel<MaPrGetOperatorListResp>() { Data = new MaPrGetOperatorListResp() };
			try
			{
				// Loads the whole operator list for the branch and row version, then filters it in
				// memory.
				ReturnModel<List<MaPrGetOperatorListResp>> operatorList = AbsOperatorDI.Create(req.MELROVANCustId).GetOperatorList2(req.BranchNo, req.RowVersion);
				// The status fields are copied before the success check. A failed list call passes
				// its Success, Message and StatusNo through, with Data left as the preset empty
				// object.
				returnModel.Success = operatorList.Success;
				returnModel.Message = operatorList.Message;
				returnModel.StatusNo = operatorList.StatusNo;
				if (operatorList != null && operatorList.Success)
				{
					// FirstOrDefault gives null when no entry matches req.OperId, so a successful
					// result can carry null Data. For example, with entries whose OperId values
					// are A and B and a req.OperId of B, Data is the second entry.
					returnModel.Data = operatorList.Data?.Where(r => r.OperId == req.OperId)?.FirstOrDefault();
				}
				return returnModel;
			}
			catch (Exception ex)
			{
				DBHelper.Instance.ResultException(ref returnModel, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
				return returnModel;
			}
		}
	}
}
