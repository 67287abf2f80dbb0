/*
 * Holds a node's virtual machine monitoring settings, stored encrypted in
 * TBLNode.CloudOptionString. An empty string gives cleared defaults with watching off. Otherwise
 * the private EncodeString setter decrypts the string with a CryptoP2 built from the node's NodeID
 * and reads seven plain items in a fixed order. The getter writes the same seven items and
 * encrypts them with a CryptoP2 built the same way.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLNode_AzureVM
    {
        public TBLNode TBLNode { get; private set; }
        public bool UseAPIWatch { set; get; }
        public string CertificateID { set; get; }
        public string CertificatePassword { set; get; }
        public string SubscriptionID { set; get; }
        public string CloudServiceName { set; get; }
        public string DeploymentName { set; get; }
        public string RoleName { set; get; }

        internal TBLNode_AzureVM(TBLNode inTBLNode)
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
            UseAPIWatch = false;
            CertificateID = string.Empty;
            CertificatePassword = string.Empty;
            SubscriptionID = string.Empty;
            this.CloudServiceName = string.Empty;
            this.DeploymentName = string.Empty;
            this.RoleName = string.Empty;
        }

        // 暗号化文字列
        internal string EncodeString
        {
            get
            {
                // The item positions are shared with the setter; reordering one side breaks values
                // already stored.
                BSTRX bx = new BSTRX(7);
                bx[0] = UseAPIWatch.ToString();
                bx[1] = CertificateID;
                bx[2] = CertificatePassword;
                bx[3] = SubscriptionID;
                bx[4] = CloudServiceName;
                bx[5] = this.DeploymentName;
                bx[6] = this.RoleName;
                CryptoP2 cr = new CryptoP2(this.TBLNode.NodeID);
                return cr.Encode(bx.Plain);
            }
            private set
            {
                CryptoP2 cr = new CryptoP2(this.TBLNode.NodeID);
                BSTRX bx = new BSTRX(cr.Decode(value), BSTRX.StringStyle.Plain);
                // Values are kept as decoded, with no completeness check. Only item 0 is parsed,
                // and bool.Parse throws on text that is not a boolean.
                UseAPIWatch = bool.Parse(bx[0]);
                CertificateID = bx[1];
                CertificatePassword = bx[2];
                SubscriptionID = bx[3];
                this.CloudServiceName = bx[4];
                this.DeploymentName = bx[5];
                this.RoleName = bx[6];
            }
        }
    }
}
