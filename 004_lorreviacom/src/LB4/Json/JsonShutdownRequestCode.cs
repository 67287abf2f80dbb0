namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// OS/Agent Controllerシャットダウン要求(0:なし、1:終了時、2:即時)
    /// </summary>
    public enum JsonShutdownRequestCode
    {
    }
}
