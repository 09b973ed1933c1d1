/*
 * Event payload pairing an operation type with optional data; both are set once in the constructor
 * and cannot change afterwards because the setters are private.
 */
using System;

namespace Dravobex.WCF
{
    /// <summary>
    /// 通信客户端变化事件的参数
    /// </summary>
    public class ServiceOperationEventArgs : EventArgs
    {
        public ServiceOperationEventArgs(OperationType operationType, object data)
        {
            OperationType = operationType;
            Data = data;
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public OperationType OperationType { get; private set; }

        /// <summary>
        /// 操作附带的数据，可为null
        /// </summary>
        public object Data { get; private set; }
    }
}
