using System;
using System.Web;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 短期用 注文管理メモ格納庫
	/// </summary>
	public class ShortMemoStore : MemoStoreBase
	{
		/// <summary>
		/// アプリケーション名
		/// </summary>
		private const string c_AppName = "BRGWebForm/ShortMemoStore";

		/// <summary>
		/// 保存者ID
		/// </summary>
		private static string s_SaveOwnerID;

		/// <summary>
		/// 保存者ID
		/// </summary>
		public static string SaveOwnerID
		{
			get
			{

				if (s_SaveOwnerID == null)
				{
					// Resolved once per process and shared by all instances; concurrent first
					// reads may each run the lookup.
					s_SaveOwnerID = Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD);
				}

				return s_SaveOwnerID;

			}
		}

		/// <summary>
		/// インスタンスを初期化する
		/// </summary>
		public ShortMemoStore()
			: base
			(
				ShortMemoStore.c_AppName,
				ShortMemoStore.SaveOwnerID,
				UseTypeCode.DIRMemoStore
			)
		{
		}

		/// <summary>
		/// インスタンスを初期化する
		/// </summary>
		/// <param name="inMemoID">メモID</param>
		public ShortMemoStore(string inMemoID)
			: base
			(
				ShortMemoStore.c_AppName,
				ShortMemoStore.SaveOwnerID,
				UseTypeCode.DIRMemoStore,
				inMemoID
			)
		{
		}

		/// <summary>
		/// ディレクトリの開放ユーティリティーに保存する．
		/// </summary>
		public override void Save()
		{

			// Each save resets expiry to five minutes after the current UTC time, so saving again
			// extends the note's life.
			this.ExpireTime = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddMinutes(5));

			base.Save();
		}
	}
}
