/*
 * Reads a file as a series of chunks of a caller-chosen size, optionally through gzip
 * decompression. Every constructor funnels into doOpen, which opens the file for reading, seeks to
 * the start offset and, in compressed mode, wraps the file stream in a GZipStream. Read fills a
 * reusable buffer from the outermost stream, copies the bytes into Binary and tracks EOF. Release,
 * registered through the inherited AddRelease, closes the streams.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>データ単位でバイナリデータを読み込む</summary>
    public class BinaryReader : DisposeBase
    {
        /// <summary>ファイルパス</summary>
        private string m_FilePath;
        /// <summary>ファイルパス</summary>
        public string FilePath { get { return m_FilePath; } }

        /// <summary>圧縮モード</summary>
        private bool m_Compress;
        /// <summary>圧縮モード</summary>
        public bool Compress { get { return m_Compress; } }

        /// <summary>FileStreamにアクセス権限を設定する</summary>
        private FileShare m_FileShare;
        /// <summary>FileStreamにアクセス権限を設定する</summary>
        public FileShare FileShare { get { return m_FileShare; } }


        /// <summary>Stream</summary>
        private Stream m_Stream;
        /// <summary>FileStream</summary>
        private FileStream m_FileStream;
        /// <summary>GZipStream</summary>
        private GZipStream m_GZipStream;


        /// <summary>物理ファイルが終了に達した場合はtrueを返す。  </summary>
        public bool EOF { get { return m_EOF; } }
        /// <summary>物理ファイルが終了に達した場合はtrueを返す。  </summary>
        private bool m_EOF;

        /// <summary>物理ファイルの長さ </summary>
        public long FileLength { get { return m_FileLength; } }
        /// <summary>物理ファイルの長さ </summary>
        private long m_FileLength;

        /// <summary>ファイル内の位置 </summary>
        /// <value>ファイル内の位置を更新する場合に使用する。</value>
        public long Position { get { return m_FileStream.Position; } set { m_FileStream.Position = value; } }

        /// <summary>Readメソッドが呼ばれた回数の計数</summary>
        public int Count { get { return m_Count; } }
        /// <summary>
        /// Scratch buffer reused across Read calls and reallocated only when a larger read size is
        /// requested, so it can be longer than the last chunk.
        /// </summary>
        private byte[] m_Buffer;
        private int m_Count;

        /// <summary>読み込んだデータ</summary>
        public byte[] Binary
        {
            get
            {
                // Once the end of the stream is reached this returns null, even though Read leaves
                // an empty array in m_Binary.
                if (m_EOF)
                {
                    return null;
                }
                return m_Binary;
            }
        }
        private byte[] m_Binary;


        #region Constructor

        /// <summary>コンストラクタ</summary>
        /// <param name="inFilePath">ファイルパス</param>
        public BinaryReader(string inFilePath)
        {
            doOpen(inFilePath, 0, FileShare.Read, false);
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inPosision">読み込み開始位置</param>        
        public BinaryReader(string inFilePath, long inPosision)
        {
            doOpen(inFilePath, inPosision, FileShare.Read, false);
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inFileShare">共有権限</param>        
        public BinaryReader(string inFilePath, FileShare inFileShare)
        {
            doOpen(inFilePath, 0, inFileShare, false);
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inPosision">読み込み開始位置</param>
        /// <param name="inFileShare">共有権限</param>        
        public BinaryReader(string inFilePath, long inPosision, FileShare inFileShare)
        {
            doOpen(inFilePath, inPosision, inFileShare, false);
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inFileShare">共有権限</param>
        /// <param name="inCompress">圧縮モード</param>
        public BinaryReader(string inFilePath, FileShare inFileShare, bool inCompress)
        {
            doOpen(inFilePath, 0, inFileShare, inCompress);
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inPosision">読み込み開始位置</param>
        /// <param name="inFileShare">共有権限</param>
        /// <param name="inCompress">圧縮モード</param>
        public BinaryReader(string inFilePath, long inPosision, FileShare inFileShare, bool inCompress)
        {
            doOpen(inFilePath, inPosision, inFileShare, inCompress);
        }

        private void doOpen(string inFilePath, long inPosision, FileShare inFileShare, bool inCompress)
        {
            AddRelease(Release); //リソース開放の登録

            m_Compress = inCompress;
            m_FilePath = inFilePath;
            m_FileShare = inFileShare;

            m_FileStream = new FileStream(m_FilePath, FileMode.Open, FileAccess.Read, m_FileShare);
            // FileLength and Position refer to the raw file stream. In compressed mode that is the
            // compressed size and offset, not a position in the decompressed data.
            m_FileLength = m_FileStream.Length;
            // The start offset is applied before the GZipStream wraps the file, so in compressed
            // mode decompression begins at that raw byte offset.
            m_FileStream.Position = inPosision;
            m_Stream = m_FileStream;
            if (m_Compress)
            {
                m_GZipStream = new GZipStream(m_Stream, CompressionMode.Decompress);
                m_Stream = m_GZipStream;
            }

            m_Count = 0;
            m_EOF = false;
            m_Binary = null;
        }
        #endregion

        private void Release()
        {            
            m_Stream.Close();
            // The null check covers uncompressed mode, where no GZipStream was created.
            if (m_GZipStream != null)
            {
                m_GZipStream.Close();
                m_GZipStream.Dispose();
                m_GZipStream = null;
            }
            if (m_FileStream != null)
            {
                m_FileStream.Close();
                m_FileStream.Dispose();
                m_FileStream = null;
            }
        }

        /// <summary>1データ読み込む</summary>
        /// <param name="inReadSize">読み込みバイト数</param>
        public bool Read(int inReadSize)
        {
            if (inReadSize < 1)
            {
                throw new UserException("bunaryreader read method interface error -- readsize invalid");
            }

            if (m_EOF)
            {
                return false;
            }

            //読み取り領域確保
            if (m_Buffer == null)
            {
                // Allocated on first use; after that the buffer grows only when inReadSize exceeds
                // its length.
                m_Buffer = new byte[inReadSize];
            }
            else if (m_Buffer.Length < inReadSize)
            {
                m_Buffer = new byte[inReadSize];
            }

            //ファイル読み込み
            long readsize = 0;
            int n;
            // Stream.Read may return fewer bytes than requested, which is common for GZipStream.
            // The loop therefore keeps reading until the chunk is full or a read returns 0 at the
            // end of the stream.
            while (readsize < inReadSize && (n = m_Stream.Read(m_Buffer, (int)readsize, inReadSize - (int)readsize)) > 0)
            {
                readsize += n;
            }
            // Only a read that yields no bytes at all sets EOF; a short final chunk still returns
            // true. Example: a 10-byte file read with size 4 gives chunks of 4, 4 and 2 bytes, and
            // the fourth call returns false.
            if (readsize == 0)
            {
                //読み込めない
                m_Binary = new byte[0];
                m_EOF = true;
                return false;
            }
            //戻り値
            m_Binary = new byte[readsize];
            // Binary gets a fresh array of exactly the bytes read, so it stays valid after the
            // next Read reuses the buffer.
            Array.Copy(m_Buffer, m_Binary, readsize);

            m_EOF = false;
            // Counts only reads that returned data; calls that hit the end of the stream are not
            // counted.
            m_Count++;
            return true;
        }
    }
}
