/*
 * Holds a virtual-memory alert condition made of a minimum free byte count, a minimum free
 * percentage and a time limit in minutes. The values are kept as fields and also as the base class
 * string ErrorConditionValue. Each constructor lets the base set that string, then decodes it into
 * the fields, or uses defaults when it is empty. It then registers GetErrorConditionValue to pack
 * the fields back. Both free-amount getters report a stored 0 as -1.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;
using System.Speech.Synthesis;
using HJCentral = lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
	/// <summary>실제 가상 메모리 사용량 감시 조건 항목</summary>
	public class TBLErrorCondition_VirtualMemory : TBLErrorCondition
	{
		// Private Data
		private long		m_FreeMinBytes;				// 여유 최소값메모리 용량
		private int			m_FreeMinPercent;			// 여유 최소값 메모리 비율(%)
		private int			m_LimitMinutes;				// 최소값 제한시간(분)

		// Properties
		public long FreeMinBytes
		{
			// Reports a stored 0 as -1. The encoded string keeps the raw field, so a 0 set here
			// still packs as "0".
			get { return (m_FreeMinBytes == 0 ? -1 : m_FreeMinBytes); }
			set { m_FreeMinBytes = value; }
		}
		public int FreeMinPercent
		{
			// Same mapping: a stored 0 reads as -1, and any other value, such as 10, reads
			// unchanged.
			get { return (m_FreeMinPercent == 0 ? -1 : m_FreeMinPercent); }
			set { m_FreeMinPercent = value; }
		}
		public int LimitMinutes
		{
			get { return m_LimitMinutes; }
			set { m_LimitMinutes = value; }
		}

		// Constructor
		public TBLErrorCondition_VirtualMemory() : base(ErrorConditionTypeCode.VirtualMemory)
		{
			// The base constructor has already set ErrorConditionValue before it is decoded here.
			this.SetErrorConditionValue();
			// Passes the packing method to the base as a delegate.
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_VirtualMemory(SqlDataReader inSqlReader) : base(inSqlReader)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_VirtualMemory(string inEncodeString) : base(inEncodeString)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}

		// Method (조건식 값 설정)
		private void SetErrorConditionValue()
		{
			// An empty string gives -1 bytes, 10 percent and 15 minutes. Otherwise the slots are
			// bytes (Int64), percent and minutes; bad text makes the parse throw.
			if (this.ErrorConditionValue.Length == 0)
			{
				m_FreeMinBytes = -1L;
				m_FreeMinPercent = 10;
				m_LimitMinutes = 15;
			}
			else
			{
				lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(this.ErrorConditionValue, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
				m_FreeMinBytes = Int64.Parse(_BSTRX[0]);
				m_FreeMinPercent = Int32.Parse(_BSTRX[1]);
				m_LimitMinutes = Int32.Parse(_BSTRX[2]);
			}
		}

		// Method (조건식 값 반환)
		private void GetErrorConditionValue()
		{
			// Packs the raw fields, not the -1-mapped properties. For example, -1, 10, 15 becomes
			// "-1", "10", "15".
			lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(3);
			_BSTRX[0] = m_FreeMinBytes.ToString();
			_BSTRX[1] = m_FreeMinPercent.ToString();
			_BSTRX[2] = m_LimitMinutes.ToString();
			this.ErrorConditionValue = _BSTRX.Base64Extension;
		}
	}
}
