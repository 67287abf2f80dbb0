/*
 * Holds one task master record: its ID, code, name, enable flag, description, billing type,
 * same-task control and pause time. It also holds environment variables, step count and the last
 * schedule time and date. GetObject and the static GetJsonString convert through JsonBase's
 * Deserialize and Serialize, and the instance GetJsonString forwards to the static one. Two
 * wrapper properties, not serialized, sit over stored members. TaskBillingType gives a default for
 * the nullable billing code, and LastScheduleTime_UTCDateTime converts the long schedule time
 * through JsonBase helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

/// <summary>
/// LB4 Json Data Model 2014/09/11始動
/// </summary>

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// タスクマスタ用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonTask : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonTaskクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonTask文字列</param>
        /// <returns>JsonTaskクラスインスタンス</returns>
        public static JsonTask GetObject(string inJsonString)
        {
            // Reads the record via JsonBase.Deserialize. TaskBillingType, StepCount,
            // LastScheduleTime and LastTargetScheduleDate may be missing. Under data-contract
            // rules, the rest must be present.
            return Deserialize<JsonTask>(inJsonString);
        }

        /// <summary>
        /// JsonTaskクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonTask">JsonTaskクラスインスタンス</param>
        /// <returns>JsonTask文字列</returns>
        public static string GetJsonString(JsonTask inJsonTask)
        {
            // Writes the record via JsonBase.Serialize. Enable, SameTaskControl and
            // PauseSettingTimeMinutes are always emitted, even at false or 0. Null members are
            // left out.
            return Serialize<JsonTask>(inJsonTask);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonTask()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Delegates to the static overload taking JsonTask, so both forms serialize
            // identically.
            return GetJsonString(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// タスクID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskID { get; set; }

        /// <summary>
        /// タスク指定名
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskCD { get; set; }

        /// <summary>
        /// タスク名称
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskName { get; set; }

        /// <summary>
        /// 有効フラグ
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool Enable { get; set; }

        /// <summary>
        /// タスク説明
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskDescription { get; set; }

        /// <summary>
        /// タスク課金区分(未指定可)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false, Name = "TaskBillingType")]
        public JsonTaskBillingTypeCode? TaskBillingType_Nullable { get; set; }

        /// <summary>
        /// タスク課金区分(未指定の場合はType1)
        /// </summary>
        [IgnoreDataMember]
        public JsonTaskBillingTypeCode TaskBillingType
        {
            // Example: JSON without a TaskBillingType key leaves TaskBillingType_Nullable null, so
            // reading this returns Type1. JSON carrying a billing value returns that value
            // unchanged.
            get
            {
                // An absent code and an explicit Type1 read the same here. Only
                // TaskBillingType_Nullable tells them apart.
                if (!TaskBillingType_Nullable.HasValue)
                {
                    // Default used whenever no billing type was stored.
                    return JsonTaskBillingTypeCode.Type1;
                }
                // Returns the stored code only when one was actually set.
                return TaskBillingType_Nullable.Value;
            }
            // Any assignment stores a non-null value, so after setting Type1 the member is written
            // to JSON instead of being omitted.
            set { TaskBillingType_Nullable = value; }
        }

        /// <summary>
        /// 同一タスク制御
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonSameTaskControlCode SameTaskControl { get; set; }

        /// <summary>
        /// 一時停止設定時間(分)
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int PauseSettingTimeMinutes { get; set; }

        /// <summary>
        /// 環境変数
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonVariable[] EnvironmentVariables { get; set; }

        /// <summary>
        /// Step数
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? StepCount { get; set; }

        /// <summary>
        /// 最終スケジュール日時
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? LastScheduleTime { get; set; }

        /// <summary>
        /// 最終スケジュール日時(UTCDateTime)
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime LastScheduleTime_UTCDateTime
        {
            // Converts the stored long through GetUTCDateTime_Null on every read. How a null time
            // is handled is decided by that helper.
            get { return GetUTCDateTime_Null(LastScheduleTime); }
            // Stores the number returned by GetTimeNumber_Null. Only LastScheduleTime is
            // serialized, so this is the way to set it from a UTCDateTime.
            set { LastScheduleTime = GetTimeNumber_Null(value); }
        }

        /// <summary>
        /// 最終スケジュール対象日
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string LastTargetScheduleDate { get; set; }

        #endregion

    }
}
