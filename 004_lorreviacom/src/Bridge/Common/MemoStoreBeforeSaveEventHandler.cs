namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// MemoStoreBase の保存前イベント（e.Cancel で保存を取りやめる）
    /// </summary>
    public delegate void MemoStoreBeforeSaveEventHandler(object sender, MemoStoreBeforeSaveEventArgs e);
}
