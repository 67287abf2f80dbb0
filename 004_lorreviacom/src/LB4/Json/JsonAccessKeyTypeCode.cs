namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// アクセスキー区分タイプ(0:山猫ユーザ、1:Windowsドメインユーザ、2:Unixローカルユーザ)
    /// </summary>
    public enum JsonAccessKeyTypeCode
    {
        /// <summary>
        /// なし
        /// </summary>
        None = 0
    }
}
