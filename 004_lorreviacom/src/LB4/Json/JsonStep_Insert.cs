/*
 * Request body for registering a Step master record. It covers the step's code and name, the
 * module and agent types, launch arguments or script text, and environment variables. It also
 * covers completion and abort expressions, timeouts, shutdown request, access key, data transfer
 * flags, target tags, node codes and the list of next steps. GetObject and the static
 * GetJsonString convert between JSON and this type through JsonBase's Deserialize and Serialize,
 * and the instance GetJsonString forwards to the static one. The four LockAdd_ flags each sit
 * beside the member they govern: Arguments, EnvironmentVariables, TargetTags and TargetNodeCDs.
 * Their meaning is carried only by the comments, not by this class.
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
    /// Stepマスタ登録用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStep_Insert : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStep_Insertクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStep_Insert文字列</param>
        /// <returns>JsonStep_Insertクラスインスタンス</returns>
        public static JsonStep_Insert GetObject(string inJsonString)
        {
            // Reads the request via JsonBase.Deserialize. Under data-contract rules, only StepCD,
            // StepName, ModuleType and the four timeout integers must be present. Every other
            // member may be missing and then stays null.
            return Deserialize<JsonStep_Insert>(inJsonString);
        }

        /// <summary>
        /// JsonStep_Insertクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStep_Insert">JsonStep_Insertクラスインスタンス</param>
        /// <returns>JsonStep_Insert文字列</returns>
        public static string GetJsonString(JsonStep_Insert inJsonStep_Insert)
        {
            // Writes the request via JsonBase.Serialize. ModuleType and the four timeout integers
            // use EmitDefaultValue = true, so they appear even when 0. CompleteExpression and
            // AbortExpression also appear when null. Every other member set to null is left out of
            // the output.
            return Serialize<JsonStep_Insert>(inJsonStep_Insert);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStep_Insert()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Delegates to the static overload taking JsonStep_Insert, so virtual and static calls
            // give the same JSON.
            return GetJsonString(this);
        }

        #region Request Parameters

        /// <summary>
        /// Step指定名
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepCD { get; set; }

        /// <summary>
        /// Step名称
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepName { get; set; }

        /// <summary>
        /// モジュール区分
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonModuleTypeCode ModuleType { get; set; }

        /// <summary>
        /// 実行エージェント区分
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonAgentTypeCode? AgentType { get; set; }

        /// <summary>
        /// モジュールキー
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleKey { get; set; }

        /// <summary>
        /// モジュールパス
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModulePath { get; set; }

        /// <summary>
        /// 起動引数(タスクインスタンス上書き不可設定付き)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string Arguments { get; set; }

        /// <summary>
        /// 起動引数上書禁止設定
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? LockAdd_Arguments { get; set; }

        /// <summary>
        /// 外部スクリプト内容(コマンド)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] ScriptText { get; set; }

        /// <summary>
        /// 外部スクリプト内容(コマンド)
        /// </summary>
        [IgnoreDataMember]
        public string ScriptText_String
        {
            // Rebuilt from the ScriptText array on every read by
            // Code_LB4ScriptText.MergeScriptStrings. Only the array is a data member, so this
            // string view never reaches the JSON.
            get { return Code_LB4ScriptText.MergeScriptStrings(ScriptText); }
            // Assigning replaces the whole ScriptText array with what
            // Code_LB4ScriptText.SplitScriptText returns. Whether merging that array gives back
            // the same string depends on those two helpers.
            set { ScriptText = Code_LB4ScriptText.SplitScriptText(value); }
        }

        /// <summary>
        /// スクリプト区分
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }

        /// <summary>
        /// 環境変数(タスクインスタンス上書き不可設定付き)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonVariable[] EnvironmentVariables { get; set; }

        /// <summary>
        /// 環境変数上書禁止
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? LockAdd_EnvironmentVariables { get; set; }

        /// <summary>
        /// 開始待ち状態許容時間(分)(*Stepインスタンスに引き継がれる)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? StartPendingTimeMinutes { get; set; }

        /// <summary>
        /// 標準出力エンコード
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonConsoleEncodingCode? StandardOutputEncoding { get; set; }

        /// <summary>
        /// 標準エラー出力エンコード
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonConsoleEncodingCode? StandardErrorOutputEncoding { get; set; }

        /// <summary>
        /// 正常系プロセス終了コード(複数CD表現可)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int[] AcceptReturnCDs { get; set; }

        /// <summary>
        /// 正常系プロセス終了コード(複数CD表現可)
        /// </summary>
        [IgnoreDataMember]
        public string AcceptReturnCDsString
        {
            // Read-only view computed on each access from AcceptReturnCDs by
            // Code_LB4BaseInts.MergeCSVString. To change the accepted codes, set the array, since
            // this property is neither stored nor serialized.
            get { return Code_LB4BaseInts.MergeCSVString(AcceptReturnCDs); }
        }

        /// <summary>
        /// 正常系完了式(*Stepインスタンスに引き継がれる)
        /// </summary>
        /// <remarks>StandardOutput=標準出力(末尾改行無し)</remarks>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string CompleteExpression { get; set; }

        /// <summary>
        /// 異常系完了式(*Stepインスタンスに引き継がれる)
        /// </summary>
        /// <remarks>StandardOutput=標準出力(末尾改行無し)</remarks>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string AbortExpression { get; set; }

        /// <summary>
        /// 標準エラー出力有りの場合異常終了させるかどうか
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? CheckStandardErrorOutput { get; set; }

        /// <summary>
        /// 待機タイムアウト時間(分)(1回目)
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int WaitingTimeoutMinutes_1st { get; set; }

        /// <summary>
        /// 待機タイムアウト時間(分)(2回目以降)
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int WaitingTimeoutMinutes_Repeat { get; set; }

        /// <summary>
        /// 実行タイムアウト時間(分)(1回目)
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int RunningTimeoutMinutes_1st { get; set; }

        /// <summary>
        /// 実行タイムアウト時間(分)(2回目以降)
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int RunningTimeoutMinutes_Repeat { get; set; }

        /// <summary>
        /// シャットダウン要求(*Stepインスタンスに引き継がれる)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonShutdownRequestCode? ShutdownRequest { get; set; }

        /// <summary>
        /// リソースアクセスキーID
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AccessKeyID { get; set; }

        /// <summary>
        /// リソースアクセスキーパスワード
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AccessKeyPassword { get; set; }

        /// <summary>
        /// データダウンロード要否設定
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? DataDownload { get; set; }

        /// <summary>
        /// データアップロード要否設定
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? DataUpload { get; set; }

        /// <summary>
        /// タグリスト(タスクインスタンス上書き不可設定付き)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] TargetTags { get; set; }

        /// <summary>
        /// ScheduleCommitタグ指定上書禁止
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? LockAdd_TargetTags { get; set; }

        /// <summary>
        /// 実行ノード拠点CD制限(*Stepインスタンスに引き継がれる)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] TargetNodeCDs { get; set; }

        /// <summary>
        /// タスクインスタンス制限拠点指定上書不可
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? LockAdd_TargetNodeCDs { get; set; }

        /// <summary>
        /// 遷移先リスト
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonStep_RelayInfo[] NextSteps { get; set; }




        #endregion

        #region Reply Parameters




        #endregion

        #endregion

    }
}
