namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
	#region 类型注释

	/// <summary>
	///	<para>描述：下载时间戳请求参数</para>
	/// </summary>

	#endregion

	public class DownStampRequset
	{
		/// <summary>
		/// Table whose timestamp is requested; the sig is built from CustId and branchNo, so
		/// TableName is not hashed.
		/// </summary>
		public string TableName { get; set; }

		/// <summary>
		/// MD5(CustId+branchNo + SALT)
		///CustId   工厂/客户编号
		///branchNo       门店编号
		///SALT       固定字符串
		///
		///*******加密规则要一致，加密结果32位：字母大写小写，数字
		/// </summary>
		public string sig { get; set; }
	}
}
