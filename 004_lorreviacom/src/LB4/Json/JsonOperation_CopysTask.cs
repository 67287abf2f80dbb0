/*
 * Defines the request and reply for copying a task. The request names the new task's code and,
 * optionally, a different owner to copy to. The reply returns the ID of the created copy. Both
 * convert to and from JSON through the JsonBase helpers.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// ToOwnerCD is optional and left out of the JSON when null. NewTaskCD is marked required, so a
    /// request lacking it does not meet the contract.
    /// </summary>
    [DataContract]
    public class JsonOperation_CopyTask : lorrevia.com.Bridge.Json.JsonBase
    {
        // ［任意項目］指定しない場合には実行元と同じ資源所有者に複写する
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public String ToOwnerCD { get; set; }

        // [必須項目] 複写先が操作する場合の、複写した処理のCD（Guid等の重複しないCDが期待されています。）
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public String NewTaskCD { get; set; }

        public static JsonOperation_CopyTask GetObject(String inJsonString)
        {
            return Deserialize<JsonOperation_CopyTask>(inJsonString);
        }
        public static String GetJsonString(JsonOperation_CopyTask inJsonCopyTask)
        {
            return Serialize<JsonOperation_CopyTask>(inJsonCopyTask);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
    /// <summary>
    /// TaskID is marked required and not emitted at its default, so a reply without a task ID does
    /// not meet the contract.
    /// </summary>
    [DataContract]
    public class JsonOperation_CopyTask_Result : lorrevia.com.Bridge.Json.JsonBase
    {
        // 作成された複写の仕事IDを指します。
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public String TaskID { get; set; }

        public static JsonOperation_CopyTask_Result GetObject(String inJsonString)
        {
            return Deserialize<JsonOperation_CopyTask_Result>(inJsonString);
        }
        public static String GetJsonString(JsonOperation_CopyTask_Result inJsonCopyTask_Result)
        {
            return Serialize<JsonOperation_CopyTask_Result>(inJsonCopyTask_Result);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
