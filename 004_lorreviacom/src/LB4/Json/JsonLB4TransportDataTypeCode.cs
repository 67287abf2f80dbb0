namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// 転送するTransportDataの種別(0:OwnerStep、1:Center、2:Master、3:ModuleVersion、4:WebResource)
    /// </summary>
    public enum JsonLB4TransportDataTypeCode
    {
    }
}
