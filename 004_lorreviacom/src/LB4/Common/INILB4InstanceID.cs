/*
 * Keeps this node's identity (owner, node, machine SID, computer name, a generated NodeInstanceID
 * and an optional host tag) in LB4InstanceID.ini as one encrypted entry. doLoad decrypts the
 * entry, drops a leading prefix and splits the rest into six fields. Save joins the fields again
 * in the same order and writes them back only when they changed. INIInstance creates the single
 * instance under a machine-wide mutex and runs RefreshInstanceInfo before publishing it. That run
 * compares the stored identity with the current environment and assigns a new NodeInstanceID when
 * they differ.
 */
using lorrevia.com.Bridge.Common;
using System;

using Crypto = lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4インスタンスID情報を管理するクラス
	/// </summary>
	public class INILB4InstanceID
	{
		/// <summary>
		/// INILB4InstanceID用INILB4InstanceIDIstanceクラスのインスタンス
		/// </summary>
		private static INILB4InstanceID s_INIInstance = null;

		/// <summary>
		/// INILB4InstanceID用INILB4InstanceIDIstanceクラスのインスタンスのMutextキー情報
		/// </summary>
		private const String c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4AgentInstanceID.INIInstance";

		/// <summary>
		/// iniファイル名(LB4InstanceID.ini)
		/// </summary>
		public const String c_FileName = "LB4InstanceID.ini";

		/// <summary>
		/// LB4InstanceID.ini ファイル INIFileクラスのインスタンス
		/// </summary>
		private INIFile m_INIFile = null;

		/// <summary>
		/// LB4 ノードインスタンス情報の項目名
		/// </summary>
		private const String c_InstanceInfo = "InstanceInfo";

		/// <summary>
		/// HOST_TAG用共通鍵
		/// </summary>
		private const String c_Key1 = "<KEY1_PLACEHOLDER>";

		/// <summary>
		/// HOST_TAG用共通鍵
		/// </summary>
		private const String c_Key2 = "<KEY2_PLACEHOLDER>";

		/// <summary>
		/// HOST_TAGの取得
		/// </summary>
		/// <param name="inOwnerID">OwnerID</param>
		/// <param name="inNodeID">NodeID</param>
		/// <param name="inHostName">ホスト名</param>
		/// <returns>HOST_TAG</returns>
		public static string GetHostTag(string inOwnerID, string inNodeID, string inHostName)
		{
			// The host name is lowercased, so computer names that differ only in case produce the
			// same tag, and the hex result is lowercased as well. Null OwnerID or NodeID values
			// concatenate as empty text, but a null host name throws on ToLower.
			return ConvertMethod.Byte2HexString(ConvertMethod.GetMD5_UTF8(inOwnerID + inNodeID + inHostName.ToLower())).ToLower();
		}

		/// <summary>
		/// INILB4InstanceIDクラスのインスタンス取得
		/// </summary>
		public static INILB4InstanceID INIInstance
		{
			get
			{
				// The mutex is machine-scoped rather than process-scoped, so processes on the same
				// machine do not run the load-refresh-save sequence at the same time.
				if (s_INIInstance == null)
				{
					// 複数プロセス対応
					using (WaitMutex l_WaitMutex = new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.Machine))
					{
						if (s_INIInstance == null)
						{
							// The new object is assigned to s_INIInstance only after
							// RefreshInstanceInfo has run, so no caller sees an instance whose
							// identity has not yet been checked and saved.
							INILB4InstanceID l_Instance = new INILB4InstanceID();
							l_Instance.RefreshInstanceInfo();
							s_INIInstance = l_Instance;
						}
					}
				}

				return s_INIInstance;
			}
		}

		/// <summary>
		/// LB4 ノードインスタンス情報
		/// </summary>
		public String InstanceInfo
		{
			get;
			private set;
		}

		/// <summary>
		/// LB4 ノードインスタンス情報のデコード情報
		/// </summary>
		public String InstanceInfo_Decode
		{
			get;
			private set;
		}

		/// <summary>
		/// OwnerID
		/// </summary>
		public String OwnerID
		{
			get;
			private set;
		}

		/// <summary>
		/// NodeID
		/// </summary>
		public String NodeID
		{
			get;
			private set;
		}

		/// <summary>
		/// LB4設置PC SID
		/// </summary>
		public String SID
		{
			get;
			private set;
		}

		/// <summary>
		/// LB4設置PCコンピュータ名
		/// </summary>
		public String ComputerName
		{
			get;
			set;
		}

		/// <summary>
		/// NodeInstanceID
		/// </summary>
		public String NodeInstanceID
		{
			get;
			private set;
		}

		/// <summary>
		/// HostTag
		/// </summary>
		public String HostTag
		{
			get;
			private set;
		}

		/// <summary>
		/// INIファイルのオープンを行う。
		/// </summary>
		private INILB4InstanceID()
		{
			// The constructor is private, so instances come only from INIInstance; doLoad fills
			// every property before the refresh runs.
			m_INIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
			doLoad();
		}

		/// <summary>
		/// ロード処理を行う。
		/// </summary>
		private void doLoad()
		{
			InstanceInfo = m_INIFile[c_InstanceInfo].GetStringSingleValue(String.Empty);

			// With a missing or empty entry, all fields become empty. An empty NodeInstanceID then
			// makes doCheckNodeInstanceID request a new ID on the first refresh.
			if (String.IsNullOrEmpty(InstanceInfo))
			{
				InstanceInfo_Decode = String.Empty;
				OwnerID = String.Empty;
				NodeID = String.Empty;
				SID = String.Empty;
				ComputerName = String.Empty;
				NodeInstanceID = String.Empty;
				HostTag = String.Empty;
			}
			else
			{
				Crypto.CryptoP2 l_Crypt = new Crypto.CryptoP2(c_Key1, c_Key2, false);

				// Save puts GUID.GetGUID() in front of the data before encoding it, and this line
				// removes the first 32 decoded characters, so both sides must agree on that prefix
				// length. Decoded text shorter than 32 characters makes Substring throw.
				InstanceInfo_Decode = l_Crypt.Decode(InstanceInfo).Substring(32);
			
				BSTRX l_BSTRX = new BSTRX(InstanceInfo_Decode, BSTRX.StringStyle.Plain);

				// The entry must split into exactly six items; any other count stops loading with
				// a UserException instead of filling the properties partly.
				if (l_BSTRX.Items.Length != 6)
				{
					throw new UserException("LB4InstanceID.ini/InstanceInfo Format Error");
				}

				// The item order here must match the order Save writes at indexes 0 to 5.
				OwnerID = l_BSTRX[0];
				NodeID = l_BSTRX[1];
				SID = l_BSTRX[2];
				ComputerName = l_BSTRX[3];
				NodeInstanceID = l_BSTRX[4];
				HostTag = l_BSTRX[5];
			}
		}

		/// <summary>
		/// リフレッシュ処理を行う。
		/// </summary>
		public void Refresh()
		{
			// When the INIFile refresh reports false, the values already in memory are kept and
			// doLoad does not run.
			if (!m_INIFile.Refresh())
			{
				return;
			}

			doLoad();
		}

		/// <summary>
		/// 更新処理を行う。
		/// </summary>
		public void Save()
		{
			// The six slots are filled in the same order that doLoad reads them.
			BSTRX l_BSTRX = new BSTRX(6);

			l_BSTRX[0] = OwnerID;
			l_BSTRX[1] = NodeID;
			l_BSTRX[2] = SID;
			l_BSTRX[3] = ComputerName;
			l_BSTRX[4] = NodeInstanceID;
			l_BSTRX[5] = HostTag;

			String l_InstanceInfo_Decode = l_BSTRX.Plain;
		
			// If the plain text equals what was last loaded or saved, nothing is encrypted or
			// written, so a refresh that changes nothing leaves the file untouched.
			if (InstanceInfo_Decode == l_InstanceInfo_Decode)
			{
				return;
			}

			InstanceInfo_Decode = l_InstanceInfo_Decode;

			Crypto.CryptoP2 l_Crypt = new Crypto.CryptoP2(c_Key1, c_Key2, false);

			// A new GUID prefix is added on every real save, so the stored ciphertext changes even
			// when only one field changes.
			InstanceInfo = l_Crypt.Encode(GUID.GetGUID() + InstanceInfo_Decode);

			m_INIFile[c_InstanceInfo].SetStringSingleValue(InstanceInfo);

			// The entry is set in memory first and then written to disk, tagged with
			// LB4Environments.SystemCD.
			m_INIFile.Save(LB4Environments.SystemCD);
		}

		/// <summary>
		/// 自インスタンス情報の更新を行う。
		/// </summary>
		public void RefreshInstanceInfo()
		{
			String l_SID;

			try
			{
				// If the SID lookup throws for any reason, the computer name is used in its place,
				// so the stored SID may hold a computer name.
				l_SID = BRGEnvironments.MyComputerSID;
			}
			catch
			{
				l_SID = BRGEnvironments.ComputerName;
			}

            // This check must run before OwnerID, NodeID and SID are overwritten below. It
            // compares the values loaded from the file with the current environment; run
            // afterwards, it would always see them as equal.
            if (doCheckNodeInstanceID(l_SID))
			{
				NodeInstanceID = GUID.GetGUID();
			}

            // The host tag is recomputed on every refresh, whether or not NodeInstanceID changes.
            HostTag = doGetHostTag();

			OwnerID = UCS.Common.INIAgentENV.OwnerID;
			NodeID = UCS.Common.INIAgentENV.NodeID;
			SID = l_SID;
			ComputerName = BRGEnvironments.ComputerName;

			// Save writes only when one of the six fields differs from the stored entry.
			Save();
		}

		/// <summary>
		/// NodeInstanceIDの再採番必要確認
        /// <para>NodeInstanceIDの再採番不要条件　→ 常駐ノードで連携サーバやコンピュータ名が変わらない場合</para>
		/// </summary>
		/// <param name="inSID">SID</param>
		/// <returns>再採番(true)、再採番しない(false)</returns>
		private bool doCheckNodeInstanceID(String inSID)
		{
			// An empty ID, for example from a missing INI entry, always leads to a new one.
			if (String.IsNullOrEmpty(NodeInstanceID))
			{
				return true;
			}

			// The ID is kept only when owner, node and SID all still match. For example, if
			// OwnerID and NodeID are unchanged but the SID now differs, this test fails and a new
			// GUID is assigned. A change in computer name alone does not reach this test.
			if (OwnerID == UCS.Common.INIAgentENV.OwnerID && NodeID == UCS.Common.INIAgentENV.NodeID && SID == inSID)
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// HOST_TAGの取得
        /// <para>単一インスタンスノードの場合は、HOST_TAGを付与しない</para>
        /// </summary>
        /// <returns>HOST_TAG</returns>
        private string doGetHostTag()
        {
            // Only a multi-instance node gets a tag; for any other node HostTag is stored as an
            // empty string.
            if (UCS.Common.INIAgentENV.IsMultiInstanceNode == true)
            {
                return GetHostTag(UCS.Common.INIAgentENV.OwnerID, UCS.Common.INIAgentENV.NodeID, BRGEnvironments.ComputerName);
            }

            return String.Empty;
        }
    }
}
