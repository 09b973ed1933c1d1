/*
 * Adds a typed Data payload to the status fields of ReturnModelNoData<T>, giving the envelope that
 * REST calls return. Each method changes this instance and returns it, so calls chain and later
 * ones overwrite earlier ones. Success methods set the success code, Exception methods set the
 * ThrowException code and log, and Common methods set Success to true along with one other field.
 * AbstractResult.ResultException runs the exception chain in the order 1, 2, 3, 4.
 */
using System;
using System.Linq;
using JalvaRen.Middleware.REST.Util.Enum;
using System.Runtime.Serialization;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;

namespace JalvaRen.Middleware.REST.Util
{
    [Serializable, DataContract]
    public class ReturnModel<T> : ReturnModelNoData<T>
    {

        [DataMember]
        public T Data { get; set; }

        public ReturnModel()
        {
            // The base constructor has already set Success, Message and StatusNo to these same
            // values. This constructor adds Data, which is null for reference types.
            this.Success = true;
            this.Message = "";
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            this.Data = default(T);
        }

        /// <summary>
        /// 公共的成功提示
        /// </summary>
        /// <returns></returns>
        public ReturnModel<T> SuccessResult1()
        {
            // These methods hide the base-class methods of the same name rather than override
            // them, so which one runs depends on the static type. A ReturnModel<T> held in a
            // ReturnModelNoData<T> variable gets the base versions, which never touch Data.
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            return this;
        }

        /// <summary>
        /// 公共的成功提示
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public ReturnModel<T> SuccessResult2(T data)
        {
            // Also replaces Message with the fixed success text and Data with data, even when data
            // is null.
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            this.Message = "成功";
            this.Data = data;
            return this;
        }

        /// <summary>
        /// 公共的成功提示
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public ReturnModel<T> SuccessResult3(string msg)
        {
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            this.Message = msg;
            return this;
        }

        /// <summary>
        /// 公共的成功提示
        /// </summary>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        public ReturnModel<T> SuccessResult4(string className, string methodName)
        {
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            return this;
        }

        /// <summary>
        /// 公共的成功提示
        /// </summary>
        /// <param name="extinfo"></param>
        /// <returns></returns>
        public ReturnModel<T> SuccessResult5(object extinfo)
        {
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            this.ExtInfo = extinfo;
            return this;
        }

        /// <summary>
        /// 公共的成功提示
        /// </summary>
        /// <param name="recordcount"></param>
        /// <returns></returns>
        public ReturnModel<T> SuccessResult6(int recordcount = 1)
        {

            // Omitting recordcount stores 1, unlike the base-class version, which needs the
            // argument.
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            this.RecordCount = recordcount;
            return this;
        }

        /// <summary>
        /// 异常
        /// </summary>
        /// <returns></returns>
        public ReturnModel<T> ExceptionResult1()
        {
            this.Success = false;
            this.StatusNo = ((int)ReturnEnum.ThrowException).ToString();
            return this;
        }

        /// <summary>
        /// sql记录要写进日志
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public ReturnModel<T> ExceptionResult4(string sql)
        {
            // Both sql and Message must be non-blank, so call this after ExceptionResult2 has set
            // Message. With sql "select 1" and Message "timeout" the result is "error sql:select
            // 1，message:timeout", which is also written to the Pda log. Otherwise nothing changes.
            if (string.IsNullOrWhiteSpace(sql) != true && string.IsNullOrWhiteSpace(this.Message) != true)
            {
                this.Message = "error sql:" + sql + "，message:" + this.Message;
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA ExceptionResult4 Sql:" + this.Message + ". ", "result: " + this.Message);
            }
            return this;
        }
        public ReturnModel<T> ExceptionResult5(T obj)
        {            
            this.Data = obj;
            return this;
        }
        /// <summary>
        /// 原来的异常
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        public ReturnModel<T> ExceptionResult2(Exception ex, string className, string methodName)
        {
            // The ErrorMessage object is only constructed, and no reference to it is kept. ex must
            // not be null, since GetInnerException reads ex.InnerException.
            new ErrorMessage(ex, className + "," + methodName);
            this.Success = false;
            this.StatusNo = ((int)ReturnEnum.ThrowException).ToString();
            this.Message = GetInnerException(ex);
            // The fixed rollback notice is removed and the text is split on "EXECUTE", dropping
            // empty pieces. With two or more pieces the first becomes Message, so "timeout EXECUTE
            // p" gives "timeout ". With one piece, Message keeps its original text, notice
            // included.
            var arr = this.Message.Replace("无法回滚 t。找不到该名称的事务或保存点。", "").Replace("无法回滚 t。找不到该名称的事务或保存点。", "").Split(new string[] { "EXECUTE" }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Count() > 1)
            {
                this.Message = arr[0];
            }
            // The log line carries the outer exception's message, stack trace and source plus the
            // direct inner message, while Message holds only the innermost one.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:" + className + "." + methodName, "result: " + className + "." + methodName + ": ,Message:" + ex.Message + ",StackTrace:" + ex.StackTrace + ":ex?.InnerException?.Message:" + ex?.InnerException?.Message + ",ex.Source:" + ex.Source);
            return this;
        }


        /// <summary>
        /// 异常
        /// </summary>
        /// <param name="extinfo"></param>
        /// <returns></returns>
        public ReturnModel<T> ExceptionResult3(object extinfo)
        {
            this.Success = false;
            this.StatusNo = ((int)ReturnEnum.ThrowException).ToString();
            this.ExtInfo = extinfo;
            return this;
        }

        /// <summary>
        /// 公共
        /// </summary>
        /// <param name="statusno"></param>
        /// <returns></returns>
        public ReturnModel<T> CommonResult1(ReturnEnum statusno)
        {
            // Success is set true whatever code is passed, so a failure code such as AuthFail
            // still reports Success. StatusNo is what tells outcomes apart.
            this.Success = true;
            this.StatusNo = ((int)statusno).ToString();
            return this;
        }

        public ReturnModel<T> CommonResult2(T data)
        {
            this.Success = true;
            this.Data = data;
            return this;
        }

        public ReturnModel<T> CommonResult3(string msg)
        {
            this.Success = true;
            this.Message = msg;
            return this;
        }

        public ReturnModel<T> CommonResult4(string className, string methodName)
        {
            this.Success = true;
            return this;
        }

        public ReturnModel<T> CommonResult5(object extinfo)
        {
            this.Success = true;
            this.ExtInfo = extinfo;
            return this;
        }

        public ReturnModel<T> CommonResult6(int recordcount = 1)
        {
            this.Success = true;
            this.RecordCount = recordcount;
            return this;
        }

        public string GetInnerException(Exception ex)
        {
            // Recurses to the innermost exception, so an Exception("outer") wrapping
            // Exception("inner") yields "inner".
            if (ex.InnerException != null)
            {
                return GetInnerException(ex.InnerException);
            }
            return ex.Message;
        }
    }
}
