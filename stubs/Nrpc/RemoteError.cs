// Stand-in for the maker's Nrpc library: carries a server exception, with its own properties, to the client.
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace Nrpc
{
    internal static class RemoteError
    {
        public static string TypeName(Exception e) => $"{e.GetType().FullName}, {e.GetType().Assembly.GetName().Name}";

        public static JToken ToJson(Exception e)
        {
            var json = new JObject { ["Message"] = e.Message };
            foreach (var property in OwnProperties(e.GetType()))
            {
                var value = property.GetValue(e);
                json[property.Name] = value == null ? JValue.CreateNull() : JToken.FromObject(value, Connection.Json);
            }
            return json;
        }

        public static Exception ToException(string typeName, JToken json)
        {
            var message = (string)json?["Message"];
            var type = Type.GetType(typeName, false);
            if (type == null || !typeof(Exception).IsAssignableFrom(type)) return new Exception(message);
            var exception = type.GetConstructor(new[] { typeof(string) }) != null
                ? (Exception)Activator.CreateInstance(type, message)
                : (Exception)Activator.CreateInstance(type);
            foreach (var property in OwnProperties(type))
            {
                var value = json?[property.Name];
                if (value != null && value.Type != JTokenType.Null) property.SetValue(exception, value.ToObject(property.PropertyType, Connection.Json));
            }
            return exception;
        }

        private static PropertyInfo[] OwnProperties(Type type) => type.GetProperties()
            .Where(p => p.DeclaringType != typeof(Exception) && p.DeclaringType.IsSubclassOf(typeof(Exception)) && p.CanRead && p.CanWrite)
            .ToArray();
    }
}
