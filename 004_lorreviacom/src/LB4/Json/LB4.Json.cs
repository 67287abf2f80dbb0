/*
 * Defines the request and response shapes that are exchanged as JSON. Each class derives from
 * JsonBase and pairs a static GetObject, which deserializes through JsonBase.Deserialize, with
 * static and instance GetJsonString methods that serialize through JsonBase.Serialize.
 * JsonStep_RelayInfo also parses a comma-separated relay string, in which parentheses group
 * several return codes, into validated instances, and it can rebuild that string from them. It
 * rejects repeated step codes after sorting the array in place. JsonMembers<T> pages through a
 * REST listing with UCSRestClient, raising Skip by the number of items returned until the server
 * reports no next page. The remaining classes only hold members whose presence in the JSON follows
 * their DataMember settings, plus a few unserialized helper properties that convert to or from
 * another form.
 */
using System;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;


using lorrevia.com.Bridge.Common;

using lorrevia.com.Bridge.Json;


using lorrevia.com.UCS.Rest;

namespace lorrevia.com.LB4.Json
{
    #region JsonStepHistoryLog_Insert_Result 実行履歴ログ登録結果情報クラス(JSONレスポンス)
    /// <summary>
    /// 実行履歴ログ登録結果情報クラス(JSONレスポンス)
    /// </summary>
    [DataContract]

    public class JsonStepHistoryLog_Insert_Result : JsonBase
    {
        #region static インスタンス生成

        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// JsonStepHistoryLog_Insert_Resultインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>実行履歴ログ登録結果情報クラスインスタンス</returns>
        public static JsonStepHistoryLog_Insert_Result GetObject(string inJsonString)
        {

            // Parsing is done by the shared generic helper in JsonBase, so this class reads JSON
            // the same way as every other class here. The DataMember attributes below decide which
            // members are read and which are required.
            return Deserialize<JsonStepHistoryLog_Insert_Result>(inJsonString);
        }

        /// <summary>
        /// 本インスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonStepHistoryLog_Insert">シリアライズする本インスタンス</param>
        /// <returns>本インスタンスから生成した文字列</returns>
        public static string GetJsonString(JsonStepHistoryLog_Insert_Result inJsonStepHistoryLog_Insert)
        {
            // The static form serializes any instance passed in. The instance override of
            // GetJsonString below routes back to it, so both entry points produce the same text.
            return JsonBase.Serialize(inJsonStepHistoryLog_Insert);
        }
        #endregion


        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonStepHistoryLog_Insert_Result()
        {

        }
        #endregion

        #region method

        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Overrides JsonBase's GetJsonString by delegating to the static overload, which keeps
            // the instance and static results identical.
            return JsonStepHistoryLog_Insert_Result.GetJsonString(this);
        }
        #endregion

        #region DataMember

        /// <summary>
        /// 同一ジョブインスタンスにて、ステップ実行履歴IDが存在しない場合、
        /// 存在しないとき：true、存在する：falseが設定される。
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool UnmatchStepHistoryID
        {
            // EmitDefaultValue is true, so false is written as well. A reader therefore finds this
            // flag present in every serialized result, whether or not a mismatch occurred.
            get;
            set;
        }

        /// <summary>
        /// 同一ジョブインスタンスにて、ステータスの不整合が発生した場合、
        /// 不整合が発生したとき:true、それ以外：falseが設定される。
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool UnmatchStatus
        {
            // Like UnmatchStepHistoryID, this flag is required and is written even when false.
            get;
            set;
        }

        /// <summary>
        /// UnmatchStatusがtrue(ステータスの不整合が発生)場合に出力される。
        /// 更新前のステータスが設定される。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonStepStatusCode? CurrentStepStatus
        {
            // The property is nullable and EmitDefaultValue is false, so while it is null the
            // member is left out of the JSON entirely. When the member is absent on reading, the
            // property stays null.
            get;
            set;
        }

        #endregion
    }
    #endregion

    #region JsonStep_RelayInfo ステップ中継情報
    /// <summary>
    /// ステップ中継情報クラス
    /// 
    /// ステップ定義ID:中継先ステップコード(中継元ステップの戻り値1, 中継元ステップの戻り値2)
    /// </summary>
    [DataContract]
    public class JsonStep_RelayInfo : JsonBase
    {

        /// <summary>
        /// ステップ定義IDと中継先ステップコードの区切り文字
        /// </summary>
        public const string c_Separator = ":";

        /// <summary>
        /// ステップ中継情報文字列(CSV)からステップ中継情報の配列をデシリアライズして、取得します。
        /// </summary>
        /// <param name="inCSVString">ステップ中継情報文字列(CSV)</param>
        /// <returns>ステップ中継情報クラスの配列</returns>
        public static JsonStep_RelayInfo[] GetJsonStep_RelayInfos(string inCSVString)
        {

            // Worked example: "A:1, B:(2,3), ,C" splits into "A:1", " B:(2,3)", " " and "C". The
            // blank piece is dropped after trimming. Each remaining piece is parsed by the
            // EncodeString setter through the string constructor, which throws JsonCheckException
            // when the step code or the return-code list is invalid.
            List<JsonStep_RelayInfo> jsonStep_RelayInfos = new List<JsonStep_RelayInfo>();
            // A plain split on commas would break "B:(2,3)" apart, so a custom scanner keeps the
            // commas that sit inside parentheses.
            string[] encodeStrings = doGetEncodeStrings(inCSVString);

            foreach (string encodeString in encodeStrings)
            {
                string trimmedEncodeString = encodeString.Trim();
                if (trimmedEncodeString.Length > 0)
                {
                    jsonStep_RelayInfos.Add(new JsonStep_RelayInfo(trimmedEncodeString));
                }
            }

            // The duplicate check below sorts this array in place. The array returned to the
            // caller is therefore ordered by StepCD, not by input order.
            JsonStep_RelayInfo[] jsonStepRelayInfos = jsonStep_RelayInfos.ToArray();
            // 重複チェック & パフォーマンスアップのためのソート
            CheckJsonStep_RelayInfos_Duplicate(jsonStepRelayInfos);

            // An empty input produces one empty piece, which is skipped. The result is then an
            // empty array rather than an error.
            return jsonStepRelayInfos;
        }
        private static string[] doGetEncodeStrings(string inCSVString)
        {
            // Splits only on commas outside parentheses. A '(' switches to a mode in which commas
            // are copied as ordinary characters until the next ')'. The parentheses stay in the
            // pieces so the EncodeString setter can recognise and strip them. Example: "A:(1,2),B"
            // gives "A:(1,2)" and "B".
            List<string> stepRelayInfos = new List<string>();
            StringBuilder stringBuilder = new StringBuilder();
            // True between a '(' and the next ')'. No nesting depth is counted, so the first ')'
            // ends the grouped section.
            bool isExcludeComma = false;
            for (int inputCursor = 0; inputCursor < inCSVString.Length; inputCursor++)
            {
                // Jsonステップ中継情報文字列内のカンマは、返り値CDを複数指定する場合にあるので区切りとしない。
                if (isExcludeComma)
                {
                    // Only a closing parenthesis is looked for while inside a group. Every other
                    // character, commas included, falls through to the Append below.
                    if (inCSVString[inputCursor] == ')')
                    {
                        // メタクォート内のカンマ終了処理
                        isExcludeComma = false;
                    }
                }
                else
                {
                    // A comma outside parentheses closes the current piece. The continue skips the
                    // Append, so the separating comma is not kept in either piece.
                    if (inCSVString[inputCursor] == ',')
                    {
                        stepRelayInfos.Add(stringBuilder.ToString());
                        stringBuilder = new StringBuilder();
                        continue;
                    }
                    else if (inCSVString[inputCursor] == '(')
                    {
                        // メタクォート内のカンマ開始処理
                        isExcludeComma = true;
                    }
                }

                // Every character except a separating comma is copied, including the parentheses
                // themselves.
                stringBuilder.Append(inCSVString[inputCursor]);
            }
            // The text after the last comma is added even when it is empty. A trailing comma or an
            // empty input therefore yields an empty final piece, which GetJsonStep_RelayInfos
            // discards after Trim.
            stepRelayInfos.Add(stringBuilder.ToString());
            return stepRelayInfos.ToArray();
        }

        /// <summary>
        /// ステップ中継情報クラス配列の正当性チェックを行います。
        /// </summary>
        /// <param name="inJsonStep_RelayInfos">ステップ中継情報クラス配列</param>
        public static void CheckJsonStep_RelayInfos(JsonStep_RelayInfo[] inJsonStep_RelayInfos)
        {
            // Runs each instance's own validation first. That validation may replace each StepCD
            // with its checked form before the duplicate pass compares those StepCD values.
            foreach (JsonStep_RelayInfo jsonStep_RelayInfo in inJsonStep_RelayInfos)
            {
                jsonStep_RelayInfo.Check();
            }
            CheckJsonStep_RelayInfos_Duplicate(inJsonStep_RelayInfos);
        }

        /// <summary>
        /// ステップ中継情報クラス配列の重複チェックを行います。
        /// </summary>
        public static void CheckJsonStep_RelayInfos_Duplicate(JsonStep_RelayInfo[] inJsonStep_RelayInfos)
        {
            // Sorts the caller's array in place with the case-insensitive Compare, so equal step
            // codes become neighbours. One pass over adjacent pairs is then enough to find a
            // repeat. Example: B, a, A sorts so the two A entries sit together, and their pair
            // compares equal.
            Array.Sort(inJsonStep_RelayInfos, Compare);

            for (int i = 1; i < inJsonStep_RelayInfos.Length; i++)
            {
                // Only StepCD is compared. Two entries with the same step code but different
                // return codes still count as duplicates, and so do codes that differ only in
                // letter case. The exception message quotes the encoded form of the later entry of
                // the pair.
                if (Compare(inJsonStep_RelayInfos[i - 1], inJsonStep_RelayInfos[i]) == 0)
                {
                    // キー重複
                    throw new JsonCheckException(JsonCheckException.ReasonCode.Duplicate, "Step_RelayInfo Duplication:" + inJsonStep_RelayInfos[i].EncodeString);
                }
            }
        }

        /// <summary>
        /// ステップ中継情報配列クラスからステップ中継情報文字列を取得します。
        /// </summary>
        /// <param name="inJsonStep_RelayInfos">ステップ中継情報クラス配列</param>
        /// <returns>ステップ中継情報文字列(CSV)</returns>
        public static string GetCSVString(JsonStep_RelayInfo[] inJsonStep_RelayInfos)
        {
            // An empty array gives an empty string, which GetJsonStep_RelayInfos turns back into
            // an empty array.
            if (inJsonStep_RelayInfos.Length == 0)
            {
                return string.Empty;
            }
            // Entries are joined with plain commas. An entry with several return codes already
            // carries its own parentheses from EncodeString, so doGetEncodeStrings can split the
            // result again. Example: step A with [1] and step B with two codes give "A:1,B:(...)",
            // with the merged code list inside the parentheses.
            StringBuilder stringBuilder = new StringBuilder(inJsonStep_RelayInfos[0].EncodeString);
            for (int i = 1; i < inJsonStep_RelayInfos.Length; i++)
            {
                stringBuilder.Append(',');
                stringBuilder.Append(inJsonStep_RelayInfos[i].EncodeString);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// ステップ中継情報クラスをデシリアライズして取得します。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元の文字列</param>
        /// <returns>ステップ中継情報クラス</returns>
        public static JsonStep_RelayInfo GetObject(string inJsonString)
        {
            // Reads the JSON object form of one relay entry. This path sets the properties
            // directly and does not go through the EncodeString parsing or its checks.
            return Deserialize<JsonStep_RelayInfo>(inJsonString);
        }
        /// <summary>
        /// シリアライズされた文字列を取得します。
        /// </summary>
        /// <param name="inJsonStep_RelayInfo">シリアライズ対象</param>
        /// <returns>シリアライズされた文字列</returns>
        public static string GetJsonString(JsonStep_RelayInfo inJsonStep_RelayInfo)
        {
            // Writes only the DataMember properties: StepID, StepCD and SelectReturnCDs.
            // EncodeString and SelectReturnCDsString are ignored by the serializer.
            return Serialize(inJsonStep_RelayInfo);
        }

        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonStep_RelayInfo()
        {

        }
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonStep_RelayInfo(string inEncodeString)
        {
            // Assigning through the private EncodeString setter parses and validates the text.
            // This constructor therefore throws JsonCheckException on bad input, and it leaves
            // StepID unset.
            EncodeString = inEncodeString;
        }

        #endregion
        #region method
        /// <summary>
        /// ステップ中継情報クラスの値を連携対象文字列を設定／取得します。
        /// </summary>
        [IgnoreDataMember]
        public string EncodeString
        {
            get
            {
                // Reverses the setter. No return codes gives just StepCD, one code gives
                // "StepCD:code", and several give "StepCD:(list)". Example: StepCD "S1" with [5]
                // yields "S1:5".
                if (SelectReturnCDs.Length == 0)
                {
                    return StepCD;
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(StepCD);
                    sb.Append(c_Separator);
                    // A single code is written without parentheses. The setter accepts both forms
                    // because it strips the parentheses only when they are present.
                    if (SelectReturnCDs.Length == 1)
                    {
                        sb.Append(SelectReturnCDs[0].ToString());
                    }
                    else
                    {
                        // Parentheses are needed here because the code list itself contains
                        // commas. Without them, doGetEncodeStrings would take those commas as
                        // separators between relay entries.
                        sb.Append("(");
                        sb.Append(SelectReturnCDsString);
                        sb.Append(")");
                    }
                    return sb.ToString();
                }

            }

            private set
            {
                // Only the first ':' splits the text, and everything after it is the return-code
                // part. Example: "S1:(2,3)" gives StepCD "S1" and the text "(2,3)".
                int indexOf = value.IndexOf(c_Separator);

                string selectReturnCDsString;
                // With no separator, the whole text is the step code and there are no return
                // codes.
                if (indexOf < 0)
                {
                    StepCD = value;
                    selectReturnCDsString = null;
                }
                else if (indexOf == 0)
                {
                    StepCD = string.Empty;
                    selectReturnCDsString = value;
                }
                else if (indexOf == (value.Length - 1))
                {
                    // A trailing ':' with nothing after it is read as a step code with an empty
                    // return-code text. "S1:" and "S1" therefore parse to the same instance, and
                    // both re-encode as "S1".
                    StepCD = value.Substring(0, value.Length - 1);
                    selectReturnCDsString = string.Empty;
                }
                else
                {
                    StepCD = value.Substring(0, indexOf);
                    // Takes everything after the separator, since Length - indexOf - 1 is the
                    // count of following characters. Example: "S1:(2)" has length 6 and separator
                    // index 2, giving 3 characters, "(2)".
                    selectReturnCDsString = value.Substring(indexOf + 1, value.Length - indexOf - 1);
                }

                // StepCD
                string outStepCD;
                // Validates the code and receives the checked value through outStepCD. On any
                // result other than OK the setter throws before SelectReturnCDs is touched, and
                // because the setter is private and used only by the constructor, no instance
                // built from that text is handed back.
                Code_LB4StepCD.CheckResultCode checkResultCodeStepCD = Code_LB4StepCD.Check(StepCD, out outStepCD);
                if (checkResultCodeStepCD != Code_LB4StepCD.CheckResultCode.OK)
                {
                    throw new JsonCheckException("Step_RelayInfo Invalid StepCD(" + checkResultCodeStepCD.ToString() + ")");
                }
                // Stores the value returned by Code_LB4StepCD.Check in place of the text that was
                // cut from the input.
                StepCD = outStepCD;

                // SelectReturnCDs
                if (string.IsNullOrEmpty(selectReturnCDsString))
                {
                    // Null or empty return-code text becomes an empty array rather than null. The
                    // EncodeString getter then finds a Length of 0 and returns the bare StepCD.
                    SelectReturnCDs = new int[] { };
                }
                else
                {
                    // Strips one enclosing pair of parentheses, so "(2,3)" and "2,3" are parsed
                    // the same way.
                    if (selectReturnCDsString.StartsWith("(") && selectReturnCDsString.EndsWith(")"))
                    {
                        selectReturnCDsString = selectReturnCDsString.Substring(1, selectReturnCDsString.Length - 2);
                    }
                    int[] outSelectReturnCDs;
                    // Splits the list into integers with Code_LB4BaseInts. A Duplicate result is
                    // reported as ReasonCode.Duplicate, and every other non-OK result as
                    // ReasonCode.General.
                    Code_LB4BaseInts.SplitResultCode checkResultCodeSelectReturnCDs = Code_LB4BaseInts.SplitCSVString(selectReturnCDsString, out outSelectReturnCDs);
                    if (checkResultCodeSelectReturnCDs != Code_LB4BaseInts.SplitResultCode.OK)
                    {
                        JsonCheckException.ReasonCode reasonCode;
                        if (checkResultCodeSelectReturnCDs == Code_LB4BaseInts.SplitResultCode.Duplicate)
                        {
                            reasonCode = JsonCheckException.ReasonCode.Duplicate;
                        }
                        else
                        {
                            reasonCode = JsonCheckException.ReasonCode.General;
                        }
                        throw new JsonCheckException(reasonCode, "Step_RelayInfo Invalid SelectReturnCD(" + checkResultCodeSelectReturnCDs.ToString() + ")");
                    }

                    // Stored only after a successful split, so a failed parse throws without
                    // replacing the array.
                    SelectReturnCDs = outSelectReturnCDs;

                }
            }
        }

        /// <summary>
        /// ステップ中継情報クラスのインスタンスの正当性チェックを行います。
        /// チェックエラーの場合、 Json.JsonCheckException 例外を スローする場合があります。
        /// 
        /// </summary>
        public void Check()
        {


            // StepCD
            string outStepCD;
            // Repeats the StepCD validation for instances filled by deserialization or by direct
            // property assignment, both of which bypass the EncodeString setter. The checked value
            // replaces StepCD, so calling Check can change the instance.
            Code_LB4StepCD.CheckResultCode checkResultCodeStepCD = Code_LB4StepCD.Check(StepCD, out outStepCD);
            if (checkResultCodeStepCD != Code_LB4StepCD.CheckResultCode.OK)
            {
                throw new JsonCheckException("Step_RelayInfo Invalid StepCD(" + checkResultCodeStepCD.ToString() + ")");
            }
            StepCD = outStepCD;

            // SelectReturnCDs
            Code_LB4ReturnCDs.CheckResultCode checkResultCodeSelectReturnCDs = Code_LB4ReturnCDs.Check(SelectReturnCDs);
            // Here the return codes are checked as an array with Code_LB4ReturnCDs, whereas the
            // setter parses text with Code_LB4BaseInts. A Duplicate result maps to
            // ReasonCode.Duplicate, and any other non-OK result maps to General.
            if (checkResultCodeSelectReturnCDs != Code_LB4ReturnCDs.CheckResultCode.OK)
            {
                JsonCheckException.ReasonCode reasonCode;
                if (checkResultCodeSelectReturnCDs == Code_LB4ReturnCDs.CheckResultCode.Duplicate)
                {
                    reasonCode = JsonCheckException.ReasonCode.Duplicate;
                }
                else
                {
                    reasonCode = JsonCheckException.ReasonCode.General;
                }
                throw new JsonCheckException(reasonCode, "Step_RelayInfo Invalid SelectReturnCD(" + checkResultCodeSelectReturnCDs.ToString() + ")");
            }




        }
        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonStep_RelayInfo.GetJsonString(this);
        }

        #endregion
        #region DataMember


        /// <summary>
        /// ステップ定義IDを設定／取得します。
        /// 要求時は不要です。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StepID
        {
            // EmitDefaultValue is false, so the member is omitted from the JSON while null.
            // Neither EncodeString nor Compare reads it.
            get;
            set;
        }

        /// <summary>
        /// 中継先ステップコードを設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepCD
        {
            // The only key used by Compare, so it alone decides the sort order and duplicate
            // detection of relay arrays.
            get;
            set;
        }
        /// <summary>
        /// 中継元ステップの戻り値1, 戻り値2を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int[] SelectReturnCDs
        {
            // The setter path always stores an array here, empty when the text has no return
            // codes, and EncodeString reads its Length to choose the encoded form.
            get;
            set;
        }

        /// <summary>
        /// 中継元ステップの戻値1-戻り値2のみを設定／取得します。
        /// 複数指定はカンマ区切りで設定／取得します。
        /// </summary>
        [IgnoreDataMember]
        public string SelectReturnCDsString
        {
            // Computed from SelectReturnCDs on each read and never serialized. It supplies the
            // text placed between the parentheses in EncodeString.
            get { return Code_LB4BaseInts.MergeCSVString(SelectReturnCDs); }
        }

        #endregion

        #region static method
        /// <summary>
        /// インスタンスの大小比較を行います。
        /// </summary>
        /// <param name="inX">比較対象</param>
        /// <param name="inY">比較対象</param>
        /// <returns>一致したら0。inXが小さかったら負数。inXが大きかったら正数。</returns>
        public static int Compare(JsonStep_RelayInfo inX, JsonStep_RelayInfo inY)
        {
            // The third argument of string.Compare makes this comparison ignore case, so "abc" and
            // "ABC" return 0 and are treated as the same relay key.
            return string.Compare(inX.StepCD, inY.StepCD, true);
        }
        #endregion
    }
    #endregion

    #region JsonStepRelay_Update ステップ中継情報更新クラス(JSONリクエスト)
    /// <summary>
    /// ステップ中継情報更新クラス(JSONリクエスト)
    /// 
    /// 親インターフェースの設定値(Step_RelayInfo(ステップ中継情報))の中で、
    /// 更新対象とする項目だけを記載して、PUTメソッドで送信する。
    /// 更新することのないユニーク項目(以下、キー属性)は途中まで記載して送信し、
    /// 更新する必要はない(更新しても反映されない)。
    /// </summary>
    [DataContract]

    public class JsonStepRelay_Update : JsonBase
    {
        #region static インスタンス生成

        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// ステップ中継情報更新クラスのインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>ステップ中継情報更新クラスのインスタンス</returns>
        public static JsonStepRelay_Update GetObject(string inJsonString)
        {

            // Deserializes a partial update body. Members missing from the JSON stay at their
            // default values.
            return Deserialize<JsonStepRelay_Update>(inJsonString);
        }

        /// <summary>
        /// ステップ中継情報更新クラスのインスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonStepRelay_Update">シリアライズする本インスタンス</param>
        /// <returns>本インスタンスから生成した文字列</returns>
        public static string GetJsonString(JsonStepRelay_Update inJsonStepRelay_Update)
        {
            // SelectReturnCDs is the only member, and it is optional, so an instance with a null
            // array serializes to an empty object.
            return JsonBase.Serialize(inJsonStepRelay_Update);
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonStepRelay_Update()
        {

        }
        #endregion

        #region method

        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonStepRelay_Update.GetJsonString(this);
        }
        #endregion

        #region DataMember

        /// <summary>
        /// 中継元ステップの戻り値1, 戻り値2を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int[] SelectReturnCDs
        {
            // With EmitDefaultValue false, leaving this null keeps the member out of the request
            // body.
            get;
            set;
        }
        #endregion
    }
    #endregion

    #region JsonStepSelect_Update 環境依存定義(ステップ選択条件定義) 更新クラス(JSONリクエスト)
    /// <summary>
    /// 環境依存定義(ステップ選択条件定義) 更新クラス(JSONリクエスト)
    /// 
    /// 親インターフェースの設定値(Step_DeviceData(ステップ端末情報))の中で、
    /// 更新対象とする項目だけを記載して、PUTメソッドで送信する。
    /// 更新することのないユニーク項目(以下、キー属性)は途中まで記載して送信し、
    /// 更新する必要はない(更新しても反映されない)。
    /// </summary>
    [DataContract]

    public class JsonStepSelect_Update : JsonBase
    {
        #region static インスタンス生成

        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// 環境依存定義(ステップ選択条件定義)更新クラスのインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>環境依存定義(ステップ選択条件定義)更新クラスのインスタンス</returns>
        public static JsonStepSelect_Update GetObject(string inJsonString)
        {

            // Deserializes the selection condition. StepSelectType is required, so it must be
            // present in the input JSON.
            return Deserialize<JsonStepSelect_Update>(inJsonString);
        }

        /// <summary>
        /// 環境依存定義(ステップ選択条件定義)更新クラスのインスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonStepSelect_Update">シリアライズする本インスタンス</param>
        /// <returns>本インスタンスから生成した文字列</returns>
        public static string GetJsonString(JsonStepSelect_Update inJsonStepSelect_Update)
        {
            // Both members are required and are written by the shared serializer.
            return JsonBase.Serialize(inJsonStepSelect_Update);
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonStepSelect_Update()
        {

        }
        #endregion

        #region method

        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonStepSelect_Update.GetJsonString(this);
        }
        #endregion

        #region DataMember

        /// <summary>
        /// ステップ選択タイプコードを設定／取得します。
        /// 1:ステップCD、2:戻り値CDのいずれかで選択する必要があります。
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonStepSelectTypeCode StepSelectType
        {
            // Required, and written even when it holds the enum's default value, because
            // EmitDefaultValue is true.
            get;
            set;
        }

        /// <summary>
        /// ステップ選択キーを設定／取得します。
        /// StepCDの場合、ステップCD(Step_CD)を記載します。
        /// 最大32バイトの英数字。
        /// ReturnCDの場合、戻り値CD(Return_CD)を記載します。
        /// 0～99999999の整数値を文字列で記載してください。(他の文字列が入るとエラーになることがあります。)
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectKey
        {
            // Kept as a string for both selection types, so a return code travels as its decimal
            // text rather than as a JSON number.
            get;
            set;
        }

        #endregion
    }
    #endregion

    #region JsonCheckQueue 判定待ち対象情報クラス(JSONレスポンス)
    /// <summary>
    /// 判定待ち対象情報クラス(JSONレスポンス)
    /// </summary>
    [DataContract]

    public class JsonCheckQueue : JsonBase
    {
        #region static インスタンス生成

        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// JsonCheckQueueインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>判定待ち対象情報クラスインスタンス</returns>
        public static JsonCheckQueue GetObject(string inJsonString)
        {

            // Deserializes a queue response. An absent StepInstances member leaves the array null.
            return Deserialize<JsonCheckQueue>(inJsonString);
        }

        /// <summary>
        /// 本インスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonCheckQueue">シリアライズする本インスタンス</param>
        /// <returns>本インスタンスから生成した文字列</returns>
        public static string GetJsonString(JsonCheckQueue inJsonCheckQueue)
        {
            // Uses the shared JsonBase serializer.
            return JsonBase.Serialize(inJsonCheckQueue);
        }
        #endregion


        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonCheckQueue()
        {

        }
        #endregion

        #region method

        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonCheckQueue.GetJsonString(this);
        }
        #endregion

        #region DataMember

        /// <summary>
        /// 不正解ステップインスタンス情報JsonStepInstanceを設定／取得します。
        /// 無い場合もあり。出力順は不定。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonStepInstance[] StepInstances
        {
            // Array of JsonStepInstance items. EmitDefaultValue false keeps a null array out of
            // the output.
            get;
            set;
        }

        #endregion
    }
    #endregion

    #region JsonOperation_ChangeProperty 定義情報プロパティ変更クラス(JSONリクエスト)
    /// <summary>
    /// 定義情報プロパティ変更クラス(JSONリクエスト)
    /// </summary>
    [DataContract]
    public class JsonOperation_ChangeProperty : JsonBase
    {


        #region static インスタンス生成
        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// 定義情報プロパティ変更クラスのインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>定義情報プロパティ変更クラスのインスタンス</returns>
        public static JsonOperation_ChangeProperty GetObject(string inJsonString)
        {
            // Every member of this class is optional, so JSON holding only the properties to
            // change deserializes with the rest left null.
            return Deserialize<JsonOperation_ChangeProperty>(inJsonString);
        }

        /// <summary>
        /// 定義情報プロパティ変更クラスのインスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonChangeScheduleTime">シリアライズ対象</param>
        /// <returns>シリアライズ文字列</returns>
        public static string GetJsonString(JsonOperation_ChangeProperty inJsonChangeScheduleTime)
        {
            // Null members are left out, apart from CompleteExpression and AbortExpression. A
            // request therefore carries only the properties that were set, plus those two.
            return JsonBase.Serialize(inJsonChangeScheduleTime);
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonOperation_ChangeProperty()
        {
        }
        #endregion

        #region method
        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonOperation_ChangeProperty.GetJsonString(this);
        }



        #endregion
        #region DataMember
        /// <summary>
        /// モジュールパスを設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModulePath
        {
            // Optional, and omitted from the JSON while null.
            get;
            set;
        }

        /// <summary>
        /// スクリプトの配列です。1行ごとに記載します。
        /// CMD(Windowsコマンド)、SHELL(UNIXシェル)の場合に有効です。
        /// スクリプト本文の文字コードはUTF-8です。
        /// 「ModulePath」よりも優先されます。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] ScriptText
        {
            // Holds the script one line per element. ScriptText_String exposes the same content as
            // a single text, and only this array is serialized.
            get;
            set;
        }
        /// <summary>
        /// スクリプト文字列の1行ごとをCRLFで連結したものを設定／取得します。
        /// CMD(Windowsコマンド)、SHELL(UNIXシェル)の場合に有効です。
        /// スクリプト本文の文字コードはUTF-8です。
        /// 「ModulePath」よりも優先されます。
        /// </summary>
        [IgnoreDataMember]
        public string ScriptText_String
        {
            get
            {
                // Joined by Code_LB4ScriptText.MergeScriptStrings on every read. Nothing is
                // cached, so the array stays the single stored form.
                return Code_LB4ScriptText.MergeScriptStrings(ScriptText);
            }
            set
            {
                // Replaces the whole ScriptText array with the lines produced by
                // Code_LB4ScriptText.SplitScriptText from the given text.
                ScriptText = Code_LB4ScriptText.SplitScriptText(value);
            }
        }

        /// <summary>
        /// スクリプト種別を取得します。
        /// 不明の場合はDFTの指定を推奨します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonScriptTypeCode? ScriptType
        {
            // Nullable enum, so a null value leaves the script type out of the request.
            get;
            set;
        }

        /// <summary>
        /// スクリプト引数を設定／取得します。
        /// スクリプト実行時に使用されます。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string Arguments
        {
            // Optional text, omitted while null.
            get;
            set;
        }

        /// <summary>
        /// スクリプト環境変数を設定／取得します。
        /// インスタンス作成後に変更されても、影響はありません。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonVariable[] EnvironmentVariables
        {
            // Optional array of JsonVariable items, omitted while null.
            get;
            set;
        }

        /// <summary>
        /// 受付戻り値の配列を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int[] AcceptReturnCDs
        {
            // Stored array of accepted return codes. AcceptReturnCDsString below derives from it.
            get;
            set;
        }

        /// <summary>
        /// 受付戻り値のCSVを取得します。
        /// </summary>
        [IgnoreDataMember]
        public string AcceptReturnCDsString
        {
            get
            {
                // Computed view joined by Code_LB4BaseInts.MergeCSVString. It is not serialized
                // and has no setter, so changes go through AcceptReturnCDs.
                return Code_LB4BaseInts.MergeCSVString(AcceptReturnCDs);
            }
        }


        /// <summary>
        /// ステップが正常終了する条件式を設定／取得します。(Null有効)
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string CompleteExpression
        {
            // EmitDefaultValue is true, so a null expression is still written as an explicit JSON
            // null rather than omitted, unlike the other members of this class apart from
            // AbortExpression.
            get;
            set;
        }

        /// <summary>
        /// ステップが異常終了する条件式を設定／取得します。(Null有効)
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string AbortExpression
        {
            // Uses the same setting as CompleteExpression, so null is written explicitly.
            get;
            set;
        }

        /// <summary>
        /// ステップが標準エラー出力も成功判定に加えるかを設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? CheckStandardErrorOutput
        {
            // A nullable bool, so null omits the member, while an explicit false is written.
            get;
            set;
        }

        /// <summary>
        /// OS/Agent Controllerシャットダウン要求(JsonShutdownRequestCode:0:なし、1:終了時、2:即時)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonShutdownRequestCode? ShutdownRequest
        {
            // Nullable enum, omitted from the request while null.
            get;
            set;
        }

        /// <summary>
        /// RPA搬送ステップ用プロビジョニングアクセスキー(ID)を設定／取得します。
        /// 「-」で始まる場合は、CredentialFileの変数名AccessKeyIDsを参照します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AccessKeyID
        {
            // Optional, and omitted from the JSON while null.
            get;
            set;
        }

        /// <summary>
        /// RPA搬送ステップ用プロビジョニングアクセスキー(パスワード)を設定／取得します。
        /// 「-」で始まる場合は、CredentialFileの変数名AccessKeyPasswordsを参照します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AccessKeyPassword
        {
            // Optional, and omitted from the JSON while null.
            get;
            set;
        }


        /// <summary>
        /// 起動待ちの分数を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? StartPendingTimeMinutes
        {
            // A nullable int, so null keeps it out of the request, while 0 is a real value and is
            // written.
            get;
            set;
        }

        /// <summary>
        /// 待機中のタイムアウトの分数(初回)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? WaitingTimeoutMinutes_1st
        {
            // A nullable int like StartPendingTimeMinutes: null omits it and 0 is sent.
            get;
            set;
        }

        /// <summary>
        /// 待機中のタイムアウトの分数(リピート2回目以降)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? WaitingTimeoutMinutes_Repeat
        {
            // A nullable int: null omits it and 0 is sent.
            get;
            set;
        }

        /// <summary>
        /// 実行中のタイムアウトの分数(初回)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? RunningTimeoutMinutes_1st
        {
            // A nullable int: null omits it and 0 is sent.
            get;
            set;
        }

        /// <summary>
        /// 実行中のタイムアウトの分数(リピート2回目以降)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? RunningTimeoutMinutes_Repeat
        {
            // A nullable int: null omits it and 0 is sent.
            get;
            set;
        }

        /// <summary>
        /// ターゲットタグを設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] TargetTags
        {
            // Optional array of tag strings, omitted while null.
            get;
            set;
        }

        /// <summary>
        /// ターゲットノードCDsを設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] TargetNodeCDs
        {
            // Optional array of node codes, omitted while null.
            get;
            set;
        }
        #endregion
    }
    #endregion

    #region JsonOperation_ChangeScheduleTime 実行予定時刻変更クラス(JSONリクエスト)
    /// <summary>
    /// 実行予定時刻変更クラス(JSONリクエスト)
    /// </summary>
    [DataContract]
    public class JsonOperation_ChangeScheduleTime : JsonBase
    {


        #region static インスタンス生成
        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// 実行予定時刻変更クラスのインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>実行予定時刻変更クラスのインスタンス</returns>
        public static JsonOperation_ChangeScheduleTime GetObject(string inJsonString)
        {
            // Deserializes the request. A missing ScheduleTime stays null.
            return Deserialize<JsonOperation_ChangeScheduleTime>(inJsonString);
        }
        /// <summary>
        /// 実行予定時刻変更クラスのインスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonChangeScheduleTime">シリアライズ対象</param>
        /// <returns>シリアライズ文字列</returns>
        public static string GetJsonString(JsonOperation_ChangeScheduleTime inJsonChangeScheduleTime)
        {
            // A null ScheduleTime is omitted, so the serialized object can be empty.
            return JsonBase.Serialize(inJsonChangeScheduleTime);
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonOperation_ChangeScheduleTime()
        {
        }
        #endregion

        #region method
        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonOperation_ChangeScheduleTime.GetJsonString(this);
        }

        #endregion

        #region DataMember
        /// <summary>
        /// 実行予定時刻を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ScheduleTime
        {
            // The time travels as a number. The UTCDateTime view below converts it through
            // JsonBase.
            get;
            set;
        }
        /// <summary>
        /// 実行予定時刻を[ScheduleTime]から[UTCDateTime]型に変換して設定／取得します。
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime ScheduleTime_UTCDateTime
        {
            // Converted by JsonBase helpers on every access, so ScheduleTime stays the only stored
            // field and setting either property updates both.
            get { return JsonBase.GetUTCDateTime_Null(ScheduleTime); }
            set { ScheduleTime = JsonBase.GetTimeNumber_Null(value); }
        }
        #endregion
    }
    #endregion

    #region JsonOperation_ChangeStatus ステータス変更クラス(JSONリクエスト)
    /// <summary>
    /// ステータス変更クラス(JSONリクエスト)
    /// </summary>
    [DataContract]
    public class JsonOperation_ChangeStatus : JsonBase
    {


        #region static インスタンス生成
        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// ステータス変更クラスのインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>ステータス変更クラスのインスタンス</returns>
        public static JsonOperation_ChangeStatus GetObject(string inJsonString)
        {
            // ChangeStatusFunction is required and must be present in the input JSON.
            return Deserialize<JsonOperation_ChangeStatus>(inJsonString);
        }
        /// <summary>
        /// ステータス変更クラスのインスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonChangeScheduleTime">シリアライズ対象</param>
        /// <returns>シリアライズ文字列</returns>
        public static string GetJsonString(JsonOperation_ChangeStatus inJsonChangeScheduleTime)
        {
            // ChangeStatusFunction is written even at its default value, while the nullable
            // members are omitted when null.
            return JsonBase.Serialize(inJsonChangeScheduleTime);
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonOperation_ChangeStatus()
        {
        }
        #endregion

        #region method
        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonOperation_ChangeStatus.GetJsonString(this);
        }

        #endregion

        #region DataMember
        /// <summary>
        /// ステータス変更機能(JsonChangeStatusFunctionCode:0:再実行で未処理にする、1:終了として処理済にする)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonChangeStatusFunctionCode ChangeStatusFunction
        {
            // Required, and written even when it holds the enum's default value, because
            // EmitDefaultValue is true.
            get;
            set;
        }

        /// <summary>
        /// 実行予定日時を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ScheduleTime
        {
            // Nullable numeric time, omitted from the JSON while null.
            get;
            set;
        }
        /// <summary>
        /// 実行予定日時を[ScheduleTime]から[UTCDateTime]型に変換して設定／取得します。
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime ScheduleTime_UTCDateTime
        {
            // Converted by JsonBase helpers on every access, so ScheduleTime remains the single
            // stored value.
            get { return JsonBase.GetUTCDateTime_Null(ScheduleTime); }
            set { ScheduleTime = JsonBase.GetTimeNumber_Null(value); }
        }
        /// <summary>
        /// 終了として処理済にする場合に指定する強制終了戻り値を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? CompleteReturnCD
        {
            // Nullable, so the member is sent only when a value is set. A value of 0 is still
            // written.
            get;
            set;
        }
        #endregion
    }
    #endregion

    #region JsonOperation_CreateInstance インスタンス作成クラス(JSONリクエスト)
    /// <summary>
    /// インスタンス作成クラス(JSONリクエスト)
    /// </summary>
    [DataContract]
    public class JsonOperation_CreateInstance : JsonBase
    {


        #region static インスタンス生成
        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// インスタンス作成クラスのインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>インスタンス作成クラスのインスタンス</returns>
        public static JsonOperation_CreateInstance GetObject(string inJsonString)
        {
            // Every member is optional, so an empty JSON object deserializes to an instance with
            // all members null.
            return Deserialize<JsonOperation_CreateInstance>(inJsonString);
        }
        /// <summary>
        /// インスタンス作成クラスのインスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonCreateInstance">シリアライズ対象</param>
        /// <returns>シリアライズ文字列</returns>
        public static string GetJsonString(JsonOperation_CreateInstance inJsonCreateInstance)
        {
            // Only the members that have been set are written.
            return JsonBase.Serialize(inJsonCreateInstance);
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonOperation_CreateInstance()
                {
        }
        #endregion

        #region method
        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonOperation_CreateInstance.GetJsonString(this);
        }

        #endregion

        #region DataMember
        /// <summary>
        /// 登録タイプコード(JsonEnterTypeCode:0:通常、1:グローバル変数連携。)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonEnterTypeCode? EnterType
        {
            // Nullable enum, left out of the JSON while null.
            get;
            set;
        }

        /// <summary>
        /// 実行予定時刻を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ScheduleTime
        {
            // Numeric time value, omitted while null. It is read and written through
            // ScheduleTime_UTCDateTime below.
            get;
            set;
        }
        /// <summary>
        /// 実行予定時刻を[ScheduleTime]から[UTCDateTime]型に変換して設定／取得します。
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime ScheduleTime_UTCDateTime
        {
            // Converted by JsonBase helpers on every access, so ScheduleTime remains the single
            // stored value.
            get { return JsonBase.GetUTCDateTime_Null(ScheduleTime); }
            set { ScheduleTime = JsonBase.GetTimeNumber_Null(value); }
        }
        /// <summary>
        /// 追加スクリプト引数を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AdditionalArguments
        {
            // Optional string, omitted while null.
            get;
            set;
        }
        /// <summary>
        /// 追加スクリプト引数の変更内容を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AdditionalArgumentsChanges
        {
            // Optional string, omitted while null.
            get;
            set;
        }
        /// <summary>
        /// 追加環境変数を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AdditionalEnvironmentVariables
        {
            // Carried as a single string rather than the JsonVariable array used by
            // JsonOperation_ChangeProperty.
            get;
            set;
        }
        /// <summary>
        /// 追加ターゲットノードCDsを設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AdditionalSelectNodes
        {
            // Carried as a single string rather than the string array used by TargetNodeCDs.
            get;
            set;
        }
        /// <summary>
        /// 追加ターゲットタグを設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AdditionalSelectTags
        {
            // Carried as a single string rather than the string array used by TargetTags.
            get;
            set;
        }

        #endregion
    }
    #endregion

    #region JsonOperation_CreateInstance_Result インスタンス作成結果情報クラス(JSONレスポンス)
    /// <summary>
    /// インスタンス作成結果情報クラス(JSONレスポンス)
    /// </summary>
    [DataContract]

    public class JsonOperation_CreateInstance_Result : JsonBase
    {
        #region static インスタンス生成

        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// JsonOperation_CreateInstance_Resultインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>インスタンス作成結果情報クラスインスタンス</returns>
        public static JsonOperation_CreateInstance_Result GetObject(string inJsonString)
        {

            // TaskInstanceID is required in the input JSON.
            return Deserialize<JsonOperation_CreateInstance_Result>(inJsonString);
        }

        /// <summary>
        /// 本インスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonCreateInstance_Result">シリアライズする本インスタンス</param>
        /// <returns>本インスタンスから生成した文字列</returns>
        public static string GetJsonString(JsonOperation_CreateInstance_Result inJsonCreateInstance_Result)
        {
            // Uses the shared JsonBase serializer.
            return JsonBase.Serialize(inJsonCreateInstance_Result);
        }
        #endregion


        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonOperation_CreateInstance_Result()
        {

        }
        #endregion

        #region method

        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonOperation_CreateInstance_Result.GetJsonString(this);
        }
        #endregion

        #region DataMember

        /// <summary>
        /// 作成されたタスクインスタンスIDを設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID
        {
            // The identifier returned for the created instance, held as a string.
            get;
            set;
        }

        #endregion
    }
    #endregion

    #region JsonMembers 返り値複数情報のJSON構造クラスを共通化したクラスです。
    /// <summary>
    /// 返り値複数情報のJSON構造クラスを共通化したクラスです。
    /// </summary>
    [DataContract]
    public class JsonMembers<T> : JsonBase
    {
        #region static method
        /// <summary>
        /// Skipを進めながらGETを繰り返し、hasNextがなくなるまでの全Membersを取得します。
        /// </summary>
        /// <exception cref="UCSBadRequestException"></exception>
        public static T[] GetMembers(UCSRestClient inUCSRestClient, string inURI)
        {
            // Passes a fresh dictionary, so the only argument sent is the Skip value that the
            // overload below adds.
            return GetMembers(inUCSRestClient, inURI, new Dictionary<string, string>());
        }

        /// <summary>
        /// Skipを進めながらGETを繰り返し、hasNextがなくなるまでの全Membersを取得します。
        /// </summary>
        /// <exception cref="UCSBadRequestException"></exception>
        public static T[] GetMembers(UCSRestClient inUCSRestClient, string inURI, Dictionary<string, string> inArguments)
        {
            // Collects the items of every page in the order they were received.
            List<T> result = new List<T>();

            // Offset of the next page. It starts at 0 regardless of any Skip value the caller put
            // in the arguments.
            int skip = 0;

            // Makes sure the key exists. Its value is overwritten at the top of the loop anyway.
            // The caller's dictionary is modified and keeps the last Skip that was sent.
            if (!inArguments.ContainsKey("Skip"))
            {
                inArguments.Add("Skip", "0");
            }

            while (true)
            {
                // Only Skip changes between requests. The URI and the other arguments are reused
                // unchanged.
                inArguments["Skip"] = skip.ToString();
                UCSResultInfo resultInfo = inUCSRestClient.Get(inURI, inArguments);

                // Only BadRequest is turned into an exception here. Other responses go straight on
                // to deserializing Content.
                if (resultInfo.HttpStatus == HttpStatusCode.BadRequest)
                {
                    throw resultInfo.UCSBadRequestException;
                }

                // Calls this class's GetObject, which reads the page as JsonMembers<T>.
                JsonMembers<T> jsonObject = GetObject(resultInfo.Content);

                // Appends this page's items in the order the server returned them.
                result.AddRange(jsonObject.Members);
                // Stops when the server reports no further page. Otherwise Skip advances by the
                // number of items just received. Example: pages of 100, 100 and 37 items with
                // hasNext true, true and false are requested with Skip 0, 100 and 200, and the
                // call returns 237 items.
                if (!jsonObject.hasNext)
                {
                    break;
                }
                skip += jsonObject.Members.Length;
            }
            // Returns a new array holding the items of all pages.
            return result.ToArray();
        }

        /// <summary>
        /// JSON文字列をデシリアライズして、
        ///  JsonMembersインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元の文字列</param>
        /// <returns>JSONのインスタンス</returns>
        public static JsonMembers<T> GetObject(string inJsonString)
        {
            // Deserializes one page. Members and hasNext are both required in the input.
            return Deserialize<JsonMembers<T>>(inJsonString);

        }
        /// <summary>
        /// JsonMembersインスタンスを、シリアライズして文字列を生成します。
        /// </summary>
        /// <param name="inJsonMembers">シリアライズするインスタンス</param>
        /// <returns>シリアライズ文字列</returns>
        public static string GetJsonString(JsonMembers<T> inJsonMembers)
        {
            // Uses the shared JsonBase serializer.
            return Serialize(inJsonMembers);
        }
        #endregion

        #region constructor

        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonMembers()
        {
        }
        #endregion

        #region method
        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonMembers<T>.GetJsonString(this);
        }
        #endregion

        #region DataMember
        /// <summary>
        /// Json文字列Membersを設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public T[] Members
        {
            // Items of a single page. GetMembers adds its Length to Skip to reach the next page.
            get;
            set;
        }
        /// <summary>
        /// hasNextの有無を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool hasNext
        {
            // Written even when false, since EmitDefaultValue is true, so the last page states
            // false explicitly.
            get;
            set;
        }

        #endregion

    }
    #endregion

    #region JsonModule モジュール情報クラス(JSONレスポンス)
    /// <summary>
    /// モジュール情報クラス(JSONレスポンス)
    /// </summary>
    [DataContract]

    public class JsonModule : JsonBase
    {
        #region static インスタンス生成

        /// <summary>
        /// InJsonStringをデシリアライズして、
        /// JsonModuleインスタンスを生成する。
        /// </summary>
        /// <param name="inJsonString">デシリアライズ元のJIONの文字列</param>
        /// <returns>モジュール情報クラスインスタンス</returns>
        public static JsonModule GetObject(string inJsonString)
        {

            // Most members are required, so the input JSON must contain them.
            return Deserialize<JsonModule>(inJsonString);
        }

        /// <summary>
        /// 本インスタンスをシリアライズして、文字列を生成します。
        /// </summary>
        /// <param name="inJsonModule">シリアライズする本インスタンス</param>
        /// <returns>本インスタンスから生成した文字列</returns>
        public static string GetJsonString(JsonModule inJsonModule)
        {
            // The bool members and AgentType are written even at default values, while the other
            // required members use EmitDefaultValue false.
            return JsonBase.Serialize(inJsonModule);
        }
        #endregion


        #region コンストラクタ
        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public JsonModule()
        {

        }
        #endregion

        #region method

        /// <summary>
        /// シリアライズ文字列を生成します。
        /// </summary>
        /// <returns>シリアライズ文字列</returns>
        public override string GetJsonString()
        {
            // Same delegation to the static serializer as the other classes in this document.
            return JsonModule.GetJsonString(this);
        }
        #endregion

        #region DataMember
        /// <summary>
        /// モジュールID(親インターフェースの設定値Module_ID)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string ModuleID
        {
            // Required; EmitDefaultValue false leaves it out of the JSON while null.
            get;
            set;
        }

        /// <summary>
        /// モジュールCD(親インターフェースの設定値Module_CD)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string ModuleCD
        {
            // Required; EmitDefaultValue false leaves it out of the JSON while null.
            get;
            set;
        }

        /// <summary>
        /// モジュール名称(親インターフェースの設定値Module_Name)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string ModuleName
        {
            // Required; EmitDefaultValue false leaves it out of the JSON while null.
            get;
            set;
        }

        /// <summary>
        /// 使用可否スイッチを設定／取得します。
        /// Falseの場合はモジュールが実行されず、戻り値が12の異常終了となります。
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool Enable
        {
            // EmitDefaultValue is true, so false is written and a disabled module is stated
            // explicitly in the JSON.
            get;
            set;
        }

        /// <summary>
        /// モジュール分類1(親インターフェースの設定値Module_Category1)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string Category1
        {
            // Optional category text, omitted while null.
            get;
            set;
        }

        /// <summary>
        /// モジュール分類2(親インターフェースの設定値Module_Category2)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string Category2
        {
            // Optional category text, omitted while null.
            get;
            set;
        }

        /// <summary>
        /// 実行エージェントタイプコード(親インターフェースの設定値Agent_TypeCD　Value)( 1:Windows、2:Linux、3:Windows/Linux)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonAgentTypeCode AgentType
        {
            // Written even when it holds the enum's default value, because EmitDefaultValue is
            // true.
            get;
            set;
        }

        /// <summary>
        /// 実行ノードタイプコード(親インターフェースの設定値RunNode_TypeCD　Value)( S:標準ノード（固定ノード）、D:RPA搬送ノード（動的ノード）)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonRunNodeTypeCode RunNodeType
        {
            // Required, but with EmitDefaultValue false, unlike AgentType.
            get;
            set;
        }

        /// <summary>
        /// 業務使用範囲フラグ(親インターフェースの設定値OpenRange_FLG　Value)( 役務内でのみ:0、グループ内共有:1)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonOpenRangeCode OpenRange
        {
            // Required, but with EmitDefaultValue false, like RunNodeType.
            get;
            set;
        }

        /// <summary>
        /// 社員区分属性CD(親インターフェースの設定値OwnerAttribute_CD)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string OwnerAttributeCD
        {
            // Optional, and omitted while null.
            get;
            set;
        }

        /// <summary>
        /// アクセスキー区分タイプ(親インターフェースの設定値AccessKey_TypeCD　Value)( 0:山猫ユーザ、1:Windowsドメインユーザ、2:Unixローカルユーザ)を設定／取得します。
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonAccessKeyTypeCode AccessKeyType
        {
            // Required, but with EmitDefaultValue false, like RunNodeType.
            get;
            set;
        }

        /// <summary>
        /// アーカイブファイルダウンロード区分(親インターフェースの設定値Data_DownloadFLG)を設定／取得します。
        /// Falseの場合、アーカイブファイルのダウンロードは行いません。
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool DataDownload
        {
            // Written even when false, so the setting is present in the JSON either way.
            get;
            set;
        }

        /// <summary>
        /// アーカイブファイルアップロード区分(親インターフェースの設定値Data_UploadFLG)を設定／取得します。
        /// Falseの場合、アーカイブファイルのアップロードは行いません。
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool DataUpload
        {
            // Written even when false, matching DataDownload.
            get;
            set;
        }

        #endregion
    }
    #endregion

}
