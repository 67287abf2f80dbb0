/*
 * Checks a URL in two stages: CheckMethod.CheckURL first validates its format, host and IP type,
 * and then the parsed Uri's port must fall inside one of this object's inclusive port ranges. The
 * ranges are built once by the constructor from string entries, each holding either a single port
 * or a low,high pair, and stored in PortRanges, which only the constructor sets. The static
 * CheckURL overloads take the instance as an argument, so a CheckServerPort must be constructed
 * before URLs can be checked.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// サーバーポート制限を追加した CheckMethod です。
    /// </summary>
    public class CheckServerPort
    {
        /// <summary>
        /// CheckURLの結果
        /// </summary>
        public enum CheckURLResult
        {
            /// <summary>
            /// OK
            /// </summary>
            OK = 100,
            /// <summary>
            /// ホスト制限
            /// </summary>
            HostNotFound = 200,
            /// <summary>
            /// IP V4とV6の制限
            /// </summary>
            IPTypeError = 300,
            /// <summary>
            /// URL形式違反
            /// </summary>
            URLFormatError = 400,
            /// <summary>
            /// ポート番号制限
            /// </summary>
            PortNumberError = 500
        };

        /// <summary>
        /// 指定されたURLをチェックします。
        /// </summary>
        /// <param name="inURL">string</param>
        /// <param name="inCheckServerPort">CheckServerPort</param>
        /// <param name="inCheckURLType">CheckURLTypeCode</param>
        /// <returns>CheckURLResult</returns>
        public static CheckServerPort.CheckURLResult CheckURL(string inURL, CheckServerPort inCheckServerPort, CheckMethod.CheckURLTypeCode inCheckURLType)
        {
            // The parsed Uri is discarded; callers that need it use the overload with the out
            // parameter.
            Uri aUri;
            return CheckURL(inURL, inCheckServerPort, inCheckURLType, out aUri);
        }

        /// <summary>
        /// 指定されたURLをチェックします。戻り値にUriを返却
        /// </summary>
        /// <param name="inURL">string</param>
        /// <param name="inCheckServerPort">CheckServerPort</param>
        /// <param name="inCheckURLType">CheckURLTypeCode</param>
        /// <param name="outUri">Uri</param>
        /// <returns>CheckURLResult</returns>
        public static CheckServerPort.CheckURLResult CheckURL(string inURL, CheckServerPort inCheckServerPort, CheckMethod.CheckURLTypeCode inCheckURLType, out Uri outUri)
        {
            // The format check runs first, and outUri is only dereferenced for the port once this
            // stage has returned OK.
            CheckMethod.CheckURLResult aCheckURLResult = CheckMethod.CheckURL(inURL, inCheckURLType, out outUri);
            if (aCheckURLResult != CheckMethod.CheckURLResult.OK)
            {
                // The cast maps by numeric value, so a failure code from CheckMethod comes back as
                // the CheckServerPort.CheckURLResult member with the same number.
                return (CheckServerPort.CheckURLResult)aCheckURLResult;
            }
            // outUri.Port is the explicit port, or the scheme's default when the URL gives none.
            if (!inCheckServerPort.CheckPortNumber(outUri.Port))
            {
                return CheckServerPort.CheckURLResult.PortNumberError;
            }
            return CheckServerPort.CheckURLResult.OK;
        }

        /// <summary>
        /// ポートレンジ
        /// </summary>
        public struct PortRange
        {
            /// <summary>
            /// 開始ポート
            /// </summary>
            public int Low;
            /// <summary>
            /// 終了ポート
            /// </summary>
            public int High;
        }

        /// <summary>
        /// ポートレンジ
        /// </summary>
        public PortRange[] PortRanges
        {
            get;
            private set;
        }

        /// <summary>
        /// ポート番号チェック
        /// </summary>
        /// <param name="inPortNumber">int</param>
        /// <returns>bool</returns>
        public bool CheckPortNumber(int inPortNumber)
        {
            // A linear scan where the first matching range wins; with an empty PortRanges array
            // every port is rejected.
            for (int i = 0; i < PortRanges.Length; ++i)
            {
                // Both bounds are inclusive: with entries "80" and "8000,8099", port 8080 fails
                // the first range (80..80) and matches the second.
                if (inPortNumber >= PortRanges[i].Low && inPortNumber <= PortRanges[i].High)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inCSVStrings">CSVStrings</param>
        public CheckServerPort(string[] inCSVStrings)
        {
            // There is one range per entry, so entry i always fills slot i and the array never has
            // empty slots.
            PortRanges = new PortRange[inCSVStrings.Length];
            for (int i = 0; i < inCSVStrings.Length; ++i)
            {
                string aPortRange = inCSVStrings[i].Trim();
                // Each entry is parsed as its own CSV line, and its item count decides the case:
                // "443" gives one item, while "8000,8099" gives two.
                CSV aPortRangeCSV = new CSV(aPortRange, CSV.StringStyle.Plain);
                if (aPortRangeCSV.Items.Length == 1)
                {
                    // Port 1個
                    if (!int.TryParse(aPortRangeCSV[0], out PortRanges[i].Low))
                    {
                        throw new UserException("PortRange Error(LowValue):" + aPortRange);
                    }
                    // A single port is stored as Low equal to High, so the inclusive check matches
                    // that port only.
                    PortRanges[i].High = PortRanges[i].Low;
                }
                else if (aPortRangeCSV.Items.Length == 2)
                {
                    // Port Range
                    if (!int.TryParse(aPortRangeCSV[0], out PortRanges[i].Low))
                    {
                        throw new UserException("PortRange Error(LowValue):" + aPortRange);
                    }
                    if (!int.TryParse(aPortRangeCSV[1], out PortRanges[i].High))
                    {
                        throw new UserException("PortRange Error(HighValue):" + aPortRange);
                    }
                    // A reversed pair such as "90,80" is rejected here, so every stored range
                    // keeps Low <= High.
                    if (PortRanges[i].Low > PortRanges[i].High)
                    {
                        throw new UserException("PortRange Error(Low>High):" + aPortRange);
                    }
                }
                else
                {
                    // An entry with any other item count, such as "1,2,3", fails the whole
                    // construction.
                    throw new UserException("PortRange Error(ItemCount):" + aPortRange);
                }
            }
        }
    }
}
