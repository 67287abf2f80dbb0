/*
 * Holds a free-disk-space alert condition made of a drive name, a minimum free byte count and a
 * minimum free percentage. The values are kept as fields and also as the base class string
 * ErrorConditionValue. Each constructor lets the base set that string first, then decodes it into
 * the fields, or uses defaults when it is empty. It then registers GetErrorConditionValue to pack
 * the fields back into the string. The byte count is a long, so it is parsed with Int64.Parse.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;
using System.Speech.Synthesis;
using HJCentral = lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
	/// <summary>디스크의 공백용량 감시 조건 항목</summary>
	public class TBLErrorCondition_DiskSpace : TBLErrorCondition
	{
		// Private Data
		private string		m_DriveName;				// 드라이브 이름
		private long		m_FreeMinBytes;				// 남은 최소 용량(Bytes)
		private int			m_FreeMinPercent;			// 남은 최소 용량 비율(%)

		// Properties
		public string DriveName
		{
			get { return m_DriveName; }
			set { m_DriveName = value; }
		}
		public long FreeMinBytes
		{
			get { return m_FreeMinBytes; }
			set { m_FreeMinBytes = value; }
		}
		public int FreeMinPercent
		{
			get { return m_FreeMinPercent; }
			set { m_FreeMinPercent = value; }
		}

		// Constructor
		public TBLErrorCondition_DiskSpace() : base(ErrorConditionTypeCode.DiskSpace)
		{
			// Decoding happens here because the base constructor has already filled
			// ErrorConditionValue.
			this.SetErrorConditionValue();
			// Registers the packing method with the base, as a delegate.
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_DiskSpace(SqlDataReader inSqlReader) : base(inSqlReader)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_DiskSpace(string inEncodeString) : base(inEncodeString)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}

		// Method (조건식 값 설정)
		private void SetErrorConditionValue()
		{
			// An empty string gives no drive name, -1 bytes and 10 percent. Otherwise slot 0 is
			// the drive, slot 1 the bytes and slot 2 the percent; bad numeric text makes the parse
			// throw.
			if (this.ErrorConditionValue.Length == 0)
			{
				m_DriveName = String.Empty;
				m_FreeMinBytes = -1L;
				m_FreeMinPercent = 10;
			}
			else
			{
				lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(this.ErrorConditionValue, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
				m_DriveName = _BSTRX[0];
				m_FreeMinBytes = Int64.Parse(_BSTRX[1]);
				m_FreeMinPercent = Int32.Parse(_BSTRX[2]);
			}
		}

		// Method (조건식 값 반환)
		private void GetErrorConditionValue()
		{
			// Writes the slots in the order they are read back. For example, "D:" with -1 and 10
			// becomes "D:", "-1", "10".
			lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(3);
			_BSTRX[0] = m_DriveName;
			_BSTRX[1] = m_FreeMinBytes.ToString();
			_BSTRX[2] = m_FreeMinPercent.ToString();
			this.ErrorConditionValue = _BSTRX.Base64Extension;
		}
	}
}
