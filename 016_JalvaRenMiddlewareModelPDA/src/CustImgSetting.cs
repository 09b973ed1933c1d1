/*
 * Image setting per customer with id, customer id, image path and created and modified markers.
 * The audit times are kept as strings, so no date format is enforced.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 客戶圖片設定
    /// </summary>
    public class CustImgSetting
    {
        /// <summary>ID
        /// 
        /// </summary>
        public int Id { get; set; }
        /// <summary>客戶編號
        /// 
        /// </summary>
        public int CustId { get; set; }
        /// <summary>客戶小Logo路徑
        /// 
        /// </summary>
        public string ImgUrl { get; set; }

        public string CreatedTime { get; set; }

        public string CreatedBy { get; set; }

        public string LastModifiedTime { get; set; }

        public string LastModifiedBy { get; set; }
    }
}
