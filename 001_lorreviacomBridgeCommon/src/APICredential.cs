/*
 * Holds an account ID and an auth token, and converts the pair to and from one encoded string. The
 * getter packs both values into a two-slot BSTRX and encodes its Plain form with a CryptoP2 keyed
 * by c_Key. The setter undoes those steps.
 */
namespace lorrevia.com.Bridge.Common
{
    public class APICredential
    {
        #region AccountID
        public string AccountID { get; private set; }
        #endregion
        #region AuthToken
        public string AuthToken { get; private set; }
        #endregion

        #region Key
        /// <summary>キー</summary>
        private const string c_Key = "REPLACE_WITH_CREDENTIAL_KEY";
        #endregion

        #region Constructor
        public APICredential(string inAccountID, string inAuthToken)
        {
            AccountID = inAccountID;
            AuthToken = inAuthToken;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Fills AccountID and AuthToken by running the private EncodeString setter on a string
        /// produced by the getter.
        /// </summary>
        public APICredential(string inEncodeString)
        {
            EncodeString = inEncodeString;
        }
        #endregion

        #region EncodeString
        public string EncodeString
        {
            get
            {
                var bstrx = new BSTRX(2);
                {
                    bstrx[0] = AccountID;
                    bstrx[1] = AuthToken;
                }
                var p2 = new CryptoP2(c_Key);
                return p2.Encode(bstrx.Plain);
            }
            private set
            {
                // A null or empty string yields two empty fields instead of a decode attempt.
                if (string.IsNullOrEmpty(value))
                {
                    AccountID = string.Empty;
                    AuthToken = string.Empty;
                    return;
                }
                var p2 = new CryptoP2(c_Key);                
                var temp = new BSTRX(p2.Decode(value), BSTRX.StringStyle.Plain);
                {
                    // Slot order must match the getter: slot 0 is the account ID and slot 1 is the
                    // token.
                    AccountID = temp[0];
                    AuthToken = temp[1];
                }
            }
        }
        #endregion

    }
}
