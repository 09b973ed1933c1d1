/*
 * Plain result of the dealer setting: a flag plus the chosen dealer's number and name, with no
 * behaviour.
 */
namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 经销商设置结果：ResVal为true时窗口关闭，编号与名称回填到门店信息配置
    /// </summary>
    public class DealersSetResModel
    {
        public bool ResVal { get; set; }

        public string OrganNo { get; set; }

        public string OrganName { get; set; }
    }
}
