/*
 * Holds the status fields shared by every REST result (Success, StatusNo, Message, RecordCount and
 * ExtInfo) and sets them through chainable methods that change this instance and return it.
 * Success methods set Success with the success code, Exception methods set failure with the
 * ThrowException code, and Common methods set Success to true along with one other field.
 * ReturnModel<T> extends this class with a typed Data and hides these methods with versions that
 * also fill Data. Here T appears only in parameter types.
 */
using System;
using JalvaRen.Middleware.REST.Util.Enum;
using System.Runtime.Serialization;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;


namespace JalvaRen.Middleware.REST.Util
{
    /// <summary>
    /// DataContract makes serialization opt-in, so a new property appears in DataContractSerializer
    /// and Json.NET output only if it has [DataMember].
    /// </summary>
    [Serializable, DataContract]
    public class ReturnModelNoData<T>
    {

        [DataMember]
        public bool Success { get; set; } = true;


        [DataMember]
        public string Message { get; set; }


        [DataMember]
        public string StatusNo { get; set; } = ((int)ReturnEnum.Success).ToString();


        /// <summary>
        /// RecordCount starts at 0 and ExtInfo at null until a caller sets them.
        /// </summary>
        [DataMember]
        public int RecordCount { get; set; }


        [DataMember]
        public object ExtInfo { get; set; }

        public ReturnModelNoData()
        {
            // Repeats the property initializers and sets Message to "", so a new instance is a
            // success with an empty message.
            this.Success = true;
            this.Message = "";
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
        }

        public ReturnModelNoData<T> SuccessResult1()
        {
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            return this;
        }

        public ReturnModelNoData<T> SuccessResult2(T data)
        {
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            this.Message = "成功";
            return this;
        }

        public ReturnModelNoData<T> SuccessResult3(string msg)
        {
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            this.Message = msg;
            return this;
        }

        public ReturnModelNoData<T> SuccessResult4(string className, string methodName)
        {
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            return this;
        }

        public ReturnModelNoData<T> SuccessResult5(object extinfo)
        {
            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            this.ExtInfo = extinfo;
            return this;
        }

        public ReturnModelNoData<T> SuccessResult6(int recordcount)
        {

            this.Success = true;
            this.StatusNo = ((int)ReturnEnum.Success).ToString();
            this.RecordCount = recordcount;
            return this;
        }

        public ReturnModelNoData<T> ExceptionResult1()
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
        public ReturnModelNoData<T> ExceptionResult4(string sql)
        {
            // Adds the SQL prefix and logs only when both sql and Message are non-blank, so it
            // belongs after ExceptionResult2. A blank sql leaves Message unchanged.
            if(string.IsNullOrWhiteSpace(sql)!=true&& string.IsNullOrWhiteSpace(this.Message) != true)
            {
                this.Message = "error sql:" + sql + "，message:" + this.Message;
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA ExceptionResult4 Sql:" + this.Message + ". ", "result: " + this.Message);
            }
            return this;
        }
        public ReturnModelNoData<T> ExceptionResult5(T obj)
        {          
            return this;
        }

        /// <summary>
        /// 原来的异常
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        /// <returns></returns>
        public ReturnModelNoData<T> ExceptionResult2(Exception ex, string className, string methodName)
        {
            // The ErrorMessage instance is created and discarded at once. A null ex throws,
            // because GetInnerException reads ex.InnerException.
            new ErrorMessage(ex, className + "," + methodName);
            this.Success = false;
            this.StatusNo = ((int)ReturnEnum.ThrowException).ToString();
            // Keeps only the innermost exception message. Unlike ReturnModel.ExceptionResult2, no
            // EXECUTE trimming is done here.
            this.Message = GetInnerException(ex);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:" + className + "." + methodName, "result: " + className + "." + methodName + ": ,Message:" + ex.Message + ",StackTrace:" + ex.StackTrace + ":ex?.InnerException?.Message:" + ex?.InnerException?.Message + ",ex.Source:" + ex.Source);
            return this;
        }


        /// <summary>
        /// 异常
        /// </summary>
        /// <param name="extinfo"></param>
        /// <returns></returns>
        public ReturnModelNoData<T> ExceptionResult3(object extinfo)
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
        public ReturnModelNoData<T> CommonResult1(ReturnEnum statusno)
        {
            // Success becomes true even for failure codes such as AuthFail, so StatusNo must be
            // read to tell outcomes apart.
            this.Success = true;
            this.StatusNo = ((int)statusno).ToString();
            return this;
        }

        public ReturnModelNoData<T> CommonResult2(T data)
        {
            this.Success = true;
            return this;
        }

        public ReturnModelNoData<T> CommonResult3(string msg)
        {
            // The Common methods leave StatusNo as an earlier call set it.
            this.Success = true;
            this.Message = msg;
            return this;
        }

        public ReturnModelNoData<T> CommonResult4(string className, string methodName)
        {
            this.Success = true;
            return this;
        }

        public ReturnModelNoData<T> CommonResult5(object extinfo)
        {
            this.Success = true;
            this.ExtInfo = extinfo;
            return this;
        }

        public ReturnModelNoData<T> CommonResult6(int recordcount)
        {
            this.Success = true;
            this.RecordCount = recordcount;
            return this;
        }

        public string GetInnerException(Exception ex)
        {
            if (ex.InnerException != null)
            {
                return GetInnerException(ex.InnerException);
            }
            return ex.Message;
        }
    }
}
