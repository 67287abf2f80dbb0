/*
 * Reads text line by line, or all at once, from a file or from a resource embedded in an assembly,
 * decoding with a caller-chosen Encoding. Each constructor opens a stream, wraps it in a
 * StreamReader, records the byte length and registers doRelease through AddRelease. doRelease
 * closes the reader and whichever stream was opened. Callers loop on Read, which loads the next
 * line, updates EOF and counts lines, and take each line from Line. The static ReadToEnd helpers
 * open a reader, return its whole remaining text and dispose it in one call.
 */
using System.Text;
using System.IO;
using System.Reflection;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// テキストリーダ
    /// </summary>
    public class TextReader : DisposeBase {

        #region クイック操作メソッド

        /// <summary>
        /// リソースからすべての文字列を取得
        /// </summary>
        /// <param name="inAssembly">実行アセンブリ</param>
        /// <param name="inResourceName">リソース名</param>
        /// <param name="inEncoding">エンコーディングタイプ</param>
        /// <returns>リソース文字列</returns>
        public static string ReadToEnd(Assembly inAssembly, string inResourceName, Encoding inEncoding) {

            // The result is computed before the using block disposes the reader, and disposal
            // still happens if ReadToEnd throws.
            using (TextReader Reader = new TextReader(inAssembly, inResourceName, inEncoding)) {

                return Reader.ReadToEnd();
            }
        }


        /// <summary>
        /// ファイルからすべての文字列を取得
        /// </summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inEncoding">エンコーディングタイプ</param>
        /// <returns>ファイル文字列</returns>
        public static string ReadToEnd(string inFilePath, FileShare inFileShare, Encoding inEncoding) {

            using (TextReader Reader = new TextReader(inFilePath, inFileShare, inEncoding)) {

                return Reader.ReadToEnd();
            }
        }

        #endregion


        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="inAssembly">実行アセンブリ</param>
        /// <param name="inResourceName">リソース名</param>
        /// <param name="inEncoding">エンコーディングタイプ</param>
        public TextReader(Assembly inAssembly, string inResourceName, Encoding inEncoding) {

            // The resource must exist. GetManifestResourceStream returns null for an unknown name,
            // and reading Length then throws NullReferenceException.
            m_ResourceReader = true;
            m_Encoding = inEncoding;

            // doRelease tests every field for null, so it works with whatever was opened.
            AddRelease(new ReleaseMethod(doRelease));

            m_rs = inAssembly.GetManifestResourceStream(inResourceName);
            // Length counts bytes of the encoded stream, not characters.
            m_FileLength = m_rs.Length;
            m_strm = new StreamReader(m_rs, inEncoding);
        }


        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inEncoding">エンコーディングタイプ</param>
        public TextReader(string inFilePath, Encoding inEncoding) {

            m_FilePath = inFilePath;
            m_FileMode = FileMode.Open;
            m_FileAccess = FileAccess.Read;
            // With FileShare.Read, other handles may read the file while it is open but not write
            // to it.
            m_FileShare = FileShare.Read;
            m_Encoding = inEncoding;

            doOpen();
        }


        /// <summary>
        /// Both file constructors share this method, so they must set path, mode, access, share and
        /// encoding first, because every step here reads those fields.
        /// </summary>
        private void doOpen() {

            AddRelease(new ReleaseMethod(doRelease));

            m_FileName = Path.GetFileName(m_FilePath);
            // FileMode.Open never creates a file, so FileStream throws if the file is missing or
            // if another handle's sharing conflicts with m_FileShare.
            m_fs = new FileStream(m_FilePath, m_FileMode, m_FileAccess, m_FileShare);
            m_strm = new StreamReader(m_fs, m_Encoding);

            m_FileLength = m_fs.Length;
        }



        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inEncoding">エンコーディングタイプ</param>
        public TextReader(string inFilePath, FileShare inFileShare, Encoding inEncoding) {

            m_FilePath = inFilePath;
            m_FileMode = FileMode.Open;
            m_FileAccess = FileAccess.Read;
            m_FileShare = inFileShare;
            m_Encoding = inEncoding;

            doOpen();
        }


        /// <summary>
        /// リリース
        /// </summary>
        private void doRelease() {

            // The StreamReader is closed first, which also closes the stream it wraps, so the
            // later Close calls on m_fs or m_rs repeat a close. Nulling each field makes a second
            // release do nothing.
            if (m_strm != null) {
                m_strm.Close();
                m_strm.Dispose();
                m_strm = null;
            }

            if (m_fs != null) {
                m_fs.Close();
                m_fs.Dispose();
                m_fs = null;
            }
            if (m_rs != null) {
                m_rs.Close();
                m_rs.Dispose();
                m_rs = null;
            }

        }

        #region フィールド

        #region 読込基本

        /// <summary>
        /// リソースリーダ
        /// </summary>
        private bool m_ResourceReader;

        /// <summary>
        /// ファイルストリーム
        /// </summary>
        private Stream m_rs;

        /// <summary>
        /// ファイルストリーム
        /// </summary>
        private FileStream m_fs;

        /// <summary>
        /// ストリームリーダ
        /// </summary>
        private StreamReader m_strm;

        /// <summary>
        /// ファイル終端
        /// </summary>
        private bool m_EOF;

        /// <summary>
        /// 読込データ
        /// </summary>
        private string m_Line;

        /// <summary>
        /// ファイル長さ
        /// </summary>
        private long m_FileLength;

        #endregion


        #region 読み込み補助

        /// <summary>
        /// 読込レコード数
        /// </summary>
        private int m_Count;

        /// <summary>
        /// ファイルパス
        /// </summary>
        private string m_FilePath;

        /// <summary>
        /// ファイル名称
        /// </summary>
        private string m_FileName;

        /// <summary>
        /// ファイルオープンモード
        /// </summary>
        private FileMode m_FileMode;

        /// <summary>
        /// ファイルアクセスモード
        /// </summary>
        private FileAccess m_FileAccess;

        /// <summary>
        /// ファイルシェアモード
        /// </summary>
        private FileShare m_FileShare;

        /// <summary>
        /// エンコーディングタイプ
        /// </summary>
        private Encoding m_Encoding;

        #endregion

        #endregion


        /// <summary>
        /// 文字列からすべての文字を取得
        /// </summary>
        /// <returns></returns>
        protected string ReadToEnd() {
            // Reading starts at the current position, so lines already taken with Read are not
            // included.
            return m_strm.ReadToEnd();
        }


        /// <summary>
        /// ファイル読み込み
        /// </summary>
        /// <returns></returns>
        public bool Read() {

            // ReadLine returns null only at the end of the stream. An empty line comes back as an
            // empty string and still counts.
            m_Line = m_strm.ReadLine();
            if (m_Line == null) {
                m_EOF = true;
                return false;
            }

            m_EOF = false;
            m_Count++;

            return true;
        }


        /// <summary>
        /// ファイル読み込み
        /// </summary>
        public string Line {
            get {
                // This throws only after Read has returned false. Before the first Read, EOF is
                // still false and the getter returns null.
                if (this.EOF) {
                    throw new UserException("this file is EOF!");
                }
                return m_Line;
            }
        }

        /// <summary>
        /// ファイルインターフェイス  
        /// EOF（ファイル終端）
        /// </summary>
        public bool EOF {
            get { return m_EOF; }
        }

        /// <summary>
        /// ファイルインターフェイス  
        /// ファイル長さ
        /// </summary>
        public long FileLength {
            // The value is taken from the stream when it is opened and is not updated afterward.
            get { return m_FileLength; }
        }

        /// <summary>
        /// リソースフラグ
        /// </summary>
        public bool ResourceReader {
            get {
                return m_ResourceReader;
            }
        }

        /// <summary>
        /// ファイルパス取得
        /// </summary>
        public string FilePath {
            get {
                return m_FilePath;
            }
        }

        /// <summary>
        /// ファイル名称取得
        /// </summary>
        public string FileName {
            get {
                return m_FileName;
            }
        }

        /// <summary>
        /// ファイルオープンモード取得
        /// </summary>
        public FileMode FileMode {
            get {
                return m_FileMode;
            }
        }

        /// <summary>
        /// ファイルアクセスモード取得
        /// </summary>
        public FileAccess FileAccess {
            get {
                return m_FileAccess;
            }
        }

        /// <summary>
        /// ファイルシェアモード取得
        /// </summary>
        public FileShare FileShare {
            get {
                return m_FileShare;
            }
        }

        /// <summary>
        /// エンコーディングタイプ取得
        /// </summary>
        public Encoding Encoding {
            get {
                return m_Encoding;
            }
        }

        /// <summary>
        /// 読込レコード数取得
        /// </summary>
        public int Count {
            // Counts lines returned by Read, not bytes or characters.
            get { return m_Count; }
        }
    }
}
