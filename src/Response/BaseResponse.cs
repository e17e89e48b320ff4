using Newtonsoft.Json;
using System;

namespace VelraTro.Security.Hardware.MiniGps.Response
{
    /// <summary>
    /// What every MiniGps answer carries; a non-zero Status comes with the Cause.
    /// </summary>
    public class BaseResponse
    {
        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("cause")]
        public String Cause { get; set; }
    }
}
