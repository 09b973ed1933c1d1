/*
 * A plain data row for the account list. Its properties raise no change notifications, so later
 * edits are not picked up by bindings. The three commands stay null until whoever builds the row
 * assigns them.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using System;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.UCBuss
{
    /// <summary>
    /// 授权设置页账户列表的一行：账户基础信息与行上的删除、修改、授权命令
    /// </summary>
    public class AccountInfoItemModel : BaseViewModel
    {
        public int AccountId { get; set; }

        public string Mobile { get; set; }

        public string Name { get; set; }

        public string Position { get; set; }

        /// <summary>
        /// These times are nullable, so a row can have no value for any of them.
        /// </summary>
        public DateTime? FirstUseTime { get; set; }

        public DateTime? LastUseTime { get; set; }

        public DateTime? ValidTerm { get; set; }

        /// <summary>
        /// 授权类型 AccountGrantType
        /// </summary>
        public string GrantType { get; set; }

        /// <summary>
        /// 是否管理员 AccountAdminType
        /// </summary>
        public int IsAdmin { get; set; }

        public ICommand DeleteItemCommand { get; set; }

        public ICommand UpdateItemCommand { get; set; }

        public ICommand GrantItemCommand { get; set; }
    }
}
