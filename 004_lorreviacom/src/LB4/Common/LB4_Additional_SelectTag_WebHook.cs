/*
 * Accepts "%ScalingTag%" in any letter case as a tag, returns its exact spelling, and passes every
 * other value to the base check.
 */
namespace lorrevia.com.LB4.Common
{
	public class LB4_Additional_SelectTag_WebHook : LB4_Additional_SelectTag
	{
		public const string c_ScalingTag = "%ScalingTag%";

		protected override bool CheckTag(string inTag, out string outTag)
		{
			if (string.Compare(inTag, "%ScalingTag%", true) == 0)
			{
				outTag = "%ScalingTag%";
				return true;
			}
			return base.CheckTag(inTag, out outTag);
		}
	}
}
