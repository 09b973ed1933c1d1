/*
 * Page of BitItemInfo2 rows with index, size, record and page counts. The list starts empty rather
 * than null, and nothing derives totalpage: with 45 records and a page size of 20, it stays 0
 * unless set.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemInfo3

    /// <summary>
    /// BitItemInfo object for NHibernate mapped table 'bit_itemInfo'.
    /// </summary>
    public class BitItemInfo3
    {
        #region Constructors

        public BitItemInfo3() { }

        #endregion

        #region Public Properties

        public List<BitItemInfo2> itemlist { get; set; } = new List<BitItemInfo2> { };
        public int curpageindex { get; set; }
        public int curpagesize { get; set; }
        public int totalrecord { get; set; }
        public int totalpage { get; set; }
        #endregion
    }

    #endregion
}
