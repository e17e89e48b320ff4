/*
 * Login reply carrying the user name and a token, bound from the "username" and "token" keys.
 */
using Newtonsoft.Json;

namespace VelraTro.Security.Hardware.MiniGps.Response
{
    public class LoginResponse : BaseResponse
    {
        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
