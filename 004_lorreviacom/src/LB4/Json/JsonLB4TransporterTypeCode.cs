namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 転送を担当するモジュール種別(0:LB4Core、1:LB4Agent、2:LB4Service)
    /// </summary>
    public enum JsonLB4TransporterTypeCode
    {
    }
}
