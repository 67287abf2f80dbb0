namespace lorrevia.com.UCS.Central
{
	using lorrevia.com.Bridge.Common ;
	using lorrevia.com.UCS.Monitor ;
	using System ;

	/// <summary>
	/// AzureInstance 監視状態Table
	/// </summary>
	public class TBLMonitorStatus_AzureInstance : TBLMonitorStatus
	{
		/// <summary> AzureDeploymentSlotType </summary>
		private AzureDeploymentSlotTypeCode m_AzureDeploymentSlotType ;
		/// <summary> CurrentInstanceNumber </summary>
		private int m_CurrentInstanceNumber ;
		/// <summary> ReadyInstanceNumber </summary>
		private int m_ReadyInstanceNumber ;

		/// <summary> AzureDeploymentSlotType ／ 取得／設定 </summary>
		public AzureDeploymentSlotTypeCode AzureDeploymentSlotType
		{
			get { return m_AzureDeploymentSlotType ; }
			set { m_AzureDeploymentSlotType = value ; }
		}
		/// <summary> CurrentInstanceNumber ／ 取得／設定 </summary>
		public int CurrentInstanceNumber
		{
			get { return m_CurrentInstanceNumber ; }
			set { m_CurrentInstanceNumber = value ; }
		}
		/// <summary> ReadyInstanceNumber ／ 取得／設定 </summary>
		public int ReadyInstanceNumber
		{
			get { return m_ReadyInstanceNumber ; }
			set { m_ReadyInstanceNumber = value ; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inNodeID">Node ID</param>
		/// <param name="inNodeInstanceID">Node Instance ID</param>
		public TBLMonitorStatus_AzureInstance( String inNodeID , String inNodeInstanceID ) : base( inNodeID , inNodeInstanceID , MonitorTypeCode.AzureInstance )
		{
			// MonitorKey ／ MonitorData を分解し、Property 設定
			SetMonitorKeyAndData() ;

			// CallBack method 登録
			SetCallBack( GetMonitorKeyAndData ) ;
		}

		/// <summary>
		/// 基底クラスへの引き渡しコンストラクタ
		/// </summary>
		/// <param name="inSqlReader">読み出しが終わっている Reader</param>
		public TBLMonitorStatus_AzureInstance( System.Data.SqlClient.SqlDataReader inSqlReader ) : base( inSqlReader )
		{
			// MonitorKey ／ MonitorData を分解し、Property 設定
			SetMonitorKeyAndData() ;

			// CallBack method 登録
			SetCallBack( GetMonitorKeyAndData ) ;
		}

		/// <summary>
		/// MonitorKey ／ MonitorData を分解し、Property 設定
		/// </summary>
		private void SetMonitorKeyAndData()
		{
			// An empty key is read as the Production slot, so a record without a key still gets a
			// defined slot type.
			if ( MonitorKey.Length == 0 )
			{
				m_AzureDeploymentSlotType = AzureDeploymentSlotTypeCode.Production ;
			}
			else
			{
				// Slot 0 holds the slot type as decimal text, written in this form by
				// GetMonitorKeyAndData.
				BSTRX sInf = new BSTRX( MonitorKey , BSTRX.StringStyle.Base64Extension ) ;
				m_AzureDeploymentSlotType = (AzureDeploymentSlotTypeCode)int.Parse( sInf[ 0 ] ) ;
			}
			// Empty data means no counts yet, so both instance numbers start at 0.
			if ( MonitorData.Length == 0 )
			{
				m_CurrentInstanceNumber = 0 ;
				m_ReadyInstanceNumber = 0 ;
			}
			else
			{
				// Slot 0 is the current count and slot 1 the ready count; this order must match
				// GetMonitorKeyAndData.
				BSTRX sInf = new BSTRX( MonitorData , BSTRX.StringStyle.Base64Extension ) ;
				m_CurrentInstanceNumber = int.Parse( sInf[ 0 ] ) ;
				m_ReadyInstanceNumber = int.Parse( sInf[ 1 ] ) ;
			}
			return ;
		}

		/// <summary>
		/// MonitorKey ／ MonitorData を組み立て、Property に設定
		/// </summary>
		private void GetMonitorKeyAndData()
		{
			// Registered as the callback in both constructors, so the key and data are rebuilt
			// from the properties whenever the base class invokes it.
			BSTRX sInf = new BSTRX( 1 ) ;
			sInf[ 0 ] = ((int)m_AzureDeploymentSlotType).ToString() ;
			MonitorKey = sInf.Base64Extension ;
			BSTRX sInf2 = new BSTRX( 2 ) ;
			sInf2[ 0 ] = m_CurrentInstanceNumber.ToString() ;
			sInf2[ 1 ] = m_ReadyInstanceNumber.ToString() ;
			MonitorData = sInf2.Base64Extension ;
			return ;
		}

		/// <summary>
		/// ソートキー Key 2 の算出メソッド
		/// </summary>
		/// <returns>ソートキー Key 2</returns>
		protected override Int32 GetSortKey2()
		{
			// A fixed value, so every AzureInstance status falls into the same group under sort
			// key 2.
			return( 4000 ) ;
		}

		/// <summary>
		/// ソートキー Key 3 の算出メソッド
		/// </summary>
		/// <returns>ソートキー Key 3</returns>
		protected override String GetSortKey3()
		{
			// Sorts by the enum name turned into hex text, so the order follows the name text
			// rather than the numeric code.
			return( ConvertMethod.String2HexString( AzureDeploymentSlotType.ToString() ) ) ;
		}
	}
}
