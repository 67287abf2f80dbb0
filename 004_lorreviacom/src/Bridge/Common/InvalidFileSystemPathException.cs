/*
 * Exceptions for invalid file system paths, whose message joins the kind of object, the check
 * result and the path. The file and folder variants only fix the kind to "File" or "Folder" and
 * pass everything else through.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ファイルシステムのパスが不正な場合の例外です。
    /// </summary>
    public class InvalidFileSystemPathException : UserException
    {
        /// <summary>
        /// 対象の種類、パス、チェック結果からメッセージを組み立てて例外を初期化します。
        /// </summary>
        /// <param name="inObject">対象の種類</param>
        /// <param name="inPath">不正と判定されたパス</param>
        /// <param name="inCheckPathResult">パスのチェック結果</param>
        public InvalidFileSystemPathException(string inObject, string inPath, CheckPathResultCode inCheckPathResult)
            : base(inObject + ":" + inCheckPathResult.ToString() + " " + inPath)
        {
        }
    }

    /// <summary>
    /// ファイルのパスが不正な場合の例外です。
    /// </summary>
    public class InvalidFilePathException : InvalidFileSystemPathException
    {
        /// <summary>
        /// The message reads "File:", then the CheckPathResultCode name, a space and the path.
        /// </summary>
        public InvalidFilePathException(string inFilePath, CheckPathResultCode inCheckPathResult)
            : base("File", inFilePath, inCheckPathResult)
        {
        }
    }

    /// <summary>
    /// フォルダのパスが不正な場合の例外です。
    /// </summary>
    public class InvalidFolderPathException : InvalidFileSystemPathException
    {
        /// <summary>
        /// Same format as the file variant, with "Folder:" as the prefix.
        /// </summary>
        public InvalidFolderPathException(string inFolderPath, CheckPathResultCode inCheckPathResult)
            : base("Folder", inFolderPath, inCheckPathResult)
        {
        }
    }
}
