namespace lorrevia.com.UCS.Relay.Common
{
}
