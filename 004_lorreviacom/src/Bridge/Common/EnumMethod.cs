/*
 * Converts strings and integers to values of an enum type T, accepting a result only when it
 * matches a declared member. Name-based parsing rejects numeric text, and number-based parsing
 * checks the integer against the declared values, so the two routes never overlap. T must be an
 * enum type for the Enum calls to succeed.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// 列挙型の変換メソッド
    /// 名前による変換(Parse/TryParse)と数値による変換(TryParse_Number/IsDefined_Number)を行います。
    /// 定義されていない値は受け付けません。
    /// </summary>
    public static class EnumMethod {

        /// <summary>
        /// 名前から列挙値へ変換 (大文字小文字を区別、未定義は ArgumentException)
        /// </summary>
        /// <param name="inValue">列挙値の名前</param>
        public static T Parse<T>(string inValue) where T : struct {
            T wResult;
            if (!TryParse<T>(inValue, false, out wResult)) {
                throw new ArgumentException("Invalid " + typeof(T).Name + ":" + inValue);
            }
            return wResult;
        }

        /// <summary>
        /// 名前から列挙値へ変換 (大文字小文字を区別)
        /// </summary>
        public static bool TryParse<T>(string inValue, out T outResult) where T : struct {
            return TryParse<T>(inValue, false, out outResult);
        }

        /// <summary>
        /// 名前から列挙値へ変換
        /// </summary>
        /// <param name="inValue">列挙値の名前</param>
        /// <param name="inIgnoreCase">大文字小文字を無視する</param>
        /// <param name="outResult">列挙値 (失敗時は既定値)</param>
        public static bool TryParse<T>(string inValue, bool inIgnoreCase, out T outResult) where T : struct {
            outResult = default(T);
            // 数値の文字列は名前として扱わない
            if (string.IsNullOrEmpty(inValue) || !(char.IsLetter(inValue[0]) || inValue[0] == '_')) {
                return false;
            }
            T wResult;
            // IsDefined also rejects comma-joined names such as "A, B" whose combined value is not
            // itself declared. For CryptoP2.PaddingCode, "PKCS7" passes, while "pkcs7" passes only
            // with inIgnoreCase.
            if (!Enum.TryParse<T>(inValue, inIgnoreCase, out wResult) || !Enum.IsDefined(typeof(T), wResult)) {
                return false;
            }
            outResult = wResult;
            return true;
        }

        /// <summary>
        /// 数値の文字列から列挙値へ変換
        /// </summary>
        public static bool TryParse_Number<T>(string inValue, out T outResult) where T : struct {
            int wNumber;
            if (!int.TryParse(inValue, out wNumber)) {
                outResult = default(T);
                return false;
            }
            return TryParse_Number<T>(wNumber, out outResult);
        }

        /// <summary>
        /// 数値から列挙値へ変換
        /// </summary>
        public static bool TryParse_Number<T>(int inValue, out T outResult) where T : struct {
            if (!IsDefined_Number<T>(inValue)) {
                outResult = default(T);
                return false;
            }
            outResult = (T)Enum.ToObject(typeof(T), inValue);
            return true;
        }

        /// <summary>
        /// 数値が列挙値として定義されているか
        /// </summary>
        public static bool IsDefined_Number<T>(int inValue) where T : struct {
            // ToObject accepts any integer, so IsDefined alone decides the result. For
            // CryptoP2.PaddingCode, 100 and 900 are defined and 101 is not.
            return Enum.IsDefined(typeof(T), Enum.ToObject(typeof(T), inValue));
        }
    }
}
