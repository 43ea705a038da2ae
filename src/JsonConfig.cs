/*
 * Reads one named group of settings from a JSON file whose top level maps group names to key-value
 * objects.
 */
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;

namespace Sense.Algorithm.Chip
{
    /// <summary>按名称(如 "type1")分组的 JSON 配置文件：{ "type1": { "键": 值, ... }, ... }</summary>
    public class JsonConfig
    {
        /// <summary>一组配置项</summary>
        public class TypeConfig : Dictionary<string, object> { }

        private readonly string path;
        public JsonConfig(string path) { this.path = path; }

        /// <summary>读出名为 key 的一组；文件或该组不存在时为 null</summary>
        public TypeConfig GetConfiguration(string key)
        {
            if (!File.Exists(path)) return null;
            // The file is read and parsed again on every call; a missing file or group gives null.
            var all = new JavaScriptSerializer().Deserialize<Dictionary<string, TypeConfig>>(File.ReadAllText(path));
            return all != null && all.TryGetValue(key, out var c) ? c : null;
        }
    }
}
