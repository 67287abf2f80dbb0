/*
 * Carries step-instance and step-history-log data in and out of JSON through data-contract classes
 * built on JsonBase. Every class pairs a static GetObject and GetJsonString with an instance
 * GetJsonString override, and all of them hand off to JsonBase's generic Deserialize and
 * Serialize. Timestamps travel as long numbers, and IgnoreDataMember properties convert them to
 * UTCDateTime through JsonBase's GetUTCDateTime/GetTimeNumber helpers, or the _Null variants for
 * nullable fields. Other unserialized properties derive booleans from enum fields, so those flags
 * are recomputed from the stored codes on every read. JsonStepInstance_Start_Result nests a
 * JsonStepInstance and a JsonStepHistory, so one JSON document carries both objects.
 */
using System.Web;

using Microsoft.VisualBasic;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;



using lorrevia.com.LB4.Common;
using lorrevia.com.LB4.Json;




namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// One step-history log entry. It is tied to a step history, a step instance and a task
    /// instance, and holds the message time, code, type and text. MessageCD here is a plain int,
    /// unlike the JsonLB4MessageCD enum used in JsonStepHistoryLog_Insert.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class JsonStepHistoryLog : JsonBase
    {
        /// <summary>
        /// Parses through JsonBase.Deserialize. Under the data-contract rules declared on the
        /// members, input that lacks any member marked IsRequired = true is rejected rather than
        /// filled with a default.
        /// </summary>
        public static JsonStepHistoryLog GetObject(string inJsonString)
        {
            return JsonStepHistoryLog.Deserialize<JsonStepHistoryLog>(inJsonString);
        }

        /// <summary>
        /// The static form lets callers serialize without an instance call. The override below
        /// routes to it so a JsonBase reference still writes this subclass's contract.
        /// </summary>
        public static string GetJsonString(JsonStepHistoryLog inJsonStepHistoryLog)
        {
            return JsonStepHistoryLog.Serialize<JsonStepHistoryLog>(inJsonStepHistoryLog);
        }

        public JsonStepHistoryLog()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// EmitDefaultValue = false together with IsRequired = true means a null ID cannot be
        /// written. Data-contract serialization raises an error instead of silently dropping a
        /// required member, so every ID string here must be set before GetJsonString.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepHistoryLogID { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepHistoryID { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepInstanceID { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }

        /// <summary>
        /// The wire form of the timestamp is this long number. It is written even when 0, because
        /// EmitDefaultValue is true.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long MessageTime { get; set; }

        /// <summary>
        /// Not serialized and holds no state of its own. The getter converts MessageTime through
        /// GetUTCDateTime and the setter stores the converted number back, so MessageTime stays the
        /// single source of truth.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime MessageTime_UTCDateTime { get { return GetUTCDateTime(this.MessageTime); } set { this.MessageTime = GetTimeNumber(value); } }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int MessageCD { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4MessageTypeCode MessageType { get; set; }

        /// <summary>
        /// Optional and omitted when null, unlike MessageText below, which is required and so must
        /// be non-null to serialize.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string MessageText_1stLine { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string MessageText { get; set; }

        /// <summary>
        /// MessageText_overflow and MessageText_MultiLine are plain bools written even when false,
        /// so a reader always finds both flags.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool MessageText_overflow { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool MessageText_MultiLine { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long CreateTime { get; set; }

        /// <summary>
        /// Same pattern as MessageTime_UTCDateTime: a view over CreateTime, converted on each get
        /// and set.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime CreateTime_UTCDateTime { get { return GetUTCDateTime(this.CreateTime); } set { this.CreateTime = GetTimeNumber(value); } }
    }
}

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// Payload for inserting a step-history log entry, identified by StepHistoryLogID and
    /// NodeInstanceID. Apart from the required header fields, it carries optional groups for
    /// transport, module, data upload and process output. These are all nullable or reference types
    /// with EmitDefaultValue = false, so only the groups that are filled in appear in the JSON.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class JsonStepHistoryLog_Insert : JsonBase
    {
        public static JsonStepHistoryLog_Insert GetObject(string inJsonString)
        {
            return JsonStepHistoryLog_Insert.Deserialize<JsonStepHistoryLog_Insert>(inJsonString);
        }

        public static string GetJsonString(JsonStepHistoryLog_Insert inJsonStepHistoryLog_Insert)
        {
            return JsonStepHistoryLog_Insert.Serialize<JsonStepHistoryLog_Insert>(inJsonStepHistoryLog_Insert);
        }
        public JsonStepHistoryLog_Insert()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepHistoryLogID { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NodeInstanceID { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long MessageTime { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime MessageTime_UTCDateTime { get { return GetUTCDateTime(this.MessageTime); } set { this.MessageTime = GetTimeNumber(value); } }

        /// <summary>
        /// Typed as the JsonLB4MessageCD enum. The three Is...MessageCD properties below classify
        /// this value and are not serialized.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4MessageCD MessageCD { get; set; }

        /// <summary>
        /// Matches four codes: the two module download ends, DataDownloadEnd and DataUploadEnd. The
        /// three properties form nested sets: every module-download end is a download end, and
        /// every download end is a transport end. For example, DataUploadEnd gives true here but
        /// false from IsDownloadEndMessageCD.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsTransportEndMessageCD
        {
            get
            {
                if (this.MessageCD == JsonLB4MessageCD.PublicModuleDownloadEnd) return true;
                if (this.MessageCD == JsonLB4MessageCD.PrivateModuleDownloadEnd) return true;
                if (this.MessageCD == JsonLB4MessageCD.DataDownloadEnd) return true;
                if (this.MessageCD == JsonLB4MessageCD.DataUploadEnd) return true;
                return false;
            }
        }

        /// <summary>
        /// Same as IsTransportEndMessageCD without DataUploadEnd. For example, DataDownloadEnd
        /// gives true here but false from IsDownloadModuleEndMessageCD.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsDownloadEndMessageCD
        {
            get
            {
                if (this.MessageCD == JsonLB4MessageCD.PublicModuleDownloadEnd) return true;
                if (this.MessageCD == JsonLB4MessageCD.PrivateModuleDownloadEnd) return true;
                if (this.MessageCD == JsonLB4MessageCD.DataDownloadEnd) return true;
                return false;
            }
        }

        /// <summary>
        /// True only for PublicModuleDownloadEnd and PrivateModuleDownloadEnd; any other code gives
        /// false.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsDownloadModuleEndMessageCD
        {
            get
            {
                if (this.MessageCD == JsonLB4MessageCD.PublicModuleDownloadEnd) return true;
                if (this.MessageCD == JsonLB4MessageCD.PrivateModuleDownloadEnd) return true;
                return false;
            }
        }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4MessageTypeCode MessageType { get; set; }

        /// <summary>
        /// Optional text with its overflow flag. The default of bool? is null, so only a null flag
        /// is omitted; an explicit false is still written.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AdditionalText { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? AdditionalText_overflow { get; set; }

        /// <summary>
        /// Nullable, so 0 is a real value and is still written; only null is left out of the JSON.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? TransportLength { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? TransportStartTime { get; set; }
        /// <summary>
        /// Uses the _Null helpers because TransportStartTime is a long?. The getter passes the
        /// nullable number to GetUTCDateTime_Null and the setter stores GetTimeNumber_Null's
        /// result.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime TransportStartTime_UTCDateTime { get { return GetUTCDateTime_Null(this.TransportStartTime); } set { this.TransportStartTime = GetTimeNumber_Null(value); } }

        /// <summary>
        /// ModuleID through ModulePath describe a module for this log entry. All six are optional
        /// strings and are omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleID { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleCD { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleName { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleVersionID { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleVersionString { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModulePath { get; set; }

        /// <summary>
        /// DataUploadStepInstanceID through DataUploadDataTransportID name a data-upload step and
        /// its transport. They are optional and omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadStepInstanceID { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadStepCD { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadStepName { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadDataTransportID { get; set; }

        /// <summary>
        /// An int? whose default is null, so a ReturnCD of 0 is still written and stays
        /// distinguishable from an absent one.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? ReturnCD { get; set; }

        /// <summary>
        /// StandardOutput and StandardErrorOutput each come with a bool? overflow flag. As with
        /// AdditionalText_overflow, false is written and only null is dropped.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StandardOutput { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? StandardOutput_overflow { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StandardErrorOutput { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? StandardErrorOutput_overflow { get; set; }
        /// <summary>
        /// DataUploadBaseKey through DataUploadPieceSizeMB are optional upload details. The two
        /// int? counts follow the same rule as ReturnCD: 0 is written, null is not.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadBaseKey { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataTransportID { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? DataUploadPieceCount { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? DataUploadPieceSizeMB { get; set; }
    }
}

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// Full state of one step instance: task and step identity, the module or script to run with
    /// its arguments and environment, return-code acceptance, timeouts, access key, status and its
    /// timestamps, pause and status-change data, routing targets, and neighbouring steps.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class JsonStepInstance : JsonBase
    {
        public static JsonStepInstance GetObject(string inJsonString)
        {
            return JsonStepInstance.Deserialize<JsonStepInstance>(inJsonString);
        }

        public static string GetJsonString(JsonStepInstance inJsonStepInstance)
        {
            return JsonStepInstance.Serialize<JsonStepInstance>(inJsonStepInstance);
        }


        public JsonStepInstance()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// TaskID, TaskCD, TaskName and the step identity strings below are required with
        /// EmitDefaultValue = false. A null in any of them makes serialization fail rather than
        /// omit the member.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskID { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskCD { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskName { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepInstanceID { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepID { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepCD { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepName { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }

        /// <summary>
        /// Written even at the enum's default value, because EmitDefaultValue is true.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonModuleTypeCode ModuleType { get; set; }

        /// <summary>
        /// True for the Public and Private module types and false for every other ModuleType value.
        /// Not serialized.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsLibraryModule
        {
            get
            {
                if (this.ModuleType == JsonModuleTypeCode.Public) return true;
                if (this.ModuleType == JsonModuleTypeCode.Private) return true;
                return false;
            }
        }

        /// <summary>
        /// Unlike RunNodeType, this enum has EmitDefaultValue = false while being required. Its
        /// zero value counts as the default and falls under the same required-member rule as a null
        /// string when written.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonAgentTypeCode AgentType { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonRunNodeTypeCode RunNodeType { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleID { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModulePath { get; set; }

        /// <summary>
        /// Stored form of the script is this array of strings. ScriptText_String joins it with
        /// Code_LB4ScriptText.MergeScriptStrings on read, and splits a string back into the array
        /// with SplitScriptText on write.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] ScriptText { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string ScriptText_String { get { return Code_LB4ScriptText.MergeScriptStrings(this.ScriptText); } set { this.ScriptText = Code_LB4ScriptText.SplitScriptText(value); } }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string Arguments { get; set; }

        /// <summary>
        /// Required, so a null array cannot be written. An empty array is not a default value and
        /// serializes normally.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonVariable[] EnvironmentVariables { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int StartPendingTimeMinutes { get; set; }

        /// <summary>
        /// Nullable encodings, omitted when unset, so a reader must handle their absence.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonConsoleEncodingCode? StandardOutputEncoding { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonConsoleEncodingCode? StandardErrorOutputEncoding { get; set; }

        /// <summary>
        /// Required int array. AcceptReturnCDsString is a read-only CSV view built by
        /// Code_LB4BaseInts.MergeCSVString on each read, so changes must go through this array.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int[] AcceptReturnCDs { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string AcceptReturnCDsString { get { return Code_LB4BaseInts.MergeCSVString(this.AcceptReturnCDs); } }

        /// <summary>
        /// CompleteExpression and AbortExpression are optional strings, omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string CompleteExpression { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AbortExpression { get; set; }

        /// <summary>
        /// A plain bool written even when false.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool CheckStandardErrorOutput { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int WaitingTimeoutMinutes_1st { get; set; }

        /// <summary>
        /// Like the other three timeout fields, this one has EmitDefaultValue = true while also
        /// being required. A value of 0 is therefore still written.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int WaitingTimeoutMinutes_Repeat { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int RunningTimeoutMinutes_1st { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int RunningTimeoutMinutes_Repeat { get; set; }

        /// <summary>
        /// Nullable enum, omitted when null. Any set value, including the enum's zero value, is
        /// written, because the default of the nullable type is null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonShutdownRequestCode? ShutdownRequest { get; set; }

        /// <summary>
        /// AccessKeyType and AccessKeyID are optional and omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonAccessKeyTypeCode? AccessKeyType { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AccessKeyID { get; set; }

        /// <summary>
        /// Required with EmitDefaultValue = true. A false value is still written, so both true
        /// and false can be serialized. The same applies to DataUpload.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool DataDownload { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool DataUpload { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string LastStepHistoryID { get; set; }

        /// <summary>
        /// Always written. IsCloseStatus below derives from this value.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonStepStatusCode StepStatus { get; set; }

        /// <summary>
        /// Lists five open states (WaitingForTime, WaitingForStep, Canceling, Running and Disabled)
        /// and returns true for any other value, so an unlisted status counts as closed. For
        /// example, Canceling gives false, while any status outside those five gives true.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsCloseStatus
        {
            get
            {
                if (this.StepStatus == JsonStepStatusCode.WaitingForTime) return false;
                if (this.StepStatus == JsonStepStatusCode.WaitingForStep) return false;
                if (this.StepStatus == JsonStepStatusCode.Canceling) return false;
                if (this.StepStatus == JsonStepStatusCode.Running) return false;
                if (this.StepStatus == JsonStepStatusCode.Disabled) return false;
                return true;
            }
        }

        /// <summary>
        /// StatusUpdateTime, ScheduleTime and NextTimeout are nullable timestamps. Each is paired
        /// with a UTCDateTime view using the _Null helpers, and each is omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? StatusUpdateTime { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime StatusUpdateTime_UTCDateTime { get { return GetUTCDateTime_Null(this.StatusUpdateTime); } set { this.StatusUpdateTime = GetTimeNumber_Null(value); } }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ScheduleTime { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime ScheduleTime_UTCDateTime { get { return GetUTCDateTime_Null(this.ScheduleTime); } set { this.ScheduleTime = GetTimeNumber_Null(value); } }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? NextTimeout { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime NextTimeout_UTCDateTime { get { return GetUTCDateTime_Null(this.NextTimeout); } set { this.NextTimeout = GetTimeNumber_Null(value); } }

        /// <summary>
        /// Written even when 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int StatusTimeoutCount { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool TimeoutNotification { get; set; }

        /// <summary>
        /// InPause is always written. PauseEffectTime is optional and has its own nullable
        /// UTCDateTime view.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool InPause { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? PauseEffectTime { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime PauseEffectTime_UTCDateTime { get { return GetUTCDateTime_Null(this.PauseEffectTime); } set { this.PauseEffectTime = GetTimeNumber_Null(value); } }

        /// <summary>
        /// ChangeStatusFunction, ChangeStatusTime and ChangeStatusReturnCD are all optional. A
        /// ChangeStatusReturnCD of 0 is still written, because only null is the default.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonChangeStatusFunctionCode? ChangeStatusFunction { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ChangeStatusTime { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime ChangeStatusTime_UTCDateTime { get { return GetUTCDateTime_Null(this.ChangeStatusTime); } set { this.ChangeStatusTime = GetTimeNumber_Null(value); } }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? ChangeStatusReturnCD { get; set; }

        /// <summary>
        /// TargetTags and TargetNodeCDs are optional arrays. A null array is omitted, but an empty
        /// array is written.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] TargetTags { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] TargetNodeCDs { get; set; }

        /// <summary>
        /// PreviousSteps and NextSteps hold JsonStep_RelayInfo entries. They are optional and
        /// omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonStep_RelayInfo[] PreviousSteps { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonStep_RelayInfo[] NextSteps { get; set; }
    }
}

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// Answer to a cancel check, with the single flag CancelRequest.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class JsonStepInstance_CheckCancel_Result : JsonBase
    {
        public static JsonStepInstance_CheckCancel_Result GetObject(string inJsonString)
        {
            return JsonStepInstance_CheckCancel_Result.Deserialize<JsonStepInstance_CheckCancel_Result>(inJsonString);
        }

        public static string GetJsonString(JsonStepInstance_CheckCancel_Result inJsonStepInstance_CheckCancel_Result)
        {
            return JsonStepInstance_CheckCancel_Result.Serialize<JsonStepInstance_CheckCancel_Result>(inJsonStepInstance_CheckCancel_Result);
        }

        public JsonStepInstance_CheckCancel_Result()
        {

        }
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// EmitDefaultValue = true means false is still written, so a reader always finds the flag.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool CancelRequest { get; set; }
    }
}

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// Request to start a step instance, giving the node instance, host name and start time, all
    /// required.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class JsonStepInstance_Start : JsonBase
    {
        public static JsonStepInstance_Start GetObject(string inJsonString)
        {
            return JsonStepInstance_Start.Deserialize<JsonStepInstance_Start>(inJsonString);
        }

        public static string GetJsonString(JsonStepInstance_Start inJsonStepInstance_Start)
        {
            return JsonStepInstance_Start.Serialize<JsonStepInstance_Start>(inJsonStepInstance_Start);
        }

        public JsonStepInstance_Start()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NodeInstanceID { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string HostName { get; set; }
        /// <summary>
        /// The wire form of the start time is this long, written even when 0. StartTime_UTCDateTime
        /// below converts it on each get and set.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long StartTime { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime StartTime_UTCDateTime { get { return GetUTCDateTime(this.StartTime); } set { this.StartTime = GetTimeNumber(value); } }
    }
}

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// DataContractAttribute is the same attribute as [DataContract] elsewhere. GetObject and
    /// GetJsonString call JsonBase's generic methods directly, which reach the same static members
    /// the other classes call through their own names.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonStepInstance_Start_Result : JsonBase
    {
        public static JsonStepInstance_Start_Result GetObject(string inJsonString)
        {
            return JsonBase.Deserialize<JsonStepInstance_Start_Result>(inJsonString);
        }

        public static string GetJsonString(JsonStepInstance_Start_Result inJsonStepInstance_Start_Result)
        {
            return JsonBase.Serialize<JsonStepInstance_Start_Result>(inJsonStepInstance_Start_Result);
        }

        public JsonStepInstance_Start_Result()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }


        /// <summary>
        /// StepInstance and StepHistory are nested objects, required with EmitDefaultValue = false,
        /// so both must be non-null to serialize.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonStepInstance StepInstance { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonStepHistory StepHistory { get; set; }

        /// <summary>
        /// ModuleRelativePath through ModuleAPICredential are optional module transfer details,
        /// omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleRelativePath { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ModuleLength { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? ModulePieceSizeMB { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleBaseKey { get; set; }
        /// <summary>
        /// For these bool? flags, false is written and only null is dropped.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? ModuleSkipDataDecode { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? ModuleSkipDataEncode { get; set; }
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleAPICredential { get; set; }

        /// <summary>
        /// Optional error list, omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonErrorInfo[] StepErrors { get; set; }
    }
}



namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// Insert payload holding StepSelectType and StepSelectKey.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class JsonStepSelectInstance_Insert : JsonBase
    {
        public static JsonStepSelectInstance_Insert GetObject(string inJsonString)
        {
            return JsonStepSelectInstance_Insert.Deserialize<JsonStepSelectInstance_Insert>(inJsonString);
        }

        public static string GetJsonString(JsonStepSelectInstance_Insert inJsonStepSelectInstance_Insert)
        {
            return JsonStepSelectInstance_Insert.Serialize<JsonStepSelectInstance_Insert>(inJsonStepSelectInstance_Insert);
        }

        public JsonStepSelectInstance_Insert()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Always written, even at the enum's default value. StepSelectKey below is required with
        /// EmitDefaultValue = false, so it must be non-null to serialize.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonStepSelectTypeCode StepSelectType { get; set; }

        [System.Runtime.Serialization.DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectKey { get; set; }
    }
}
