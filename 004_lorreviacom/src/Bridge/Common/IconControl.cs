/*
 * Fetches the shell icon associated with a file through SHGetFileInfo in shell32. Both public
 * methods pass a size flag to doGetApplicationIcon, which fills a SHFILEINFO struct and wraps its
 * icon handle in a System.Drawing.Icon. Null is returned whenever no icon can be obtained.
 */
using System;
using System.Drawing;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// エクスプローラのアイコンを取得します。
    /// </summary>
    public class IconControl
    {
        /// <summary>
        /// SHGetFileInfoから使用する構造体です。
        /// </summary>
        struct SHFILEINFO
        {
            //  取得したアイコンのWindowsハンドル
            public IntPtr hIcon;
            //  システムイメージ リスト内のアイコンのインデックス
            public IntPtr iIcon;
            //  ファイルの属性
            public UInt32 dwAttributes;
            //  ファイルの表示名
            [System.Runtime.InteropServices.MarshalAs(
              System.Runtime.InteropServices.UnmanagedType.ByValTStr,
              SizeConst = 260)
            ]
            public string szDisplayName;
            //  ファイルの種類
            [System.Runtime.InteropServices.MarshalAs(
              System.Runtime.InteropServices.UnmanagedType.ByValTStr,
              SizeConst = 80)
            ]
            public string szTypeName;
        };

        /// <summary>
        /// The struct is passed by reference for the call to fill in, and cbSizeFileInfo tells the
        /// call how large it is.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        static extern IntPtr SHGetFileInfo(
            string pszPath,
            UInt32 dwFileAttributes,
            ref SHFILEINFO psfi,
            UInt32 cbSizeFileInfo,
            UInt32 uFlags);

        //  uFlagsに指定する値(一部)
        private const UInt32 SHGFI_ICON = 0x100;               //  アイコン ファイルを示します。
        /// <summary>
        /// SHGFI_ICON must be set for hIcon to be filled. It is combined with exactly one size
        /// flag, and LARGEICON is zero, so the large size is what you get when SMALLICON is absent.
        /// </summary>
        private const UInt32 SHGFI_LARGEICON = 0x0;            //  大きいアイコンを表します。
        private const UInt32 SHGFI_SMALLICON = 0x1;            //  小さいアイコンを表します。

        /// <summary>
        /// 指定されたファイルに関連付けられたアイコンを取得して返します。
        /// </summary>
        /// <param name="inFilePath">Iconを取得する対象となるファイルパス</param>
        /// <returns>取得できた Icon(小)</returns>
        public static Icon GetApplicationIcon_Small(string inFilePath)
        {
            return doGetApplicationIcon(inFilePath, SHGFI_SMALLICON);
        }
        /// <summary>
        /// 指定されたファイルに関連付けられたアイコンを取得して返します。
        /// </summary>
        /// <param name="inFilePath">Iconを取得する対象となるファイルパス</param>
        /// <returns>取得できた Icon(大)</returns>
        public static Icon GetApplicationIcon_Large(string inFilePath)
        {
            return doGetApplicationIcon(inFilePath, SHGFI_LARGEICON);
        }

        private static Icon doGetApplicationIcon(string inFilePath, UInt32 inIconSize)
        {
            // File.Exists is false for folders and for paths the process cannot see, so those give
            // null without calling the shell.
            if (!File.Exists(inFilePath))
            {
                return null;
            }
            SHFILEINFO _fileInfo = new SHFILEINFO();
            // Marshal.SizeOf gives the unmanaged size, including the fixed 260 and 80 character
            // buffers declared through MarshalAs.
            IntPtr _retVal = SHGetFileInfo(inFilePath, 0, ref _fileInfo, (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(_fileInfo), SHGFI_ICON | inIconSize);
            // A zero return means the shell call failed, so null is returned instead of an Icon.
            if (_retVal == IntPtr.Zero)
            {
                return null;
            }
            return Icon.FromHandle(_fileInfo.hIcon);
        }
    }
}
