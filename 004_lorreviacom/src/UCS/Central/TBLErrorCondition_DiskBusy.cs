/*
 * Holds a disk-access alert condition made of a drive name, a busy ceiling in percent and a time
 * limit in minutes. The values are kept as fields and also as the base class string
 * ErrorConditionValue. Each constructor lets the base set that string first, from a type code, a
 * SqlDataReader row or an encoded string. It then decodes the string into the fields, or uses
 * defaults when the string is empty. Last, it registers GetErrorConditionValue, which re-encodes
 * the three fields in the same slot order.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization.Formatters.Binary;
using System.Speech.Synthesis;
using HJCentral = lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
	/// <summary>디스크의 엑세스(저장매체 물리 엑세스) 점유율 감시 조건 항목</summary>
	public class TBLErrorCondition_DiskBusy : TBLErrorCondition
	{
		// Private Data
		private string		m_DriveName;				// 드라이브 이름
		private int			m_BusyMaxPercent;			// 점유율 상한값(%)
		private int			m_LimitMinutes;				// 상한값 제한시간(분)

		// Properties
		public string DriveName
		{
			get { return m_DriveName; }
			set { m_DriveName = value; }
		}
		public int BusyMaxPercent
		{
			get { return m_BusyMaxPercent; }
			set { m_BusyMaxPercent = value; }
		}
		public int LimitMinutes
		{
			get { return m_LimitMinutes; }
			set { m_LimitMinutes = value; }
		}

		// Constructor
		public TBLErrorCondition_DiskBusy() : base(ErrorConditionTypeCode.DiskBusy)
		{
			// The base constructor has already run, so ErrorConditionValue is filled before it is
			// decoded here.
			this.SetErrorConditionValue();
			// Gives the base a delegate that rebuilds ErrorConditionValue from the current field
			// values.
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_DiskBusy(SqlDataReader inSqlReader) : base(inSqlReader)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}
		public TBLErrorCondition_DiskBusy(string inEncodeString) : base(inEncodeString)
		{
			this.SetErrorConditionValue();
			this.SetCallBack(new CallBackMethod(this.GetErrorConditionValue));
		}

		// Method (조건식 값 설정)
		private void SetErrorConditionValue()
		{
			// An empty string means defaults: no drive name, 90 percent and 15 minutes. Otherwise
			// the three slots are read in order as name, percent and minutes; non-numeric text in
			// slot 1 or 2 makes Int32.Parse throw.
			if (this.ErrorConditionValue.Length == 0)
			{
				m_DriveName = String.Empty;
				m_BusyMaxPercent = 90;
				m_LimitMinutes = 15;
			}
			else
			{
				lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(this.ErrorConditionValue, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);
				m_DriveName = _BSTRX[0];
				m_BusyMaxPercent = Int32.Parse(_BSTRX[1]);
				m_LimitMinutes = Int32.Parse(_BSTRX[2]);
			}
		}

		// Method (조건식 값 반환)
		private void GetErrorConditionValue()
		{
			// Slot order must match SetErrorConditionValue exactly. For example, drive "C:" with
			// 90 and 15 packs "C:", "90", "15".
			lorrevia.com.Bridge.Common.BSTRX _BSTRX = new lorrevia.com.Bridge.Common.BSTRX(3);
			_BSTRX[0] = m_DriveName;
			_BSTRX[1] = m_BusyMaxPercent.ToString();
			_BSTRX[2] = m_LimitMinutes.ToString();
			this.ErrorConditionValue = _BSTRX.Base64Extension;
		}
	}
}
