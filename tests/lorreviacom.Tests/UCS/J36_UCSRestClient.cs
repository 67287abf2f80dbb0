/*
 * Tests UCSRestClient against the fixture's stub server, using a client built from a relay
 * settings file with a chosen password. The tests cover fetching an owner, bad requests mapped to
 * error codes and an exception, and a wrong password refused with 401.
 */
using System.Collections.Generic;
using System.Net;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Rest;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Relay.Common;
using lorrevia.com.UCS.Rest;
using Xunit;

namespace lorreviacom.Tests.UCS
{
    [Collection("UCS")]
    public class J36_UCSRestClient
    {
        private readonly UCSFixture m_Fixture;
        public J36_UCSRestClient(UCSFixture inFixture) { m_Fixture = inFixture; }

        private UCSRestClient Client(string inPassword)
        {
            // Rewrites J36RelayENV.ini on every call, so each client signs in with the password
            // given here.
            return new INIRelayENV(m_Fixture.WriteRelayENV("J36RelayENV.ini", inPassword)).GetUCSRestClient();
        }

        [Fact]
        public void J36_GetOwner()
        {
            using (UCSRestClient client = Client(UCSFixture.Password))
            {
                // The URL takes the owner ID derived from the owner code by Code_OwnerCD.GetID.
                UCSResultInfo result = client.Get("/api/2014-11-23/Owners/" + Code_OwnerCD.GetID(UCSFixture.OwnerCD));
                Assert.Equal(HttpStatusCode.OK, result.HttpStatus);
                Assert.Contains("\"OwnerName\": \"Owner One\"", result.Content);
                Assert.Contains("\"OwnerCD\": \"" + UCSFixture.OwnerCD + "\"", result.Content);
            }
        }

        /// <summary>
        /// The three cases are an owner ID the stub does not know (E9202), an unknown module with
        /// Count 1 (E9622), and Count "x", whose HTML error page has no code and maps to Z9999.
        /// </summary>
        [Theory]
        [InlineData("/api/2014-11-23/Owners/0123456789ABCDEF0123456789ABCDEF", null, BadRequest_ErrorCD.E9202)]
        [InlineData("/lb4api/2019-01-10/Owners/{0}/Modules/cd@NOMOD/Versions", "1", BadRequest_ErrorCD.E9622)]
        [InlineData("/lb4api/2019-01-10/Owners/{0}/Modules/cd@MOD1/Versions", "x", BadRequest_ErrorCD.Z9999)]   // an HTML 400 page
        public void J36_BadRequest(string inPath, string inCount, BadRequest_ErrorCD inCode)
        {
            // No query at all when the case has no count.
            Dictionary<string, string> query = inCount == null ? null : new Dictionary<string, string> { { "Count", inCount } };
            using (UCSRestClient client = Client(UCSFixture.Password))
            {
                UCSResultInfo result = client.Get(inPath.Replace("{0}", Code_OwnerCD.GetID(UCSFixture.OwnerCD)), query);
                Assert.Equal(HttpStatusCode.BadRequest, result.HttpStatus);
                Assert.Equal(inCode, result.BadRequest_ErrorCD);
                UCSBadRequestException e = result.UCSBadRequestException;
                // The exception message is the description followed by the code in brackets, and
                // the exception keeps the same result object.
                Assert.Equal(result.BadRequest_Description + "(" + inCode + ")", e.Message);
                Assert.Same(result, e.UCSResultInfo);
            }
        }

        [Fact]
        public void J36_WrongPassword_IsRefused()
        {
            using (UCSRestClient client = Client("wrong"))
            {
                UCSResultInfo result = client.Get("/api/2014-11-23/Owners/" + Code_OwnerCD.GetID(UCSFixture.OwnerCD));
                Assert.Equal(HttpStatusCode.Unauthorized, result.HttpStatus);
                // The 401 reaches the caller as a BRGRestException whose message names the status.
                Assert.Contains("Unauthorized(401)", result.BRGRestException.Message);
            }
        }
    }
}
