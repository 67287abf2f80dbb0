/*
 * Static helpers for everyday file system work: turning byte counts into unit text and back,
 * reading and toggling the System, ReadOnly and Hidden flags, listing the direct files or
 * subfolders of one folder with filtering and sorting, copying, moving and deleting files and
 * folder trees, granting Everyone full control on a folder, comparing files by content, and
 * classifying paths into CheckPathResultCode values. Most public overloads only fill in defaults
 * and pass the call on to one worker per area. Those workers are the three-argument EditFileSize,
 * GetFilesWithRefresh, GetSortingFolders and GetSortingFoldersByFolderName, doCopyFile,
 * doDeleteFolder, and the single-path CheckFilePath and CheckFolderPath. The class holds no fields
 * besides constants, so no call order is required. The larger operations build on the smaller
 * ones: MoveFile copies through doCopyFile before deleting, and MoveFolder lists through the
 * name-sorted helpers and deletes through DeleteFolder.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    public class FileControl
    {
        /// <summary>
        /// Member values follow the power of 1024 each unit stands for. GetFileUnit picks a member,
        /// and EditFileSize prints the member's name through ToString, so renaming a member changes
        /// the produced text.
        /// </summary>
        public enum SizeUnit
        {
            B = 0x0,
            KB = 0x1,
            MB = 0x2,
            GB = 0x3,
            TB = 0x4,
            PB = 0x5,
        }

        public enum SortOrder
        {
            AscendingOrder = 0xA,
            DescendingOrder = 0x14,
        }

        /// <summary>
        /// doMath checks only for Round and Floor and treats every other value, including an
        /// out-of-range cast, as Ceiling.
        /// </summary>
        public enum EditMathTypeCode
        {
            Floor = 0x64,
            Ceiling = 0xC8,
            Round = 0x12C,
        }

        /// <summary>
        /// GetFilesWithRefresh sorts only for FileName and LastWriteTime; None, or any other value,
        /// keeps the order in which Directory.GetFiles returned the files.
        /// </summary>
        public enum FileSortTypeCode
        {
            FileName = 100,
            LastWriteTime = 200,
            None = 900,
        }

        /// <summary>
        /// Binary multiples: each constant is 1024 times the one before it, so KB is 2^10 and PB is
        /// 2^50 bytes. GetFileUnit uses them as upper bounds and GetFileSize uses them as
        /// multipliers.
        /// </summary>
        public const long c_UnitKB = 1024L;
        public const long c_UnitMB = 1048576L;
        public const long c_UnitGB = 1073741824L;
        public const long c_UnitTB = 1099511627776L;
        public const long c_UnitPB = 1125899906842624L;

        /// <summary>
        /// doGetFilesWithWildCard compares the mask to this exact text, and on a match it lists
        /// without converting the mask to a name pattern.
        /// </summary>
        private const string c_DefaultFileMask = "*.*";
        private const string c_DefaultFolderMask = "*";

        /// <summary>
        /// Picks the largest unit that keeps the magnitude at least 1, working on the absolute
        /// value so the sign does not affect the choice. Example: 1536 is not below 1024 but is
        /// below 1048576, so the result is KB; 5,000,000,000 lies between 2^30 and 2^40, so the
        /// result is GB.
        /// </summary>
        public static SizeUnit GetFileUnit(long inSize)
        {
            if (inSize < 0L) { inSize = inSize * (-1L); }

            if (inSize < c_UnitKB) { return SizeUnit.B; }
            if (inSize < c_UnitMB) { return SizeUnit.KB; }
            else if (inSize < c_UnitGB) { return SizeUnit.MB; }
            else if (inSize < c_UnitTB) { return SizeUnit.GB; }
            else if (inSize < c_UnitPB) { return SizeUnit.TB; }

            return SizeUnit.PB;
        }

        /// <summary>
        /// Divides by the unit's byte count as a double and keeps the sign. B, or a value outside
        /// the enum, returns the count unchanged. Example: 1536 with KB gives 1.5, and 1536 with MB
        /// gives about 0.0015.
        /// </summary>
        public static double GetFileUnitSize(long inSize, SizeUnit inUnit)
        {
            double wSize;

            if (inUnit == SizeUnit.KB) { wSize = inSize / 1024d; }
            else if (inUnit == SizeUnit.MB) { wSize = inSize / 1048576d; }
            else if (inUnit == SizeUnit.GB) { wSize = inSize / 1073741824d; }
            else if (inUnit == SizeUnit.TB) { wSize = inSize / 1099511627776.0d; }
            else if (inUnit == SizeUnit.PB) { wSize = inSize / 1125899906842624d; }
            else { wSize = inSize; }

            return wSize;
        }

        /// <summary>
        /// Formats a pair such as done/total, each in its own unit. The denominator is always
        /// rounded; a numerator below it is floored and one above it is ceiled. Example: 10,239 of
        /// 10,240 bytes is 9.99902 KB, which floors at two decimals to "9.99 KB" where Round would
        /// print "10.00 KB"; the total prints as "10.0 KB".
        /// </summary>
        public static void EditFileSize_FractionalNumber(long inNumerator, long inDenominator, out string outNumeratorString, out string outDenominatorString)
        {
            outDenominatorString = EditFileSize(inDenominator, EditMathTypeCode.Round);

            // Equal values reuse the denominator text, so both sides print the same.
            if (inNumerator == inDenominator)
            {
                outNumeratorString = outDenominatorString;
                return;
            }

            if (inNumerator < inDenominator)
            {
                outNumeratorString = EditFileSize(inNumerator, EditMathTypeCode.Floor);
                return;
            }

            outNumeratorString = EditFileSize(inNumerator, EditMathTypeCode.Ceiling);
        }

        /// <summary>
        /// Chooses the unit from the size and rounds; the three-argument overload holds the digit
        /// rules.
        /// </summary>
        public static string EditFileSize(long inSize)
        {
            return EditFileSize(inSize, GetFileUnit(inSize), EditMathTypeCode.Round);
        }

        public static string EditFileSize(long inSize, EditMathTypeCode inEditMathType)
        {
            return EditFileSize(inSize, GetFileUnit(inSize), inEditMathType);
        }

        /// <summary>
        /// Converts to the given unit, then picks the number of decimals from the unit and the
        /// magnitude. Bytes never show decimals. KB shows two below 10, one below 30 and none from
        /// 30 upward. MB and larger show two below 10, one below 100 and none from 100 upward. The
        /// unit need not match GetFileUnit: 5 GB asked for in MB is 5120 and prints "5,120 MB".
        /// </summary>
        public static string EditFileSize(long inSize, SizeUnit inUnit, EditMathTypeCode inEditMathType)
        {
            const int c_Type_I = 0;
            const int c_Type_II = 1;
            const int c_Type_III = 2;

            int wFormatType;

            double wSize = GetFileUnitSize(inSize, inUnit);

            // Rounding works on the magnitude, and the sign is restored from inSize when the text
            // is built. So Floor on a negative size shrinks its magnitude: -10,239 bytes prints
            // "-9.99 KB".
            if (wSize < 0d) { wSize = wSize * (-1.0d); }

            if (inUnit == SizeUnit.B)
            {
                wFormatType = c_Type_I;
            }
            else if (inUnit == SizeUnit.KB)
            {
                // KB switches to whole numbers at 30 rather than 100. For example, 20,480 bytes is
                // 20 KB and prints "20.0 KB", while 40,960 bytes prints "40 KB".
                if (wSize < 30d)
                {
                    if (wSize < 10d) { wFormatType = c_Type_III; }
                    else { wFormatType = c_Type_II; }
                }
                else { wFormatType = c_Type_I; }
            }
            else if (wSize < 100d)
            {
                if (wSize < 10d) { wFormatType = c_Type_III; }
                else { wFormatType = c_Type_II; }
            }
            else { wFormatType = c_Type_I; }

            string wFormat;
            if (wFormatType == c_Type_I)
            {
                wSize = doMath(wSize, inEditMathType);
                // The custom format strings take their group and decimal separators from the
                // current culture.
                wFormat = "#,##0";
            }
            else if (wFormatType == c_Type_II)
            {
                // Scaling by 10 here, or by 100 below, makes doMath act on the last decimal that
                // is shown; the value is scaled back before formatting. Example: 1536 bytes is 1.5
                // KB, type III; it becomes 150 after scaling, is unchanged by rounding, returns to
                // 1.5 and prints "1.50 KB".
                wSize = wSize * 10;
                wSize = doMath(wSize, inEditMathType);
                wSize = wSize / 10;
                wFormat = "#,##0.0";
            }
            else
            {
                wSize = wSize * 100;
                wSize = doMath(wSize, inEditMathType);
                wSize = wSize / 100;
                wFormat = "#,##0.00";
            }

            // The unit text is the enum member name, e.g. "KB". A negative input gets a leading
            // minus, so -1536 gives "-1.50 KB".
            if (inSize < 0L) { return "-" + wSize.ToString(wFormat) + " " + inUnit.ToString(); }
            return wSize.ToString(wFormat) + " " + inUnit.ToString();
        }

        /// <summary>
        /// Maps the mode to Math.Round, Math.Floor or Math.Ceiling. Math.Round without a
        /// MidpointRounding argument sends halves to the even neighbour, so 2.5 gives 2 and 3.5
        /// gives 4.
        /// </summary>
        private static double doMath(double inDouble, EditMathTypeCode inEditMathType)
        {
            if (inEditMathType == EditMathTypeCode.Round) { return Math.Round(inDouble); }
            if (inEditMathType == EditMathTypeCode.Floor) { return Math.Floor(inDouble); }
            return Math.Ceiling(inDouble);
        }

        public static string EditFileSizeExtension(long inSize)
        {
            return EditFileSizeExtension(inSize, GetFileUnit(inSize), EditMathTypeCode.Round);
        }

        public static string EditFileSizeExtension(long inSize, EditMathTypeCode inEditMathType)
        {
            return EditFileSizeExtension(inSize, GetFileUnit(inSize), inEditMathType);
        }

        /// <summary>
        /// Appends the exact byte count after the scaled size, e.g. 1536 gives "1.50 KB (1,536)".
        /// With unit B only the byte text such as "512 B" is returned, since an added count would
        /// repeat it.
        /// </summary>
        public static string EditFileSizeExtension(long inSize, SizeUnit inUnit, EditMathTypeCode inEditMathType)
        {
            if (inUnit == SizeUnit.B)
            {
                return EditFileSize(inSize, inUnit, EditMathTypeCode.Round);
            }

            System.Text.StringBuilder wSB = new System.Text.StringBuilder();
            wSB.Append(EditFileSize(inSize));
            wSB.Append(" (");
            wSB.Append(inSize.ToString("#,##0"));
            wSB.Append(")");

            return wSB.ToString();
        }

        /// <summary>
        /// Reverses GetFileUnitSize: multiplies by the unit's byte count and converts to long in a
        /// checked context. A result outside the long range, or NaN, throws OverflowException, and
        /// fractions are cut toward zero. Example: 1.5 MB gives 1,572,864, and 0.3 KB gives 307
        /// from 307.2.
        /// </summary>
        public static long GetFileSize(double inSize, SizeUnit inUnit)
        {
            if (inUnit == SizeUnit.KB) { return checked((long)(inSize * c_UnitKB)); }
            if (inUnit == SizeUnit.MB) { return checked((long)(inSize * c_UnitMB)); }
            if (inUnit == SizeUnit.GB) { return checked((long)(inSize * c_UnitGB)); }
            if (inUnit == SizeUnit.TB) { return checked((long)(inSize * c_UnitTB)); }
            if (inUnit == SizeUnit.PB) { return checked((long)(inSize * c_UnitPB)); }

            // B, or any value outside the enum, treats the input as a byte count.
            return checked((long)inSize);
        }

        /// <summary>
        /// For callers that want no exception. Returns true with the converted value, or false with
        /// 0 when GetFileSize throws OverflowException; for example, 9,000 PB exceeds the long
        /// range. Other exception types are not caught.
        /// </summary>
        public static bool GetFileSize_Overflow(double inSize, SizeUnit inUnit, out long outLong)
        {
            try
            {
                outLong = GetFileSize(inSize, inUnit);
                return true;
            }
            catch (OverflowException)
            {
                outLong = 0L;
                return false;
            }
        }

        /// <summary>
        /// Tests one flag of the FileInfo's Attributes. FileInfo caches its state, so the answer
        /// reflects the object's last refresh.
        /// </summary>
        public static bool SystemAttribute(FileInfo fi1)
        {
            if ((fi1.Attributes & FileAttributes.System) == FileAttributes.System) { return true; }
            return false;
        }

        /// <summary>
        /// Each Set and Clear helper flips its flag with XOR only after checking the current state,
        /// so a repeated call changes nothing. Assigning Attributes writes the whole flag set of
        /// the file at once.
        /// </summary>
        public static void ClearSystemAttribute(FileInfo fi1)
        {
            if (!SystemAttribute(fi1)) { return; }

            fi1.Attributes ^= FileAttributes.System;
        }

        public static void SetSystemAttribute(FileInfo fi1)
        {
            if (SystemAttribute(fi1)) { return; }

            fi1.Attributes ^= FileAttributes.System;
        }

        public static bool ReadOnlyAttribute(FileInfo fi1)
        {
            if ((fi1.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) { return true; }
            return false;
        }

        public static bool HiddenAttribute(FileInfo fi1)
        {
            if ((fi1.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden) { return true; }
            return false;
        }

        public static void ClearReadOnlyAttribute(FileInfo fi1)
        {
            if (!ReadOnlyAttribute(fi1)) { return; }

            fi1.Attributes ^= FileAttributes.ReadOnly;
        }

        public static void SetReadOnlyAttribute(FileInfo fi1)
        {
            if (ReadOnlyAttribute(fi1)) { return; }

            fi1.Attributes ^= FileAttributes.ReadOnly;
        }

        public static void ClearHiddenAttribute(FileInfo fi1)
        {
            if (!HiddenAttribute(fi1)) { return; }

            fi1.Attributes ^= FileAttributes.Hidden;
        }

        public static void SetHiddenAttribute(FileInfo fi1)
        {
            if (HiddenAttribute(fi1)) { return; }

            fi1.Attributes ^= FileAttributes.Hidden;
        }

        /// <summary>
        /// True when the System, ReadOnly and Hidden flags agree on both files; any other
        /// attribute, such as Archive, is ignored. Each check returns false as soon as only one
        /// side has the flag.
        /// </summary>
        public static bool CompareAttribute(FileInfo fi1, FileInfo fi2)
        {
            if (SystemAttribute(fi1))
            {
                if (!SystemAttribute(fi2)) { return false; }
            }
            else if (SystemAttribute(fi2))
            {
                return false;
            }

            if (ReadOnlyAttribute(fi1))
            {
                if (!ReadOnlyAttribute(fi2)) { return false; }
            }
            else if (ReadOnlyAttribute(fi2))
            {
                return false;
            }

            if (HiddenAttribute(fi1))
            {
                if (!HiddenAttribute(fi2)) { return false; }
            }
            else if (HiddenAttribute(fi2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes those three flags of fi2 match fi1, one toggle per flag that differs. All other
        /// attributes of fi2 stay as they were.
        /// </summary>
        public static void CopyAttribute(FileInfo fi1, FileInfo fi2)
        {
            if (SystemAttribute(fi1)) { SetSystemAttribute(fi2); } else { ClearSystemAttribute(fi2); }
            if (ReadOnlyAttribute(fi1)) { SetReadOnlyAttribute(fi2); } else { ClearReadOnlyAttribute(fi2); }
            if (HiddenAttribute(fi1)) { SetHiddenAttribute(fi2); } else { ClearHiddenAttribute(fi2); }
        }

        /// <summary>
        /// Removes System, ReadOnly and Hidden and leaves the other flags in place.
        /// </summary>
        public static void ClearAttribute(FileInfo fi1)
        {
            ClearSystemAttribute(fi1);
            ClearReadOnlyAttribute(fi1);
            ClearHiddenAttribute(fi1);
        }

        /// <summary>
        /// The folder variants handle only System and Hidden; ReadOnly is never read, set or
        /// compared for folders.
        /// </summary>
        public static bool SystemAttribute(DirectoryInfo di1)
        {
            if ((di1.Attributes & FileAttributes.System) == FileAttributes.System) { return true; }
            return false;
        }

        public static void ClearSystemAttribute(DirectoryInfo di1)
        {
            if (!SystemAttribute(di1)) { return; }

            di1.Attributes ^= FileAttributes.System;
        }

        public static void SetSystemAttribute(DirectoryInfo di1)
        {
            if (SystemAttribute(di1)) { return; }

            di1.Attributes ^= FileAttributes.System;
        }

        public static bool HiddenAttribute(DirectoryInfo di1)
        {
            if ((di1.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden) { return true; }
            return false;
        }

        public static void ClearHiddenAttribute(DirectoryInfo di1)
        {
            if (!HiddenAttribute(di1)) { return; }

            di1.Attributes ^= FileAttributes.Hidden;
        }

        public static void SetHiddenAttribute(DirectoryInfo di1)
        {
            if (HiddenAttribute(di1)) { return; }

            di1.Attributes ^= FileAttributes.Hidden;
        }

        public static bool CompareAttribute(DirectoryInfo di1, DirectoryInfo di2)
        {
            if (SystemAttribute(di1))
            {
                if (!SystemAttribute(di2)) { return false; }
            }
            else if (SystemAttribute(di2))
            {
                return false;
            }

            if (HiddenAttribute(di1))
            {
                if (!HiddenAttribute(di2)) { return false; }
            }
            else if (HiddenAttribute(di2))
            {
                return false;
            }

            return true;
        }

        public static void CopyAttribute(DirectoryInfo di1, DirectoryInfo di2)
        {
            if (SystemAttribute(di1)) { SetSystemAttribute(di2); }
            else { ClearSystemAttribute(di2); }
            if (HiddenAttribute(di1)) { SetHiddenAttribute(di2); }
            else { ClearHiddenAttribute(di2); }
        }

        public static void ClearAttribute(DirectoryInfo di1)
        {
            ClearSystemAttribute(di1);
            ClearHiddenAttribute(di1);
        }

        /// <summary>
        /// Appends Constants.DirectorySeparator unless the path already ends with it, so a second
        /// call returns the same text.
        /// </summary>
        public static string FormatFolderPath(string inFolderPath)
        {
            if (inFolderPath.EndsWith(lorrevia.com.Bridge.Common.Constants.DirectorySeparator)) { return inFolderPath; }
            return inFolderPath + lorrevia.com.Bridge.Common.Constants.DirectorySeparator;
        }

        /// <summary>
        /// Drops the last character when the path ends with the separator; only one character is
        /// removed per call.
        /// </summary>
        public static string FormatFolderPath_NoSeparator(string inFolderPath)
        {
            if (inFolderPath.EndsWith(lorrevia.com.Bridge.Common.Constants.DirectorySeparator))
            {
                return inFolderPath.Substring(0, inFolderPath.Length - 1);
            }

            return inFolderPath;
        }

        /// <summary>
        /// Directory.CreateDirectory also builds any missing parent folders; the Exists test only
        /// skips the call when the folder is already there.
        /// </summary>
        public static void CreateFolder(string inFolderPath)
        {
            if (Directory.Exists(inFolderPath)) { return; }

            Directory.CreateDirectory(inFolderPath);
        }

        /// <summary>
        /// Paths are equal when they match ignoring case, under the current culture, once both end
        /// in a separator; "C:\Data" and "c:\data\" match. The text is compared as given: relative
        /// parts, ".." and mixed separators are not resolved.
        /// </summary>
        public static bool CompareFolderPath(string inFolderPath1, string inFolderPath2)
        {
            string wPath1 = FormatFolderPath(inFolderPath1);
            string wPath2 = FormatFolderPath(inFolderPath2);

            if (string.Compare(wPath1, wPath2, true) == 0) { return true; }

            return false;
        }

        /// <summary>
        /// The GetSortingFiles overloads default to mask "*.*" and ascending order and sort by last
        /// write time. The DirectoryInfo forms pass FullName on to the string form.
        /// </summary>
        public static FileInfo[] GetSortingFiles(string inFolderPath)
        {
            return GetSortingFiles(inFolderPath, c_DefaultFileMask, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetSortingFiles(DirectoryInfo inDirectoryInfo)
        {
            return GetSortingFiles(inDirectoryInfo, c_DefaultFileMask, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetSortingFiles(string inFolderPath, SortOrder inSortOrder)
        {
            return GetSortingFiles(inFolderPath, c_DefaultFileMask, inSortOrder);
        }

        public static FileInfo[] GetSortingFiles(DirectoryInfo inDirectoryInfo, SortOrder inSortOrder)
        {
            return GetSortingFiles(inDirectoryInfo, c_DefaultFileMask, inSortOrder);
        }

        public static FileInfo[] GetSortingFiles(string inFolderPath, string inFileMask)
        {
            return GetSortingFiles(inFolderPath, inFileMask, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetSortingFiles(DirectoryInfo inDirectoryInfo, string inFileMask)
        {
            return GetSortingFiles(inDirectoryInfo, inFileMask, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetSortingFiles(string inFolderPath, string inFileMask, SortOrder inSortOrder)
        {
            return doGetFilesWithWildCard(inFolderPath, inFileMask, FileSortTypeCode.LastWriteTime, inSortOrder);
        }

        public static FileInfo[] GetSortingFiles(DirectoryInfo inDirectoryInfo, string inFileMask, SortOrder inSortOrder)
        {
            return GetSortingFiles(inDirectoryInfo.FullName, inFileMask, inSortOrder);
        }

        /// <summary>
        /// Filters by the mask but keeps the order in which Directory.GetFiles returns the files.
        /// </summary>
        public static FileInfo[] GetFileInfosWithWildCard(string inFolderPath, string inFileMask)
        {
            return doGetFilesWithWildCard(inFolderPath, inFileMask, FileSortTypeCode.None, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetFileInfosWithWildCard(DirectoryInfo inDirectoryInfo, string inFileMask)
        {
            return doGetFilesWithWildCard(inDirectoryInfo.FullName, inFileMask, FileSortTypeCode.None, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// Any mask other than the default is turned into a pattern by
        /// CheckMethod.GetWildCard2Regular. GetFilesWithRefresh then matches each file name against
        /// that pattern itself, rather than leaving the matching to the operating system.
        /// </summary>
        private static FileInfo[] doGetFilesWithWildCard(string inFolderPath, string inFileMask, FileSortTypeCode inFileSortType, SortOrder inSortOrder)
        {
            if (inFileMask == c_DefaultFileMask)
            {
                return GetFilesWithRefresh(inFolderPath, inFileSortType, inSortOrder);
            }

            string wRegulatExpression = CheckMethod.GetWildCard2Regular(inFileMask);
            return GetFilesWithRefresh(inFolderPath, wRegulatExpression, inFileSortType, inSortOrder);
        }

        /// <summary>
        /// Orders by UTC write time, which avoids the jump in local time when clocks change. The
        /// descending form swaps its arguments.
        /// </summary>
        public static int FileCompareAscending(FileInfo inX, FileInfo inY)
        {
            return DateTime.Compare(inX.LastWriteTimeUtc, inY.LastWriteTimeUtc);
        }

        public static int FileCompareDescending(FileInfo inX, FileInfo inY)
        {
            return DateTime.Compare(inY.LastWriteTimeUtc, inX.LastWriteTimeUtc);
        }

        /// <summary>
        /// Same overload pattern as GetSortingFiles, but ordered by file name.
        /// </summary>
        public static FileInfo[] GetSortingFilesByFileName(string inFolderPath)
        {
            return GetSortingFilesByFileName(inFolderPath, c_DefaultFileMask, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetSortingFilesByFileName(DirectoryInfo inDirectoryInfo)
        {
            return GetSortingFilesByFileName(inDirectoryInfo, c_DefaultFileMask, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetSortingFilesByFileName(string inFolderPath, SortOrder inSortOrder)
        {
            return GetSortingFilesByFileName(inFolderPath, c_DefaultFileMask, inSortOrder);
        }

        public static FileInfo[] GetSortingFilesByFileName(DirectoryInfo inDirectoryInfo, SortOrder inSortOrder)
        {
            return GetSortingFilesByFileName(inDirectoryInfo, c_DefaultFileMask, inSortOrder);
        }

        public static FileInfo[] GetSortingFilesByFileName(string inFolderPath, string inFileMask)
        {
            return GetSortingFilesByFileName(inFolderPath, inFileMask, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetSortingFilesByFileName(DirectoryInfo inDirectoryInfo, string inFileMask)
        {
            return GetSortingFilesByFileName(inDirectoryInfo, inFileMask, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetSortingFilesByFileName(string inFolderPath, string inFileMask, SortOrder inSortOrder)
        {
            return doGetFilesWithWildCard(inFolderPath, inFileMask, FileSortTypeCode.FileName, inSortOrder);
        }

        public static FileInfo[] GetSortingFilesByFileName(DirectoryInfo inDirectoryInfo, string inFileMask, SortOrder inSortOrder)
        {
            return GetSortingFilesByFileName(inDirectoryInfo.FullName, inFileMask, inSortOrder);
        }

        /// <summary>
        /// Names are compared ignoring case under the current culture, so "b.txt" and "B.txt" tie.
        /// </summary>
        public static int FileNameCompareAscending(FileInfo inX, FileInfo inY)
        {
            return string.Compare(inX.Name, inY.Name, true);
        }

        public static int FileNameCompareDescending(FileInfo inX, FileInfo inY)
        {
            return string.Compare(inY.Name, inX.Name, true);
        }

        /// <summary>
        /// Lists only the top level of the folder; subfolders are not entered.
        /// </summary>
        public static FileInfo[] GetFilesWithRefresh(string inFolderPath)
        {
            return GetFilesWithRefresh(inFolderPath, string.Empty, FileSortTypeCode.None, SortOrder.AscendingOrder);
        }

        public static FileInfo[] GetFilesWithRefresh(string inFolderPath, FileSortTypeCode inFileSortType, SortOrder inSortOrder)
        {
            return GetFilesWithRefresh(inFolderPath, string.Empty, inFileSortType, inSortOrder);
        }

        public static FileInfo[] GetFilesWithRefresh(string inFilePath, string inFileNameRegular)
        {
            return GetFilesWithRefresh(inFilePath, inFileNameRegular, FileSortTypeCode.None, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// A missing folder gives an empty array rather than an exception. Each file is wrapped in
        /// a FileInfo and refreshed, so its cached size, times and attributes are read now. It is
        /// kept only if CheckMethod.RegularExpression accepts its name for the pattern.
        /// </summary>
        public static FileInfo[] GetFilesWithRefresh(string inFolderPath, string inFileNameRegular, FileSortTypeCode inFileSortType, SortOrder inSortOrder)
        {
            if (!Directory.Exists(inFolderPath))
            {
                return new FileInfo[0];
            }

            List<FileInfo> wList = new List<FileInfo>();

            // Directory.GetFiles without a search pattern returns the files of this folder only.
            foreach (string wFilePath in Directory.GetFiles(inFolderPath))
            {
                FileInfo wFileInfo = new FileInfo(wFilePath);
                wFileInfo.Refresh();

                if (CheckMethod.RegularExpression(wFileInfo.Name, inFileNameRegular, true))
                {
                    wList.Add(wFileInfo);
                }
            }

            // List.Sort is not stable, so files with equal keys may come out in any order.
            if (inFileSortType == FileSortTypeCode.FileName)
            {
                if (inSortOrder == SortOrder.AscendingOrder) { wList.Sort(FileNameCompareAscending); }
                else { wList.Sort(FileNameCompareDescending); }
            }
            else if (inFileSortType == FileSortTypeCode.LastWriteTime)
            {
                if (inSortOrder == SortOrder.AscendingOrder) { wList.Sort(FileCompareAscending); }
                else { wList.Sort(FileCompareDescending); }
            }

            return wList.ToArray();
        }

        /// <summary>
        /// The folder overloads default to mask "*" and ascending order. Unlike files, folders are
        /// ordered by creation time, and the mask is matched by DirectoryInfo.GetDirectories with
        /// the operating system's wildcard rules.
        /// </summary>
        public static DirectoryInfo[] GetSortingFolders(string inFolderPath)
        {
            return GetSortingFolders(inFolderPath, "*", SortOrder.AscendingOrder);
        }

        public static DirectoryInfo[] GetSortingFolders(DirectoryInfo inDirectoryInfo)
        {
            return GetSortingFolders(inDirectoryInfo, "*", SortOrder.AscendingOrder);
        }

        public static DirectoryInfo[] GetSortingFolders(string inFolderPath, SortOrder inSortOrder)
        {
            return GetSortingFolders(inFolderPath, "*", inSortOrder);
        }

        public static DirectoryInfo[] GetSortingFolders(DirectoryInfo inDirectoryInfo, SortOrder inSortOrder)
        {
            return GetSortingFolders(inDirectoryInfo, "*", inSortOrder);
        }

        public static DirectoryInfo[] GetSortingFolders(string inFolderPath, string inFolderMask)
        {
            return GetSortingFolders(inFolderPath, inFolderMask, SortOrder.AscendingOrder);
        }

        public static DirectoryInfo[] GetSortingFolders(DirectoryInfo inDirectoryInfo, string inFolderMask)
        {
            return GetSortingFolders(inDirectoryInfo, inFolderMask, SortOrder.AscendingOrder);
        }

        public static DirectoryInfo[] GetSortingFolders(string inFolderPath, string inFolderMask, SortOrder inSortOrder)
        {
            return GetSortingFolders(new DirectoryInfo(inFolderPath), inFolderMask, inSortOrder);
        }

        /// <summary>
        /// A missing folder gives an empty array; only direct subfolders are listed.
        /// </summary>
        public static DirectoryInfo[] GetSortingFolders(DirectoryInfo inDirectoryInfo, string inFolderMask, SortOrder inSortOrder)
        {
            if (!inDirectoryInfo.Exists)
            {
                return new DirectoryInfo[0];
            }

            List<DirectoryInfo> wList = new List<DirectoryInfo>(inDirectoryInfo.GetDirectories(inFolderMask));

            if (inSortOrder == SortOrder.AscendingOrder) { wList.Sort(FolderCompareAscending); }
            else { wList.Sort(FolderCompareDescending); }

            return wList.ToArray();
        }

        /// <summary>
        /// Folders are keyed on UTC creation time, not on last write time.
        /// </summary>
        public static int FolderCompareAscending(DirectoryInfo inX, DirectoryInfo inY)
        {
            return DateTime.Compare(inX.CreationTimeUtc, inY.CreationTimeUtc);
        }

        public static int FolderCompareDescending(DirectoryInfo inX, DirectoryInfo inY)
        {
            return DateTime.Compare(inY.CreationTimeUtc, inX.CreationTimeUtc);
        }

        /// <summary>
        /// Folder listing ordered by name, ignoring case, with the same defaults as
        /// GetSortingFolders.
        /// </summary>
        public static DirectoryInfo[] GetSortingFoldersByFolderName(string inFolderPath)
        {
            return GetSortingFoldersByFolderName(inFolderPath, "*", SortOrder.AscendingOrder);
        }

        public static DirectoryInfo[] GetSortingFoldersByFolderName(DirectoryInfo inDirectoryInfo)
        {
            return GetSortingFoldersByFolderName(inDirectoryInfo, "*", SortOrder.AscendingOrder);
        }

        public static DirectoryInfo[] GetSortingFoldersByFolderName(string inFolderPath, SortOrder inSortOrder)
        {
            return GetSortingFoldersByFolderName(inFolderPath, "*", inSortOrder);
        }

        public static DirectoryInfo[] GetSortingFoldersByFolderName(DirectoryInfo inDirectoryInfo, SortOrder inSortOrder)
        {
            return GetSortingFoldersByFolderName(inDirectoryInfo, "*", inSortOrder);
        }

        public static DirectoryInfo[] GetSortingFoldersByFolderName(string inFolderPath, string inFolderMask)
        {
            return GetSortingFoldersByFolderName(inFolderPath, inFolderMask, SortOrder.AscendingOrder);
        }

        public static DirectoryInfo[] GetSortingFoldersByFolderName(DirectoryInfo inDirectoryInfo, string inFolderMask)
        {
            return GetSortingFoldersByFolderName(inDirectoryInfo, inFolderMask, SortOrder.AscendingOrder);
        }

        public static DirectoryInfo[] GetSortingFoldersByFolderName(string inFolderPath, string inFolderMask, SortOrder inSortOrder)
        {
            return GetSortingFoldersByFolderName(new DirectoryInfo(inFolderPath), inFolderMask, inSortOrder);
        }

        public static DirectoryInfo[] GetSortingFoldersByFolderName(DirectoryInfo inDirectoryInfo, string inFolderMask, SortOrder inSortOrder)
        {
            if (!inDirectoryInfo.Exists)
            {
                return new DirectoryInfo[0];
            }

            List<DirectoryInfo> wList = new List<DirectoryInfo>(inDirectoryInfo.GetDirectories(inFolderMask));

            if (inSortOrder == SortOrder.AscendingOrder) { wList.Sort(FolderNameCompareAscending); }
            else { wList.Sort(FolderNameCompareDescending); }

            return wList.ToArray();
        }

        public static int FolderNameCompareAscending(DirectoryInfo inX, DirectoryInfo inY)
        {
            return string.Compare(inX.Name, inY.Name, true);
        }

        public static int FolderNameCompareDescending(DirectoryInfo inX, DirectoryInfo inY)
        {
            return string.Compare(inY.Name, inX.Name, true);
        }

        /// <summary>
        /// Progress callback for CopyFile. It receives the reader position after the block just
        /// read and the source length. Returning false stops the copy: CopyFile returns false and
        /// the partial destination is deleted.
        /// </summary>
        public delegate bool FileContinueCheck(long CurrentSize, long MaximumSize);

        public static bool CopyFile(string inFromPath, string inToPath, int inCopyBlockKbytes, FileContinueCheck inContinueCheck, bool inOverWrite)
        {
            return doCopyFile(inFromPath, inToPath, inCopyBlockKbytes, inContinueCheck, null, inOverWrite);
        }

        /// <summary>
        /// Same as FileContinueCheck, with the length of the block just read passed as a third
        /// argument.
        /// </summary>
        public delegate bool FileContinueCheck2(long CurrentSize, long MaximumSize, int CopySize);

        public static bool CopyFile(string inFromPath, string inToPath, int inCopyBlockKbytes, FileContinueCheck2 inContinueCheck2, bool inOverWrite)
        {
            return doCopyFile(inFromPath, inToPath, inCopyBlockKbytes, null, inContinueCheck2, inOverWrite);
        }

        /// <summary>
        /// Worker behind CopyFile and MoveFile. A missing source throws UserException. An existing
        /// destination is deleted first when inOverWrite is set; otherwise UserException is thrown.
        /// Both files are opened with FileShare.None and copied in blocks of inCopyBlockKbytes ×
        /// 1024 bytes; the default overloads pass 5, which gives 5,120-byte blocks.
        /// </summary>
        private static bool doCopyFile(string inFromPath, string inToPath, int inCopyBlockKbytes, FileContinueCheck inContinueCheck, FileContinueCheck2 inContinueCheck2, bool inOverWrite)
        {
            if (!(new FileInfo(inFromPath)).Exists)
            {
                throw new UserException("File Not Found(FromPath) : " + inFromPath);
            }

            FileInfo wToFileInfo = new FileInfo(inToPath);

            if (wToFileInfo.Exists)
            {
                if (inOverWrite)
                {
                    wToFileInfo.Delete();
                }
                else
                {
                    throw new UserException("File Found(ToPath) : " + inToPath);
                }
            }

            // wErrorFlag becomes false only after both files close without a cancel. An early
            // return from a callback leaves the flag set, so the finally block deletes the
            // destination on a cancel as well as on any exception.
            bool wErrorFlag = true;
            try
            {
                int wCopyBlockSize = inCopyBlockKbytes * 1024;

                using (BinaryReader wReader = new BinaryReader(inFromPath, FileShare.None))
                {
                    using (BinaryWriter wWriter = new BinaryWriter(inToPath, FileShare.None, FileMode.Create))
                    {
                        long wFindLength = wReader.FileLength;
                        // Each pass reads one block, asks whichever callback was given whether to
                        // continue, and only then writes the block. A cancel therefore leaves the
                        // block just read unwritten.
                        while (wReader.Read(wCopyBlockSize))
                        {
                            if (inContinueCheck != null)
                            {
                                if (!inContinueCheck(wReader.Position, wFindLength)) { return false; }
                            }

                            if (inContinueCheck2 != null)
                            {
                                if (!inContinueCheck2(wReader.Position, wFindLength, wReader.Binary.Length)) { return false; }
                            }

                            wWriter.Write(wReader.Binary);
                        }
                    }
                }

                wErrorFlag = false;
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged; it still passes through the finally block,
                // which removes the partial file.
                throw;
            }
            finally
            {
                if (wErrorFlag)
                {
                    doFileDelete(inToPath);
                }
            }

            return true;
        }

        /// <summary>
        /// Deletes the file if it is there; a missing file is not an error.
        /// </summary>
        private static void doFileDelete(string inFilePath)
        {
            FileInfo wTargetFileInfo = new FileInfo(inFilePath);
            if (wTargetFileInfo.Exists)
            {
                wTargetFileInfo.Delete();
            }
        }

        public static bool CopyFile(string inFromPath, string inToPath)
        {
            const int c_DefaultCopyBlock = 5;
            return doCopyFile(inFromPath, inToPath, c_DefaultCopyBlock, null, null, false);
        }

        public static bool CopyFile(string inFromPath, string inToPath, bool InOverWrite)
        {
            const int c_DefaultCopyBlock = 5;
            return doCopyFile(inFromPath, inToPath, c_DefaultCopyBlock, null, null, InOverWrite);
        }

        public static bool CopyFile(string inFromPath, string inToPath, int inCopyBlockKbytes, bool InOverWrite)
        {
            return doCopyFile(inFromPath, inToPath, inCopyBlockKbytes, null, null, InOverWrite);
        }

        /// <summary>
        /// Copies the file, then deletes the source, so every byte is copied even on the same
        /// drive. A cancel from the callback returns false, keeps the source and leaves no
        /// destination. If the source cannot be deleted, the new copy is deleted and the original
        /// exception is rethrown.
        /// </summary>
        public static bool MoveFile(string inFromPath, string inToPath, int inBlockSizeKbytes, FileContinueCheck inContinueCheck, bool inOverWrite)
        {
            bool wResult = CopyFile(inFromPath, inToPath, inBlockSizeKbytes, inContinueCheck, inOverWrite);
            if (wResult)
            {
                try
                {
                    doFileDelete(inFromPath);
                }
                catch
                {
                    doFileDelete(inToPath);
                    throw;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses 5 KB blocks, no progress callback and no overwrite.
        /// </summary>
        public static bool MoveFile(string inFromPath, string inToPath)
        {
            return MoveFile(inFromPath, inToPath, 5, null, false);
        }

        public static bool MoveFile(string inFromPath, string inToPath, bool inOverWrite)
        {
            return MoveFile(inFromPath, inToPath, 5, null, inOverWrite);
        }

        /// <summary>
        /// Moves with FileInfo.MoveTo, without copying blocks. A missing source, or an existing
        /// destination when inOverWrite is false, throws UserException. With inOverWrite set, the
        /// destination is deleted before the move.
        /// </summary>
        public static void MoveFile_SameDrive_ErrorException(string inFromPath, string inToPath, bool inOverWrite)
        {
            FileInfo wTargetFileInfo = new FileInfo(inFromPath);
            if (!wTargetFileInfo.Exists)
            {
                throw new UserException("File Not Found(FromPath) : " + inFromPath);
            }

            FileInfo wCreateFileInfo = new FileInfo(inToPath);
            if (wCreateFileInfo.Exists)
            {
                if (inOverWrite)
                {
                    wCreateFileInfo.Delete();
                }
                else
                {
                    throw new UserException("File Found(ToPath) : " + inToPath);
                }
            }

            wTargetFileInfo.MoveTo(inToPath);
        }

        public static void MoveFile_SameDrive_ErrorException(string inFromPath, string inToPath)
        {
            MoveFile_SameDrive_ErrorException(inFromPath, inToPath, false);
        }

        /// <summary>
        /// Returns false instead of throwing for a missing source, for an existing destination when
        /// inOverWrite is false, and for any IOException, which includes FileNotFoundException.
        /// Other exceptions, such as UnauthorizedAccessException, propagate.
        /// </summary>
        public static bool MoveFile_SameDrive(string inFromPath, string inToPath, bool inOverWrite)
        {
            try
            {
                FileInfo wTargetFileInfo = new FileInfo(inFromPath);
                if (!wTargetFileInfo.Exists)
                {
                    return false;
                }

                FileInfo wCreateFileInfo = new FileInfo(inToPath);
                if (wCreateFileInfo.Exists)
                {
                    if (inOverWrite)
                    {
                        wCreateFileInfo.Delete();
                    }
                    else
                    {
                        return false;
                    }
                }

                wTargetFileInfo.MoveTo(inToPath);
            }
            catch (IOException)
            {
                return false;
            }
            catch
            {
                throw;
            }

            return true;
        }

        public static bool MoveFile_SameDrive(string inFromPath, string inToPath)
        {
            return MoveFile_SameDrive(inFromPath, inToPath, false);
        }

        /// <summary>
        /// When the destination is missing, the source is simply moved with MoveTo. When it exists,
        /// the source bytes are appended to its end and the source is then deleted. Both files are
        /// opened with FileShare.Read during the append, and the source is deleted only after both
        /// using blocks have closed. A missing source throws UserException.
        /// </summary>
        public static void MoveFile_SameDrive_Exists2Append_ErrorException(string inFromPath, string inToPath)
        {
            FileInfo wTargetFileInfo = new FileInfo(inFromPath);
            if (!wTargetFileInfo.Exists)
            {
                throw new UserException("File Not Found(FromPath) : " + inFromPath);
            }

            FileInfo wCreateFileInfo = new FileInfo(inToPath);
            if (wCreateFileInfo.Exists)
            {
                using (BinaryReader wReader = new BinaryReader(inFromPath, FileShare.Read))
                {
                    using (BinaryWriter wWriter = new BinaryWriter(inToPath, FileShare.Read, FileMode.Append))
                    {
                        // Blocks of 256 × 1024 = 262,144 bytes.
                        int wCopySize = 256 * 1024;

                        while (wReader.Read(wCopySize))
                        {
                            wWriter.Write(wReader.Binary);
                        }
                    }
                }

                wTargetFileInfo.Delete();
            }
            else
            {
                wTargetFileInfo.MoveTo(inToPath);
            }
        }

        /// <summary>
        /// Moves a folder tree. An existing destination is deleted first, then the source is copied
        /// and deleted, even on the same root. With no destination and root names that match
        /// ignoring case, such as "C:\" and "c:\", DirectoryInfo.MoveTo does it in one step;
        /// otherwise the tree is copied and the source deleted. Every path that does not throw
        /// returns true.
        /// </summary>
        public static bool MoveFolder(DirectoryInfo inFromFolderInfo, DirectoryInfo inToFolderInfo)
        {
            // Refresh drops cached state, so Exists reflects the disk at the time of the call.
            inToFolderInfo.Refresh();
            if (inToFolderInfo.Exists)
            {
                DeleteFolder(inToFolderInfo);
            }
            else if (string.Compare(inFromFolderInfo.Root.Name, inToFolderInfo.Root.Name, true) == 0)
            {
                inFromFolderInfo.MoveTo(inToFolderInfo.FullName);
                return true;
            }

            doCopyFolder(inFromFolderInfo, inToFolderInfo);
            DeleteFolder(inFromFolderInfo);
            return true;
        }

        /// <summary>
        /// Recursive copy. Creates the destination folder, where DirectoryInfo.Create does nothing
        /// if it already exists. Then copies the direct files in name order and recurses into each
        /// subfolder under the same name. FileInfo.CopyTo without overwrite throws IOException when
        /// a file of that name already exists in the destination.
        /// </summary>
        private static void doCopyFolder(DirectoryInfo inFromFolderInfo, DirectoryInfo inToFolderInfo)
        {
            inToFolderInfo.Create();

            FileInfo[] wFileInfos = GetSortingFilesByFileName(inFromFolderInfo);
            foreach (FileInfo wFileInfo in wFileInfos)
            {
                string wSToPath = System.IO.Path.Combine(inToFolderInfo.FullName, wFileInfo.Name);
                wFileInfo.CopyTo(wSToPath);
            }

            DirectoryInfo[] wSFolderInfos = GetSortingFoldersByFolderName(inFromFolderInfo);
            foreach (DirectoryInfo wSFolderInfo in wSFolderInfos)
            {
                DirectoryInfo wSDestFolderInfo = new DirectoryInfo(Path.Combine(inToFolderInfo.FullName, wSFolderInfo.Name));
                doCopyFolder(wSFolderInfo, wSDestFolderInfo);
            }
        }

        public static void DeleteFolder(string inFolderPath)
        {
            DeleteFolder(new DirectoryInfo(inFolderPath));
        }

        /// <summary>
        /// Exists here is the cached value of the object passed in; MoveFolder refreshes its target
        /// before calling.
        /// </summary>
        public static void DeleteFolder(DirectoryInfo inDirectoryInfo)
        {
            if (!inDirectoryInfo.Exists) { return; }

            try
            {
                doDeleteFolder(inDirectoryInfo);
            }
            catch (IOException)
            {
                // One retry after an IOException: wait 500 ms, check the path again and delete
                // through a fresh DirectoryInfo. An IOException from the retry propagates to the
                // caller.
                System.Threading.Thread.Sleep(500);

                if (Directory.Exists(inDirectoryInfo.FullName))
                {
                    doDeleteFolder(new DirectoryInfo(inDirectoryInfo.FullName));
                }
            }
        }

        /// <summary>
        /// Depth-first delete: subfolders first, then files, then the now empty folder itself. The
        /// read-only flag is cleared on each file first, because FileInfo.Delete refuses read-only
        /// files on Windows.
        /// </summary>
        private static void doDeleteFolder(DirectoryInfo inDirectoryInfo)
        {
            foreach (DirectoryInfo wFolderInfo in inDirectoryInfo.GetDirectories())
            {
                doDeleteFolder(wFolderInfo);
            }

            foreach (FileInfo wFileInfo in inDirectoryInfo.GetFiles())
            {
                ClearReadOnlyAttribute(wFileInfo);
                wFileInfo.Delete();
            }

            inDirectoryInfo.Delete();

            // Polls every 10 ms until a refreshed Exists reports the folder gone. The wait has no
            // limit, so the call returns only once the removal is visible.
            while (true)
            {
                inDirectoryInfo.Refresh();
                if (!inDirectoryInfo.Exists) { break; }

                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Makes sure the folder exists and grants Everyone full control, inherited by subfolders
        /// and files. Returns true only when the rule is added. Returns false when ACLs are not
        /// available or a matching allow rule, explicit or inherited, is already present. A missing
        /// folder is created even when the method then returns false.
        /// </summary>
        public static bool SetEveryoneFullControl2Folder(string inFolderPath)
        {
            DirectoryInfo wDirectoryInfo = new DirectoryInfo(ConvertMethod.UTF8_Yen2Backslash(inFolderPath));

            if (!wDirectoryInfo.Exists)
            {
                wDirectoryInfo.Create();
                wDirectoryInfo.Refresh();
            }

            // Where the platform has no ACLs (Mono), the folder just created stays as it is.
            System.Security.AccessControl.DirectorySecurity wDirectorySecurity;
            try { wDirectorySecurity = wDirectoryInfo.GetAccessControl(); }
            catch (PlatformNotSupportedException) { return false; }

            // Rules are read with NTAccount names and include inherited ones; the name test below
            // compares the account text in lower case.
            System.Security.AccessControl.AuthorizationRuleCollection wAuthorizationRuleCollection = wDirectorySecurity.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));
            foreach (System.Security.AccessControl.FileSystemAccessRule wFileSystemAccessRule in wAuthorizationRuleCollection)
            {
                if (wFileSystemAccessRule.IdentityReference.Value.ToLower() == "everyone" &&
                    wFileSystemAccessRule.AccessControlType == System.Security.AccessControl.AccessControlType.Allow &&
                    wFileSystemAccessRule.FileSystemRights == System.Security.AccessControl.FileSystemRights.FullControl &&
                    wFileSystemAccessRule.PropagationFlags == System.Security.AccessControl.PropagationFlags.None &&
                    wFileSystemAccessRule.InheritanceFlags == (System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit))
                {
                    return false;
                }
            }

            // An allow rule for FullControl with ContainerInherit and ObjectInherit and no
            // propagation flags covers the folder, its subfolders and its files.
            System.Security.AccessControl.FileSystemAccessRule wAddFileSystemAccessRule = new System.Security.AccessControl.FileSystemAccessRule(
                new System.Security.Principal.NTAccount("Everyone"),
                System.Security.AccessControl.FileSystemRights.FullControl,
                System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                System.Security.AccessControl.PropagationFlags.None,
                System.Security.AccessControl.AccessControlType.Allow);

            // AddAccessRule changes only the in-memory security descriptor; SetAccessControl
            // writes it to the folder.
            wDirectorySecurity.AddAccessRule(wAddFileSystemAccessRule);
            wDirectoryInfo.SetAccessControl(wDirectorySecurity);
            return true;
        }

        public static bool CompareFile(string inFilePath1, string inFilePath2)
        {
            return CompareFile(new FileInfo(inFilePath1), new FileInfo(inFilePath2));
        }

        /// <summary>
        /// Compares file contents. Returns false if either file is missing or the lengths differ,
        /// so two missing files never compare equal. With equal lengths both readers advance side
        /// by side in 4096-byte steps, and each pair of blocks goes to CheckMethod.CompareBytes.
        /// FileShare.ReadWrite lets the files stay open elsewhere during the comparison.
        /// </summary>
        public static bool CompareFile(FileInfo inFileInfo1, FileInfo inFileInfo2)
        {
            if (!inFileInfo1.Exists) { return false; }
            if (!inFileInfo2.Exists) { return false; }
            if (inFileInfo1.Length != inFileInfo2.Length) { return false; }

            using (BinaryReader wReader1 = new BinaryReader(inFileInfo1.FullName, FileShare.ReadWrite))
            {
                using (BinaryReader wReader2 = new BinaryReader(inFileInfo2.FullName, FileShare.ReadWrite))
                {
                    while (wReader1.Read(4096))
                    {
                        // The first file still yields a block but the second does not, so the
                        // second file's content ended early, for example because it shrank after
                        // the length check.
                        if (!wReader2.Read(4096))
                        {
                            return false;
                        }

                        if (!CheckMethod.CompareBytes(wReader1.Binary, wReader2.Binary))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        public static CheckPathResultCode CheckFilePath(string inFilePath, out FileInfo outFileInfo)
        {
            return CheckFilePath(inFilePath, true, out outFileInfo);
        }

        /// <summary>
        /// Classifies a file path. A path the FileInfo constructor rejects gives InvalidPathChar,
        /// an existing file gives OK, and an existing folder at that path gives InvalidObject. Any
        /// other path names a file that does not exist yet, and it gets OK unless its location is
        /// missing. Example: "Z:\a\b.txt" with no Z: drive gives ParentNotFound when
        /// inCheckParentExists is set, and OK when it is not.
        /// </summary>
        public static CheckPathResultCode CheckFilePath(string inFilePath, bool inCheckParentExists, out FileInfo outFileInfo)
        {
            string wPath = ConvertMethod.UTF8_Yen2Backslash(inFilePath);

            try
            {
                outFileInfo = new FileInfo(wPath);
            }
            catch (Exception)
            {
                outFileInfo = null;
                return CheckPathResultCode.InvalidPathChar;
            }

            if (outFileInfo.Exists)
            {
                return CheckPathResultCode.OK;
            }

            DirectoryInfo wDirectoryInfo = new DirectoryInfo(wPath);

            if (wDirectoryInfo.Exists)
            {
                return CheckPathResultCode.InvalidObject;
            }

            // Directory is null only for a root path. An existing root was already caught above as
            // InvalidObject, so here a root that does not exist gives RootNotFound.
            if (outFileInfo.Directory == null)
            {
                if (!wDirectoryInfo.Root.Exists)
                {
                    return CheckPathResultCode.RootNotFound;
                }
            }
            else if (inCheckParentExists && !outFileInfo.Directory.Exists)
            {
                return CheckPathResultCode.ParentNotFound;
            }

            return CheckPathResultCode.OK;
        }

        public static CheckPathResultCode CheckFilePath(string inFilePath)
        {
            FileInfo wFileInfo;
            return CheckFilePath(inFilePath, out wFileInfo);
        }

        /// <summary>
        /// First checks the folder with CheckFolderPath, which accepts a missing folder whose
        /// parent exists. It then combines the names and checks the file with the parent test on.
        /// Example: a missing "C:\new" under an existing "C:\" passes the first step, but the
        /// combined file's parent is "C:\new", so the result is ParentNotFound.
        /// </summary>
        public static CheckPathResultCode CheckFilePath(string inFolderPath, string inFileName, out FileInfo outFileInfo)
        {
            outFileInfo = null;

            CheckPathResultCode wResultCode = CheckFolderPath(inFolderPath);
            if (wResultCode != CheckPathResultCode.OK) { return wResultCode; }

            string wFilePath;
            try
            {
                // Any exception from Path.Combine, such as for a null part, becomes
                // InvalidPathChar.
                wFilePath = System.IO.Path.Combine(inFolderPath, inFileName);
            }
            catch (Exception)
            {
                outFileInfo = null;
                return CheckPathResultCode.InvalidPathChar;
            }

            return CheckFilePath(wFilePath, out outFileInfo);
        }

        public static CheckPathResultCode CheckFilePath(string inFolderPath, string inFileName)
        {
            FileInfo wFileInfo;
            return CheckFilePath(inFolderPath, inFileName, out wFileInfo);
        }

        /// <summary>
        /// Throws InvalidFilePathException, carrying the result code, for anything other than OK.
        /// An OK result may still describe a file that does not exist yet.
        /// </summary>
        public static FileInfo GetFileInfo(string inFilePath)
        {
            FileInfo wFileInfo;
            CheckPathResultCode wResultCode = CheckFilePath(inFilePath, out wFileInfo);
            if (wResultCode != CheckPathResultCode.OK) { throw new InvalidFilePathException(inFilePath, wResultCode); }

            return wFileInfo;
        }

        /// <summary>
        /// Folder counterpart of CheckFilePath: InvalidPathChar when DirectoryInfo rejects the
        /// path, OK when the folder exists, InvalidObject when a file sits at that path,
        /// RootNotFound for a missing root, and ParentNotFound when the parent folder is missing.
        /// The parent test is always made, so OK also covers a folder that one level of creation
        /// would make, such as "C:\Data\New" when "C:\Data" exists.
        /// </summary>
        public static CheckPathResultCode CheckFolderPath(string inFolderPath, out DirectoryInfo outFolderInfo)
        {
            string wPath = ConvertMethod.UTF8_Yen2Backslash(inFolderPath);

            try
            {
                outFolderInfo = new DirectoryInfo(wPath);
            }
            catch (Exception)
            {
                outFolderInfo = null;
                return CheckPathResultCode.InvalidPathChar;
            }

            if (outFolderInfo.Exists)
            {
                return CheckPathResultCode.OK;
            }

            FileInfo wFileInfo = new FileInfo(wPath);

            if (wFileInfo.Exists)
            {
                return CheckPathResultCode.InvalidObject;
            }

            if (outFolderInfo.Parent == null)
            {
                if (!outFolderInfo.Root.Exists)
                {
                    return CheckPathResultCode.RootNotFound;
                }
            }
            else if (!outFolderInfo.Parent.Exists)
            {
                return CheckPathResultCode.ParentNotFound;
            }

            return CheckPathResultCode.OK;
        }

        public static CheckPathResultCode CheckFolderPath(string inFolderPath)
        {
            DirectoryInfo wFolderInfo;
            return CheckFolderPath(inFolderPath, out wFolderInfo);
        }

        /// <summary>
        /// Throws InvalidFolderPathException unless the result is OK; the returned DirectoryInfo
        /// may name a folder not yet created.
        /// </summary>
        public static DirectoryInfo GetFolderInfo(string inFolderPath)
        {
            DirectoryInfo wFolderInfo;
            CheckPathResultCode wResultCode = CheckFolderPath(inFolderPath, out wFolderInfo);
            if (wResultCode != CheckPathResultCode.OK) { throw new InvalidFolderPathException(inFolderPath, wResultCode); }

            return wFolderInfo;
        }

        /// <summary>
        /// A text-only test with no disk access. A colon as the second character marks a drive path
        /// and a leading "\\" marks a UNC path; both count as absolute, even "C:file". Everything
        /// else counts as relative, including "\temp", "/tmp" and any string shorter than two
        /// characters.
        /// </summary>
        public static bool IsRelativePath(string inPath)
        {
            if (inPath.Length < 2) { return true; }
            if (inPath[1] == ':') { return false; }
            if (inPath.StartsWith(@"\\")) { return false; }

            return true;
        }
    }
}
