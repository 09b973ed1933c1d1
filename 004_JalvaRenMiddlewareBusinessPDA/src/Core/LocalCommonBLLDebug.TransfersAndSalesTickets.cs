/*
 * Wraps PDA and application service calls of LocalCommonBLL with logging and leaves the actual
 * work to the base implementation. Most methods follow the same sequence: write the request as
 * JSON between two separator lines, call the base method of the same name, read the whole returned
 * stream into a log entry, rewind it to position 0 and return it. GetSqlServerTime instead writes
 * one entry with the elapsed time. GetAccessToken writes a fixed placeholder in place of both the
 * request and the response. Every entry goes to the Pda log type under a category of the form
 * "PDA:<method name>:".
 */
using System;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using Newtonsoft.Json;


namespace JalvaRen.Middleware.Business.PDA.Core
{
    /// <summary>
    /// 中台测试时候业务处理类
    /// </summary>
    public partial class LocalCommonBLLDebug : LocalCommonBLL
    {
        #region PDA
        /// <summary>
        /// CreateDate: 2016-12-01
        /// Descriptioin：入库单上传
        /// </summary>
        /// <returns></returns>
        public Stream IctTransferInUpload(IctTransferInRequest req)
        {
            #region 日志记录
            // Each phase takes three writes: a separator line, the content and a closing
            // separator. Every request and response then shows in the Pda log as a framed block
            // under this method's category.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "-----------------------------------------------------------");
            // Newtonsoft.Json serializes the whole request object, so every serializable public
            // property reaches the log. A null req is written as the text null and does not throw.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "IctTransferInUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "-----------------------------------------------------------");
            #endregion 日志记录

            // This class adds no behaviour of its own here. The result comes straight from the
            // base implementation, and any exception it throws propagates and skips the response
            // logging below.
            Stream response = base.IctTransferInUpload(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "-----------------------------------------------------------");
            // ReadToEnd reads from the stream's current position to its end, so the logged text is
            // the full body only if the base method returns the stream positioned at its start.
            // The StreamReader is not disposed, because disposing it would also close response,
            // which the caller still needs. A null response would make the StreamReader
            // constructor throw.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "IctTransferInUpload  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctTransferInUpload:", "-----------------------------------------------------------");
            // The ReadToEnd above left the position at the end, so without this rewind the caller
            // would read an empty body. Seek needs a seekable stream such as a MemoryStream; a
            // non-seekable stream throws NotSupportedException.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            // The caller gets the same Stream instance the base method produced, now positioned at
            // 0.
            return response;  //返回操作后的结果
        }

        /// <summary>
        /// CreateDate: 2016-11-06
        /// Descriptioin：申请单上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream CotTransferRequestAddUpload(CotTransferRequestAddRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "-----------------------------------------------------------");
            // This uses the same framed request and response logging as IctTransferInUpload, with
            // the whole CotTransferRequestAddRequest serialized into the entry.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "CotTransferRequestAddUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "-----------------------------------------------------------");
            #endregion 日志记录

            // The stream from base.CotTransferRequestAddUpload is the only result; the logging
            // below only reads it and moves its position.
            Stream response = base.CotTransferRequestAddUpload(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "CotTransferRequestAddUpload  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CotTransferRequestAddUpload:", "-----------------------------------------------------------");
            // The position must return to 0 here because the response was read to its end just
            // above.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }

        /// <summary>
        /// CreateDate: 2016-09-16
        /// Descriptioin：商户原小票详单下载
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSmtSalesTicketOriDetailList(SmtSalesTicketOriDetailRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "-----------------------------------------------------------");
            // The request is logged before the base call, so a failing base call leaves a request
            // block in the log with no matching response block.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "GetSmtSalesTicketOriDetailList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "-----------------------------------------------------------");
            #endregion 日志记录

            // The base call runs between the two logging phases, so its own log output, if any,
            // appears between the request and response blocks.
            Stream response = base.GetSmtSalesTicketOriDetailList(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "-----------------------------------------------------------");
            // The whole response body is built into one string in memory and written as a single
            // log entry, however long the returned list is.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "GetSmtSalesTicketOriDetailList  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriDetailList:", "-----------------------------------------------------------");
            // This rewinds after the full read so the detail list reaches the caller from its
            // first byte.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }

        /// <summary>
        /// CreateDate: 2016-09-16
        /// Descriptioin：商户原小票主单下载
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetSmtSalesTicketOriMasterList(SmtSalesTicketOriMasterRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "-----------------------------------------------------------");
            // This has its own category string, distinct from GetSmtSalesTicketOriDetailList, so
            // master and detail calls can be told apart when the log is filtered.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "GetSmtSalesTicketOriMasterList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "-----------------------------------------------------------");
            #endregion 日志记录

            // The response stream passes through unchanged apart from its position.
            Stream response = base.GetSmtSalesTicketOriMasterList(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "-----------------------------------------------------------");
            // The reader decodes the body with StreamReader's default encoding, which is UTF-8
            // unless a byte order mark says otherwise. This affects only the logged text, not the
            // bytes returned to the caller.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "GetSmtSalesTicketOriMasterList  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSmtSalesTicketOriMasterList:", "-----------------------------------------------------------");
            // This rewind is required for the same reason as in the other methods: the read above
            // consumed the stream.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }

        /// <summary>
        /// CreateDate: 2016-09-26
        /// Descriptioin：取消商户零售销售小票上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream CanceltSalesTicketUpload(CanceltSalesTicketRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "-----------------------------------------------------------");
            // The category and message use the name CanceltSalesTicketUpload as it stands, so log
            // searches must use that exact spelling.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "CanceltSalesTicketUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "-----------------------------------------------------------");
            #endregion 日志记录

            // Any result or exception of the base upload reaches the caller unchanged.
            Stream response = base.CanceltSalesTicketUpload(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "-----------------------------------------------------------");
            // The response is logged before the rewind. If the read fails, no Seek happens and the
            // exception propagates.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "CanceltSalesTicketUpload  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CanceltSalesTicketUpload:", "-----------------------------------------------------------");
            // This puts the position back at 0 so the caller sees the whole upload result.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }

        /// <summary>
        /// CreateDate: 2016-11-03
        /// Descriptioin：获取服务器时间
        /// </summary>
        /// <returns></returns>
        public Stream GetSqlServerTime()
        {
            // The start time is taken before the base call, so the span below covers the time
            // spent inside base.GetSqlServerTime.
            DateTime reqTime = DateTime.Now;
            // There is no request object. The request part of the log is a fixed text with the
            // start time, held until the single entry below is written.
            string reqLog = "GetSqlServerTime reqTime:" + reqTime.ToString() + ",req: is empty";

            // This is the only method here whose base call takes no argument.
            Stream response = base.GetSqlServerTime();  //调用基类的操作
            // Subtracting the later time from the earlier one gives a negative span, and
            // Duration() returns its absolute value. Example: a start at 10:00:00.000 and an end
            // at 10:00:00.250 give -0.25 s, Duration gives 0.25 s, and TotalSeconds logs 0.25.
            TimeSpan timeSpan = reqTime.Subtract(DateTime.Now).Duration();//计算时间差

            #region 日志记录
            // Only one entry is written for this method. It combines the start time, a second
            // DateTime.Now reading taken just after the one used for the span, and the elapsed
            // seconds. The response body is not read, so the stream position is untouched and no
            // rewind is needed.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetSqlServerTime:", reqLog + "  \r\n "
                + "GetSqlServerTime responseTime:" + DateTime.Now.ToString() + "TotalSeconds: " + timeSpan.TotalSeconds.ToString() + ",\r\n "
                + "response:");
            #endregion 日志记录

            // The stream is returned exactly as the base method left it.
            return response;  //返回操作后的结果
        }

        /// <summary>
        /// Logs a BitFhMasterRequest and the response of base.GetBitFhMasterList in the same framed
        /// blocks as the other PDA methods, then returns the rewound response.
        /// </summary>
        public Stream GetBitFhMasterList(BitFhMasterRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "GetBitFhMasterList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "-----------------------------------------------------------");
            #endregion 日志记录

            // This result is the only value the method returns; everything else in the method only
            // writes to the log.
            Stream response = base.GetBitFhMasterList(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "GetBitFhMasterList  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhMasterList:", "-----------------------------------------------------------");
            // The response was read to its end just above, so it must be rewound before it is
            // handed on.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }

        /// <summary>
        /// Works like GetBitFhMasterList but for BitFhDetailRequest. It has its own category
        /// string, so detail calls are logged separately from master calls.
        /// </summary>
        public Stream GetBitFhDetailList(BitFhDetailRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "GetBitFhDetailList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "-----------------------------------------------------------");
            #endregion 日志记录

            // The base call decides the content; this method only observes it.
            Stream response = base.GetBitFhDetailList(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "GetBitFhDetailList  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetBitFhDetailList:", "-----------------------------------------------------------");
            // This resets the position after the logging read so the caller receives the full
            // detail data.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }

        /// <summary>
        /// CreateDate:2016-12-01 10:38
        /// Function：收货单上传
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream IctDeliveryReceivingUpload(IctDeliveryReceivingRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "-----------------------------------------------------------");
            // The whole IctDeliveryReceivingRequest, including any detail lines it carries, is
            // serialized into one log entry.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "IctDeliveryReceivingUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "-----------------------------------------------------------");
            #endregion 日志记录

            // The upload itself happens entirely in the base method.
            Stream response = base.IctDeliveryReceivingUpload(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "IctDeliveryReceivingUpload  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:IctDeliveryReceivingUpload:", "-----------------------------------------------------------");
            // This rewind is needed because the response body was read to its end above.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }

        /// <summary>
        /// CreateDate: 2016-11-06
        /// Descriptioin：获取机器码
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetMachineCode(DeviceInfoRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "-----------------------------------------------------------");
            // The DeviceInfoRequest is logged in full like the other requests; only GetAccessToken
            // masks its request.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "GetMachineCode  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "-----------------------------------------------------------");
            #endregion 日志记录

            // The returned stream is whatever base.GetMachineCode produces, passed on after
            // logging.
            Stream response = base.GetMachineCode(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "GetMachineCode  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMachineCode:", "-----------------------------------------------------------");
            // This puts the position back at 0 so the caller reads the machine code response from
            // the start.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }

        /// <summary>
        /// CreateDate: 2016-11-06
        /// Descriptioin：调拨申请单主表下载
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCotTransferMasterList(CotTransferRequestMasterRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "-----------------------------------------------------------");
            // This has its own category string, separate from GetCotTransferDetailList, so master
            // and detail downloads stay distinguishable in the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "GetCotTransferMasterList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "-----------------------------------------------------------");
            #endregion 日志记录

            // The download itself happens entirely in the base method.
            Stream response = base.GetCotTransferMasterList(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "GetCotTransferMasterList  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferMasterList:", "-----------------------------------------------------------");
            // This rewinds the stream after the response has been copied into the log.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }

        /// <summary>
        /// CreateDate: 2016-11-06
        /// Descriptioin：调拨申请单详单下载
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetCotTransferDetailList(CotTransferRequestDetailRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "-----------------------------------------------------------");
            // This logs the CotTransferRequestDetailRequest in full before the download runs.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "GetCotTransferDetailList  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "-----------------------------------------------------------");
            #endregion 日志记录

            // The base result passes through unchanged apart from its position.
            Stream response = base.GetCotTransferDetailList(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "GetCotTransferDetailList  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetCotTransferDetailList:", "-----------------------------------------------------------");
            // The detail list must be rewound here because the logging read moved the position to
            // the end.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }
        /// <summary>
        /// Uploads an SmtSalesWholeSalesOrderTicketRequest through the base method, with the same
        /// request and response logging and rewind as the other PDA methods.
        /// </summary>
        public Stream SmtSalesTicketWholesaleUpload(SmtSalesWholeSalesOrderTicketRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "-----------------------------------------------------------");
            // The whole request object, with everything it carries, goes into this single entry.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "SmtSalesTicketWholesaleUpload  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "-----------------------------------------------------------");
            #endregion 日志记录

            // Exceptions from the base upload propagate and skip the response block.
            Stream response = base.SmtSalesTicketWholesaleUpload(req);  //调用基类的操作

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "SmtSalesTicketWholesaleUpload  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SmtSalesTicketWholesaleUpload:", "-----------------------------------------------------------");
            // The response was read to its end just above, so it is returned to position 0 for the
            // caller.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            return response;  //返回操作后的结果
        }
        #endregion PDA

        #region 应用

        /// <summary>
        /// Descriptioin：获取AccessToken
        /// </summary>
        /// <returns>json格式结果集</returns>
        public Stream GetAccessToken(ApiAccessTokenRequest req)
        {
            #region 日志记录
            // Unlike the other methods, neither the request nor the response content is written
            // here. Both entries carry the fixed text [hidden], so the log records only that the
            // call happened and in what order.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "GetAccessToken  local ,req:local ," + "[hidden]");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "-----------------------------------------------------------");
            #endregion 日志记录

            // Nothing reads the stream between this call and the rewind below, so this method
            // never consumes the response body.
            Stream response = base.GetAccessToken(req);

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "-----------------------------------------------------------");
            // A fixed placeholder is written in place of the body, so no StreamReader is created
            // for this response.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "GetAccessToken  local ,response:" + "[hidden]");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessToken:", "-----------------------------------------------------------");
            // Seek still runs and moves the position to 0 wherever the base method left it. It
            // still needs a seekable stream.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            // The response is returned after the rewind above.
            return response;
        }

        /// <summary>
        /// Descriptioin：解绑
        /// </summary>
        /// <returns>json格式结果集</returns>
        public Stream Unbind(UnbindRequest req)
        {
            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "-----------------------------------------------------------");
            // The UnbindRequest is serialized in full, unlike the GetAccessToken request in the
            // same region.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "Unbind  local ,req:local ," + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "-----------------------------------------------------------");
            #endregion 日志记录

            // The unbind operation itself happens entirely in the base method.
            Stream response = base.Unbind(req);

            #region 日志记录
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "-----------------------------------------------------------");
            // The response body is logged as text here, where GetAccessToken writes a placeholder.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "Unbind  local ,response:" + (new StreamReader(response)).ReadToEnd());
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Unbind:", "-----------------------------------------------------------");
            // This rewinds after the full read so the caller gets the complete response.
            response.Seek(0, SeekOrigin.Begin);
            #endregion 日志记录

            // The caller gets the same stream instance the base call returned.
            return response;
        }


        #endregion 应用
    }
}
