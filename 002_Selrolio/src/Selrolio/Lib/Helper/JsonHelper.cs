using Newtonsoft.Json;

namespace Selrolio.Lib.Helper
{
    public static class JsonHelper
    {
        public static string ToJsonStr(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static string ToJsonStr(object obj, bool indented)
        {
            return JsonConvert.SerializeObject(obj, indented ? Formatting.Indented : Formatting.None);
        }

        public static T ToJsonT<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
