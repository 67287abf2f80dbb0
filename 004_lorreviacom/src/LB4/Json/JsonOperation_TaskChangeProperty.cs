/*
 * Carries optional changes to a task's same-task control settings as JSON. Both members are
 * nullable and left out when null, so a request names only the settings it changes. A
 * PauseSettingTimeMinutes value of 0 or -1 is still written, because a nullable holding a number
 * is not at its default.
 */
using System;

using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonOperation_TaskChangeProperty : lorrevia.com.Bridge.Json.JsonBase
    {
        // 竸合対策方法
        // （JsonSameTaskControlCode）0:制御しない、1:AfterDone（事後処理）、2:BeforeInit（事前処理）、3:BeforeTransfer（転送事前処理）
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Nullable<JsonSameTaskControlCode> SameTaskControl { get; set; }

        // ［JsonSameTaskControlPauseAndPlayと併用］
        // STEPの多重立ち上がり事前処理として一時停止して良い分数の設定
        // 0を指定するとTask設定に戻る、-1を指定すると一時停止設定をしない
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public Nullable<Int32> PauseSettingTimeMinutes { get; set; }

        /// <summary>
        /// Converts through the base Deserialize; a member absent from the JSON comes back as null.
        /// </summary>
        public static JsonOperation_TaskChangeProperty GetObject(String inJsonString)
        {
            return Deserialize<JsonOperation_TaskChangeProperty>(inJsonString);
        }
        public static String GetJsonString(JsonOperation_TaskChangeProperty inJsonChangeScheduleTime)
        {
            return Serialize<JsonOperation_TaskChangeProperty>(inJsonChangeScheduleTime);
        }
        public override String GetJsonString()
        {
            return GetJsonString(this);
        }
    }
}
