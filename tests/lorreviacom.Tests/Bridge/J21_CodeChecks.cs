/*
 * Runs the library's Code_* validators against fixed inputs and a reflection sweep over their
 * descriptions. Each Check call takes raw text and returns a result code, handing back a
 * normalised copy through out parameters; the theories pin that code, the copy and, for owner
 * codes, the detected type. The sweep reads every public static string property named Description*
 * on Code_* types and expects none to hold the text a failed lookup produces. No test changes
 * shared state, so they can run in any order.
 */
using System.Linq;
using System.Reflection;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorreviacom.Tests.Bridge
{
    /// <summary>J21: Code_*.Check rules and the descriptions they read from BRGCode.</summary>
    public class J21_CodeChecks
    {
        /// <summary>
        /// The rows show the normalising: surrounding spaces trimmed and letters upper-cased ("
        /// a@123456 " gives "A@123456"). A leading digit gives FormatError and 17 characters give
        /// Overflow; both hand the input back unchanged with type Unknown, while a blank input
        /// gives Empty with "".
        /// </summary>
        [Theory]
        [InlineData(" a@123456 ", Code_OwnerCD.CheckResultCode.OK, "A@123456", Code_OwnerCD.OwnerCDTypeCode.Auto)]
        [InlineData("owner_01", Code_OwnerCD.CheckResultCode.OK, "OWNER_01", Code_OwnerCD.OwnerCDTypeCode.Manual)]
        [InlineData("1OWNER", Code_OwnerCD.CheckResultCode.FormatError, "1OWNER", Code_OwnerCD.OwnerCDTypeCode.Unknown)]
        [InlineData("A234567890123456X", Code_OwnerCD.CheckResultCode.Overflow, "A234567890123456X", Code_OwnerCD.OwnerCDTypeCode.Unknown)]
        [InlineData("  ", Code_OwnerCD.CheckResultCode.Empty, "", Code_OwnerCD.OwnerCDTypeCode.Unknown)]
        public void J21_OwnerCD(string inValue, Code_OwnerCD.CheckResultCode inResult, string inOut, Code_OwnerCD.OwnerCDTypeCode inType)
        {
            string wOut;
            Code_OwnerCD.OwnerCDTypeCode wType;
            Assert.Equal(inResult, Code_OwnerCD.Check_All(inValue, out wOut, out wType));
            Assert.Equal(inOut, wOut);
            Assert.Equal(inType, wType);
        }

        /// <summary>
        /// Bucket names are trimmed and lower-cased (" My-Bucket.01 " gives "my-bucket.01"); a
        /// leading hyphen gives FormatError, and null gives Empty with "" rather than a null copy.
        /// </summary>
        [Theory]
        [InlineData(" My-Bucket.01 ", Code_AWSS3BucketName.CheckResultCode.OK, "my-bucket.01")]
        [InlineData("-bucket", Code_AWSS3BucketName.CheckResultCode.FormatError, "-bucket")]
        [InlineData(null, Code_AWSS3BucketName.CheckResultCode.Empty, "")]
        public void J21_S3BucketName(string inValue, Code_AWSS3BucketName.CheckResultCode inResult, string inOut)
        {
            string wOut;
            Assert.Equal(inResult, Code_AWSS3BucketName.Check(inValue, out wOut));
            Assert.Equal(inOut, wOut);
        }

        /// <summary>
        /// "12, 3,,1" shows blank items dropped, spaces trimmed and months sorted by number, not
        /// text ("1,3,12", not "1,12,3"). Duplicate and InvalidValue hand the input back unchanged,
        /// but FormatError hands back "".
        /// </summary>
        [Theory]
        [InlineData("12, 3,,1", Code_LB4Months.CheckResultCode.OK, "1,3,12")]
        [InlineData("3,3", Code_LB4Months.CheckResultCode.Duplicate, "3,3")]
        [InlineData("13", Code_LB4Months.CheckResultCode.InvalidValue, "13")]
        [InlineData("x", Code_LB4Months.CheckResultCode.FormatError, "")]
        public void J21_LB4Months(string inValue, Code_LB4Months.CheckResultCode inResult, string inOut)
        {
            string wOut;
            int[] wMonths;
            // Only the result and the text are checked here; the parsed month array is not.
            Assert.Equal(inResult, Code_LB4Months.Check(inValue, out wOut, out wMonths));
            Assert.Equal(inOut, wOut);
        }

        [Fact]
        public void J21_AWSDBIdentifiers()
        {
            string wOut;
            Assert.Equal(Code_AWSDBInstanceIdentifier.CheckResultCode.OK, Code_AWSDBInstanceIdentifier.Check("mydb-01", out wOut));
            Assert.Equal("mydb-01", wOut);
            // A trailing hyphen makes the instance identifier fail, while hyphens inside it pass.
            Assert.Equal(Code_AWSDBInstanceIdentifier.CheckResultCode.FormatError, Code_AWSDBInstanceIdentifier.Check("mydb-", out wOut));
            Assert.Equal(Code_AWSDBSnapshotIdentifier.CheckResultCode.OK, Code_AWSDBSnapshotIdentifier.Check("snap-2024-01", out wOut));
            Assert.Equal("snap-2024-01", wOut);
        }

        [Fact]
        public void J21_LB4ModulePath_Null()
        {
            string wOut;
            // Null is answered with Empty and "" by both the Linux and the Windows path checks.
            Assert.Equal(Code_LB4ModulePath_Linux.CheckResultCode.Empty, Code_LB4ModulePath_Linux.Check(null, out wOut));
            Assert.Equal("", wOut);
            Assert.Equal(Code_LB4ModulePath_Windows.CheckResultCode.Empty, Code_LB4ModulePath_Windows.Check(null, out wOut));
            Assert.Equal("", wOut);
        }

        /// <summary>Every Code_* description is a BRGCode text, not the lookup's diagnostic.</summary>
        [Fact]
        public void J21_EveryDescriptionResolves()
        {
            // Static properties are read with a null target, so only public static string
            // properties qualify.
            var wProperties = typeof(Code_OwnerCD).Assembly.GetTypes()
                .Where(t => t.Name.StartsWith("Code_"))
                .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Static))
                .Where(p => p.Name.StartsWith("Description") && p.PropertyType == typeof(string)).ToList();
            // The count guard keeps the loop from passing on an empty list if the type or name
            // filters stop matching.
            Assert.True(wProperties.Count > 100);
            foreach (PropertyInfo p in wProperties)
            {
                string wText = (string)p.GetValue(null);
                // The failure message names the type and property, so one broken resource key can
                // be found directly.
                Assert.False(wText.Contains("【MessageKey】"), p.DeclaringType.Name + "." + p.Name + ": " + wText);
            }
            // One description is pinned to its exact text, showing that resolved values come from
            // the resource and not from the property name.
            Assert.Equal("LB4Job属性用ジョブ引数J", Code_LB4Arguments.Description);
        }
    }
}
