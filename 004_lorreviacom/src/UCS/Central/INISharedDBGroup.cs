/*
 * Parses one row of exactly four columns describing a shared DB group: its code, the maximum owner
 * count, a free-space limit in MB and a ';'-separated list of shared DB codes. Each column is
 * validated in turn, and the first failure throws a UserException naming the bad value.
 * LimitFreeSpaceBytes converts the MB limit through FileControl.GetFileSize, and Compare orders
 * groups by code ignoring case.
 */
using System;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// SharedDB.ini 用
	/// </summary>
	public class INISharedDBGroup
	{
		private string m_SharedDBGroupCD;
		private int m_MaximumOwnerCount;
		private int m_LimitFreeSpaceMB;
		private string[] m_SharedDBCDs;

		public string SharedDBGroupCD
		{
			get
			{
				return m_SharedDBGroupCD;
			}
		}

		/// <summary>
		/// この共有DBで持てる Owner 数の上限
		/// </summary>
		public int MaximumOwnerCount
		{
			get
			{
				return m_MaximumOwnerCount;
			}
		}

		/// <summary>
		/// かつて、空き容量の上限を指定していたが、共有DB当たり共有DB空間が50GBとなった。
		/// よって残り数Gbに達しても almost_full 状態にはしない。
		/// 残り1GB以下にまでなったら formatted から almost_full にするという制約はした(2009-02-10)
		/// </summary>
		public int LimitFreeSpaceMB
		{
			get
			{
				return m_LimitFreeSpaceMB;
			}
		}

		public long LimitFreeSpaceBytes
		{
			get
			{
				// Computed on every read rather than stored, so it always follows
				// m_LimitFreeSpaceMB.
				return FileControl.GetFileSize(LimitFreeSpaceMB, FileControl.SizeUnit.MB);
			}
		}

		public string[] SharedDBCDs
		{
			get
			{
				return m_SharedDBCDs;
			}
		}

		//////////////////////////////////////////////////////////////////////

		public INISharedDBGroup(string inCSVString)
		{
			CSV theBSTR = new CSV(inCSVString, CSV.StringStyle.Plain);
			if (theBSTR.Items.Length != 4)
			{
				throw new UserException("SharedDBGroup CSV Invalid : ItemCount");
			}
			
			Code_SharedDBGroupCD.CheckResultCode theCheckResult_SharedDBGroupCD = Code_SharedDBGroupCD.Check(theBSTR[0], out m_SharedDBGroupCD);
			if (theCheckResult_SharedDBGroupCD != Code_SharedDBGroupCD.CheckResultCode.OK)
			{
				throw new UserException("SharedDBGroup CSV Invalid : SharedDBGroupCD Error " + theBSTR[0] + " " + theCheckResult_SharedDBGroupCD.ToString());
			}

			if (int.TryParse(theBSTR[1], out m_MaximumOwnerCount) == false)
			{
				throw new UserException("SharedDBGroup CSV Invalid : MaximumOwnerCount Error " + theBSTR[1]);
			}

			if (int.TryParse(theBSTR[2], out m_LimitFreeSpaceMB) == false)
			{
				throw new UserException("SharedDBGroup CSV Invalid : LimitFreeSpaceMB Error " + theBSTR[2]);
			}

			// Empty pieces are dropped, so a trailing ';' or a doubled ';;' adds no entry. Each
			// remaining piece is checked as a SharedDBCD, and the value Check hands back is what
			// gets stored.
			var theSharedDBCDs = theBSTR[3].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			m_SharedDBCDs = new string[theSharedDBCDs.Length];
			for (int ii = 0; ii < theSharedDBCDs.Length; ii++)
			{
				string theSharedDBCD;
				Code_SharedDBCD.CheckResultCode theCheckResult = Code_SharedDBCD.Check(theSharedDBCDs[ii], out theSharedDBCD);
				if (theCheckResult != Code_SharedDBCD.CheckResultCode.OK)
				{
					throw new UserException("SharedDBGroup CSV Invalid : SharedDBCD Error " + theSharedDBCDs[ii] + " " + theCheckResult.ToString());
				}
				m_SharedDBCDs[ii] = theSharedDBCD;
			}
		}

		public static int Compare(INISharedDBGroup inX, INISharedDBGroup inY)
		{
			// Case-insensitive ordering by SharedDBGroupCD, usable as a sort comparison for
			// groups.
			return string.Compare(inX.SharedDBGroupCD, inY.SharedDBGroupCD, true);
		}

	}

}
