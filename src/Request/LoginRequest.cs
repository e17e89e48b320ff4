/*
 * Posts the "login" action with user name, password, from and type in the JSON body. LoginResponse
 * returns a token for the Token query parameter.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;
using System;

namespace VelraTro.Security.Hardware.MiniGps.Request
{
    [PostRequest("/webapi", "application/json")]
    public class LoginRequest : BaseRequest
    {
        public LoginRequest() : base("login") { }


        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("from")]
        public string From { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
