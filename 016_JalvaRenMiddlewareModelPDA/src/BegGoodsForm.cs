/*
 * Declares three classes that have no members, so their instances carry no data.
 */
namespace JalvaRen.Middleware.Model.PDA
{
    public class BegGoodsForm
    {
    }

    public class BegGoodsFormMaster
    {
    }

    public class BegGoodsFormDetail
    {
    }
}
