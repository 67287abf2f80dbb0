/*
 * Describes one module version as a data contract that JsonBase's Deserialize and Serialize
 * helpers turn to and from JSON text. GetObject parses a string into a new instance. The static
 * GetJsonString writes a given instance, and the instance override hands itself to it, so code
 * holding only a JsonBase can still produce this type's JSON. Times travel as long numbers. The
 * *_UTCDateTime properties are excluded from the contract and convert those numbers through base
 * helpers on every get and set, so the number is the only stored state.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonModuleVersion : JsonBase
    {
        public static JsonModuleVersion GetObject(string inJsonString)
        {
            return Deserialize<JsonModuleVersion>(inJsonString);
        }

        public static string GetJsonString(JsonModuleVersion inJsonModuleVersion)
        {
            return Serialize<JsonModuleVersion>(inJsonModuleVersion);
        }

        public JsonModuleVersion()
        {

        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Members with EmitDefaultValue = false are left out of the output while null, so a
        /// required one such as ModuleVersionID needs a value before writing. IsRequired = true
        /// makes the contract expect it in any parsed input.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ModuleVersionID { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ModuleID { get; set; }

        /// <summary>
        /// StartTime is a plain long and is written even when 0. EndTime below is nullable and
        /// disappears from the JSON while null, so a missing end and an end of 0 stay distinct.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)] public long StartTime { get; set; }
        /// <summary>
        /// Reads and writes StartTime through GetUTCDateTime and GetTimeNumber with nothing cached,
        /// so setting this and then StartTime directly keeps only the later value.
        /// </summary>
        [IgnoreDataMember] public UTCDateTime StartTime_UTCDateTime { get { return GetUTCDateTime(StartTime); } set { StartTime = GetTimeNumber(value); } }

        [DataMember(EmitDefaultValue = false, IsRequired = false)] public long? EndTime { get; set; }
        /// <summary>
        /// Uses the _Null helpers so the nullable EndTime passes through the conversion in both
        /// directions.
        /// </summary>
        [IgnoreDataMember] public UTCDateTime EndTime_UTCDateTime { get { return GetUTCDateTime_Null(EndTime); } set { EndTime = GetTimeNumber_Null(value); } }

        [DataMember(EmitDefaultValue = true, IsRequired = true)] public string ModuleVersionString { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public int ModuleEditionNumber { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public long EntryTime { get; set; }
        [IgnoreDataMember] public UTCDateTime EntryTime_UTCDateTime { get { return GetUTCDateTime(EntryTime); } set { EntryTime = GetTimeNumber(value); } }

        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ModuleRelativePath { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string Arguments { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public JsonVariable[] EnvironmentVariables { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public JsonConsoleEncodingCode StandardOutputEncoding { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public JsonConsoleEncodingCode StandardErrorOutputEncoding { get; set; }
        /// <summary>
        /// AcceptReturnCDs is an int array left out while null. The read-only AcceptReturnCDsString
        /// below joins it through Code_LB4BaseInts.MergeCSVString each time it is read and is never
        /// written to the JSON.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public int[] AcceptReturnCDs { get; set; }
        [IgnoreDataMember] public string AcceptReturnCDsString { get { return Code_LB4BaseInts.MergeCSVString(AcceptReturnCDs); } }
        [DataMember(EmitDefaultValue = true, IsRequired = false)] public string CompleteExpression { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = false)] public string AbortExpression { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public bool CheckStandardErrorOutput { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public bool SkipDataDecode { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public bool SkipDataEncode { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ModuleDescription { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string ModuleURL { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string VersionDescription { get; set; }

        /// <summary>
        /// ModuleLength, PieceCount and PieceSizeMB are plain value types written even when 0,
        /// while BaseKey is omitted while null.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public long ModuleLength { get; set; }
        [DataMember(EmitDefaultValue = false, IsRequired = true)] public string BaseKey { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public int PieceCount { get; set; }
        [DataMember(EmitDefaultValue = true, IsRequired = true)] public int PieceSizeMB { get; set; }
    }
}
