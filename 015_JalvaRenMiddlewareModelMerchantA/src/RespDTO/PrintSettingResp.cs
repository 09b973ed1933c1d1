using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Receipt print layout. The four spacing values are plain ints with no range check, so
    /// negative values pass through unchanged.
    /// </summary>
    public class PrintSettingResp
    {
        /// <summary>
        /// 上间距
        /// </summary>
        public int TopUpLine { get; set; }
        /// <summary>
        /// 上下距
        /// </summary>
        public int TopLowerLine { get; set; }
        /// <summary>
        /// 下间距
        /// </summary>
        public int BottomUpLine { get; set; }
        /// <summary>
        /// 下下距
        /// </summary>
        public int BottomLowerLine { get; set; }

        /// <summary>
        /// 顶部文本内容(目前暂用3个)
        /// </summary>
        public List<ContentText> TopContent { get; set; }

        /// <summary>
        /// 底部文本内容(目前暂用3个)
        /// </summary>
        public List<ContentText> BottomContent { get; set; }

    }

    /// <summary>
    /// One line of text printed at the top or bottom of the receipt.
    /// </summary>
    public class ContentText
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 对齐方式:right、left、center
        /// </summary>
        public string Align { get; set; }
    }
}
