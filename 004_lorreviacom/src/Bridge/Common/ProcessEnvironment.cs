/*
 * Reads and writes environment variables. Writes go only to the current process. Reads try
 * process, then user, then machine scope, treat an empty value as missing, and return an empty
 * string when nothing is found. AddPath prepends a folder to the process PATH using that lookup.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class ProcessEnvironment
    {
        /// <summary>
        /// 環境変数を設定します。（プロセス単位）
        /// </summary>
        /// <param name="inKey">設定対象キー</param>
        /// <param name="inValue">設定する値</param>
        public static void SetEnvironment(string inKey, string inValue)
        {
            Environment.SetEnvironmentVariable(inKey, inValue, EnvironmentVariableTarget.Process);
        }

        /// <summary>
        /// 環境変数を返します
        /// </summary>
        /// <param name="inKey">取得対象キー</param>
        /// <returns></returns>
        public static string GetEnvironment(string inKey)
        {
            string tempValue = Environment.GetEnvironmentVariable(inKey, EnvironmentVariableTarget.Process); //プロセス単位で見る
            // An empty process value counts as unset and falls through to the user scope, and
            // likewise from user to machine.
            if(!string.IsNullOrEmpty(tempValue))
            {
                return tempValue;
            }

            tempValue = Environment.GetEnvironmentVariable(inKey, EnvironmentVariableTarget.User);  //ユーザー単位で見る

            if (!string.IsNullOrEmpty(tempValue))
            {
                return tempValue;
            }

            tempValue = Environment.GetEnvironmentVariable(inKey, EnvironmentVariableTarget.Machine); //マシん単位で見る

            if (string.IsNullOrEmpty(tempValue))
            {
                // Returns string.Empty rather than null, so callers can concatenate the result
                // directly.
                return string.Empty;
            }

            return tempValue;
        }


        /// <summary>
        /// パスに追加する
        /// </summary>
        /// <param name="inFolderPath">追加フォルダのパス</param>
        public static void AddPath(string inFolderPath)
        {
            // If the folder is C:\tools and PATH resolves to C:\Windows, the process PATH becomes
            // "C:\tools;C:\Windows". If PATH is unset in every scope, it becomes "C:\tools;". Only
            // the process copy changes.
            SetEnvironment("PATH", inFolderPath + ";" + GetEnvironment("PATH"));
        }
    }
}
