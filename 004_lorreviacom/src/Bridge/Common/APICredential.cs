/*
 * Holds an account ID and auth token and converts the pair to and from one encoded string. The
 * pair is packed into a two-slot BSTRX, and its Plain form is run through CryptoP2 with the fixed
 * class key. The private setter reverses those steps.
 */
namespace lorrevia.com.Bridge.Common
{
    public class APICredential
    {
        private const string c_Key = "YOUR_API_CREDENTIAL_KEY";


        public string AccountID { get; private set; }

        public string AuthToken { get; private set; }

        public APICredential(string inAccountID, string inAuthToken)
        {
            AccountID = inAccountID;
            AuthToken = inAuthToken;
        }


        /// <summary>
        /// Goes through the EncodeString setter, so a null or empty string yields an empty ID and
        /// an empty token.
        /// </summary>
        public APICredential(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }


        /// <summary>
        /// Encode後の文字列
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX bstrx = new BSTRX(2);
                bstrx[0] = AccountID;
                bstrx[1] = AuthToken;

                CryptoP2 cr = new CryptoP2(c_Key);
                return cr.Encode(bstrx.Plain);
            }
            private set
            {
                if (string.IsNullOrEmpty(value))
                {
                    AccountID = string.Empty;
                    AuthToken = string.Empty;
                    return;
                }

                CryptoP2 cr = new CryptoP2(c_Key);
                BSTRX bstrx = new BSTRX(cr.Decode(value), BSTRX.StringStyle.Plain);

                AccountID = bstrx[0];
                AuthToken = bstrx[1];
            }
        }
    }

}
