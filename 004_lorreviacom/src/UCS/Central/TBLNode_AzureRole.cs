/*
 * Holds a node's role monitoring settings, stored encrypted in TBLNode.CloudOptionString. An empty
 * string gives defaults, with no follow-up slot type and watching off for both slots. Otherwise
 * the private EncodeString setter decrypts the string with a CryptoP2 built from the node's NodeID
 * and reads eight plain items in a fixed order. The getter writes the same items in the same order
 * and encrypts them with a CryptoP2 built the same way.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLNode_AzureRole
    {
        public TBLNode TBLNode { get; private set; }
        public FollowupAzureDeploymentSlotTypeCode FollowupAzureDeploymentSlotType { set; get; }
        public bool UseAPIWatch_Production { set; get; }
        public bool UseAPIWatch_Staging { set; get; }
        public string CertificateID { set; get; }
        public string CertificatePassword { set; get; }
        public string SubscriptionID { set; get; }
        public string HostedServiceName { set; get; }
        public string RoleName { set; get; }

        internal TBLNode_AzureRole(TBLNode inTBLNode)
        {
            this.TBLNode = inTBLNode;
            if (this.TBLNode.CloudOptionString.Length == 0)
            {
                doClear();
                return;
            }
            EncodeString = this.TBLNode.CloudOptionString;
        }

        // 初期化
        private void doClear()
        {
            FollowupAzureDeploymentSlotType = FollowupAzureDeploymentSlotTypeCode.NoFollowup;
            UseAPIWatch_Production = false;
            UseAPIWatch_Staging = false;
            CertificateID = string.Empty;
            CertificatePassword = string.Empty;
            SubscriptionID = string.Empty;
            this.HostedServiceName = string.Empty;
            this.RoleName = string.Empty;
        }

        // 暗号化文字列
        internal string EncodeString
        {
            get
            {
                BSTRX bx = new BSTRX(8);
                // The slot type is stored as its integer value; the setter casts it back with no
                // range check, so any integer is accepted.
                bx[0] = ((int)FollowupAzureDeploymentSlotType).ToString();
                bx[1] = UseAPIWatch_Production.ToString();
                bx[2] = UseAPIWatch_Staging.ToString();
                bx[3] = CertificateID;
                bx[4] = CertificatePassword;
                bx[5] = SubscriptionID;
                bx[6] = this.HostedServiceName;
                bx[7] = this.RoleName;
                CryptoP2 cr = new CryptoP2(this.TBLNode.NodeID);
                return cr.Encode(bx.Plain);
            }
            private set
            {
                CryptoP2 cr = new CryptoP2(this.TBLNode.NodeID);
                // Unlike TBLNode_Amazon, decoded values are kept without a completeness check. Bad
                // number or boolean text in items 0 to 2 makes int.Parse or bool.Parse throw.
                BSTRX bx = new BSTRX(cr.Decode(value), BSTRX.StringStyle.Plain);
                FollowupAzureDeploymentSlotType = (FollowupAzureDeploymentSlotTypeCode)int.Parse(bx[0]);
                UseAPIWatch_Production = bool.Parse(bx[1]);
                UseAPIWatch_Staging = bool.Parse(bx[2]);
                CertificateID = bx[3];
                CertificatePassword = bx[4];
                SubscriptionID = bx[5];
                this.HostedServiceName = bx[6];
                this.RoleName = bx[7];
            }
        }
    }
}
