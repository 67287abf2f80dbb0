/*
 * Supplies the Code_ classes with their description texts. It creates one BRGResource named
 * "BRGCode" on first use and forwards message keys and values to it.
 */
using lorrevia.com.Bridge.Common.Resource;

namespace lorrevia.com.Bridge.Common
{
    public class ResourceDescription
    {
        private static BRGResource s_BRGResource = null;

        public static BRGResource BRGResource
        {
            get
            {
                if (s_BRGResource == null)
                {
                    s_BRGResource = new BRGResource("BRGCode");
                }

                return s_BRGResource;
            }
        }


        public static string GetMessage(string inMessageKey, params string[] inMessageValues)
        {
            // Extra values are passed through unchanged to BRGResource.GetMessage.
            return BRGResource.GetMessage(inMessageKey, inMessageValues);
        }


    }

}
