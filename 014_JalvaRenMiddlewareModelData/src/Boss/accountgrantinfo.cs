namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// Link row granting AccountId access to BranchId; Id and AccountId read as 0 when unset.
    /// </summary>
    public class accountgrantinfo
    {
        /// <summary>         
        /// 序列         
        /// </summary>         
        public int Id { get; set; }

        /// <summary>         
        /// 仓库或门店编号         
        /// </summary>         
        public string BranchId { get; set; }

        /// <summary>         
        /// 序列         
        /// </summary>         
        public int AccountId { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
    }
}
