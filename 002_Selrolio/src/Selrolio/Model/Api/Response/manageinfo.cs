/*
 * Reply shapes of the two manager-info calls: a bound manager's nickname and mobile, and an
 * account's user number and password.
 */
namespace Selrolio.Model.Api.Response
{
    /// <summary>
    /// 已绑定的管理员（api/base/manage/GetManageInfo）
    /// </summary>
    public class manageinfo
    {
        public string NickName { get; set; }
        public string Mobile { get; set; }
    }

    /// <summary>
    /// 账号密码管理员（api/base/manage/GetManageInfo1）
    /// </summary>
    public class manageinfo1
    {
        public string UserNo { get; set; }
        public string Password { get; set; }
    }
}
