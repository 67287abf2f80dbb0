/*
 * Opens a ZIP archive for reading when constructed and releases it on dispose.
 * GetExtractedFileSize adds up the uncompressed sizes of all entries. UnZIP writes each entry
 * under an output folder, calling the optional callbacks after each file written or folder
 * created. Both loops check the cancel controller before every entry and simply return when a
 * cancel is requested, leaving a partial total or partial output.
 */
using System;
using System.IO;
using System.IO.Compression;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// ZIPの展開制御を行います。
    /// </summary>
    public class ZIPDecodeControl : DisposeBase
    {
        public CancelControllerSimple CancelController { get; private set; }
        public ZipArchive ZipArchive { get; private set; }
        public delegate void Func_WriteFile(string inWriteFilePath);
        public delegate void Func_CreateFolder(string inCreateFolderPath);
        private Func_WriteFile m_Func_WriteFile;
        private Func_CreateFolder m_Func_CreateFolder;

        public ZIPDecodeControl(CancelControllerSimple inCancelController, string inZIPFilePath)
            : this(inCancelController, inZIPFilePath, null, null)
        {
            // 処理なし
        }

        public ZIPDecodeControl(CancelControllerSimple inCancelController, string inZIPFilePath, Func_WriteFile inFunc_WriteFile, Func_CreateFolder inFunc_CreateFolder)
            : base()
        {
            AddRelease(new ReleaseMethod(doRelease));

            CancelController = inCancelController;
            ZipArchive = ZipFile.OpenRead(inZIPFilePath);
            m_Func_WriteFile = inFunc_WriteFile;
            m_Func_CreateFolder = inFunc_CreateFolder;
        }

        private void doRelease()
        {
            if (ZipArchive != null)
            {
                ZipArchive.Dispose();
                ZipArchive = null;
            }
        }

        /// <summary>
        /// The sum is of uncompressed entry lengths, so it measures what extraction will write
        /// rather than the archive's own size.
        /// </summary>
        public long GetExtractedFileSize()
        {
            long size = 0;

            foreach (ZipArchiveEntry entry in ZipArchive.Entries)
            {
                if (CancelController.CancelRequest)
                {
                    return size;
                }
                size += entry.Length;
            }

            return size;
        }

        /// <summary>
        /// Entriesをフォルダに UnZIP 
        /// </summary>
        /// <param name="inOutputFolderPath"></param>
        public void UnZIP(string inOutputFolderPath)
        {
            if (!Directory.Exists(inOutputFolderPath))
            {
                Directory.CreateDirectory(inOutputFolderPath);
            }

            // The root gets a trailing separator so that the prefix test below does not accept a
            // sibling folder; for example, an output of C:\out would otherwise match
            // C:\outside\a.txt.
            string rootPath = Path.GetFullPath(inOutputFolderPath);
            if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                rootPath += Path.DirectorySeparatorChar;
            }

            foreach (ZipArchiveEntry entry in ZipArchive.Entries)
            {
                if (CancelController.CancelRequest)
                {
                    return;
                }
                string filepath = Path.Combine(inOutputFolderPath, entry.FullName);
                string fullPath = Path.GetFullPath(filepath);
                // An entry whose resolved path lies outside the output folder, such as ../a.txt,
                // throws an IOException before anything is written for it; the comparison ignores
                // case.
                if (!fullPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException("Invalid entry path : " + entry.FullName);
                }
                // Entry names ending in '/' are treated as folders, and everything else is
                // extracted as a file.
                if (filepath[filepath.Length - 1] == '/')
                {
                    doCreateFolder(filepath);
                }
                else
                {
                    doWriteFile(entry, filepath);
                }
            }
        }

        private void doWriteFile(ZipArchiveEntry inZipArchiveEntry, string inExtractPath)
        {
            FileInfo fileInfo = new FileInfo(inExtractPath);
            if (!fileInfo.Directory.Exists)
            {
                fileInfo.Directory.Create();
            }

            // Existing files are overwritten. The parent folder is created first because an
            // archive need not contain separate folder entries.
            inZipArchiveEntry.ExtractToFile(inExtractPath, true);

            if (m_Func_WriteFile == null)
            {
                // 処理なし
            }
            else
            {
                m_Func_WriteFile.Invoke(inExtractPath);
            }
        }

        private void doCreateFolder(string inExtractPath)
        {
            // Drops the trailing '/' before creating the folder, and the callback receives the
            // path without it.
            string path = inExtractPath.Substring(0, inExtractPath.Length - 1);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            if (m_Func_CreateFolder == null)
            {
                // 処理なし
            }
            else
            {
                m_Func_CreateFolder.Invoke(path);
            }
        }
    }
}
