/*
 * Middle layer of the map lookup reply: the formatted address, its detailed parts and its
 * coordinate point.
 */
using System.Runtime.Serialization;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    [DataContract]
    public class BMapContentModel
    {
        [DataMember]
        public string address { get; set; }
        [DataMember]
        public BMapAddressDetailModel address_detail { get; set; }
        [DataMember]
        public BMapPointModel point { get; set; }
    }
}
