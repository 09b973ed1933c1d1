/*
 * Holds the address parts of a map lookup reply. The lower-case snake_case names stay because
 * DataContract serialisation uses each property name as its member name.
 */
using System.Runtime.Serialization;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    [DataContract]
    public class BMapAddressDetailModel
    {
        [DataMember]
        public string city { get; set; }
        [DataMember]
        public string city_code { get; set; }
        [DataMember]
        public string district { get; set; }
        [DataMember]
        public string province { get; set; }
        [DataMember]
        public string street { get; set; }
        [DataMember]
        public string street_number { get; set; }
    }
}
