/*
 * Reads four per-step column counts from LB4Check.ini into one shared object and exposes them as
 * read-only properties. INIInstance builds that object on first access, and the constructor opens
 * the file from the folder reported by LB4Environments.BRGEnvironments and loads every value at
 * once. The counts therefore reflect the file as it was when the instance was created. Nothing in
 * this class reads the file again after that.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// LB4Check.iniファイル操作
    /// </summary>
    public class INILB4Check
    {
        /// <summary>
        /// INILB4CheckINIInstanceクラスのインスタンス
        /// </summary>
        private static INILB4Check s_INIInstance = null;

        /// <summary>
        /// INILB4CheckINIInstanceクラスのインスタンスのMutextキー情報
        /// </summary>
        private const String c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4Check.INIInstance";

        /// <summary>
        /// INILB4CheckINIInstanceファイル名(LB4Check.ini)
        /// </summary>
        public const String c_FileName = "LB4Check.ini";

        /// <summary>
        /// INILB4CheckINIInstanceクラスのインスタンス取得
        /// </summary>
        public static INILB4Check INIInstance
        {
            get
            {
                // The outer null test lets later calls skip the process-scoped WaitMutex once the
                // instance exists. The test inside the using block stops a caller that was blocked
                // on the mutex from building a second instance after the first caller has
                // finished.
                if (s_INIInstance == null)
                {
                    // 複数プロセス対応
                    using (WaitMutex l_WaitMutex = new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.Process))
                    {
                        if (s_INIInstance == null)
                        {
                            s_INIInstance = new INILB4Check();
                        }
                    }
                }

                // Every caller receives the same object, so the four counts are shared by all
                // users in the process.
                return s_INIInstance;
            }
        }

        /// <summary>
        /// LB4Check.iniファイル INIFileクラスのインスタンス
        /// </summary>
        private lorrevia.com.Bridge.Common.INIFile m_INIFile = null;

        /// <summary>
        /// 要求型確認表示 A1ステップあたり T列数
        /// </summary>
        private const String c_LB4_TagCountInStep = "LB4_TagCountInStep";

        /// <summary>
        /// 要求型確認表示 A1ステップあたり N列数
        /// </summary>
        private const String c_LB4_NodeCountInStep = "LB4_NodeCountInStep";

        /// <summary>
        /// 要求型確認表示 A1ステップあたり 環境変数列数
        /// </summary>
        private const String c_LB4_VariableCountInStep = "LB4_VariableCountInStep";

        /// <summary>
        /// 要求型確認表示 タグ列数
        /// </summary>
        private const String c_LB4_UserTagCount = "LB4_UserTagCount";

        /// <summary>
        /// 要求型確認表示 A1ステップあたり T列数
        /// </summary>
        public Int32 LB4_TagCountInStep
        {
            get;
            private set;
        }

        /// <summary>
        /// 要求型確認表示 A1ステップあたり N列数
        /// </summary>
        public Int32 LB4_NodeCountInStep
        {
            get;
            private set;
        }

        /// <summary>
        /// 要求型確認表示 A1ステップあたり 環境変数列数
        /// </summary>
        public Int32 LB4_VariableCountInStep
        {
            get;
            private set;
        }

        /// <summary>
        /// 要求型確認表示 タグ列数
        /// </summary>
        public Int32 LB4_UserTagCount
        {
            get;
            private set;
        }
        /// <summary>
        /// INIファイルのオープンを行う。
        /// </summary>
        public INILB4Check()
        {
            // The folder path comes from the shared LB4Environments.BRGEnvironments, so reading it
            // may create that object first. doLoad runs at once, so the properties are filled
            // before the constructor returns.
            m_INIFile = new lorrevia.com.Bridge.Common.INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        /// ロード処理を行う。
        /// </summary>
        private void doLoad()
        {
            // Each key is read as a single integer, and all four reads pass 32 as the default
            // argument, so they share the same fallback. No read depends on another, so their
            // order does not matter.
            LB4_TagCountInStep = m_INIFile[c_LB4_TagCountInStep].GetIntSingleValue(32);
            LB4_NodeCountInStep = m_INIFile[c_LB4_NodeCountInStep].GetIntSingleValue(32);
            LB4_VariableCountInStep = m_INIFile[c_LB4_VariableCountInStep].GetIntSingleValue(32);
            LB4_UserTagCount = m_INIFile[c_LB4_UserTagCount].GetIntSingleValue(32);
        }

    }
}
