/*
 * Top level of a nested result: ItemList starts empty and holds item rows, and each row nests its
 * own per-branch lines.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	public class GetFreashPrBillPurchaseBillResp
	{
		public object BranchList { get; set; }

		public System.Collections.Generic.List<GetFreashPrBillPurchaseBillResp3> ItemList = new System.Collections.Generic.List<GetFreashPrBillPurchaseBillResp3>();
	}

}
