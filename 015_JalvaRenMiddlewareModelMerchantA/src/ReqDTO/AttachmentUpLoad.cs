/*
 * Two upload shapes. `AttachmentUpLoad` is a `BaseReq` request carrying a customer id, a file type
 * and the raw stream. `UpFile` is a WCF message contract that sends the file metadata as headers.
 */
using System.IO;
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 上传附件
    /// </summary>
    public class AttachmentUpLoad : BaseReq
    {
        public int CustId { get; set; }

        public string FileType { get; set; }

        /// <summary>
        /// The spelling `FileStreem` is the serialized member name, so a client must send it
        /// spelled this way.
        /// </summary>
        public Stream FileStreem { get; set; }
    }

    //定义消息头和消息体---消息协议  
    [MessageContract]
    public class UpFile
    {
        //消息头  
        [MessageHeader]
        public long FileSize { get; set; }

        /// <summary>
        /// The size and name travel as headers because in WCF streamed transfer the stream must be
        /// the only body member.
        /// </summary>
        [MessageHeader]
        public string FileName { get; set; }

        //消息体  
        [MessageBodyMember]
        public Stream FileStream { get; set; }
    }

}
