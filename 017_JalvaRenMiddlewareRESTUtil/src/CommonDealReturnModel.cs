/*
 * Extension methods that fill a ReturnModel as a success or a failure in one call. A missing
 * payload is replaced by an empty value so these methods never leave Data null: new T() for types
 * with a parameterless constructor, a new object for ReturnModel<object>, and an empty string for
 * ReturnModel<string>.
 */
using JalvaRen.Middleware.REST.Util.Enum;
namespace JalvaRen.Middleware.REST.Util
{
    // 这里为自定义扩展的方法
    // 下面使用object来代表泛型
    public static class CommonDealReturnModel
    {
        #region ReturnModelNoData_Success/ReturnModelNoData_Fail
        public static ReturnModel<T> Success<T>(this ReturnModel<T> Model, T data, object extInfo = null, int recordCount = 0, string msg = "成功") where T : new()
        {
            // StatusNo holds the enum's number as text, so success gives "-100". Unlike the object
            // and string overloads, data has no default here, and null data becomes new T().
            Model.Success = true;
            Model.StatusNo = ((int)ReturnEnum.Success).ToString();
            Model.Message = msg;
            if (data == null)
            {
                Model.Data = new T();
            }
            else
            {
                Model.Data = data;
            }
            Model.ExtInfo = extInfo;
            Model.RecordCount = recordCount;
            return Model;
        }

        public static ReturnModel<T> Fail<T>(this ReturnModel<T> Model, string code, string msg, T data) where T : new()
        {
            // Sets only Success, StatusNo, Message and Data. ExtInfo and RecordCount keep whatever
            // the model already held.
            Model.Success = false;
            Model.StatusNo = code;
            Model.Message = msg;
            if (data == null)
            {
                Model.Data = new T();
            }
            else
            {
                Model.Data = data;
            }
            return Model;
        }

        /// <summary>
        /// Fail without data: Data becomes new T(), as in the overload above with null data.
        /// </summary>
        public static ReturnModel<T> Fail<T>(this ReturnModel<T> Model, string code, string msg) where T : new()
        {
            return Fail(Model, code, msg, default(T));
        }
        #endregion

        #region ReturnModel_Success
        public static ReturnModel<object> Success(this ReturnModel<object> Model, object data = null, object extInfo = null, int recordCount = 0, string msg = "成功")
        {
            // This non-generic overload is for ReturnModel<object>. With identical parameter types
            // the compiler picks it over the generic Success<T>, and here data may be omitted. A
            // null payload becomes new object(), which Json.NET writes as {}.
            Model.Success = true;
            Model.StatusNo = ((int)ReturnEnum.Success).ToString();
            Model.Message = msg;
            if (data == null)
            {
                Model.Data = new object();
            }
            else
            {
                Model.Data = data;
            }
            Model.ExtInfo = extInfo;
            Model.RecordCount = recordCount;
            return Model;
        }

        public static ReturnModel<object> Fail(this ReturnModel<object> Model, string code, string msg, object data = null)
        {
            Model.Success = false;
            Model.StatusNo = code;
            Model.Message = msg;
            if (data == null)
            {
                Model.Data = new object();
            }
            else
            {
                Model.Data = data;
            }
            return Model;
        }
        #endregion

        #region ReturnModel_String_Success
        public static ReturnModel<string> Success(this ReturnModel<string> Model, string data = null, object extInfo = null, int recordCount = 0, string msg = "成功")
        {

            // string has no parameterless constructor, so it fails the new() constraint of the
            // generic methods. These overloads cover ReturnModel<string> and use "" for null.
            Model.Success = true;
            Model.StatusNo = ((int)ReturnEnum.Success).ToString();
            Model.Message = msg;
            if (data == null)
            {
                Model.Data = "";
            }
            else
            {
                Model.Data = data;
            }
            Model.ExtInfo = extInfo;
            Model.RecordCount = recordCount;
            return Model;
        }

        public static ReturnModel<string> Fail(this ReturnModel<string> Model, string code, string msg, string data = null)
        {

            // As with the other Fail overloads, ExtInfo and RecordCount are left as they were.
            Model.Success = false;
            Model.StatusNo = code;
            Model.Message = msg;
            if (data == null)
            {
                Model.Data = "";
            }
            else
            {
                Model.Data = data;
            }
            return Model;
        }
        #endregion
    }
}
