/*
 * Names of the environment variables that carry job, step and module context to a module process,
 * plus readers for them and the derivation of the security key. Each EVC_ property returns a fixed
 * name starting with "_LB4_", which ModuleInfoBase and its subclasses pass to GetEV. GetSecretKey
 * gives the same key for the same step history ID and time, which PublicModuleInfo uses to check
 * the key passed in the environment.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// Holds no state. Every member is static, and each name property returns the same literal
    /// every time.
    /// </summary>
    public class ModuleEnvironments
    {

        /// <summary>
        /// テナントコード
        /// </summary>
        public static String EVC_LB4_OwnerCD
        {
            get { return "_LB4_OwnerCD"; }
        }
        /// <summary>
        /// ジョブID
        /// </summary>
        public static String EVC_LB4_TaskID
        {
            get { return "_LB4_TaskID"; }
        }
        /// <summary>
        /// ジョブコード
        /// </summary>
        public static String EVC_LB4_TaskCD
        {
            get { return "_LB4_TaskCD"; }
        }
        /// <summary>
        /// ジョブ実行ID
        /// </summary>
        public static String EVC_LB4_TaskInstanceID
        {
            get { return "_LB4_TaskInstanceID"; }
        }
        /// <summary>
        /// ステップID
        /// </summary>
        public static String EVC_LB4_StepID
        {
            get { return "_LB4_StepID"; }
        }
        /// <summary>
        /// ステップコード
        /// </summary>
        public static String EVC_LB4_StepCD
        {
            get { return "_LB4_StepCD"; }
        }
        /// <summary>
        /// ステップ実行ID
        /// </summary>
        public static String EVC_LB4_StepInstanceID
        {
            get { return "_LB4_StepInstanceID"; }
        }
        /// <summary>
        /// ステップ履歴ID
        /// </summary>
        public static String EVC_LB4_StepHistoryID
        {
            get { return "_LB4_StepHistoryID"; }
        }
        /// <summary>
        /// 入力ファイルダウンロードON/OFF
        /// </summary>
        public static String EVC_LB4_DataDownload
        {
            get { return "_LB4_DataDownload"; }
        }
        /// <summary>
        /// 入力ファイルダウンロードフォルダパス
        /// </summary>
        public static String EVC_LB4_DataDownloadFolderPath
        {
            get { return "_LB4_DataDownloadFolderPath"; }
        }
        /// <summary>
        /// 出力ファイルアップロードON/OFF
        /// </summary>
        public static String EVC_LB4_DataUpload
        {
            get { return "_LB4_DataUpload"; }
        }
        /// <summary>
        /// 出力ファイルアップロードフォルダパス
        /// </summary>
        public static String EVC_LB4_DataUploadFolderPath
        {
            get { return "_LB4_DataUploadFolderPath"; }
        }
        /// <summary>
        /// 一時ファイルフォルダパス
        /// </summary>
        public static String EVC_LB4_TempFolderPath
        {
            get { return "_LB4_TempFolderPath"; }
        }
        /// <summary>
        /// ローカル親フォルダパス
        /// </summary>
        public static String EVC_LB4_Path_ProgramFiles
        {
            get { return "_LB4_Path_ProgramFiles"; }
        }
        /// <summary>
        /// ローカル親フォルダパス(x86)
        /// </summary>
        public static String EVC_LB4_Path_ProgramFilesX86
        {
            get { return "_LB4_Path_ProgramFilesX86"; }
        }
        /// <summary>
        /// モジュール用フォルダパス
        /// </summary>
        public static String EVC_LB4_ModuleFolderPath
        {
            get { return "_LB4_ModuleFolderPath"; }
        }
        /// <summary>
        /// モジュールID
        /// </summary>
        public static String EVC_LB4_ModuleID
        {
            get { return "_LB4_ModuleID"; }
        }
        /// <summary>
        /// モジュールコード
        /// </summary>
        public static String EVC_LB4_ModuleCD
        {
            get { return "_LB4_ModuleCD"; }
        }
        /// <summary>
        /// モジュールバージョンID
        /// </summary>
        public static String EVC_LB4_ModuleVersionID
        {
            get { return "_LB4_ModuleVersionID"; }
        }
        /// <summary>
        /// モジュールバージョン番号
        /// </summary>
        public static String EVC_LB4_ModuleVersionNumber
        {
            get { return "_LB4_ModuleVersionNumber"; }
        }
        /// <summary>
        /// セキュリティキー
        /// </summary>
        public static String EVC_LB4_SecretKey
        {
            get { return "_LB4_SecretKey"; }
        }
        /// <summary>
        /// セキュリティキー生成
        /// </summary>
        public static String GetSecretKey(String inStepHistoryID, UTCDateTime inSecretTime)
        {
            // The key is the step history ID, a fixed salt and the time in its SaveDateTime form,
            // concatenated, hashed with ConvertMethod.GetMD5_UTF8 and written out as hex by
            // Byte2HexString. Whoever produced the key and whoever checks it must format the time
            // the same way, or the strings will differ.
            return ConvertMethod.Byte2HexString
            (
                ConvertMethod.GetMD5_UTF8
                (
                    inStepHistoryID + "SECRET_KEY_SALT_PLACEHOLDER" + inSecretTime.SaveDateTime
                )
            );
        }
        /// <summary>
        /// セキュリティ生成時刻
        /// </summary>
        public static String EVC_LB4_SecretTime
        {
            get { return "_LB4_SecretTime"; }
        }
        /// <summary>
        /// 実行ノード区分
        /// </summary>
        public static String EVC_LB4_RunNodeType
        {
            get { return "_LB4_RunNodeType"; }
        }
        /// <summary>
        /// アクセスキー区分
        /// </summary>
        public static String EVC_LB4_AccessKeyType
        {
            get { return "_LB4_AccessKeyType"; }
        }
        /// <summary>
        /// API認証情報
        /// </summary>
        public static String EVC_LB4_APICredential
        {
            get { return "_LB4_APICredential"; }
        }
        /// <summary>
        /// 再デコードスキップ
        /// </summary>
        public static String EVC_LB4_ModuleSkipDecode
        {
            get { return "_LB4_ModuleSkipDecode"; }
        }
        /// <summary>
        /// 再エンコードスキップ
        /// </summary>
        public static String EVC_LB4_ModuleSkipEncode
        {
            get { return "_LB4_ModuleSkipEncode"; }
        }
        /// <summary>
        /// 環境変数取得
        /// </summary>
        /// <param name="inKey">環境変数名</param>
        /// <returns>環境変数値</returns>
        public static String GetEV(String inKey)
        {
            // GetEnvironmentVariable returns null for an unset variable. Both null and empty are
            // treated as missing.
            String value = System.Environment.GetEnvironmentVariable(inKey);
            if (String.IsNullOrEmpty(value))
            {
                // A required variable that is missing stops the caller with a UserException that
                // names the variable.
                throw new UserException("EnvironmentVariable Empty : " + inKey);
            }
            return value;
        }
        /// <summary>
        /// 環境変数取得
        /// </summary>
        /// <param name="inKey">環境変数名</param>
        /// <returns>環境変数値</returns>
        public static String GetEV(String inKey, String inDefaultValue)
        {
            String value = System.Environment.GetEnvironmentVariable(inKey);
            if (String.IsNullOrEmpty(value))
            {
                // A variable that is set but empty also yields the default, so it cannot be used
                // to pass an empty string.
                return inDefaultValue;
            }
            return value;
        }
    }
}
