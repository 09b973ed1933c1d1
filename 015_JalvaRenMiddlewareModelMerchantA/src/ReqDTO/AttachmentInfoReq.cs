/*
 * Two property bags for an advertising-image template record. `attachment` holds the stored
 * fields. `AttachmentReq` carries the same fields plus paging, and through `BaseReq` it also
 * carries the token, signature and MELROVAN fields.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 广告图片查询列表
    /// </summary>
    public class attachment
    {
        /// <summary>
        /// `Id`, `CustId`, `Width`, `Height`, `Space` and `BlackLine` are ints, so any of them not
        /// supplied stays 0 rather than null.
        /// </summary>
        public int Id { get; set; }
        public int CustId { get; set; }
        public string TemplateName { get; set; }
        public string ImgUrl { get; set; }
        public string FileUrl { get; set; }
        public string Size { get; set; }
        public string CreateTime { get; set; }
        public string UpdateTime { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Space { get; set; }
        public int BlackLine { get; set; }
        /// <summary>
        /// `TempType` is a string even though its listed codes are numbers, so a comparison must
        /// use "1" rather than 1.
        /// </summary>
        public string CattyType { get; set; }
        /// <summary>
        /// e.g. 1 商品广告 2品牌广告 3热卖商品 4生成促销 5购买提示 
        /// </summary>
        public string TempType { get; set; }

    }

    /// <summary>
    /// Mirrors `attachment` field for field and adds `PageIndex` and `PageSize`, so a query can
    /// filter on any template field and ask for one page.
    /// </summary>
    public class AttachmentReq : BaseReq
    {
        public int Id { get; set; }
        public int CustId { get; set; }
        public string TemplateName { get; set; }
        public string ImgUrl { get; set; }
        public string FileUrl { get; set; }
        public string Size { get; set; }
        public string CreateTime { get; set; }
        public string UpdateTime { get; set; }
        /// <summary>
        /// `PageIndex` and `PageSize` default to 0 when the caller omits them.
        /// </summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Space { get; set; }
        public int BlackLine { get; set; }
        public string CattyType { get; set; }
        /// <summary>
        /// e.g. 1 商品广告 2品牌广告 3热卖商品 4生成促销 5购买提示 
        /// </summary>
        public string TempType { get; set; }

    }
}
