/*
 * Creates new GUIDs as 16 bytes or as uppercase text, and converts between and checks the
 * 36-character hyphenated and 32-character plain text forms. GetGUID builds the plain form by
 * passing GetGUID_Format's result through Format2UnFormat.
 */
using System;
using System.Web;

using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Management;

namespace lorrevia.com.Bridge.Common
{
    public class GUID
    {
        /// <summary>
        /// System.Guid のバイト配列を取得します。
        /// </summary>
        /// <returns>GUID のバイト配列</returns>
        public static byte[] GetGUID_ByteArray()
        {
            return Guid.NewGuid().ToByteArray();
        }
        /// <summary>
        /// System.Guid のハイフン無し大文字文字列を取得します。
        /// </summary>
        /// <returns>ハイフン無し GUID 文字列</returns>
        public static string GetGUID()
        {
            return GUID.Format2UnFormat(GUID.GetGUID_Format());
        }
        /// <summary>
        /// System.Guid のハイフン有り大文字文字列を取得します。
        /// </summary>
        /// <returns>ハイフン有り GUID 文字列</returns>
        public static string GetGUID_Format()
        {
            // Guid.ToString() gives the 36-character hyphenated form in lowercase; ToUpper makes
            // it match the A-F character classes used by the checks below.
            return Guid.NewGuid().ToString().ToUpper();
        }
        public static string Format2UnFormat(string inFormatGUID)
        {
            // The hyphens sit at indexes 8, 13, 18 and 23, so the hex offsets 9, 14, 19 and 24
            // start the groups that follow them. Input shorter than 36 characters throws
            // ArgumentOutOfRangeException, and no character is validated.
            return inFormatGUID.Substring(0, 8) + inFormatGUID.Substring(0x09, 4) + inFormatGUID.Substring(0x0E, 4) + inFormatGUID.Substring(0x13, 4) + inFormatGUID.Substring(0x18, 12);
        }
        public static string UnFormat2Format(string inUnFormatGUID)
        {
            // Inverse of Format2UnFormat: it inserts hyphens after 8, 12, 16 and 20 characters, so
            // 32 characters in give 36 out, with the case kept as given.
            return inUnFormatGUID.Substring(0, 8)
                 + "-" + inUnFormatGUID.Substring(8, 4)
                 + "-" + inUnFormatGUID.Substring(12, 4)
                 + "-" + inUnFormatGUID.Substring(16, 4)
                 + "-" + inUnFormatGUID.Substring(20, 12)
                 ;
        }
        /// <summary>
        /// ハイフン無し GUID 文字列として正しいかをチェックして返します。
        /// </summary>
        /// <param name="inGUIDUnFormatString">チェックする文字列</param>
        /// <returns>正しい場合true</returns>
        public static bool CheckGUIDString_UnFormat(string inGUIDUnFormatString)
        {
            // Requires exactly 32 characters drawn only from digits and A-F; whether lowercase
            // also matches is up to CheckMethod.
            return CheckMethod.RegularExpression(inGUIDUnFormatString, "^[0-9A-F]{32,32}$");
        }
        /// <summary>
        /// ハイフン有り GUID 文字列として正しいかをチェックして返します。
        /// </summary>
        /// <param name="inGUIDFormatString">チェックする文字列</param>
        /// <returns>正しい場合true</returns>
        public static bool CheckGUIDString_Format(string inGUIDFormatString)
        {
            return CheckMethod.RegularExpression(inGUIDFormatString, "^[0-9A-F]{8,8}-[0-9A-F]{4,4}-[0-9A-F]{4,4}-[0-9A-F]{4,4}-[0-9A-F]{12,12}$");
        }
    }
}
