/*
 * Thin wrappers over Json.NET's JsonConvert with default settings, for writing objects to JSON and
 * reading them back.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Client.Common.Base
{
    public static class JsonHelper
    {
        public static string SerializeObject(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// T为object时得到JObject，可按名称索引
        /// </summary>
        public static T DeserializeJsonToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T> DeserializeJsonToList<T>(string json)
        {
            // The JSON must be an array at the top level; a JSON object there makes Json.NET
            // throw.
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        /// <summary>
        /// 按匿名类型定义反序列化；定义以object传入时得到JObject，可按名称索引
        /// </summary>
        public static T DeserializeAnonymousType<T>(string json, T anonymousTypeObject)
        {
            // Only the type of anonymousTypeObject is used; its values are not merged into the
            // result.
            return JsonConvert.DeserializeAnonymousType(json, anonymousTypeObject);
        }
    }
}
