/*
 * Implements ICloseNotice by passing each call on to CloseNoticeService.Current.Notice().
 */
using JalvaRen.Middleware.Job.Interface;

namespace JalvaRen.Middleware.Job.Imp
{
    public class CloseNotice : ICloseNotice
    {
        /// <summary>
        /// 调用休市提醒功能
        /// </summary>
        public void CloseNoticeFunc()
        {
            CloseNoticeService.Current.Notice();
        }
    }
}
