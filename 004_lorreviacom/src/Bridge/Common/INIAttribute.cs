/*
 * Takes a one-time snapshot of a file's full path, existence, size and UTC last write time when
 * the object is constructed. Both constructors feed Load, and nothing refreshes the values later,
 * so a new instance is needed to see changes. The file itself is never opened or read.
 */
using System;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    public class INIAttribute
    {
        /// <summary>
        /// The name as the caller passed it, not taken from the resolved path.
        /// </summary>
        private string m_FileName = null;
        private string m_FilePath = null;
        private bool m_Exists = false;
        /// <summary>
        /// -1 and DateTime.MinValue mark a file that did not exist when Load ran.
        /// </summary>
        private long m_FileSize = -1L;
        private DateTime m_FileLastUpdateTimeUTC = DateTime.MinValue;

        /// <summary>
        /// INI ファイル名
        /// </summary>
        public string FileName
        {
            get { return this.m_FileName; }
        }
        /// <summary>
        /// INI ファイルパス
        /// </summary>
        public string FilePath
        {
            get { return this.m_FilePath; }
        }
        /// <summary>
        /// INI ファイルが実際に存在するかどうか
        /// </summary>
        public bool Exists
        {
            get { return this.m_Exists; }
        }
        /// <summary>
        /// INI ファイルのサイズ
        /// </summary>
        public long FileSize
        {
            get { return this.m_FileSize; }
        }
        /// <summary>
        /// INI ファイルの更新日時
        /// </summary>
        public DateTime FileLastUpdateTimeUTC
        {
            get { return this.m_FileLastUpdateTimeUTC; }
        }

        /// <summary>
        /// INI ファイルのパスを受け取り、ファイルの情報を取得します。
        /// </summary>
        /// <param name="inFolderPath">開く INI ファイルが存在するフォルダのパス</param>
        /// <param name="inFileName">開く INI ファイルのファイル名</param>
        public INIAttribute(string inFolderPath, string inFileName)
        {
            this.m_FileName = inFileName;
            // Path.Combine returns inFileName unchanged when it is rooted; FileName then holds
            // that whole path as passed.
            Load(System.IO.Path.Combine(inFolderPath, inFileName));
        }
        /// <summary>
        /// INI ファイルのパスを受け取り、ファイルの情報を取得します。
        /// </summary>
        /// <param name="inFilePath">開く INI ファイルのパス</param>
        public INIAttribute(string inFilePath)
        {
            this.m_FileName = Path.GetFileName(inFilePath);
            Load(inFilePath);
        }
        private void Load(string inFilePath)
        {
            FileInfo _fileInfo = new FileInfo(inFilePath);
            // FullName resolves a relative path against the current directory at the moment of
            // construction.
            this.m_FilePath = _fileInfo.FullName;
            this.m_Exists = _fileInfo.Exists;
            if (_fileInfo.Exists)
            {
                this.m_FileSize = _fileInfo.Length;
                this.m_FileLastUpdateTimeUTC = _fileInfo.LastWriteTimeUtc;
            }
            else
            {
                this.m_FileSize = -1L;
                this.m_FileLastUpdateTimeUTC = DateTime.MinValue;
            }
        }
    }
}
