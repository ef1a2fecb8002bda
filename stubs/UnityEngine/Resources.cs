// Stand-in for the Unity engine's Resources and JsonUtility. Resources.Load reads
// Resources/<path>.json beside the program: a TextAsset gets the text, a ScriptableObject a new
// instance of the class that the file's "class" names, filled from the file. JsonUtility reads and
// writes public fields only, as Unity does, through System.Text.Json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json"));
            if (typeof(T) == typeof(TextAsset))
                return new TextAsset(text) as T;

            string class_name;
            using (JsonDocument doc = JsonDocument.Parse(text))
                class_name = doc.RootElement.GetProperty("class").GetString();
            Type type = typeof(Resources).Assembly.GetType(class_name, true);
            T asset = (T)Activator.CreateInstance(type);
            JsonUtility.FromJsonOverwrite(text, asset);
            return asset;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

        static FieldInfo[] fields(object obj)
        {
            return obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        }

        public static string ToJson(object obj)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (FieldInfo field in fields(obj))
                values[field.Name] = field.GetValue(obj);
            return JsonSerializer.Serialize(values, _options);
        }

        /// <summary>
        /// Every value is read before any field is set, so text that cannot be read changes nothing.
        /// </summary>
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            List<KeyValuePair<FieldInfo, object>> read = new List<KeyValuePair<FieldInfo, object>>();
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                foreach (FieldInfo field in fields(objectToOverwrite))
                {
                    JsonElement value;
                    if (doc.RootElement.TryGetProperty(field.Name, out value))
                        read.Add(new KeyValuePair<FieldInfo, object>(field, value.Deserialize(field.FieldType, _options)));
                }
            }
            foreach (KeyValuePair<FieldInfo, object> pair in read)
                pair.Key.SetValue(objectToOverwrite, pair.Value);
        }
    }
}
