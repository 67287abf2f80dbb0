/*
 * Carries a single required CancelRequest flag as the JSON body for changing a task's cancel
 * request, converted through the JsonBase helpers.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonOperation_TaskChangeCancelRequest : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Emitted at its default, so false is written explicitly rather than dropped from the
        /// JSON.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public Boolean CancelRequest { get; set; }

        public static JsonOperation_TaskChangeCancelRequest GetObject(String inJsonString)
        {
            return Deserialize<JsonOperation_TaskChangeCancelRequest>(inJsonString);
        }
        public static String GetJsonString(JsonOperation_TaskChangeCancelRequest inJsonChangeScheduleTime)
        {
            return Serialize<JsonOperation_TaskChangeCancelRequest>(inJsonChangeScheduleTime);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
