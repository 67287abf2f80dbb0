/*
 * Writes text to a file, one line per call, through a StreamWriter over a FileStream whose mode,
 * sharing and encoding are fixed at construction. All three constructors fill the same fields and
 * then call doOpen. doOpen registers doRelease, rejects Append combined with exclusive sharing and
 * opens the streams. Write adds a line and raises the written-line count, while Flush, AutoFlush
 * and release control when buffered text reaches the file.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// テキストライタ
    /// </summary>
    public class TextWriter : DisposeBase {

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inEncoding">エンコーディングタイプ</param>
        public TextWriter(string inFilePath, Encoding inEncoding) {

            m_FilePath = inFilePath;
            m_FileMode = FileMode.Create;
            m_FileAccess = FileAccess.Write;
            m_FileShare = FileShare.None;
            m_Encoding = inEncoding;

            doOpen();
        }


        private void doOpen() {

            // doRelease tests each field for null, so registering it before the streams open is
            // harmless.
            AddRelease(new ReleaseMethod(doRelease));

            // Append with FileShare.None is refused before anything is opened. The constructor
            // that takes only a FileMode always uses None, so passing FileMode.Append to it always
            // throws; appending needs the constructor that also takes a FileShare.
            if (m_FileMode == FileMode.Append &&
                m_FileShare == FileShare.None) {
                throw new UserException("TextWriter Error --- Append & None!");
            }

            m_FileName = Path.GetFileName(m_FilePath);
            // FileMode.Create, which the two-argument constructor uses, truncates an existing file
            // to zero length.
            m_fs = new FileStream(m_FilePath, m_FileMode, m_FileAccess, m_FileShare);
            m_strm = new StreamWriter(m_fs, m_Encoding);
        }


        /// <summary>
        /// ファイルモード指定コンストラクタ
        /// </summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inFileMode">ファイルモード</param>
        /// <param name="inEncoding">エンコーディングタイプ</param>
        public TextWriter(string inFilePath, FileMode inFileMode, Encoding inEncoding) {

            m_FilePath = inFilePath;
            m_FileMode = inFileMode;
            m_FileAccess = FileAccess.Write;
            m_FileShare = FileShare.None;
            m_Encoding = inEncoding;

            doOpen();
        }


        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="inFilePath">ファイルパス</param>
        /// <param name="inEncoding">エンコーディングタイプ</param>
        public TextWriter(string inFilePath, FileShare inFileShare, FileMode inFileMode, Encoding inEncoding) {

            m_FilePath = inFilePath;
            m_FileMode = inFileMode;
            m_FileAccess = FileAccess.Write;
            m_FileShare = inFileShare;
            m_Encoding = inEncoding;

            doOpen();
        }


        /// <summary>
        /// オートフラッシュモード
        /// </summary>
        public bool AutoFlush {
            get {
                return m_strm.AutoFlush;
            }
            set {
                m_strm.AutoFlush = value;
            }
        }

        /// <summary>
        /// リリース
        /// </summary>
        private void doRelease() {

            // Flush(true) asks the operating system to write data already in the FileStream to
            // disk. Closing the StreamWriter then writes its own buffered text into m_fs and
            // closes it, so the later Close on m_fs repeats that close.
            if (m_fs != null) {
                m_fs.Flush(true);   // キャッシュクリア

                if (m_strm != null) {
                    m_strm.Close();
                    m_strm.Dispose();
                    m_strm = null;
                }

                m_fs.Close();
                m_fs.Dispose();
                m_fs = null;
            }
        }


        /// <summary>
        /// ファイルにストリング出力
        /// </summary>
        /// <param name="inLine">出力ストリング</param>
        public void Write(string inLine) {

            // WriteLine appends the writer's newline, so each call is one record. The text may
            // stay buffered until Flush, AutoFlush or release.
            m_strm.WriteLine(inLine);
            m_Count++;
        }


        /// <summary>
        /// キャッシュフラッシュ
        /// </summary>
        public void Flush() {
            // Pushes buffered text through to the file. Unlike release, it does not request a
            // write to disk.
            m_strm.Flush();
        }

        #region フィールド

        #region 書込基本

        /// <summary>
        /// ファイルストリーム
        /// </summary>
        private FileStream m_fs;

        /// <summary>
        /// ストリームライタ
        /// </summary>
        private StreamWriter m_strm;

        #endregion


        #region 書込補助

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

        /// <summary>
        /// 書込レコード数
        /// </summary>
        private int m_Count;

        #endregion

        #endregion


        /// <summary>
        /// 書込レコード数取得
        /// </summary>
        public int Count {
            // Counts Write calls, one per line.
            get { return m_Count; }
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
        /// ファイル長さ
        /// </summary>
        public long Length {
            get {
                // This is the FileStream's length, which leaves out text still in the StreamWriter
                // buffer; call Flush first or set AutoFlush to get a current figure.
                return m_fs.Length;
            }
        }
    }
}
