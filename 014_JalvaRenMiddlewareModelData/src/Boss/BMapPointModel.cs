/*
 * Coordinate pair of the map reply, held as decimal rather than double.
 */
using System.Runtime.Serialization;

namespace JalvaRen.Middleware.Model.Data.Boss
{
     [DataContract]
    public class BMapPointModel
    {
         [DataMember]
        public decimal x { get; set; }
         [DataMember]
        public decimal y { get; set; }
    }
}
