/*
 * Tests the static parsers that map a service address to an OpenIDConfigKind and extract the
 * provider hint. It also tests GetConfig, which combines an explicit kind with the address.
 */
using ObteTo.Gdm.OpenID;
using Xunit;

namespace ObteTo.Gdm.OpenID.Tests
{
    // Which identity provider realm a connection signs in to follows from the service address:
    // alpha/qa hosts use the development realm, staging the testing realm, everything else
    // production. The identity provider hint comes from the kc_idp_hint parameter.
    public class OpenIDConfigTests
    {
        /// <summary>
        /// Host matching ignores scheme, port and letter case, and needs no scheme at all; an empty
        /// or null address falls back to Production.
        /// </summary>
        [Theory]
        [InlineData("https://gdm-alpha.example.com/gdm-ws/", OpenIDConfigKind.Development)]
        [InlineData("http://qa.example.com:8080/gdm-ws", OpenIDConfigKind.Development)]
        [InlineData("https://gdm-staging.example.com/gdm-ws", OpenIDConfigKind.Testing)]
        [InlineData("gdm-staging.example.com/gdm-ws", OpenIDConfigKind.Testing)]
        [InlineData("https://GDM-STAGING.example.com/gdm-ws", OpenIDConfigKind.Testing)]
        [InlineData("https://uat.example.com/gdm-ws", OpenIDConfigKind.Production)]
        [InlineData("http://localhost:80/gdm-ws/", OpenIDConfigKind.Production)]
        [InlineData("", OpenIDConfigKind.Production)]
        [InlineData(null, OpenIDConfigKind.Production)]
        public void ConfigKindFollowsTheServiceHost(string url, OpenIDConfigKind expected)
        {
            Assert.Equal(expected, OpenIDConfig.ParseConfigKind(url));
        }

        [Fact]
        public void KindInThePathDoesNotChooseTheRealm()
        {
            // The word staging counts only in the host, so as a path segment the address stays
            // Production.
            Assert.Equal(OpenIDConfigKind.Production, OpenIDConfig.ParseConfigKind("https://gdm.example.com/staging/gdm-ws"));
        }

        /// <summary>
        /// The hint is found even when it is not the first query parameter, and the fragment after
        /// # is not part of it; a blank string or a missing parameter gives null.
        /// </summary>
        [Theory]
        [InlineData("https://gdm.example.com/gdm-ws?kc_idp_hint=corp", "corp")]
        [InlineData("gdm.example.com/gdm-ws?x=1&kc_idp_hint=partner#top", "partner")]
        [InlineData("https://gdm.example.com/gdm-ws", null)]
        [InlineData("   ", null)]
        public void IdpHintComesFromTheAddress(string url, string expected)
        {
            Assert.Equal(expected, OpenIDConfig.ParseIdpHint(url));
        }

        [Fact]
        public void ExplicitKindIsKeptAndHintIsRead()
        {
            // The staging host alone would give Testing, but the kind passed in takes precedence
            // over the address.
            var config = OpenIDConfig.GetConfig("https://gdm-staging.example.com/gdm-ws?kc_idp_hint=corp", OpenIDConfigKind.Production);
            Assert.Equal(OpenIDConfigKind.Production, config.Kind);
            Assert.Equal("corp", config.IdpHint);
            Assert.Equal("openid profile email", config.Scope);
        }
    }
}
