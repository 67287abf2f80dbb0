/*
 * Turns an access key and secret access key into one Base64 credential string and back. Both
 * values are packed with BSTRX and encoded with CryptoP2 under a per-string key from GUID.GetGUID.
 * A header holding that key and the payload length is added, and the whole buffer is wrapped with
 * CryptoP1 keyed by the class constant. SetCredentialString undoes these steps in reverse, and the
 * string constructor uses it to set both properties together.
 */
using System;

namespace lorrevia.com.AWS.Common {

	public class AWSCredential {
		/// <summary>
		/// Passed as both arguments to every CryptoP1 built here, so changing it stops existing
		/// credential strings from decoding.
		/// </summary>
		private const string c_EncodeKey = "REPLACE_WITH_32_CHAR_ENCODE_KEY!";
		public string AccessKey { get; set; }
		public string SecretAccessKey { get; set; }
		public AWSCredential(string inAccessKey, string inSecretAccessKey) {
			this.AccessKey = inAccessKey;
			this.SecretAccessKey = inSecretAccessKey;
		}
		public AWSCredential(string inCredentialString) {
			// Goes through the private setter, so a malformed string throws from the constructor.
			this.CredentialString = inCredentialString;
		}
		public string CredentialString {
			get {
				// Re-encoded on every read rather than cached, using whatever key GetGUID returns
				// for this call.
				return AWSCredential.GetCredentialString(this.AccessKey, this.SecretAccessKey);
			}
			private set {
				string outAccessKey, outSecretAccessKey;
				AWSCredential.SetCredentialString(value, out outAccessKey, out outSecretAccessKey);
				this.AccessKey = outAccessKey;
				this.SecretAccessKey = outSecretAccessKey;
			}
		}
		public static string GetCredentialString(string inAccessKey, string inSecretAccessKey) {
			string key = Bridge.Common.GUID.GetGUID();
			byte[] keyBytes = Bridge.Common.ConvertMethod.String2UTF8Byte(key), credentialBytes, lengthBytes;
			AWSCredential.doGetCredential(key, inAccessKey, inSecretAccessKey, out credentialBytes);
			lengthBytes = Bridge.Common.ConvertMethod.Int2BigEndianBytes(credentialBytes.Length);
			// Bytes 0-31 hold the key, bytes 32-35 the length and the rest the credential; for
			// example, 20 credential bytes give a 56-byte buffer.
			byte[] z = new byte[32 + 4 + credentialBytes.Length];
			// Only the first 32 key bytes are stored, and decoding rebuilds the key from them. The
			// key text must therefore be at least 32 UTF-8 bytes, or Array.Copy throws, and must
			// fit in 32 bytes for CryptoP2 to decode with the same key.
			Array.Copy(keyBytes, 0, z, 0, 32);
			Array.Copy(lengthBytes, 0, z, 32, 4);
			Array.Copy(credentialBytes, 0, z, 32 + 4, credentialBytes.Length);
			return Bridge.Common.ConvertMethod.Byte2Base64(new Bridge.Common.CryptoP1(AWSCredential.c_EncodeKey, AWSCredential.c_EncodeKey, true).Encode(z));
		}
		private static void doGetCredential(string inKey, string inAccessKey, string inSecretAccessKey, out byte[] output) {
			Bridge.Common.BSTRX bstr = new Bridge.Common.BSTRX(2);
			bstr[0] = inAccessKey;
			bstr[1] = inSecretAccessKey;
			byte[] inBytes = Bridge.Common.ConvertMethod.String2UTF8Byte(bstr.Plain);
			output = new Bridge.Common.CryptoP2(inKey).Encode(inBytes);
		}
		public static void SetCredentialString(string inCredentialString, out string outAccessKey, out string outSecretAccessKey) {
			Bridge.Common.CryptoP1 crypto = new Bridge.Common.CryptoP1(AWSCredential.c_EncodeKey, AWSCredential.c_EncodeKey, true);
			byte[] decoded = crypto.Decode(Bridge.Common.ConvertMethod.Base642Byte(inCredentialString)), key, lengthBytes;
			// A buffer of 36 bytes or fewer has nothing after the header; a stored length larger
			// than the bytes that remain makes Array.Copy below throw instead.
			if (decoded.Length <= 32 + 4) {
				throw new Bridge.Common.UserException("CredentialString Decode Error(Too Short)");
			}
			key = new byte[32];
			lengthBytes = new byte[4];
			Array.Copy(decoded, 0, key, 0, 32);
			Array.Copy(decoded, 32, lengthBytes, 0, 4);
			string keyStr = Bridge.Common.ConvertMethod.UTF8Byte2String(key);
			int credentialLength = Bridge.Common.ConvertMethod.BigEndianBytes2Int(lengthBytes);
			byte[] credentialBytes = new byte[credentialLength];
			Array.Copy(decoded, 32 + 4, credentialBytes, 0, credentialLength);
			AWSCredential.doSetCredential(keyStr, credentialBytes, out outAccessKey, out outSecretAccessKey);
		}
		private static void doSetCredential(string inKey, byte[] inCredentialBytes, out string outAccessKey, out string outSecretAccessKey) {
			Bridge.Common.CryptoP2 crypto = new Bridge.Common.CryptoP2(inKey);
			string plainText = Bridge.Common.ConvertMethod.UTF8Byte2String(crypto.Decode(inCredentialBytes));
			Bridge.Common.BSTRX bstr = new Bridge.Common.BSTRX(plainText, Bridge.Common.BSTRX.StringStyle.Plain);
			outAccessKey = bstr[0];
			outSecretAccessKey = bstr[1];
		}
	}
}
