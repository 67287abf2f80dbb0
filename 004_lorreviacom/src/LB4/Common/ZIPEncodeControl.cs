/*
 * Builds a new ZIP archive from single files or whole folder trees, deleting any existing file at
 * the target path first and writing entry names in UTF-8. Every entry path is recorded in lower
 * case, so two entries that differ only in case are rejected, except repeated folders, which are
 * ignored. Folder walks recurse into subfolders before adding the folder's own files and stop on a
 * cancel request, leaving the archive with whatever was added so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    public class ZIPEncodeControl : DisposeBase
    {
        private enum ObjectTypeCode
        {
            Folder,
            File,
        }

        private Dictionary<string, ObjectTypeCode> m_RelativePathDictionary;

        public CancelControllerSimple CancelController { get; private set; }
        public ZipArchive ZipArchive { get; private set; }
        public CompressionLevel CompressionLevel { get; private set; }

        public ZIPEncodeControl(CancelControllerSimple inCancelController, string inZIPFilePath)
            : this(inCancelController, inZIPFilePath, false)
        {
            // 処理なし
        }

        public ZIPEncodeControl(CancelControllerSimple inCancelController, string inZIPFilePath, bool inNoCompression)
        {
            AddRelease(new ReleaseMethod(doRelease));

            CancelController = inCancelController;
            CompressionLevel = inNoCompression ? CompressionLevel.NoCompression : CompressionLevel.Fastest;

            if (File.Exists(inZIPFilePath))
            {
                File.Delete(inZIPFilePath);
            }

            ZipArchive = ZipFile.Open(inZIPFilePath, ZipArchiveMode.Create, Encoding.UTF8);
            m_RelativePathDictionary = new Dictionary<string, ObjectTypeCode>();
        }

        /// <summary>
        /// Disposing the ZipArchive is what writes the finished archive out, so the ZIP file is
        /// complete only after this release.
        /// </summary>
        private void doRelease()
        {
            if (ZipArchive != null)
            {
                ZipArchive.Dispose();
                ZipArchive = null;
            }
        }

        /// <summary>
        /// 単品のファイルをZIPに追加する
        /// </summary>
        /// <param name="inFileInfo"></param>
        public void ZIP(FileInfo inFileInfo)
        {
            // A single file is added at the archive root under its own name.
            doEntryFile(inFileInfo, inFileInfo.Name);
        }

        private void doEntryFile(FileInfo inFileInfo, string inRelativePath)
        {
            doCheckRelativePath(inRelativePath, ObjectTypeCode.File);
            ZipFileExtensions.CreateEntryFromFile(ZipArchive, inFileInfo.FullName, inRelativePath, CompressionLevel);
        }

        /// <summary>
        /// フォルダ(配下全部)をZIPに追加する
        /// </summary>
        /// <param name="inFolderInfo"></param>
        public void ZIP(DirectoryInfo inFolderInfo)
        {
            doEntryFolder(inFolderInfo, string.Empty);
        }

        /// <summary>
        /// フォルダ(配下全部)をZIPに追加する
        /// </summary>
        /// <param name="inFolderInfo"></param>
        /// <param name="inCreateFolder">部分フォルダを作るかどうか(フォルダを作るとき:フォルダとして認識されるが他ソフトで開くと空のフォルダができている)
        /// (フォルダを作らないとき:他ツールで開いたときにはフォルダはない・ないがunzipするとちゃんとフォルダはできる)</param>
        public void ZIP(DirectoryInfo inFolderInfo, bool inCreateFolder)
        {
            // With inCreateFolder, a folder data holding img\a.png and b.txt gives the entries
            // data/, data/img/, data/img/a.png and data/b.txt. Without it, the same tree gives
            // img/, img/a.png and b.txt.
            if (inCreateFolder)
            {
                doEntryFolder(inFolderInfo, inFolderInfo.Name);
            }
            else
            {
                doEntryFolder(inFolderInfo, string.Empty);
            }
        }

        private void doEntryFolder(DirectoryInfo inFolderInfo, string inRelativePath)
        {
            doCheckRelativePath(inRelativePath, ObjectTypeCode.Folder);

            string header;
            // The root of a walk gets no entry and no prefix of its own; every nested folder gets
            // an explicit entry ending in '/'.
            if (string.IsNullOrEmpty(inRelativePath))
            {
                header = string.Empty;
            }
            else
            {
                header = inRelativePath + "/";
                ZipArchive.CreateEntry(header); // . 空フォルダを作ることがある。別ツールで開いた時にはフォルダが存在しない
            }

            foreach (DirectoryInfo directory in inFolderInfo.GetDirectories())
            {
                if (CancelController.CancelRequest)
                {
                    return;
                }
                string path = header + directory.Name;
                doEntryFolder(directory, path);
            }

            foreach (FileInfo file in inFolderInfo.GetFiles())
            {
                if (CancelController.CancelRequest)
                {
                    return;
                }
                string path = header + file.Name;
                doEntryFile(file, path);
            }
        }

        private void doCheckRelativePath(string inRelativePath, ObjectTypeCode inObjectType)
        {
            if (string.IsNullOrEmpty(inRelativePath))
            {
                return;
            }

            // Keys are lower-cased, so Data/A.txt and data/a.txt count as the same path. Folder
            // keys carry no trailing slash, so they share one namespace with file keys.
            string key = inRelativePath.ToLower(); // 大文字小文字区別しない
            // A folder seen again is skipped, and a folder whose path is already a file throws
            // ZipEncodeException. Any other repeat, such as the same file twice, makes
            // Dictionary.Add throw ArgumentException.
            if (m_RelativePathDictionary.ContainsKey(key) && inObjectType == ObjectTypeCode.Folder)
            {
                if (m_RelativePathDictionary[key] == ObjectTypeCode.Folder)
                {
                    return; // フォルダの重複は作られないので無視
                }
                throw new ZipEncodeException("Duplicate Path : " + inRelativePath);
            }
            m_RelativePathDictionary.Add(key, inObjectType);
        }
    }

    public class ZipEncodeException : UserException
    {
        public ZipEncodeException(string inMessage) : base(inMessage)
        {
            // Nothing.
        }
    }
}
