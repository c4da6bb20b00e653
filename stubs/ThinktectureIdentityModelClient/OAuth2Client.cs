// Stand-in for Thinktecture.IdentityModel.Client, a .NET Framework library no registry serves for
// this platform. It keeps only the members the project calls (IdmManager.GetIONToken) and hands the
// request on to the served IdentityModel library.
using IdentityModel.Client;

namespace Thinktecture.IdentityModel.Client
{
    /// <summary>A client of an OAuth2 token endpoint, sending its id and secret in the Basic authorization header.</summary>
    public class OAuth2Client
    {
        private readonly Uri address;
        private readonly string clientId;
        private readonly string clientSecret;

        public OAuth2Client(Uri address, string clientId, string clientSecret)
        {
            this.address = address;
            this.clientId = clientId;
            this.clientSecret = clientSecret;
        }

        /// <summary>The resource owner password grant: a token for the given user name and password.</summary>
        public async Task<TokenResponse> RequestResourceOwnerPasswordAsync(string userName, string password)
        {
            using HttpClient client = new HttpClient();
            global::IdentityModel.Client.TokenResponse response = await client.RequestPasswordTokenAsync(new PasswordTokenRequest
            {
                Address = address.AbsoluteUri,
                ClientId = clientId,
                ClientSecret = clientSecret,
                UserName = userName,
                Password = password
            });
            return new TokenResponse(response);
        }
    }

    /// <summary>The answer of the token endpoint.</summary>
    public class TokenResponse
    {
        private readonly global::IdentityModel.Client.TokenResponse response;

        public TokenResponse(global::IdentityModel.Client.TokenResponse response)
        {
            this.response = response;
        }

        /// <summary>The access token; null when the endpoint gave none (an error).</summary>
        public string AccessToken => response.AccessToken;
    }
}
