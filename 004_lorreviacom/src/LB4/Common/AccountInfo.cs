/*
 * Holds a user name, password and domain, tracks whether any of them changed, and formats them as
 * account strings for normal use and for logs. The three values travel as one encrypted string:
 * EncodeString packs them in a fixed order into a BSTRX, serializes it and encrypts it with
 * CryptoP2, and the constructor reverses those steps to restore the fields.
 */
using lorrevia.com.Bridge.Common;
using System.Text;

namespace lorrevia.com.LB4.Common
{
	public class AccountInfo : DisposeBase
	{
		protected string m_UserName;
		protected string m_Password;
		protected string m_Domain;
		/// <summary>
		/// Set to true only by the public setters, and only when the new value differs; the
		/// constructor clears it at the end, so decoding at construction never counts as an update.
		/// </summary>
		public bool Updated { get; set; }

		public string UserName
		{
			get
			{
				return this.m_UserName;
			}
			set
			{
				if (this.m_UserName == value)
					return;
				this.m_UserName = value;
				this.Updated = true;
			}
		}

		public string Password
		{
			get
			{
				return this.m_Password;
			}
			set
			{
				if (this.m_Password == value)
					return;
				this.m_Password = value;
				this.Updated = true;
			}
		}

		public string Domain
		{
			get
			{
				return this.m_Domain;
			}
			set
			{
				if (this.m_Domain == value)
					return;
				this.m_Domain = value;
				this.Updated = true;
			}
		}

		public string EditedAccount
		{
			get
			{
				if (string.IsNullOrEmpty(this.Domain))
				{
					if (string.IsNullOrEmpty(this.UserName))
						return string.Empty;
					return this.UserName;
				}

				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(this.Domain);
				stringBuilder.Append("\\");
				stringBuilder.Append(this.UserName);
				return stringBuilder.ToString();
			}
		}

		private string m_EditedAccount4Log;

		public string EditedAccount4Log
		{
			get
			{
				if (this.m_EditedAccount4Log == null)
				{
					StringBuilder stringBuilder = new StringBuilder();
					if (string.IsNullOrEmpty(this.Domain))
						stringBuilder.Append(BRGEnvironments.ComputerName);
					else
						stringBuilder.Append(this.Domain);
					stringBuilder.Append("\\");
					stringBuilder.Append(this.UserName);
					this.m_EditedAccount4Log = stringBuilder.ToString();
				}
				return this.m_EditedAccount4Log;
			}
		}

		public AccountInfo(string inEncodeString)
		{
			this.AddRelease(new ReleaseMethod(this.doRelease));
			if (string.IsNullOrEmpty(inEncodeString))
			{
				this.m_UserName = string.Empty;
				this.m_Password = string.Empty;
				this.m_Domain = string.Empty;
			}
			else
			{
				// The setter writes the fields directly, bypassing the public setters and their
				// change tracking.
				this.EncodeString = inEncodeString;
			}
			this.Updated = false;
		}

		private const string c_Password = "YOUR_CRYPTO_PASSWORD";
		private const string c_IV = "YOUR_CRYPTO_IV";

		private void doRelease()
		{
		}

		protected string Encode(string inString)
		{
			CryptoP2 cryptoP2 = new CryptoP2(c_Password, c_IV, false);
			return cryptoP2.Encode(inString);
		}

		protected string Decode(string inEncodeString)
		{
			CryptoP2 cryptoP2 = new CryptoP2(c_Password, c_IV, false);
			return cryptoP2.Decode(inEncodeString);
		}

		/// <summary>
		/// Getter and setter must use the same slot order (0 user, 1 password, 2 domain) and the
		/// same BSTRX style, or a decoded string would put values into the wrong fields.
		/// </summary>
		public virtual string EncodeString
		{
			get
			{
				BSTRX bstrx = new BSTRX(3);
				bstrx[0] = this.m_UserName;
				bstrx[1] = this.m_Password;
				bstrx[2] = this.m_Domain;
				return this.Encode(bstrx.Base64Extension);
			}
			protected set
			{
				BSTRX bstrx = new BSTRX(this.Decode(value), BSTRX.StringStyle.Base64Extension);
				this.m_UserName = bstrx[0];
				this.m_Password = bstrx[1];
				this.m_Domain = bstrx[2];
			}
		}
	}
}
