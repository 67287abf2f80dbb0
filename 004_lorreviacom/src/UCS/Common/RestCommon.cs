/*
 * Holds custom header names and an owner-domain constant for REST calls. It also builds an
 * authentication string from an access ID, a secret and a timestamp, optionally prefixed by an
 * owner ID.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// Rest用に共通するクラスです。
    /// </summary>
    public class RestCommon
    {
        #region カスタムヘッダ名
        /// <summary>
        /// ヘッダの名称
        /// </summary>
        public const String CustomHead_Auth = "x-abm-auth";
        /// <summary>
        /// ヘッダの名称
        /// </summary>
        public const String CustomHead_Date = "x-abm-date";
        /// <summary>
        /// ヘッダの名称
        /// </summary>
        public const String CustomHead_Host = "x-abm-host";
        /// <summary>
        /// ヘッダの名称
        /// </summary>
        public const String CustomHead_Node = "x-abm-node";
        /// <summary>
        /// ヘッダの名称
        /// </summary>
        public const String CustomHead_FIPS = "x-abm-fips";
        #endregion
        #region センターの運営ドメイン名（captivateでは、利用しない予定）
        /// <summary>
        /// <para>センターの運営ドメイン名(captivateでは、利用しない予定。</para>
        /// </summary>
        public const string CenterOwnerDomainName = "ABM";
        #endregion
        /// <summary>
        /// パスワードとなるもの
        /// </summary>
        /// <param name="inDateString"></param>
        /// <param name="inSecretAccessKey"></param>
        /// <returns></returns>
        public static String GetSignature(String inDateString, String inSecretAccessKey)
        {
            // Hashes the date text followed by the secret with GetSHA512_UTF8 and Base64-encodes
            // the resulting bytes, so the signature changes whenever either input changes.
            return ConvertMethod.Byte2Base64(
                ConvertMethod.GetSHA512_UTF8(inDateString + inSecretAccessKey));
        }
        /// <summary>
        /// 認証文字列を作成します。
        /// </summary>
        public static String GetAuthString(string inAccessID, string inSecretAccessKey, UTCDateTime inNow)
        {
            // The format is accessID:signature, with the signature computed over
            // inNow.SaveDateTime rather than over the UTCDateTime object itself.
            return inAccessID + ":" + GetSignature(inNow.SaveDateTime, inSecretAccessKey);
        }

        public static String GetAuthString(string inOwnerID, string inAccessID, string inSecretAccessKey,
                    UTCDateTime inNow)
        {
            // The C# literal "\\" is one backslash, so owner O and access A give O\A:signature.
            // The signature part equals the two-argument overload's for the same inputs.
            return inOwnerID + "\\" + inAccessID + ":" + GetSignature(inNow.SaveDateTime, inSecretAccessKey);
        }
    }
}
