namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// パスチェック結果コード（FileControl.CheckFilePath / CheckFolderPath）
    /// </summary>
    public enum CheckPathResultCode
    {
        /// <summary>正常</summary>
        OK = 0,
        /// <summary>パスに使えない文字がある</summary>
        InvalidPathChar = 100,
        /// <summary>対象の種類が違う（ファイルのパスにフォルダがある、またはその逆）</summary>
        InvalidObject = 200,
        /// <summary>ルートが存在しない</summary>
        RootNotFound = 300,
        /// <summary>親フォルダが存在しない</summary>
        ParentNotFound = 400,
    }
}
