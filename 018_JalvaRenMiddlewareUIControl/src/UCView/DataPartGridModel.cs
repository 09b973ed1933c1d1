/*
 * Grid row holding a client, a database and a client name, with an edit command. The properties
 * are plain, so changes don't notify the view.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 分库客户列表的一行：客户编码、数据库名、客户名称与行上的修改命令
    /// </summary>
    public class DataPartGridModel : BaseViewModel
    {
        public string ClientId { get; set; }

        public string ServerName { get; set; }

        public string ClientName { get; set; }

        public ICommand UpdateItemCommand { get; set; }
    }
}
