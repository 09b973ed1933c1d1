/*
 * Root of the application configuration: a list of BaseAppConfigItem, together with the
 * ProductItem code table.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvaRen.Middleware.Model.Data.Boss
{
    [DataContract]
    public class BaseAppConfigModel
    {
        [DataMember]
        public List<BaseAppConfigItem> ItemList { get; set; }
    }

    /// <summary>
    /// These codes are static readonly rather than const, so they cannot be used as switch case
    /// labels. Note that XM is 3 and Ty is 4.
    /// </summary>
    public class ProductItem
    {
        public static readonly int CY = 0;
        
        public static readonly int LS = 1;
        
        public static readonly int ZM = 2;
        
        public static readonly int Ty = 4;
        
        public static readonly int XM = 3;
    }
}
