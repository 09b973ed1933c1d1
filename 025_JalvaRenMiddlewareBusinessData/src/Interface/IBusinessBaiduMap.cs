/*
 * A single-method contract: the location model is obtained without any input from the caller.
 */
using JalvaRen.Middleware.Model.Data.Boss;

namespace JalvaRen.Middleware.Business.Data.Interface
{
    /// <summary>
    /// 百度地图：按本机出口IP定位
    /// </summary>
    public interface IBusinessBaiduMap
    {
        BMapLocationModel GetMapLocation();
    }
}
