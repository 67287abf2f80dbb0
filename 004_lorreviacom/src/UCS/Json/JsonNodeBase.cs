/*
 * Gives node-related JSON types a node type, cloud type and cloud subtype that are kept out of the
 * JSON, plus a pair of methods that map that triple to and from a single sales category.
 * GetAllowSalesNodeType reads the triple, testing node type first, then cloud type, then subtype.
 * SetAllowSalesNodeType writes a fixed triple for each category, and each written triple reads
 * back as the same category.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// The class is abstract, so only derived types such as the cost-info converter are created;
    /// they add the serialized members on top of the three Base_ values.
    /// </summary>
    [DataContract]
    public abstract class JsonNodeBase : JsonBase
    {
        /// <summary>
        /// IgnoreDataMember keeps these three values out of the serialized JSON, so code must set
        /// them after an object is read, for example through SetAllowSalesNodeType.
        /// </summary>
        [IgnoreDataMember]
        public NodeTypeCode Base_NodeType { get; set; }
        [IgnoreDataMember]
        public CloudTypeCode Base_CloudType { get; set; }
        [IgnoreDataMember]
        public CloudSubTypeCode Base_CloudSubType { get; set; }

        /// <summary>
        /// Cloud type is tested before subtype, so a Windows node with AzureIaaS and subtype
        /// OnPremises still gives WindowsOnAzureVM.
        /// </summary>
        public AllowSalesNodeTypeCode GetAllowSalesNodeType()
        {
            if (this.Base_NodeType == NodeTypeCode.Windows)
            {
                if (this.Base_CloudType == CloudTypeCode.AzurePaaS)
                {
                    return AllowSalesNodeTypeCode.WindowsOnAzureRole;
                }
                else if (this.Base_CloudType == CloudTypeCode.AzureIaaS)
                {
                    return AllowSalesNodeTypeCode.WindowsOnAzureVM;
                }
                else if (this.Base_CloudType == CloudTypeCode.AmazonEC2)
                {
                    return AllowSalesNodeTypeCode.WindowsOnAmazon;
                }
                else if (this.Base_CloudSubType == CloudSubTypeCode.OnPremises)
                {
                    // Reached only for cloud types other than the three tested above, such as
                    // Default with the OnPremises subtype.
                    return AllowSalesNodeTypeCode.Windows;
                }
                else
                {
                    // 残りは、ほぼ、CloudSubTypeCode.HitachiCloud
                    return AllowSalesNodeTypeCode.WindowsOnHitachiCloud;
                }
            }
            else if (this.Base_NodeType == NodeTypeCode.Linux)
            {
                // Linux has no AzurePaaS branch, so a Linux node with AzurePaaS falls through to
                // the subtype test and gives Linux or the fallback category.
                if (this.Base_CloudType == CloudTypeCode.AzureIaaS)
                {
                    return AllowSalesNodeTypeCode.LinuxOnAzureVM;
                }
                else if (this.Base_CloudType == CloudTypeCode.AmazonEC2)
                {
                    return AllowSalesNodeTypeCode.LinuxOnAmazon;
                }
                else if (this.Base_CloudSubType == CloudSubTypeCode.OnPremises)
                {
                    return AllowSalesNodeTypeCode.Linux;
                }
                else
                {
                    // 残りは、ほぼ、CloudSubTypeCode.HitachiCloud
                    return AllowSalesNodeTypeCode.LinuxOnHitachiCloud;
                }
            }
            else if (this.Base_NodeType == NodeTypeCode.SQLAzure)
            {
                // The cloud type and subtype are ignored for SQLAzure.
                return AllowSalesNodeTypeCode.SQLAzure;
            }
            else
            {
                // Every node type other than Windows, Linux and SQLAzure lands here, not only
                // NetworkDevice.
                return AllowSalesNodeTypeCode.NetworkDevice;
            }
        }

        /// <summary>
        /// The reverse of GetAllowSalesNodeType: each category writes one fixed triple that maps
        /// back to the same category. On-premises and HitachiCloud use CloudType Default, which is
        /// why Get falls through to the subtype for them.
        /// </summary>
        public void SetAllowSalesNodeType(AllowSalesNodeTypeCode inAllowSalesNodeType)
        {
            // A worked round trip: LinuxOnAzureVM writes (Linux, AzureIaaS, NotUse); Get then
            // takes the Linux branch, matches AzureIaaS and returns LinuxOnAzureVM.
            if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Windows)
            {
                this.Base_NodeType = NodeTypeCode.Windows;
                this.Base_CloudType = CloudTypeCode.Default;
                this.Base_CloudSubType = CloudSubTypeCode.OnPremises;
            }
            else if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole)
            {
                this.Base_NodeType = NodeTypeCode.Windows;
                this.Base_CloudType = CloudTypeCode.AzurePaaS;
                // NotUse is written for the cloud-hosted categories; Get never reads the subtype
                // once the cloud type has matched.
                this.Base_CloudSubType = CloudSubTypeCode.NotUse;
            }
            else if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureVM)
            {
                this.Base_NodeType = NodeTypeCode.Windows;
                this.Base_CloudType = CloudTypeCode.AzureIaaS;
                this.Base_CloudSubType = CloudSubTypeCode.NotUse;
            }
            else if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAmazon)
            {
                this.Base_NodeType = NodeTypeCode.Windows;
                this.Base_CloudType = CloudTypeCode.AmazonEC2;
                this.Base_CloudSubType = CloudSubTypeCode.NotUse;
            }
            else if (inAllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnHitachiCloud)
            {
                this.Base_NodeType = NodeTypeCode.Windows;
                this.Base_CloudType = CloudTypeCode.Default;
                this.Base_CloudSubType = CloudSubTypeCode.HitachiCloud;
            }
            else if (inAllowSalesNodeType == AllowSalesNodeTypeCode.Linux)
            {
                this.Base_NodeType = NodeTypeCode.Linux;
                this.Base_CloudType = CloudTypeCode.Default;
                this.Base_CloudSubType = CloudSubTypeCode.OnPremises;
            }
            else if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAzureVM)
            {
                this.Base_NodeType = NodeTypeCode.Linux;
                this.Base_CloudType = CloudTypeCode.AzureIaaS;
                this.Base_CloudSubType = CloudSubTypeCode.NotUse;
            }
            else if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAmazon)
            {
                this.Base_NodeType = NodeTypeCode.Linux;
                this.Base_CloudType = CloudTypeCode.AmazonEC2;
                this.Base_CloudSubType = CloudSubTypeCode.NotUse;
            }
            else if (inAllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnHitachiCloud)
            {
                this.Base_NodeType = NodeTypeCode.Linux;
                this.Base_CloudType = CloudTypeCode.Default;
                this.Base_CloudSubType = CloudSubTypeCode.HitachiCloud;
            }
            else if (inAllowSalesNodeType == AllowSalesNodeTypeCode.SQLAzure)
            {
                this.Base_NodeType = NodeTypeCode.SQLAzure;
                this.Base_CloudType = CloudTypeCode.Default;
                // SQLAzure and the fallback both write CloudType Default and subtype NotUse, and
                // Get tells them apart by node type alone.
                this.Base_CloudSubType = CloudSubTypeCode.NotUse;
            }
            else
            {
                // Any category not listed above, including NetworkDevice, becomes a NetworkDevice
                // node.
                this.Base_NodeType = NodeTypeCode.NetworkDevice;
                this.Base_CloudType = CloudTypeCode.Default;
                this.Base_CloudSubType = CloudSubTypeCode.NotUse;
            }
        }
    }
}
