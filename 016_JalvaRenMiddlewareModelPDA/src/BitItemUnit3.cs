/*
 * Page of BitItemUnit2 rows with page index, size, total records and total pages. The list starts
 * empty rather than null, and the counts hold only what callers assign.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemUnit3

    /// <summary>
    /// BitItem object for NHibernate mapped table 'bit_itemUnit'.
    /// </summary>
    public class BitItemUnit3
    {
        #region Constructors

        public BitItemUnit3() { }

        #endregion

        #region Public Properties

        public List<BitItemUnit2> itemlist { get; set; } = new List<BitItemUnit2> { };
        public int curpageindex { get; set; }
        public int curpagesize { get; set; }
        public int totalrecord { get; set; }
        public int totalpage { get; set; }
        #endregion
    }

    #endregion
}
