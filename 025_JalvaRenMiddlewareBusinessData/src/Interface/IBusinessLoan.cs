namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 收付款(借贷)与财务凭证数据
    /// </summary>
    public interface IBusinessLoan
    {
        /// <summary>
        /// 按云端推送的消息拉取数据并交给业务库处理；成功时返回true
        /// </summary>
        bool PullLoanData(string parameter, string dataType, int custId);

        /// <summary>
        /// 安装收付款数据上传脚本
        /// </summary>
        void UploadLoanData();

        /// <summary>
        /// 安装财务凭证上传脚本
        /// </summary>
        void FinanceUploadLoanData();
    }
}
