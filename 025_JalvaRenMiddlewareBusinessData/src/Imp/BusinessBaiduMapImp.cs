/*
 * Gets the approximate location of this machine's IP from the Baidu Map location/ip service and
 * deserializes the JSON reply into BMapLocationModel.
 */
using JalvaRen.Middleware.Business.Data.Interface;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Model.Data.Boss;
using Newtonsoft.Json;
using System;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 百度地图IP定位(location/ip，bd09ll坐标)；服务地址取 appSettings "BaiduMapApiHost"，
    /// 密钥取 "BaiduMapAK"。请求失败时抛出异常，调用方记录后不带坐标登记门店。
    /// </summary>
    public class BusinessBaiduMapImp : IBusinessBaiduMap
    {
        public BMapLocationModel GetMapLocation()
        {
            string host = RequestUrl.GetString("BaiduMapApiHost", "http://api.map.baidu.com");
            string ak = System.Configuration.ConfigurationManager.AppSettings["BaiduMapAK"] ?? string.Empty;
            // The key is URL-escaped; with no BaiduMapAK setting it is sent as an empty value.
            string url = string.Format("{0}/location/ip?ak={1}&coor=bd09ll", host, Uri.EscapeDataString(ak));
            Tuple<bool, string> res = HttpHelper.GetHttp(url, "UTF-8");
            if (!res.Item1)
            {
                // Item2 carries the error text on failure and the response body on success.
                throw new Exception(res.Item2);
            }
            return JsonConvert.DeserializeObject<BMapLocationModel>(res.Item2);
        }
    }
}
