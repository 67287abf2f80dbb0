namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 転送する方向の種別(0:None、1:Download、2:Upload)
    /// </summary>
    public enum JsonLB4TransportDirectionTypeCode
    {
    }
}
