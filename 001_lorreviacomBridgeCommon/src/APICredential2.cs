/*
 * Works like APICredential, packing the account ID and token into a two-slot BSTRX and encoding it
 * with CryptoP2. Here the encoding key is the caller's Key followed by a fixed suffix, so a string
 * decodes only with the same Key it was encoded under.
 */
namespace lorrevia.com.Bridge.Common
{
    public class APICredential2
    {
        #region Key
        public string Key { get; private set; }
        /// <summary>
        /// Rebuilt from Key on each use, so Key has to be set before EncodeString is read or
        /// written.
        /// </summary>
        private string EncodeKey {get {return Key + "REPLACE_WITH_CREDENTIAL_KEY_SUFFIX";}}
        #endregion
        #region AccountID
        public string AccountID { get; private set; }
        #endregion
        #region AuthToken
        public string AuthToken { get; private set; }
        #endregion

        #region Constructor
        public APICredential2(string inKey, string inAccountID, string inAuthToken)
        {
            Key = inKey;
            AccountID = inAccountID;
            AuthToken = inAuthToken;
        }
        #endregion

        #region Constructor
        public APICredential2(string inKey, string inEncodeString)
        {
            // Key is assigned first because the EncodeString setter builds its CryptoP2 from
            // EncodeKey.
            Key = inKey;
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
                var p2 = new CryptoP2(EncodeKey);
                return p2.Encode(bstrx.Plain);
            }
            private set
            {
                // Null or empty input leaves both fields empty and skips decoding.
                if (string.IsNullOrEmpty(value))
                {
                    AccountID = string.Empty;
                    AuthToken = string.Empty;
                    return;
                }
                var p2 = new CryptoP2(EncodeKey);                
                var temp = new BSTRX(p2.Decode(value), BSTRX.StringStyle.Plain);
                {
                    AccountID = temp[0];
                    AuthToken = temp[1];
                }
            }
        }
        #endregion

    }
}
