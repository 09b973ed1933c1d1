/*
 * Page of BitItemSup2 rows with page index, size, total records and total pages. The list starts
 * empty rather than null, and nothing computes the counts.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemSup3

    /// <summary>
    /// BitItemSup object for NHibernate mapped table 'bit_itemSup'.
    /// </summary>
    public class BitItemSup3
    {
        #region Constructors

        public BitItemSup3() { }

        #endregion

        #region Public Properties

        public List<BitItemSup2> itemlist { get; set; } = new List<BitItemSup2> { };
        public int curpageindex { get; set; }
        public int curpagesize { get; set; }
        public int totalrecord { get; set; }
        public int totalpage { get; set; }
        #endregion
    }

    #endregion
}
