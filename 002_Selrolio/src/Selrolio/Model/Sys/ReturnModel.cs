/*
 * A result envelope and two helpers that fill one in place and return the same instance.
 */
namespace Selrolio.Model.Sys
{
    public class ReturnModel<T>
    {
        public bool Success { get; set; }
        public string StatusNo { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
        public object ExtInfo { get; set; }
        public int RecordCount { get; set; }
    }

    public static class CommonDealReturnModel
    {
        public static ReturnModel<T> Success<T>(ReturnModel<T> model, T data, object extInfo = null, int recordCount = 0, string msg = "成功")
        {
            // Success sets StatusNo "0" and overwrites every field, with RecordCount 0 and a
            // default message.
            model.Success = true;
            model.StatusNo = "0";
            model.Message = msg;
            model.Data = data;
            model.ExtInfo = extInfo;
            model.RecordCount = recordCount;
            return model;
        }

        public static ReturnModel<T> Fail<T>(ReturnModel<T> model, string code, string msg, object data)
        {
            model.Success = false;
            model.StatusNo = code;
            model.Message = msg;
            // Data is set only when data is a T; otherwise, null included, the old Data is kept,
            // and ExtInfo and RecordCount are left unchanged.
            if (data is T t)
            {
                model.Data = t;
            }
            return model;
        }
    }
}
