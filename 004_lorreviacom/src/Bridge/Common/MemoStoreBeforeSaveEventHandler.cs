namespace lorrevia.com.Bridge.Common
{
    /// <summary>保存直前イベントのハンドラです。e.Cancel を true にすると保存しません。</summary>
    public delegate void MemoStoreBeforeSaveEventHandler(object sender, MemoStoreBeforeSaveEventArgs e);
}
