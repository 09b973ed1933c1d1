/*
 * Notification payload and the delegate that hands subscribers a batch of them at once; MsgType
 * separates ordinary messages from error messages.
 */
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Common.Component.SupportComponet.Model
{
    /// <summary>
    /// 批量送达的信息通知
    /// </summary>
    public delegate void MsgNoticeEvent(List<MsgNoticeModel> modelList);

    /// <summary>
    /// 信息通知
    /// </summary>
    public class MsgNoticeModel
    {
        public enum MsgModelType
        {
            /// <summary>
            /// Zero is the enum default, so an unset MsgType reads as Normal.
            /// </summary>
            Normal = 0,
            Error = 1
        }

        public DateTime ReceiveTime { get; set; }

        public string Content { get; set; }

        public MsgModelType MsgType { get; set; }
    }
}
