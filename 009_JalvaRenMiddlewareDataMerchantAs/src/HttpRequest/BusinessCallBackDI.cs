/*
 * Posts to the head-office API under the action name given to the constructor, instead of one
 * derived from the class name, so one class serves any callback method.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 业务回调：Action 为构造时给出的方法名
    /// </summary>
    public class BusinessCallBackDI : AbsHttpRequestDI
    {
        private readonly string _action;

        public BusinessCallBackDI(string action)
        {
            _action = action;
        }

        protected override string Action
        {
            get { return _action; }
        }
    }
}
