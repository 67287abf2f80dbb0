/*
 * Base for controls called from a desktop form or a web host. A process-wide ProcessMode, held in
 * one static field shared by every subclass, records the kind of caller. Run is the public entry
 * point and hands off to the subclass's Func_Call.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// WebApplication含めたコントロールBaseクラス 2019/07/22
    /// </summary>
    public abstract class HttpControlBase : DisposeBase
    {
        /// <summary>
        /// ProcessMode列挙型
        /// </summary>
        public enum ProcessModeCode
        {
            /// <summary>
            /// すべて可
            /// </summary>
            GenealCode = 999,

            /// <summary>
            /// WinFormからの呼び出し
            /// </summary>
            WindowsForm = 100,

            /// <summary>
            /// WEBからの呼び出し
            /// </summary>
            ASPNET = 200,
        }

        /// <summary>
        /// ProcessModeCode Nullable
        /// </summary>
        private static ProcessModeCode? s_ProcessMode;
        /// <summary>
        /// 実行Mode
        /// </summary>
        public static ProcessModeCode ProcessMode
        {
            get
            {
                // Until something assigns ProcessMode, the getter reports GenealCode, so
                // IsGenealCode is true both for an unset mode and for an explicit one.
                if (!(s_ProcessMode.HasValue))
                {
                    return ProcessModeCode.GenealCode;
                }
                return s_ProcessMode.Value;
            }
            set
            {
                // Because the field is static, this value applies at once to every instance of
                // every derived class.
                s_ProcessMode = value;
            }
        }
        /// <summary>
        /// 汎用コードか
        /// </summary>
        public static bool IsGenealCode
        {
            get
            {
                if (ProcessMode == ProcessModeCode.GenealCode)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 実行Method
        /// </summary>
        protected abstract void Func_Call();

        /// <summary>
        /// Execute
        /// </summary>
        public void Run()
        {
            // Run adds nothing around the call, so any exception from Func_Call reaches the caller
            // unchanged.
            Func_Call();
        }
    }
}
