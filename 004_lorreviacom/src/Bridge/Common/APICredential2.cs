/*
 * Pairs an account ID and auth token like APICredential, but builds the CryptoP2 key per instance
 * by appending a fixed suffix to the caller's Key. A string must therefore be decoded with the
 * same Key it was encoded under.
 */
namespace lorrevia.com.Bridge.Common
{
    public class APICredential2
    {
        public string Key { get; private set; }

        private string EncodeKey
        {
            get
            {
                return Key + "YOUR_API_CREDENTIAL2_KEY_SUFFIX";
            }
        }

        public string AccountID { get; private set; }

        public string AuthToken { get; private set; }

        public APICredential2(string inKey, string inAccountID, string inAuthToken)
        {
            Key = inKey;
            AccountID = inAccountID;
            AuthToken = inAuthToken;
        }


        public APICredential2(string inKey, string inEncodeString)
        {
            // Key must be assigned before EncodeString, because the setter reads EncodeKey, which
            // is built from Key.
            Key = inKey;
            EncodeString = inEncodeString;
        }


        /// <summary>
        /// Encode後の文字列
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX wBSTRX = new BSTRX(2);
                wBSTRX[0] = AccountID;
                wBSTRX[1] = AuthToken;

                CryptoP2 wCryptoP2 = new CryptoP2(EncodeKey);
                return wCryptoP2.Encode(wBSTRX.Plain);
            }
            private set
            {
                // Null or empty input clears both values instead of decoding.
                if (string.IsNullOrEmpty(value))
                {
                    AccountID = string.Empty;
                    AuthToken = string.Empty;
                    return;
                }

                CryptoP2 wCryptoP2 = new CryptoP2(EncodeKey);
                // Slot 0 becomes the account ID and slot 1 the token, the same order the getter
                // writes them in.
                BSTRX wBSTRX = new BSTRX(wCryptoP2.Decode(value), BSTRX.StringStyle.Plain);

                AccountID = wBSTRX[0];
                AuthToken = wBSTRX[1];
            }
        }
    }

}
