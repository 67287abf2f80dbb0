/*
 * Writes raw byte arrays to one file through a write-only FileStream opened in the constructor;
 * each Write appends at the current stream position. Release, registered through AddRelease,
 * closes the stream.
 */
using System;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>データ単位でバイナリデータを書き込む</summary>
    public class BinaryWriter : DisposeBase
    {
        /// <summary>ファイルパス</summary>
        private string m_FilePath;
        /// <summary>ファイルパス</summary>
        public string FilePath { get { return m_FilePath; } }

        /// <summary>FileStream</summary>
        private FileStream m_FileStream;

        #region Constructor
        /// <summary>コンストラクタ</summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inFileShare">共有権限</param>
        /// <param name="inFileMode">ファイルモード（Create / Append など）</param>
        public BinaryWriter(string inFilePath, FileShare inFileShare, FileMode inFileMode)
        {
            // Registered before the stream is opened; Release checks for a null stream, so it does
            // no harm if the FileStream constructor below throws.
            AddRelease(Release); //リソース開放の登録

            m_FilePath = inFilePath;
            m_FileStream = new FileStream(m_FilePath, inFileMode, FileAccess.Write, inFileShare);
        }
        #endregion

        private void Release()
        {
            if (m_FileStream != null)
            {
                // Nulling the field after closing makes a second Release a no-op.
                m_FileStream.Close();
                m_FileStream.Dispose();
                m_FileStream = null;
            }
        }

        /// <summary>1データ書き込む</summary>
        /// <param name="inBinary">書き込むデータ</param>
        public void Write(byte[] inBinary)
        {
            // Writes the whole array at once; a null array, or a call after Release, throws.
            m_FileStream.Write(inBinary, 0, inBinary.Length);
        }
    }
}
