/*
 * Collects release callbacks from derived classes and runs them once, newest first, when Dispose
 * is called. AddRelease appends a callback, while SetRelease discards everything registered so
 * far.
 */
using System;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 解放処理を登録して Dispose で実行する基底クラス
    /// </summary>
    public abstract class DisposeBase : IDisposable
    {
        #region Member
        /// <summary>登録された解放処理</summary>
        private List<ReleaseMethod> m_ReleaseMethods = new List<ReleaseMethod>();
        /// <summary>解放済みフラグ</summary>
        private bool m_Disposed = false;
        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected DisposeBase()
        {
        }
        #endregion

        #region Release
        /// <summary>
        /// 解放処理を追加する
        /// </summary>
        /// <param name="inReleaseMethod">解放処理</param>
        protected void AddRelease(ReleaseMethod inReleaseMethod)
        {
            m_ReleaseMethods.Add(inReleaseMethod);
        }

        /// <summary>
        /// 解放処理を設定する（登録済みの解放処理と置き換える）
        /// </summary>
        /// <param name="inReleaseMethod">解放処理</param>
        protected void SetRelease(ReleaseMethod inReleaseMethod)
        {
            m_ReleaseMethods.Clear();
            m_ReleaseMethods.Add(inReleaseMethod);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 登録された解放処理を後から登録したものから順に一度だけ実行する
        /// </summary>
        public void Dispose()
        {
            if (m_Disposed)
            {
                return;
            }
            // The flag is set before any callback runs, so a second or re-entrant Dispose returns
            // at once. If a callback throws, the later ones in the loop are skipped and are not
            // retried.
            m_Disposed = true;

            // Reverse order: after AddRelease(A) then AddRelease(B), B runs before A, so resources
            // are released in the opposite order to how they were registered.
            for (int i = m_ReleaseMethods.Count - 1; i >= 0; i--)
            {
                m_ReleaseMethods[i]();
            }
            m_ReleaseMethods.Clear();
        }
        #endregion
    }
}
