/*
 * Root of the map lookup reply. A caller deserialises into this class and reaches the parts
 * through content, then address_detail or point.
 */
using System.Runtime.Serialization;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 百度地图根据地址返回的数据格式
    /// </summary>
    [DataContract]
    public class BMapLocationModel
    {
         [DataMember]
        public string address { get; set; }
        [DataMember]
       public BMapContentModel content { get; set; }
        [DataMember]
       public string status { get; set; }
    }
}
