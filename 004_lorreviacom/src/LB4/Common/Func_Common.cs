/*
 * Static helpers shared by the LB4 code: text for size and transfer-speed dialogs, deletion of
 * aged log files in selected module folders, lookup-or-create of subfolders, a comma list
 * encoding, and a mapping from AppBridge service names to internal service names. No method keeps
 * state between calls. INILB4AgentENV builds its folder tree through GetSubFolderInfo.
 * String2Items and Items2String work as a pair in which an item holding commas travels inside
 * brackets with backslash escapes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    public class Func_Common
    {
        /// <summary>
        /// Returns a single line made of the "Data Size : " label and the text that
        /// FileControl.EditFileSizeExtension makes from inFileSize.
        /// </summary>
        public static string GetFileSizeString(long inFileSize)
        {
            StringBuilder sb;

            // ファイルサイズをダイアログ用の文字列に変換

            // サイズ
            sb = new StringBuilder();
            sb.Append("Data Size : ");
            sb.Append(FileControl.EditFileSizeExtension(inFileSize));

            return (sb.ToString());	// 関数はここで抜ける
        }

        /// <summary>
        /// Builds a multi-line transfer summary with three parts: the size, the time elapsed since
        /// inStartTime measured against UTCDateTime.NowDateTime, and the average speed in bits per
        /// second scaled to a unit by FileControl.
        /// </summary>
        public static string GetMbpsString(long inDataLength, UTCDateTime inStartTime)
        {
            StringBuilder sb = new StringBuilder();
            TimeSpan ts = UTCDateTime.NowDateTime.DateTime - inStartTime.DateTime;

            sb.Append("Size  : ");
            sb.Append(FileControl.EditFileSizeExtension(inDataLength));
            sb.Append(Environment.NewLine);

            sb.Append("Time  : ");
            double sec = ts.TotalSeconds;
            // Under one second only "<1sec" is shown and no speed line follows, so the division
            // below never uses a span shorter than a second. This also covers a negative span,
            // when inStartTime lies after the current time.
            if (sec < 1)
            {
                sb.Append(" <1sec");
            }
            else
            {
                // The "G" format is the general long form with days and fractional seconds, e.g.
                // 65.25 seconds prints as 0:00:01:05.2500000.
                sb.Append(ts.ToString("G"));
                sb.Append(Environment.NewLine);

                // Bytes times eight over elapsed seconds, truncated to whole bits per second. For
                // example, 10,000,000 bytes in 4 seconds gives 80,000,000 / 4 = 20,000,000.
                long speed = (long)(inDataLength * 8 / sec);
                // 1秒間の転送ビット量
                FileControl.SizeUnit unit = FileControl.GetFileUnit(speed);
                // 単位に換算
                double spd4 = FileControl.GetFileUnitSize(speed, unit);
                // The unit enum's name loses its last character, so a name such as "MB" yields "M"
                // and the text reads "Mbps". A one-letter name is dropped entirely, leaving plain
                // "bps".
                string unitxt = unit.ToString();
                if (unitxt.Length == 1)
                {
                    unitxt = string.Empty;
                }
                else
                {
                    unitxt = unitxt.Substring(0, unitxt.Length - 1);
                }
                // The pattern #,##0.0 keeps one decimal and group separators, e.g. 1234.56 prints
                // as 1,234.6.
                sb.Append(string.Format("Speed : {0} {1}bps", spd4.ToString("#,##0.0"), unitxt));
                // 数値とサイズ表示の間の空白は Windowsと同じにした
            }

            return sb.ToString();
        }

        /// <summary>
        /// Deletes old .brglog files through FolderCleaner in the module folders found at log
        /// folder / inSystemFolderName / folders matching inModuleFolderMask. inCancelCheck is
        /// polled before each folder is examined, and a true result ends the method at once,
        /// leaving later folders untouched.
        /// </summary>
        public static void RemoveBridgeFile(FolderCleanerCancelCheckDelegate inCancelCheck, int inFileKeepLimitDays
            , string inSystemFolderName, string inModuleFolderMask)
        {
            // With no log folder there is nothing to clean, so the method returns before the
            // cleaner is built.
            DirectoryInfo folderInfo = new DirectoryInfo(BRGEnvironments.GetLogFolderPath());
            if (folderInfo.Exists == false)
            {
                return;
            }

            FolderCleaner fc = new FolderCleaner();
            fc.SetFileControlCancelCheck(inCancelCheck);

            // log/UTC20150202.brglog

            fc.RegularExpression = @"^UTC[0-9]{8,8}\.brglog$";
            // Candidates are files named UTC, then exactly eight digits, then .brglog, matched
            // ignoring case. So UTC12345678.BRGLOG qualifies, while other files in the module
            // folders are left alone.
            fc.RegularExpressionIgnoreCase = true;

            // Only files lying directly in each module folder are checked; nested folders are
            // neither searched nor removed.
            fc.WatchSubFolder = false;
            fc.RemoveSubFolder = false;

            // The keep limit goes in as a negative span, e.g. 30 days becomes -30.00:00:00.
            // FolderCleaner compares file times against it.
            fc.BorderSpan = new TimeSpan(inFileKeepLimitDays * -1, 0, 0, 0);
            // A single cleaner, configured once above, is reused for every matching module folder
            // below.
            DirectoryInfo[] inSysFolderInfo = folderInfo.GetDirectories();
            foreach (DirectoryInfo dInfo1 in inSysFolderInfo)
            {
                if (inCancelCheck())
                {
                    return;
                }

                // System folder names are compared ignoring case, and only the one equal to
                // inSystemFolderName is descended into.
                if (string.Compare(dInfo1.Name, inSystemFolderName, true) == 0)
                {
                    DirectoryInfo[] inModFolderInfo = dInfo1.GetDirectories();
                    foreach (DirectoryInfo dInfo2 in inModFolderInfo)
                    {
                        if (inCancelCheck())
                        {
                            return;
                        }

                        // Module folders are chosen by the regular expression inModuleFolderMask
                        // through CheckMethod.RegularExpression, and each match is cleaned on its
                        // own.
                        if (CheckMethod.RegularExpression(dInfo2.Name, inModuleFolderMask, true))
                        {
                            fc.Cleanup(dInfo2.FullName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the named child of inFolderInfo, creating it first when it is absent, so the
        /// returned folder exists unless Create throws.
        /// </summary>
        public static DirectoryInfo GetSubFolderInfo(DirectoryInfo inFolderInfo, string inSubFolderName)
        {
            DirectoryInfo ret = new DirectoryInfo(Path.Combine(inFolderInfo.FullName, inSubFolderName));
            if (ret.Exists == false)
            {
                ret.Create();
            }

            return ret;
        }

        //==========================================================
        //  , 区切りの文字列か分割するメソッド
        //  , ではなく _ 区切りにして欲しい等の案件が出てくることを想定している
        //==========================================================

        public static string[] String2Items(string inString)	// inString = "[N.test1,N.test2],S.test1,S.test2"
        {
            // Splits on commas that lie outside brackets. An item whose first character is '[' is
            // read up to the closing ']' with its commas kept, and inside the brackets a backslash
            // makes the next character literal. A null or empty input gives an empty array.
            if (string.IsNullOrEmpty(inString) == true)
            {
                return (new string[0]);
            }

            List<string> outList = new List<string>();
            StringBuilder sb = new StringBuilder();
            // newroopf marks the first character of a new item, lflag marks that the parser is
            // inside brackets, and sflag marks that the previous bracketed character was a
            // backslash.
            bool newroopf = true;
            bool lflag = false;
            bool sflag = false;
            // The loop scans the string returned by ConvertMethod.UTF8_Yen2Backslash, so the
            // backslash escape is looked for in that result.
            String work = ConvertMethod.UTF8_Yen2Backslash(inString);
            for (int i = 0; i < work.Length; i++)	// 処理上の弱点　外側と内側の[]が入り組んだ表記は正しく対応できない
            {
                char c;

                c = work[i];

                // A '[' opens brackets only as an item's first character. Any other first
                // character, a comma included, is kept as text, so "a,,b" yields {"a", ",b"}.
                if (newroopf == true)
                {
                    newroopf = false;
                    if (c == '[')
                    {
                        lflag = true;
                    }
                    else
                    {
                        lflag = false;
                        sb.Append(c);
                    }
                    sflag = false;
                }
                else if (lflag == true)
                {
                    // An escaped character is appended as is, so \] does not close the brackets;
                    // e.g. [x\]y] yields x]y.
                    if (sflag)
                    {
                        sb.Append(c);
                        sflag = false;
                    }
                    else if (c == ']')
                    {
                        lflag = false;
                    }
                    else if (c == '\\')
                    {
                        sflag = true;
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
                else if (c == ',')
                {
                    // A comma outside brackets ends the item. Characters after a closing ']' and
                    // before the next comma join the same item, e.g. "[x]y,z" gives {"xy", "z"}.
                    outList.Add(sb.ToString());
                    sb = new StringBuilder();
                    newroopf = true;
                    lflag = false;
                    sflag = false;
                }
                else
                {
                    sb.Append(c);
                }
            }
            // The last item is added after the loop even when empty, so a trailing comma gives a
            // final empty item: "a," gives {"a", ""}.
            outList.Add(sb.ToString());

            return (outList.ToArray());	// outList = { "N.test1,N.test2", "S.test1","S.test2" }
        }

        /// <summary>
        /// Joins items with commas, e.g. {"a,b", "c"} gives "[a,b],c". An item holding a comma is
        /// wrapped in [ ], with each [, ] and backslash in it preceded by a backslash. An empty
        /// array gives "", and a null array throws at the foreach.
        /// </summary>
        public static String Items2String(string[] inItems)	// inItems = { "N.test1,N.test2","S.test1","S.test2" }
        {
            StringBuilder sb = new StringBuilder();

            foreach (string item in inItems)
            {
                // 単項目の場合
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }

                // エスケープ処理が必要かどうか
                if (item.IndexOf(',') < 0)	// カンマが途中にあるか
                {
                    // Items without a comma go out as they are, brackets and backslashes included.
                    sb.Append(item);
                    continue;	// foreach を進める
                }

                // For example, the item x[y],z is written as [x\[y\],z].
                sb.Append('[');
                foreach (char itemChar in item)
                {
                    if (itemChar == '[')
                    {
                        sb.Append("\\[");
                    }
                    else if (itemChar == ']')
                    {
                        sb.Append("\\]");
                    }
                    else if (itemChar == '\\')
                    {
                        sb.Append("\\\\");
                    }
                    else
                    {
                        sb.Append(itemChar);
                    }
                }
                sb.Append(']');
            }

            return sb.ToString();	// リターンの値は "[N.test1,N.test2],S.test1,S.test2" に合致する
        }

        //==========================================================
        //  AppBridge と 内部サービスの サービス名の差 吸収
        //==========================================================

        public static string AlterAppBridgeServiceName(string inServiceName)
        {
            // Maps ab/monitor, ab/upload and ab/download, compared ignoring case, to the internal
            // service names held in BRGEnvironments_Service. Any other name, null included, is
            // returned unchanged.
            if (string.Compare(inServiceName, "ab/monitor", true) == 0)	// AppBridge
            {
                return BRGEnvironments_Service.UCSLeadingSRV;	// 内部サービス
            }

            if (string.Compare(inServiceName, "ab/upload", true) == 0)
            {
                return BRGEnvironments_Service.DTSUploadSRV;
            }

            if (string.Compare(inServiceName, "ab/download", true) == 0)
            {
                return BRGEnvironments_Service.DTSDownloadSRV;
            }

            return inServiceName;
        }
    }
}
