/*
 * Defines the data contract for the record of one step run as exchanged in JSON. It holds task,
 * step and instance identifiers, owner and node details, and the module, script, arguments and
 * environment the step used. It also holds a history status, a set of time stamps, the return code
 * and captured standard and error output. Many members repeat JsonStep's, but here the encodings,
 * CheckStandardErrorOutput, DataDownload and DataUpload are plain required values that are always
 * written, where JsonStep holds them as optional nullables. Times are stored as long numbers. The
 * *_UTCDateTime properties convert them to and from UTCDateTime through JsonBase helpers and are
 * not serialized themselves.
 */
using System.Runtime;
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonStepHistory : JsonBase
    {
        /// <summary>
        /// Parses a JSON string into a history record through JsonBase's generic Deserialize.
        /// </summary>
        public static JsonStepHistory GetObject(string inJsonString)
        {
            return Deserialize<JsonStepHistory>(inJsonString);
        }
        public static string GetJsonString(JsonStepHistory inJsonStepHistory)
        {
            return Serialize(inJsonStepHistory);
        }

        public JsonStepHistory()
        {
        }

        /// <summary>
        /// Routes the base-class override to the static overload, so a JsonBase reference
        /// serializes as JsonStepHistory.
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// The identifiers through TaskInstanceID are required. For the data contract serializers,
        /// an absent value fails on reading and a null one fails on writing.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string TaskID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string TaskCD { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string TaskName { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepCD { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepName { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepHistoryID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepInstanceID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string TaskInstanceID { get; set; }

        /// <summary>
        /// The owner, node and host details are optional and dropped when null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string OwnerID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string OwnerCD { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string NodeID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string NodeCD { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string NodeInstanceID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string HostName { get; set; }


        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonModuleTypeCode ModuleType { get; set; }

        /// <summary>
        /// True only when ModuleType is Public or Private, and false for every other code. It is
        /// computed on each read and never serialized.
        /// </summary>
        [IgnoreDataMember]
        public bool IsLibraryModule
        {
            get
            {
                if (ModuleType == JsonModuleTypeCode.Public)
                {
                    return true;
                }


                if (ModuleType == JsonModuleTypeCode.Private)
                {
                    return true;
                }

                return false;
            }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public JsonAgentTypeCode AgentType { get; set; }

        /// <summary>
        /// Unlike in JsonStep, RunNodeType here is emitted even at its zero value.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonRunNodeTypeCode RunNodeType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonShutdownRequestCode? ShutdownRequest { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModuleID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModuleCD { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModuleName { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModuleVersionID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModuleVersionString { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModulePath { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] ScriptText { get; set; }

        /// <summary>
        /// Converts between the ScriptText array and a single string through Code_LB4ScriptText.
        /// The setter replaces the array with whatever SplitScriptText returns.
        /// </summary>
        [IgnoreDataMember]
        public string ScriptText_String
        {
            get
            {
                return Code_LB4ScriptText.MergeScriptStrings(this.ScriptText);
            }
            set
            {
                ScriptText = Code_LB4ScriptText.SplitScriptText(value);
            }
        }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string Arguments { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public JsonVariable[] EnvironmentVariables { get; set; }

        /// <summary>
        /// Non-nullable and always written, so each record carries an encoding code for both output
        /// streams, even the enum's zero value.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonConsoleEncodingCode StandardOutputEncoding { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonConsoleEncodingCode StandardErrorOutputEncoding { get; set; }

        /// <summary>
        /// Required on read here, where JsonStep treats it as optional.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public int[] AcceptReturnCDs { get; set; }

        /// <summary>
        /// A read-only text form of AcceptReturnCDs, built by Code_LB4BaseInts.MergeCSVString.
        /// </summary>
        [IgnoreDataMember]
        public string AcceptReturnCDsString
        {
            get
            {
                return Code_LB4BaseInts.MergeCSVString(this.AcceptReturnCDs);
            }
        }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CompleteExpression { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AbortExpression { get; set; }

        /// <summary>
        /// A plain bool that is always written, false included. DataDownload and DataUpload are
        /// marked the same way.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool CheckStandardErrorOutput { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonHistoryStatusCode HistoryStatus { get; set; }


        /// <summary>
        /// Required and always written, so a StartTime of 0 still appears in the JSON.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public long StartTime { get; set; }

        /// <summary>
        /// Converts through JsonBase.GetUTCDateTime and GetTimeNumber on each access, so the long
        /// field stays the only stored value.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime StartTime_UTCDateTime
        {
            get
            {
                return JsonBase.GetUTCDateTime(this.StartTime);
            }
            set
            {
                StartTime = JsonBase.GetTimeNumber(value);
            }
        }

        /// <summary>
        /// Nullable, so null is left out of the JSON. The paired property uses the _Null variants
        /// of the JsonBase helpers for this nullable number.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public long? EndTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime EndTime_UTCDateTime
        {
            get
            {
                return JsonBase.GetUTCDateTime_Null(this.EndTime);
            }
            set
            {
                EndTime = JsonBase.GetTimeNumber_Null(value);
            }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public long? EndEntryTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime EndEntryTime_UTCDateTime
        {
            get
            {
                return JsonBase.GetUTCDateTime_Null(this.EndEntryTime);
            }
            set
            {
                EndEntryTime = JsonBase.GetTimeNumber_Null(value);
            }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonAccessKeyTypeCode? AccessKeyType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AccessKeyID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool DataDownload { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool DataUpload { get; set; }

        /// <summary>
        /// The process start and end times follow the same pattern as EndTime: an optional long,
        /// plus an unserialized UTCDateTime view built with the _Null helpers.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public long? ProcessStartTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime ProcessStartTime_UTCDateTime
        {
            get
            {
                return JsonBase.GetUTCDateTime_Null(this.ProcessStartTime);
            }
            set
            {
                ProcessStartTime = JsonBase.GetTimeNumber_Null(value);
            }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public long? ProcessEndTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime ProcessEndTime_UTCDateTime
        {
            get
            {
                return JsonBase.GetUTCDateTime_Null(this.ProcessEndTime);
            }
            set
            {
                ProcessEndTime = JsonBase.GetTimeNumber_Null(value);
            }
        }

        /// <summary>
        /// Optional. Its UTCDateTime view below converts on each access and stores nothing itself.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public long? CancelRequestTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime CancelRequestTime_UTCDateTime
        {
            get
            {
                return JsonBase.GetUTCDateTime_Null(this.CancelRequestTime);
            }
            set
            {
                CancelRequestTime = JsonBase.GetTimeNumber_Null(value);
            }
        }


        /// <summary>
        /// A nullable return code: null is omitted, while 0 is written.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int? ReturnCD { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string StandardOutput { get; set; }

        /// <summary>
        /// A bool? kept apart from StandardOutput, so null is dropped and false is written.
        /// StandardErrorOutput_overflow behaves the same.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? StandardOutput_overflow { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string StandardErrorOutput { get; set; }
        
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? StandardErrorOutput_overflow { get; set; }


        /// <summary>
        /// Optional and left out when null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string LastDataTransportID { get; set; }
    }
}
