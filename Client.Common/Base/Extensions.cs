/*
 * Deep-copy extensions that round-trip an object through Json.NET. Members Json.NET skips, such as
 * [JsonIgnore] ones, come back at their defaults, and a null input returns null.
 */
using Newtonsoft.Json;

namespace Client.Common.Base
{
    public static class Extensions
    {
        /// <summary>
        /// 深拷贝（经JSON序列化），与原对象互不影响
        /// </summary>
        public static T Clone<T>(this T obj)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }

        public static T DeepCopy<T>(this T obj)
        {
            return Clone(obj);
        }
    }
}
