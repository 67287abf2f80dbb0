/*
 * Request body for updating a Step. It carries largely the same settings as JsonStep_Insert, but
 * it has no ModuleType or ModuleKey and marks every member optional. The four timeouts become int?
 * here, whereas JsonStep_Insert has required int timeouts that are always emitted. Omitting a
 * timeout therefore leaves it null instead of writing 0. GetObject and the static GetJsonString
 * convert through JsonBase's Deserialize and Serialize, and the instance GetJsonString forwards to
 * the static one. Any member left null is dropped from the JSON, except CompleteExpression and
 * AbortExpression, which use EmitDefaultValue = true.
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
    /// Step更新用Jsonデータモデル
    /// </summary>
    [DataContract]
    public class JsonStep_Update : JsonBase
    {

        #region Public Fields

        /// <summary>
        /// JsonString→JsonStep_Updateクラスインスタンス生成
        /// </summary>
        /// <param name="inJsonString">JsonStep_Update文字列</param>
        /// <returns>JsonStep_Updateクラスインスタンス</returns>
        public static JsonStep_Update GetObject(string inJsonString)
        {
            // Reads the update via JsonBase.Deserialize. Because no member is required, even an
            // empty JSON object yields an instance with every member null.
            return Deserialize<JsonStep_Update>(inJsonString);
        }

        /// <summary>
        /// JsonStep_Updateクラスインスタンス→JsonString生成
        /// </summary>
        /// <param name="inJsonStep_Update">JsonStep_Updateクラスインスタンス</param>
        /// <returns>JsonStep_Update文字列</returns>
        public static string GetJsonString(JsonStep_Update inJsonStep_Update)
        {
            // Writes the update via JsonBase.Serialize. Only members holding a value are emitted,
            // plus the two expression strings, which are written even when null.
            return Serialize<JsonStep_Update>(inJsonStep_Update);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStep_Update()
            : base()
        {
        }

        /// <summary>
        /// Json文字列取得
        /// </summary>
        /// <returns>Json文字列</returns>
        public override string GetJsonString()
        {
            // Calls the static overload with this, so the override and the static form produce
            // identical text.
            return GetJsonString(this);
        }

        #region Request Parameters

        /// <summary>
        /// Step指定名
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StepCD { get; set; }

        /// <summary>
        /// Step名称
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StepName { get; set; }

        /// <summary>
        /// 実行エージェント区分
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonAgentTypeCode? AgentType { get; set; }

        /// <summary>
        /// モジュールパス
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModulePath { get; set; }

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
            // Merges the ScriptText array on each read with Code_LB4ScriptText.MergeScriptStrings.
            // IgnoreDataMember keeps this string view out of the JSON.
            get { return Code_LB4ScriptText.MergeScriptStrings(ScriptText); }
            // Setting this overwrites ScriptText with the array produced by
            // Code_LB4ScriptText.SplitScriptText. The array, not this string, is what gets
            // serialized.
            set { ScriptText = Code_LB4ScriptText.SplitScriptText(value); }
        }

        /// <summary>
        /// スクリプト区分
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }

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
            // Computed from AcceptReturnCDs on every read by Code_LB4BaseInts.MergeCSVString. It
            // has no setter and is not serialized.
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
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? WaitingTimeoutMinutes_1st { get; set; }

        /// <summary>
        /// 待機タイムアウト時間(分)(2回目以降)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? WaitingTimeoutMinutes_Repeat { get; set; }

        /// <summary>
        /// 実行タイムアウト時間(分)(1回目)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? RunningTimeoutMinutes_1st { get; set; }

        /// <summary>
        /// 実行タイムアウト時間(分)(2回目以降)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? RunningTimeoutMinutes_Repeat { get; set; }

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
