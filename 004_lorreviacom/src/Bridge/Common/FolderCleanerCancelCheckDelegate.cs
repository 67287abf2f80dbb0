namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// FolderCleaner のキャンセル判定（true でキャンセル）
    /// </summary>
    public delegate bool FolderCleanerCancelCheckDelegate();
}
