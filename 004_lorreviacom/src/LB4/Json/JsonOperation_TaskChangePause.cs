/*
 * Carries a single required InPause flag as the JSON body for pausing or resuming a task,
 * converted through the JsonBase helpers.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonOperation_TaskChangePause : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Written even when false, so the JSON always states the pause state.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Boolean InPause { get; set; }

        public static JsonOperation_TaskChangePause GetObject(String inJsonString)
        {
            return Deserialize<JsonOperation_TaskChangePause>(inJsonString);
        }
        public static String GetJsonString(JsonOperation_TaskChangePause inJsonChangeScheduleTime)
        {
            return Serialize<JsonOperation_TaskChangePause>(inJsonChangeScheduleTime);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
