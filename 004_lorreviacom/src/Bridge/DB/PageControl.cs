namespace lorrevia.com.Bridge.DB
{
	/// <summary>
	/// Builds the paged read script: a scroll cursor over the select, one FETCH per row, so each
	/// row comes back as its own result set and the reader moves on with NextResult.
	/// </summary>
	public class PageControl
	{
		/// <summary>
		/// inRowNumber is the 1-based first row and inOffset the row count, as in
		/// DBTableSQLBase.GetTBL. Example: 11 and 5 give rows 11 to 15.
		/// </summary>
		public static string GetPageControlSelectString( string inSelect, int inRowNumber, int inOffset ){
			int aStartRowNumber = inRowNumber;
			int aEndRowNumber = inRowNumber + inOffset;
			if( inOffset < 1 ) aStartRowNumber = 0;
			string aCursor = string.Empty;
			aCursor += "DECLARE @curRow int ";
			aCursor += "DECLARE Select_Cur cursor SCROLL READ_ONLY FOR ";
			aCursor += " {0} ";
			aCursor += "OPEN Select_Cur ";
			aCursor += "SET @curRow = {1} ";
			aCursor += "FETCH ABSOLUTE @curRow FROM Select_Cur ";
			aCursor += "SET @curRow = @curRow+1 ";
			aCursor += "WHILE @curRow < {2} ";
			aCursor += " BEGIN ";
			aCursor += "    FETCH NEXT FROM Select_Cur ";
			aCursor += "    SET @curRow = @curRow + 1 ";
			aCursor += "    IF @@FETCH_STATUS != 0 ";
			aCursor += "     BREAK ";
			aCursor += " END ";
			aCursor += "CLOSE Select_Cur ";
			aCursor += "DEALLOCATE Select_Cur ";
			return string.Format( aCursor, inSelect, aStartRowNumber, aEndRowNumber );
		}
	}
}
