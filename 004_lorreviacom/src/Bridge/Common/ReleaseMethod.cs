namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 解放処理メソッド（DisposeBase.Dispose で呼ばれる）
    /// </summary>
    public delegate void ReleaseMethod();
}
