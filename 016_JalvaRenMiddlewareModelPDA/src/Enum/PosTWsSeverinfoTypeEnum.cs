/*
 * Holds two string codes, "02" for mall presale and "01" for in-store or online own use.
 */
namespace JalvaRen.Middleware.Model.PDA.Enum
{
    public class PosTWsSeverinfoTypeEnum
    {
        /// <summary>
        /// 微商城预售专用
        /// </summary>
        public const string YuShangZhuShou = "02";
        /// <summary>
        /// 实体/线上自用
        /// </summary>
        public const string WeiShangChangZhuShou = "01";
    }
}
