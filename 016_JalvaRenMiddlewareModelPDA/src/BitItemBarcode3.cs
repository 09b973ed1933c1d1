/*
 * Page of BitItemBarcode2 rows with index, size, record and page counts. The list starts empty
 * rather than null, and no count is derived from another, so totalpage stays 0 unless set.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemBarcode3

    /// <summary>
    /// 條碼業務查詢實體
    /// </summary>
    public class BitItemBarcode3
    {
        #region Constructors

        public BitItemBarcode3() { }

        #endregion

        #region Public Properties

        public List<BitItemBarcode2> itemlist { get; set; }= new List<BitItemBarcode2> { };
        public int curpageindex { get; set; }
        public int curpagesize { get; set; }
        public int totalrecord { get; set; }
        public int totalpage { get; set; }
        #endregion
    }

    #endregion
}
