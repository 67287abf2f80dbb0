/*
 * xUnit tests that run signed S3 calls against the moto server started by the shared
 * S3ServerFixture. They cover a put/get round trip, a 404 that is returned rather than thrown, and
 * a wrong secret that throws AWSRestException. They also check credentials taken from the EC2
 * metadata stub, parsing of XML timestamps to UTC, and the credential string round trip. Being in
 * the "S3" collection means xUnit hands every test the one fixture instance.
 */
using System.Net;
using System.Text;
using lorrevia.com.AWS.Common;
using Xunit;

namespace lorreviacom.Tests.AWS
{
    /// <summary>J44: AWSClient / S3Client signed calls against moto (signatures checked), EC2IAMRole, AWSError.</summary>
    [Collection("S3")]
    public class J44_AWS
    {
        private readonly S3ServerFixture m_S3;
        /// <summary>
        /// xUnit injects the collection's single fixture, so the servers start once for all these
        /// tests.
        /// </summary>
        public J44_AWS(S3ServerFixture inS3) { m_S3 = inS3; }

        [Fact]
        public void J44_S3Client_SignedPutGet()
        {
            byte[] data = Encoding.UTF8.GetBytes("J44 S3 object");
            using (var client = new S3Client(m_S3.AccessKey, m_S3.SecretAccessKey, S3ServerFixture.Region, false, 10000))
            {
                // The key contains a space, so signing must match the server's handling of an
                // encoded path.
                Assert.Equal(HttpStatusCode.OK, client.Put(S3ServerFixture.Bucket, "/j44/a b.bin", data).HttpStatus);
                S3ResultInfo got = client.Get(S3ServerFixture.Bucket, "/j44/a b.bin");
                Assert.Equal(HttpStatusCode.OK, got.HttpStatus);
                Assert.Equal(data, got.Content);
                // GET of a missing key is handed back, not thrown
                Assert.Equal(HttpStatusCode.NotFound, client.Get(S3ServerFixture.Bucket, "/j44/none").HttpStatus);
                // S3Client connects to the S3Endpoint of its region's endpoint (the 4th CSV field of the fixture's setting)
                Assert.Equal("127.0.0.1", client.FQDN);
            }
        }

        [Fact]
        public void J44_WrongSecret_AWSRestException()
        {
            using (var client = new S3Client(m_S3.AccessKey, "wrong-secret", S3ServerFixture.Region, false, 10000))
            {
                // Unlike the 404 above, a 403 signature failure is thrown, carrying the AWS error
                // code from the response.
                var ex = Assert.Throws<AWSRestException>(() => client.Get(S3ServerFixture.Bucket, "/j44/none"));
                Assert.Equal(HttpStatusCode.Forbidden, ex.HttpStatus);
                Assert.Equal("SignatureDoesNotMatch", ex.AWSErrorCode);
            }
        }

        [Fact]
        public void J44_EC2IAMRole_Credentials()
        {
            var cred = EC2IAMRole.GetEC2IAMRole().SecurityCredentials;
            Assert.True(cred.IsSuccess);
            Assert.Equal(m_S3.RoleAccessKey, cred.AccessKeyID);
            // Checks that the role credentials carry an expiration later than their update time.
            Assert.True(cred.Expiration.DateTime > cred.LastUpdated.DateTime);
            // the role's temporary keys sign with X-Amz-Security-Token
            using (var client = new S3Client(null, null, S3ServerFixture.Region, true, 10000))
            {
                Assert.Equal(HttpStatusCode.OK, client.Put(S3ServerFixture.Bucket, "/j44/role", new byte[] { 1, 2, 3 }).HttpStatus);
                Assert.Equal(new byte[] { 1, 2, 3 }, client.Get(S3ServerFixture.Bucket, "/j44/role").Content);
                // With null keys and true as the fourth argument, the client takes the role's key,
                // which is the access key from the stub.
                Assert.Equal(m_S3.RoleAccessKey, client.AccessKey);
            }
        }

        [Theory]
        [InlineData("2024-01-02T03:04:05.678Z", "20240102030405678")]
        [InlineData("2024-01-02T03:04:05Z", "20240102030405000")]
        [InlineData("2024-01-02T12:00:00+0930", "20240102023000000")]
        [InlineData("2024-01-02T12:00:00-0545", "20240102174500000")]
        public void J44_AWSXML_TimeString(string inText, string inUTC)
        {
            // The result is normalized to UTC with milliseconds. For example, 12:00 at +0930 gives
            // 02:30, 12:00 at -0545 gives 17:45, and a value without a fraction ends in 000.
            Assert.Equal(inUTC, AWSXMLBase.GetUTCDateTime(inText).SaveDateTimeWithMillisec);
        }

        [Fact]
        public void J44_AWSCredential_RoundTrip()
        {
            // A secret containing '/' and '+' must survive the trip through CredentialString and
            // back.
            string text = new AWSCredential("AKIAEXAMPLE", "secret/with+chars").CredentialString;
            var back = new AWSCredential(text);
            Assert.Equal("AKIAEXAMPLE", back.AccessKey);
            Assert.Equal("secret/with+chars", back.SecretAccessKey);
        }
    }
}
