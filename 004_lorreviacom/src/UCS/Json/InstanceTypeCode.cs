namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// インスタンス種類
    /// </summary>
    public enum InstanceTypeCode
    {
        /// <summary>
        /// シングル（シングルアプリドメイン)
        /// </summary>
        Single = 100,

        /// <summary>
        /// マルチ（マルチアプリドメイン)
        /// </summary>
        Multi = 200
    }
}
