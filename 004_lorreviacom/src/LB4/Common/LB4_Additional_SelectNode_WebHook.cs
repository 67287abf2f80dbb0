/*
 * Accepts the placeholder "%NodeCD%" in any letter case as a node code, stores it in its exact
 * spelling, and leaves every other value to the base check.
 */
namespace lorrevia.com.LB4.Common
{
	public class LB4_Additional_SelectNode_WebHook : LB4_Additional_SelectNode
	{
		public const string c_NodeCD = "%NodeCD%";

		protected override bool CheckNodeCD(string inNodeCD, out string outNodeCD)
		{
			if (string.Compare(inNodeCD, "%NodeCD%", true) == 0)
			{
				outNodeCD = "%NodeCD%";
				return true;
			}
			return base.CheckNodeCD(inNodeCD, out outNodeCD);
		}
	}
}
