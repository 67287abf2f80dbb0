/*
 * Exception with a fixed message, raised when decoding fails.
 */
namespace lorrevia.com.Bridge.Common
{
    public class DecodeException : UserException
    {
        public DecodeException() : base("The decode exception occurred for the bad password or others.") { }
    }
}
