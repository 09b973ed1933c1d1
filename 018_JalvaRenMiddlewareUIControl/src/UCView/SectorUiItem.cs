/*
 * Display name and value for one sector entry, with no change notification.
 */
namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 读卡器扇区下拉框的一项
    /// </summary>
    public class SectorUiItem
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
