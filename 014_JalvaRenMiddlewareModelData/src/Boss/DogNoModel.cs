namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 企业授权
    /// </summary>
    public class DogNoModel
    {
        /// <summary>
        /// 企业授权密钥
        /// </summary>
        public string Key { get; set; }
    }
}
