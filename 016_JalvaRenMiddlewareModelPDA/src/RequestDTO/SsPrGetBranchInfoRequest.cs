namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	/// <summary>
	/// 获取门店信息请求参数
	/// </summary>
	public class SsPrGetBranchInfoRequest
	{
		/// <summary>
		/// 自动生成
		/// </summary>
		public string BranchNo { get; set; }
	}
}
