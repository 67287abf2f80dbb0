/*
 * Loads the log settings from BRGLogSetting.ini once and then serves them through the static
 * INIInstance property. The first read of INIInstance runs the private constructor. That
 * constructor opens the file in the folder given by BRGEnvironments for the bridge system code and
 * reads seven integer keys into properties that only it sets. BRGLogHeader reads its header format
 * choices from this instance.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Bridgeログ共通属性のクラス
    /// </summary>
    public class INIBRGLogSetting
    {
        // インスタンスアクセスのための待機ミューテックス
        private const string c_WaitMutexString = "lorrevia.com.AWS.Common.INIBRGLogSetting";

        // 静的インスタンス管理構造体
        private static INIBRGLogSetting s_INIBRGLogSetting;

        /// <summary>
        /// ファイル名
        /// </summary>
        public const string c_FileName = "BRGLogSetting.ini";

        /// <summary>
        /// BRGLogヘッダ形式ラベル
        /// </summary>
        private const string c_BRGLogHeadFormat = "BRGLogHeadFormat";

        /// <summary>
        /// BRGLogレコード形式ラベル
        /// </summary>
        private const string c_BRGLogRecordFormat = "BRGLogRecordFormat";

        /// <summary>
        /// Eventログヘッダ形式ラベル
        /// </summary>
        private const string c_EventLogHeadFormat = "EventLogHeadFormat";

        /// <summary>
        /// Eventログレコード形式ラベル
        /// </summary>
        private const string c_EventLogRecordFormat = "EventLogRecordFormat";

        /// <summary>
        /// ログ参照画面の１ページのレコード数
        /// </summary>
        private const string c_PageRecordCount = "PageRecordCount";

        /// <summary>
        /// ログフィル書込時のリトライ回数
        /// </summary>
        private const string c_LogWriteRetryCount = "LogWriteRetryCount";

        /// <summary>
        /// ログフィル書込時の次リトライ実行間のインターバル[ミリ秒単位]
        /// </summary>
        private const string c_LogWriteRetryIntervalMilliseconds = "LogWriteRetryIntervalMilliseconds";

        /// <summary>
        /// [INIInstance] インスタンス
        /// </summary>
        public static INIBRGLogSetting INIInstance
        {
            get
            {
                // 静的インスタンスが生成済みかどうかチェック
                if (INIBRGLogSetting.s_INIBRGLogSetting == null)
                {
                    // 遅延書込みに同期不全が起こらないようにミューテックスのロック
                    using (WaitMutex wWaitMutex = new WaitMutex(INIBRGLogSetting.c_WaitMutexString))
                    {
                        // 静的インスタンスの生成
                        if (INIBRGLogSetting.s_INIBRGLogSetting == null)
                        {
                            // The null test is repeated while the WaitMutex is held, so a caller
                            // that waited behind another thread's creation reuses that instance
                            // instead of reading the file again. The using block disposes the
                            // WaitMutex even if the constructor throws.
                            INIBRGLogSetting.s_INIBRGLogSetting = new INIBRGLogSetting();
                        }
                    }
                }
                // Once set, the instance is never replaced, so changes made to the file after the
                // first read are not seen.
                return INIBRGLogSetting.s_INIBRGLogSetting;
            }
        }
        /// <summary>
        /// BRGLog書込み形式
        /// </summary>
        public BridgeLogFormatCode BRGLogHeadFormat
        {
            get;
            private set;
        }

        /// <summary>
        /// BRGLogレコードの平文形式強制
        /// </summary>
        public BridgeLogFormatCode BRGLogRecordFormat
        {
            get;
            private set;
        }

        /// <summary>
        /// Eventログ書込みヘッダ形式
        /// </summary>
        public BridgeLogFormatCode EventLogHeadFormat
        {
            get;
            private set;
        }

        /// <summary>
        /// Eventログ書込みレコード形式
        /// </summary>
        public BridgeLogFormatCode EventLogRecordFormat
        {
            get;
            private set;
        }

        /// <summary>
        /// ログ参照画面の１ページのレコード数
        /// </summary>
        public Int32 PageRecordCount
        {
            get;
            private set;
        }

        /// <summary>
        /// ログフィル書込み時のリトライ回数
        /// </summary>
        public Int32 LogWriteRetryCount
        {
            get;
            private set;
        }

        /// <summary>
        /// ログフィル書込み時の次リトライ実行間のインターバル[ミリ秒単位]
        /// </summary>
        public Int32 LogWriteRetryIntervalMilliseconds
        {
            get;
            private set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private INIBRGLogSetting()
        {
            // INIFileFolderPath of a BRGEnvironments built for BridgeSystemCD gives the folder
            // that holds the file.
            BRGEnvironments wBRGEnvironments = new BRGEnvironments(BRGEnvironments.BridgeSystemCD);
            INIFile wINIFile = new INIFile(wBRGEnvironments.INIFileFolderPath, c_FileName, false, false);

            // Each key is read as one integer through GetIntSingleValue, with the number passed as
            // its fallback. The four format values are cast to BridgeLogFormatCode, and a C# enum
            // cast accepts any integer, even one with no named member.
            BRGLogHeadFormat = (BridgeLogFormatCode)wINIFile[INIBRGLogSetting.c_BRGLogHeadFormat].GetIntSingleValue(200);
            BRGLogRecordFormat = (BridgeLogFormatCode)wINIFile[INIBRGLogSetting.c_BRGLogRecordFormat].GetIntSingleValue(200);
            EventLogHeadFormat = (BridgeLogFormatCode)wINIFile[INIBRGLogSetting.c_EventLogHeadFormat].GetIntSingleValue(200);
            EventLogRecordFormat = (BridgeLogFormatCode)wINIFile[INIBRGLogSetting.c_EventLogRecordFormat].GetIntSingleValue(200);
            // The remaining keys are read with 2500 records per page, 3 write retries and 500
            // milliseconds between retries as the numbers passed.
            PageRecordCount = wINIFile[INIBRGLogSetting.c_PageRecordCount].GetIntSingleValue(2500);
            LogWriteRetryCount = wINIFile[INIBRGLogSetting.c_LogWriteRetryCount].GetIntSingleValue(3);
            LogWriteRetryIntervalMilliseconds = wINIFile[INIBRGLogSetting.c_LogWriteRetryIntervalMilliseconds].GetIntSingleValue(500);
        }
    }
}
