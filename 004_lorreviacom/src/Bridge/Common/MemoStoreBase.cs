/*
 * Keeps a small string-to-string memo in memory and stores it as one encoded row through
 * StoreDBConnect and TBLMemoStore. The row is keyed by a memo ID together with an owner ID and a
 * use type. The first constructor starts a new memo with a fresh GUID and reads nothing, while the
 * second loads an existing row by ID through Reload. Edits through the indexer, Remove, Clear and
 * ExpireTime raise an updated flag. Save fires the before-save event, which can cancel, and then
 * inserts or updates the row. The release method registered in each constructor saves pending
 * changes when Updated is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>メモストアの基本クラスです</summary>
	public abstract class MemoStoreBase : DisposeBase
	{
		private string m_AppName; 
		private string m_MemoID; 
		private string m_OwnerID; 
		private UseTypeCode m_UseType; 
		/// <summary>
		/// Stays null after the first constructor until it is assigned, and that is what the first
		/// Save passes on to the row. A load sets it from the row, or to MaxDateTime when no row is
		/// found.
		/// </summary>
		private UTCDateTime m_ExpireTime = null; 
		private bool m_Updated = false; 
		/// <summary>
		/// True while no row is known to exist, which makes the next Save insert the row instead of
		/// locking and updating it.
		/// </summary>
		private bool m_NotFound = false;
		private Dictionary<string, string> m_MemoDictionary = null;
		///<summary>保存直前イベント。このイベントで保存をキャンセルできます。</summary>
		public MemoStoreBeforeSaveEventHandler   MemoStoreBeforeSaveEvent;

		///<summary>アプリケーション名</summary>
		public string AppName
		{
			get{return m_AppName;}
			set{m_AppName = value;}
		}
		///<summary>メモID</summary>
		public string MemoID
		{
			get{return m_MemoID;}
		}
		///<summary>オーナーID</summary>
		public string OwnerID
		{
			get{return m_OwnerID;}
		}
		///<summary>使用タイプ</summary>
		public UseTypeCode UseType
		{
			get{return m_UseType;}
		}
		///<summary>メモの有効期限</summary>
		public UTCDateTime ExpireTime
		{
			get{return m_ExpireTime;}
			set
			{
				m_ExpireTime = value;
				m_Updated = true;
			}
		}
		///<summary>更新されていて保存が必要な場合にtrue</summary>
		public bool Updated
		{
			get
			{
				// Reading this property raises the before-save event, so a handler that cancels
				// makes it report false even when edits are pending.
				if (! BeforeSave()) { return false; }
				return m_Updated;
			}
		}
		///<summary>更新フラグをリセットします。</summary>
		public void ResetUpdated()
		{
			m_Updated = false;
		}

        ///<summary>新規作成時で、まだ保存されていない場合にtrue</summary>
        public bool NotFound
        {
            get { return m_NotFound; }
            protected set { m_NotFound = value; }
        }


		protected Dictionary<string, string> MemoDictionary
		{
			get{return m_MemoDictionary;}
		}
		///<summary>コンストラクタ</summary>
		public MemoStoreBase(string inAppName, string inOwnerID, UseTypeCode inUseType)
		{
			AddRelease(new ReleaseMethod(doRelease)); 
			m_AppName = inAppName; 
			// A freshly generated ID is taken as having no row, so NotFound is set without
			// querying the database.
			m_MemoID = GUID.GetGUID();
			m_OwnerID = inOwnerID; 
			m_UseType = inUseType; 
			m_NotFound = true; 
			// The dictionary is still null at this point, so this leaves the flag false and a new,
			// unedited memo is not saved on release.
			Clear(); 
		}
		///<summary>ディクショナリをクリアする</summary>
		public void Clear()
		{
			// The flag is set from whether there were entries to drop: false when the dictionary
			// is null or empty, true otherwise.
			if(m_MemoDictionary == null)
			{
				m_Updated = false; 
			}
			else if(m_MemoDictionary.Count == 0)
			{
				m_Updated = false; 
			}
			else
			{
				m_Updated = true; 
			}
			m_MemoDictionary = new Dictionary<string, string>(); 
		}

		///<summary>コンストラクタ</summary>
		public MemoStoreBase(string inAppName, string inOwnerID, UseTypeCode inUseType, string inMemoID)
		{
			AddRelease(new ReleaseMethod(doRelease));
			m_AppName = inAppName; 
			m_MemoID = inMemoID; 
			m_OwnerID = inOwnerID; 
			m_UseType = inUseType; 
			m_Updated = false; 
			// Loads immediately, so constructing a memo with an ID opens a database connection and
			// reads the row.
			Reload(); 
		}

        ///<summary>キー名一覧</summary>
        public string[] Keys
        {
            get { return m_MemoDictionary.Keys.ToArray<string>(); }
        }

		///<summary>値キー</summary>
		public string this[string inKey]
		{
			get
			{
                
				// A missing key and a key stored with an empty value look the same here; use
				// ContainsKey to tell them apart.
				if (! m_MemoDictionary.ContainsKey(inKey))
				{
                    // 存在しない場合は空文字を返す。
                    return string.Empty;
				}
				return m_MemoDictionary[inKey]; 
			}
			set
			{
				// Writing the value already stored leaves the flag untouched, while adding a new
				// key always marks the memo updated.
				if(m_MemoDictionary.ContainsKey(inKey))
				{ 
					if(m_MemoDictionary[inKey] != value)
					{
						m_MemoDictionary[inKey] = value; 
						m_Updated = true; 
					}
				}
				else
				{
					m_MemoDictionary.Add(inKey, value); 
					m_Updated = true; 
				}
			}
		}

        ///<summary>エンコード文字列</summary>
        public string EncodeString
        {
            get
            {
                // Flattens the dictionary into alternating items, each key at an even index with
                // its value right after it. For example, {"a":"1","b":"2"} becomes a, 1, b, 2 in a
                // BSTRX of 4 items.
                BSTRX createString = new BSTRX(m_MemoDictionary.Count * 2);
                int i = 0;
                foreach (string key in m_MemoDictionary.Keys)
                {
                    createString[i] = key;
                    createString[i + 1] = m_MemoDictionary[key];
                    i = i + 2;
                }
                return createString.Base64Extension;
            }
            set
            {
                // Replaces the whole dictionary without touching the updated flag, so decoding a
                // loaded row leaves the memo with nothing to save. An item list that holds the
                // same key twice makes Dictionary.Add throw.
                m_MemoDictionary = new Dictionary<string, string>();
                BSTRX createString = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                for (int i = 0; i < createString.Items.Length; i += 2)
                {
                    m_MemoDictionary.Add(createString[i], createString[i + 1]);
                }
            }
        }


		///<summary>キーが存在すればtrue</summary>
		public bool ContainsKey(string inKey)
		{
			return (m_MemoDictionary.ContainsKey(inKey)); 
		}
		///<summary>キーを削除する</summary>
		public void Remove(string inKey)
		{
			if (! m_MemoDictionary.ContainsKey(inKey))
			{
				return; 
			}
			m_MemoDictionary.Remove(inKey); 
			m_Updated = true; 
		}
		///<summary>読込</summary>
		public void Reload()
		{
			// Cleared before loading so that the state read from the database counts as saved.
			m_Updated = false; 
			doReload_DB(); 
		}
		private void doReload_DB()
		{
			using(StoreDBConnect tempConnect = new StoreDBConnect(m_AppName))
			{
				TBLMemoStore tempTBLMemoStore = TBLMemoStore.FindTBLMemoStore(tempConnect, m_MemoID, m_OwnerID, m_UseType); 
				if(tempTBLMemoStore == null)
				{
					// When no row matches the ID, owner and use type, the memo comes back empty
					// with the maximum expiry, and the next Save inserts it.
					m_ExpireTime = UTCDateTime.MaxDateTime; 
					m_MemoDictionary = new Dictionary<string, string>(); 
					m_NotFound = true; 
					return; 
				}
				m_NotFound = false; 
				m_ExpireTime = tempTBLMemoStore.ExpireTime; 
                EncodeString = tempTBLMemoStore.MemoData; 
			}
		}
		///<summary>変更をキャンセルする</summary>
		public void Cancel()
		{
			// Only the flag is reset; the in-memory entries and expiry keep their edited values.
			m_Updated = false; 
		}
		///<summary>保存</summary>
		public virtual void Save()
		{
			if (!BeforeSave())
			{
				return;
			}
			doSave_DB(); 
			// Reached only when doSave_DB returns normally, so an exception from the database
			// leaves the memo marked updated.
			m_Updated = false; 
		}
		private bool BeforeSave()
		{
			if(MemoStoreBeforeSaveEvent != null)
			{
				MemoStoreBeforeSaveEventArgs tempMemoStoreBeforeSaveEventArgs = new MemoStoreBeforeSaveEventArgs(); 
				MemoStoreBeforeSaveEvent(this, tempMemoStoreBeforeSaveEventArgs); 
				// Every subscribed handler shares one args object, so the value left after the
				// last handler runs decides whether the save goes ahead.
				if (tempMemoStoreBeforeSaveEventArgs.Cancel)
				{
					return false;
				}
			}
			return true;
		}
		private void doSave_DB()
		{
			using(StoreDBConnect tempConnect = new StoreDBConnect(m_AppName))
			{
				// 新規なら、INSERTです。
				if (m_NotFound)
				{
					// This insert runs outside a transaction, and NotFound is cleared only after
					// it succeeds.
					doGetInsert_DB().Insert(tempConnect);
					m_NotFound = false;
					return;
				}
				// 既存なら、ロックです。
				tempConnect.BeginTransaction();
				// The locking read looks the row up by memo ID alone, while the load also matches
				// owner and use type. When the row is found, its owner and use type are
				// overwritten with this object's values.
				TBLMemoStore tempMemoStore = TBLMemoStore.GetTBLMemoStoreWithLock(m_MemoID, tempConnect);
                // 新規なら、ロック時にINSERTです。
				if (tempMemoStore == null)
				{
					// A row that disappeared after the load is recreated inside the same
					// transaction.
					tempMemoStore = doGetInsert_DB();
                    tempMemoStore.Insert(tempConnect);
				}
                else
				{
                    tempMemoStore.OwnerID = m_OwnerID; 
					tempMemoStore.UseType = m_UseType; 
					tempMemoStore.ExpireTime = m_ExpireTime;
                    tempMemoStore.MemoData = EncodeString;
                    tempMemoStore.Update(tempConnect);
				}
                tempConnect.CommitTransaction();
			}
		}
		private TBLMemoStore doGetInsert_DB()
		{
			TBLMemoStore tempItem = new TBLMemoStore(); 
			tempItem.MemoID = m_MemoID; 
			tempItem.OwnerID = m_OwnerID; 
			tempItem.UseType = m_UseType; 
			tempItem.ExpireTime = m_ExpireTime;
			tempItem.MemoData = EncodeString;
			return tempItem; 
		}

		private void doRelease()
		{
            // Reading Updated fires the before-save event once here, and Save fires it a second
            // time.
            if (!Updated ) { return; }
			Save(); 
		}
	}
    /// <summary>保存前イベントです</summary>
	public class MemoStoreBeforeSaveEventArgs : EventArgs
	{
		private bool m_Cancel; 

        /// <summary>キャンセルするならtrueをセットします。</summary>
        public bool Cancel
		{
			get{return m_Cancel;}
			set{m_Cancel = value;}
		}
		///<summary>コンストラクタ</summary>
		public MemoStoreBeforeSaveEventArgs()
		{
			m_Cancel = false;
		}
	}
}
