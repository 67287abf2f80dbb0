/*
 * Parses one row of exactly two columns into a group code and the list of allowed sales node
 * types. The second column is split on ';' with empty pieces dropped, so "1;;3" gives two entries
 * and an empty column gives an empty array. Each piece must pass EnumMethod.TryParse_Number, or
 * the whole row is rejected.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{

	/// <summary>
	/// SalesNodeTypeGroup.ini 用
	/// </summary>
	public class INISalesNodeTypeGroup
	{
		private string m_SalesNodeTypeGroupCD;
		private AllowSalesNodeTypeCode[] m_AllowSalesNodeTypes;

		public string SalesNodeTypeGroupCD
		{
			get
			{
				return m_SalesNodeTypeGroupCD;
			}
		}

		public AllowSalesNodeTypeCode[] AllowSalesNodeTypes
		{
			get
			{
				return m_AllowSalesNodeTypes;
			}
		}

		//////////////////////////////////////////////////////////////////////
		
		public INISalesNodeTypeGroup(string inCSVString)
		{
			var theBSTR = new CSV(inCSVString, CSV.StringStyle.Plain);
			if (theBSTR.Items.Length != 2)
			{
				throw new UserException("SalesNodeTypeGroup CSV Invalid : ItemCount");
			}

			// SalesNodeTypeGroupCD
			Code_SalesNodeTypeGroupCD.CheckResultCode theCheckResult;
			theCheckResult = Code_SalesNodeTypeGroupCD.Check(theBSTR[0], out m_SalesNodeTypeGroupCD);
			if (theCheckResult != Code_SalesNodeTypeGroupCD.CheckResultCode.OK)
			{
				throw new UserException("SalesNodeTypeGroup CSV Invalid : SalesNodeTypeGroupCD Error " + theBSTR[0] + " " + theCheckResult.ToString());
			}

			// AllowSalesNodeTypes
			var theAllowSalesNodeTypeCDs = theBSTR[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			// The array is sized from the split result, so its entries keep the order in which
			// they appear in the column.
			m_AllowSalesNodeTypes = new AllowSalesNodeTypeCode[theAllowSalesNodeTypeCDs.Length];
			for (int ii = 0; ii < theAllowSalesNodeTypeCDs.Length; ii++)
			{
				AllowSalesNodeTypeCode theAllowSalesNodeTypeCode;
				if (!EnumMethod.TryParse_Number<AllowSalesNodeTypeCode>(theAllowSalesNodeTypeCDs[ii], out theAllowSalesNodeTypeCode))
				{
					throw new UserException("SalesNodeTypeGroup CSV Invalid : AllowSalesNodeType Error " + theAllowSalesNodeTypeCDs[ii]);
				}

				m_AllowSalesNodeTypes[ii] = theAllowSalesNodeTypeCode;
			}
		}

	}

}
