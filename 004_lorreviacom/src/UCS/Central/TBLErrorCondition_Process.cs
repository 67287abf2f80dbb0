/*
 * Holds a process-count alert condition made of a process name with a minimum and a maximum
 * instance count. The values are kept as fields and also as the base class string
 * ErrorConditionValue. Each constructor lets the base set that string first, from a type code, a
 * SqlDataReader row or an encoded string. It then decodes the string into the fields, or uses
 * defaults when the string is empty. Last, it registers GetErrorConditionValue, which re-encodes
 * the fields in the same slot order.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;
using System.Speech.Synthesis;
using HJCentral = lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
	/// <summary>프로세스 감시 조건 항목</summary>
	public class TBLErrorCondition_Process : TBLErrorCondition
	{
		// Private Data
		private string		m_ProcessName;				// 프로세스 이름
		private int			m_ProcessMinCount;			// 프로세스 최소 개수
		private int			m_ProcessMaxCount;			// 프로세스 최대 개수

		// Properties
		public string ProcessName
		{
			get { return m_ProcessName; }
			set { m_ProcessName = value; }
		}
		public int ProcessMinCount
		{
			get { return m_ProcessMinCount; }
			set { m_ProcessMinCount = value; }
		}
		public int ProcessMaxCount
		{
			get { return m_ProcessMaxCount; }
			set { m_ProcessMaxCount = value; }
		}

		// Constructor
		public TBLErrorCondition_Process() : base(ErrorConditionTypeCode.Process)
		{
			// ErrorConditionValue has already been set by the base constructor when it is decoded
			// here.
			this.SetErrorConditionValue();
			// Gives the base a delegate that rebuilds ErrorConditionValue from the fields.
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_Process(SqlDataReader inSqlReader) : base(inSqlReader)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_Process(string inEncodeString) : base(inEncodeString)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}

		// Method (조건식 값 설정)
		private void SetErrorConditionValue()
		{
			// An empty string gives no name, a minimum of 1 and a maximum of -1. Otherwise slot 0
			// is the name, slot 1 the minimum and slot 2 the maximum; bad numeric text makes
			// Int32.Parse throw.
			if (this.ErrorConditionValue.Length == 0)
			{
				m_ProcessName = String.Empty;
				m_ProcessMinCount = 1;
				m_ProcessMaxCount = -1;
			}
			else
			{
				lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(this.ErrorConditionValue, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
				m_ProcessName = _BSTRX[0];
				m_ProcessMinCount = Int32.Parse(_BSTRX[1]);
				m_ProcessMaxCount = Int32.Parse(_BSTRX[2]);
			}
		}

		// Method (조건식 값 반환)
		private void GetErrorConditionValue()
		{
			// Writes the slots in reading order. For example, "svc" with 1 and -1 becomes "svc",
			// "1", "-1".
			lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(3);
			_BSTRX[0] = m_ProcessName;
			_BSTRX[1] = m_ProcessMinCount.ToString();
			_BSTRX[2] = m_ProcessMaxCount.ToString();
			this.ErrorConditionValue = _BSTRX.Base64Extension;
		}
	}
}
