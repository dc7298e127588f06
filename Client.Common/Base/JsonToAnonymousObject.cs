using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Client.Common.Base
{
    /// <summary>
    /// 将JSON（JObject/JArray）转为字典：对象为Dictionary&lt;string, object&gt;，数组为List，
    /// 对象数组为List&lt;Dictionary&lt;string, object&gt;&gt;；顶层为数组时放在键"content"下
    /// </summary>
    public static class JsonToAnonymousObject
    {
        /// <summary>
        /// ToAnonymousDic is the entry point, and ToDic and ToValue call each other recursively,
        /// one level per nested object or array. The result contains only dictionaries, lists and
        /// plain values.
        /// </summary>
        public static Dictionary<string, object> ToAnonymousDic(object json)
        {
            // The argument must be a JToken; anything else throws InvalidCastException.
            var token = (JToken)json;
            return token is JObject obj ? ToDic(obj) : new Dictionary<string, object> { ["content"] = ToValue(token) };
        }

        private static Dictionary<string, object> ToDic(JObject obj)
        {
            return obj.Properties().ToDictionary(p => p.Name, p => ToValue(p.Value));
        }

        private static object ToValue(JToken token)
        {
            switch (token)
            {
                case JObject obj:
                    return ToDic(obj);
                case JArray array:
                    var items = array.Select(ToValue).ToList();
                    // All is true on an empty array, so [] becomes an empty
                    // List<Dictionary<string, object>>; [{"a":1},2] stays a List<object> because 2
                    // is not a dictionary.
                    if (items.All(t => t is Dictionary<string, object>))
                    {
                        return items.Cast<Dictionary<string, object>>().ToList();
                    }
                    return items;
                default:
                    // Leaves become the JValue's CLR value, e.g. a JSON integer as long and JSON
                    // null as null.
                    return ((JValue)token).Value;
            }
        }
    }
}
