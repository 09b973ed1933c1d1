/*
 * Sheet header row with sheet number, branch, audit fields, SupcustId and operation date, all
 * carried as strings that default to null.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
	/// <summary>
	/// 返回datagram单据集合实体类
	/// </summary>
	public class MaPrDsSheetListResp
	{
		public string SheetNo { get; set; }
		public string BranchNo { get; set; }
		public string BranchName { get; set; }
		public string AuditOper { get; set; }
		public string AuditFlag { get; set; }
		public string SupcustId { get; set; }
		public string OperDate { get; set; }
	}
}
