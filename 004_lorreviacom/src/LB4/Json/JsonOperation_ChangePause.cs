/*
 * Carries a single required InPause flag as the JSON body of a change-pause operation, converted
 * to and from text through the JsonBase helpers.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonOperation_ChangePause : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Written even when false, so the JSON always states the flag.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Boolean InPause { get; set; }

        public static JsonOperation_ChangePause GetObject(String inJsonString)
        {
            return Deserialize<JsonOperation_ChangePause>(inJsonString);
        }
        public static String GetJsonString(JsonOperation_ChangePause inJsonChangeScheduleTime)
        {
            return Serialize<JsonOperation_ChangePause>(inJsonChangeScheduleTime);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
