/*
 * A class with only a parameterless constructor, so its instances carry no data.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    #region PosTCashier

    /// <summary>
    ///收银员授权表
    /// </summary>
    public class PosTCashier
    {
        #region Constructors

        public PosTCashier() { }

        #endregion
    }

    #endregion
}
