/*
 * Turns a drive-letter path into its UNC form through the Windows WNetGetUniversalName call and
 * returns the input when that cannot be done. GetUniversalFileName and GetUniversalFolderName make
 * the path absolute and catch every exception. GetUniversalName skips anything not shaped like
 * X:\, first asks the API with a struct-sized buffer, and on ERROR_MORE_DATA retries with an
 * unmanaged buffer of the size the API reported. Paths on drives that are not network connections
 * come back unchanged.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace lorrevia.com.Bridge.Common {
    public class UniversalName {

        #region DllImport

        const int NO_ERROR = 0;

        const int ERROR_ACCESS_DENIED = 5;

        const int ERROR_MORE_DATA = 234;

        const int ERROR_NOT_CONNECTED = 2250;

        const int UNIVERSAL_NAME_INFO_LEVEL = 1;

        /// <summary>
        /// Matches the info-level-1 result, whose single field points at the UNC string that the
        /// API places in the same buffer.
        /// </summary>
        [Serializable]
        private struct UNIVERSAL_NAME_INFO {

            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpUniversalName;

        }

        [DllImport("mpr", CharSet = CharSet.Auto)]
        static extern int WNetGetUniversalName(
                           string lpLocalPath,
                           int dwInfoLevel,
                           ref UNIVERSAL_NAME_INFO lpBuffer,
                           ref int lpBufferSize);

        [DllImport("mpr", CharSet = CharSet.Auto)]
        static extern int WNetGetUniversalName(
                           string lpLocalPath,
                           int dwInfoLevel,
                           IntPtr lpBuffer,
                           ref int lpBufferSize);

        #endregion


        /// <summary>
        /// ローカルドライブ指定ファイル名バリデート & convert
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsValidFilePath(string fileName) {

            // Only the form letter, colon, directory separator passes, so UNC and relative paths
            // return false. For example, c:\data passes once c is upper-cased to C.
            if (fileName == null || fileName.Length < 3) {
                return false;
            }

            char drive = char.ToUpper(fileName[0]);

            if ('A' > drive || drive > 'Z') {
                return false;
            }

            if (fileName[1] != Path.VolumeSeparatorChar) {
                return false;
            }

            if (fileName[2] != Path.DirectorySeparatorChar) {
                return false;
            }

            return true;
        }


        /// <summary>
        /// ファイル名称ユニバーサル指定変換
        /// </summary>
        /// <param name="inFileName">元のファイル名称</param>
        /// <returns></returns>
        public static string GetUniversalFileName(string inFileName) {
            try {
                // FileInfo.FullName resolves a relative name against the current directory. Any
                // exception, such as one for invalid characters, returns the input unchanged.
                return GetUniversalName(new System.IO.FileInfo(inFileName).FullName);
            } catch {
                return inFileName;
            }
        }


        /// <summary>
        /// フォルダ名称ユニバーサル指定変換
        /// </summary>
        /// <param name="inFolderName"></param>
        /// <returns></returns>
        public static string GetUniversalFolderName(string inFolderName) {
            try {
                // The converted folder goes through FileControl.FormatFolderPath, and any
                // exception returns the input as given.
                return FileControl.FormatFolderPath(GetUniversalName(new System.IO.DirectoryInfo(inFolderName).FullName));
            } catch {
                return inFolderName;
            }
        }


        private static string GetUniversalName(string inName) {

            // Null or empty input yields an empty string instead of an exception.
            if (inName == null || inName.Length == 0) {
                return "";
            }

            inName = Path.GetFullPath(inName);

            if (!IsValidFilePath(inName)) {
                return inName;
            }

            int err = 0;

            UNIVERSAL_NAME_INFO buffer;
            buffer = new UNIVERSAL_NAME_INFO();
            // The first call offers only the struct's own size. When the string does not fit, the
            // API returns ERROR_MORE_DATA and writes the size it needs into bufferSize.
            int bufferSize = Marshal.SizeOf(buffer);

            err = WNetGetUniversalName(inName, UNIVERSAL_NAME_INFO_LEVEL, ref buffer, ref bufferSize);

            if (err == ERROR_MORE_DATA) {
                IntPtr ptr = Marshal.AllocHGlobal(bufferSize);
                try {
                    err = WNetGetUniversalName(inName, UNIVERSAL_NAME_INFO_LEVEL, ptr, ref bufferSize);
                    if (err == NO_ERROR) {
                        // PtrToStructure copies the string into managed memory, so freeing the
                        // buffer in finally afterward leaves lpUniversalName intact.
                        buffer = (UNIVERSAL_NAME_INFO)Marshal.PtrToStructure(ptr, typeof(UNIVERSAL_NAME_INFO));
                    }
                } finally {
                    Marshal.FreeHGlobal(ptr);
                }
            }

            if (err == NO_ERROR) {
                return buffer.lpUniversalName;
            } else if (err == ERROR_NOT_CONNECTED) {
                return inName;
            } else {
                return inName;
            }
        }
    }
}
