/*
 * Defines the data contract for one step of a task as exchanged in JSON. It covers identifiers,
 * the module and agent to run, script text, arguments and environment variables, accepted return
 * codes, complete and abort expressions, timeouts, target tags or nodes, and links to previous and
 * next steps. Reading and writing go through JsonBase's Deserialize and Serialize via the static
 * GetObject and GetJsonString pair. Many optional settings are nullable, so an unset value is left
 * out of the JSON while an explicit false or zero enum value is still written.
 */
using System.Runtime;
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonStep : JsonBase
    {
        public static JsonStep GetObject(string inJsonString)
        {
            return Deserialize<JsonStep>(inJsonString);
        }
        public static string GetJsonString(JsonStep inJsonStep)
        {
            return Serialize(inJsonStep);
        }

        public JsonStep()
        {
        }

        /// <summary>
        /// Routes the base-class override to the static overload, so a JsonBase reference
        /// serializes as JsonStep.
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepCD { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepName { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string TaskID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonModuleTypeCode ModuleType { get; set; }

        /// <summary>
        /// True only when ModuleType is Public or Private, and false for every other code. It is
        /// computed from ModuleType on each read and never serialized.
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

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModuleID { get; set; }

        /// <summary>
        /// Required, but with EmitDefaultValue false, so a zero-valued enum is not emitted. For the
        /// data contract serializers, that combination makes writing the zero value an error.
        /// RunNodeType is marked the same way.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public JsonAgentTypeCode AgentType { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public JsonRunNodeTypeCode RunNodeType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonShutdownRequestCode? ShutdownRequest { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonAccessKeyTypeCode? AccessKeyType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AccessKeyID { get; set; }

        /// <summary>
        /// Being bool?, only null is dropped on writing, so an explicit false is still written.
        /// DataUpload and CheckStandardErrorOutput behave the same.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? DataDownload { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? DataUpload { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModulePath { get; set; }


        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string Arguments { get; set; }

        /// <summary>
        /// Required on read even though nullable: the member must appear in the JSON, and it is
        /// written only when not null. The other LockAdd_* flags follow the same rule.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public bool? LockAdd_Arguments { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] ScriptText { get; set; }

        /// <summary>
        /// Converts between the serialized ScriptText array and a single string through
        /// Code_LB4ScriptText. The setter replaces ScriptText with whatever SplitScriptText
        /// returns.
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
        public JsonVariable[] EnvironmentVariables { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public bool? LockAdd_EnvironmentVariables { get; set; }



        /// <summary>
        /// Written even when it is 0, since EmitDefaultValue is true.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int StartPendingTimeMinutes { get; set; }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonConsoleEncodingCode? StandardOutputEncoding { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonConsoleEncodingCode? StandardErrorOutputEncoding { get; set; }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] AcceptReturnCDs { get; set; }

        /// <summary>
        /// A read-only text form of AcceptReturnCDs from Code_LB4BaseInts.MergeCSVString. It has no
        /// setter, so changes go through the array.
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

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? CheckStandardErrorOutput { get; set; }


        /// <summary>
        /// The four timeout counts are always written, 0 included, and each must be present when
        /// read.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int WaitingTimeoutMinutes_1st { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int WaitingTimeoutMinutes_Repeat { get; set; }


        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int RunningTimeoutMinutes_1st { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int RunningTimeoutMinutes_Repeat { get; set; }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] TargetTags { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public bool? LockAdd_TargetTags { get; set; }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] TargetNodeCDs { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public bool? LockAdd_TargetNodeCDs { get; set; }


        /// <summary>
        /// The previous and next step links are optional and left out when null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonStep_RelayInfo[] PreviousSteps { get; set; }


        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonStep_RelayInfo[] NextSteps { get; set; }
    }
}
