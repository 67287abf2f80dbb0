/*
 * Reports library usage as a JSON data contract: module and version counts, the current size and
 * the maximum allowed size, all written even when zero. GetObject and GetJsonString convert it
 * through the JsonBase helpers.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonLibrary : lorrevia.com.Bridge.Json.JsonBase
    {
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int ModuleCount { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int ModuleVersionCount { get; set; }
        /// <summary>
        /// Both sizes are Int64 so that byte totals past the int range still fit.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 LibrarySize { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Int64 MaximumLibrarySize { get; set; }

        public static JsonLibrary GetObject(String inJsonString)
        {
            return Deserialize<JsonLibrary>(inJsonString);
        }
        public static String GetJsonString(JsonLibrary inJsonLibrary)
        {
            return Serialize<JsonLibrary>(inJsonLibrary);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
