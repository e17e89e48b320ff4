/*
 * Posts the "lastposition" action as JSON, with a query time and the device ids to look up.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VelraTro.Security.Hardware.MiniGps.Request
{
    [PostRequest("/webapi", "application/json")]
    public class LastPositionRequest : BaseRequest
    {
        public LastPositionRequest() : base("lastposition") { }

        /// <summary>
        /// Uses the same JSON key and long type as LastPositionResponse.LastQueryPositionTime.
        /// </summary>
        [JsonProperty("lastquerypositiontime")]
        public long LastQueryPositionTime { get; set; }

        [JsonProperty("deviceids")]
        public IEnumerable<string> DeviceIds { get; set; }
    }
}
