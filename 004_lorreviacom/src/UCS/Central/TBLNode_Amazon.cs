/*
 * Holds a node's cloud monitoring settings, decoded from TBLNode.CloudOptionString, and encodes
 * them again on demand. The constructor keeps cleared defaults for an empty string. Otherwise the
 * private EncodeString setter decrypts the string with a CryptoP2 built from the node's NodeID,
 * splits it into five plain items, and keeps them only if doReady accepts them. The getter
 * rebuilds the same five items and encrypts them the same way.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLNode_Amazon
    {
        public TBLNode TBLNode { get; private set; }
        public bool UseAPIWatch { set; get; }
        public string CertificateID { set; get; }
        public string RegionSystemName { set; get; }
        public string InstanceID { set; get; }

        internal TBLNode_Amazon(TBLNode inTBLNode)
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
            this.RegionSystemName = string.Empty;
            this.InstanceID = string.Empty;
        }

        // 暗号化文字列
        internal string EncodeString
        {
            get
            {
                // Item 2 is always written empty and never read back; the item positions must
                // match the setter's.
                BSTRX bx = new BSTRX(5);
                bx[0] = UseAPIWatch.ToString();
                bx[1] = CertificateID;
                bx[2] = string.Empty;
                bx[3] = this.RegionSystemName;
                bx[4] = this.InstanceID;
                CryptoP2 cr = new CryptoP2(this.TBLNode.NodeID);
                return cr.Encode(bx.Plain);
            }
            private set
            {
                CryptoP2 cr = new CryptoP2(this.TBLNode.NodeID);
                BSTRX bx = new BSTRX(cr.Decode(value), BSTRX.StringStyle.Plain);
                // bool.Parse throws if item 0 is not boolean text.
                UseAPIWatch = bool.Parse(bx[0]);
                CertificateID = bx[1];
                this.RegionSystemName = bx[3];
                this.InstanceID = bx[4];
                // Unless watching is on and all three identifiers are present, every value is
                // wiped, so a disabled or half-filled set decodes as empty.
                if(!doReady())
                {
                    UseAPIWatch = false;
                    CertificateID = string.Empty;
                    this.RegionSystemName = string.Empty;
                    this.InstanceID = string.Empty;
                }
            }
        }

        // 認証データ確認
        private bool doReady()
        {
            if(!UseAPIWatch) { return false; }
            if(string.IsNullOrEmpty(CertificateID)) { return false; }
            if(string.IsNullOrEmpty(RegionSystemName)) { return false; }
            if(string.IsNullOrEmpty(InstanceID)) { return false; }
            return true;
        }
    }
}
