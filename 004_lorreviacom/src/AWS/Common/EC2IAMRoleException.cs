using lorrevia.com.Bridge.Common;

namespace lorrevia.com.AWS.Common
{
    /// <summary>
    /// EC2IAMRole用例外
    /// </summary>
    public class EC2IAMRoleException : UserException
    {
        /// <summary>
        /// メッセージを渡す。
        /// </summary>
        /// <param name="inMessage"></param>
        public EC2IAMRoleException(string inMessage)
            : base("EC2 IAM Role/" + inMessage)
        { }
    }
}
