/*
 * Carries a single required TimeoutNotification flag as a JSON body, converted to and from text
 * through the JsonBase Serialize and Deserialize helpers.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonOperation_ChangeTimeoutNotification : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Emitted at its default, so a false value still appears in the JSON instead of being left
        /// out.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Boolean TimeoutNotification { get; set; }

        public static JsonOperation_ChangeTimeoutNotification GetObject(String inJsonString)
        {
            return Deserialize<JsonOperation_ChangeTimeoutNotification>(inJsonString);
        }
        public static String GetJsonString(JsonOperation_ChangeTimeoutNotification inJsonChangeScheduleTime)
        {
            return Serialize<JsonOperation_ChangeTimeoutNotification>(inJsonChangeScheduleTime);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
