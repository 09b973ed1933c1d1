/*
 * Page of BitItemPrice2 rows with page index, size, total records and total pages. The list starts
 * empty, not null, and no count is derived from another.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Model.PDA
{
    #region BitItemPrice3

    /// <summary>
    /// BitItemPrice object for NHibernate mapped table 'bit_itemPrice'.
    /// </summary>
    public class BitItemPrice3
    {
        #region Constructors

        public BitItemPrice3() { }

        #endregion

        #region Public Properties

        public List<BitItemPrice2> itemlist { get; set; } = new List<BitItemPrice2> { };
        public int curpageindex { get; set; }
        public int curpagesize { get; set; }
        public int totalrecord { get; set; }
        public int totalpage { get; set; }
        #endregion
    }

    #endregion
}
