/*
 * Base class for the service's requests. It sends the action, the token and a fixed extend value
 * of "self" as query parameters, which are kept out of the JSON body. Offset is sent in the body.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;
using System;

namespace VelraTro.Security.Hardware.MiniGps.Request
{
    public abstract class BaseRequest : RequestBase
    {
        public BaseRequest(String action)
        {
            Action = action;
        }

        [Query("action")]
        [JsonIgnore]
        public virtual String Action { get; private set; }

        [Query("token")]
        [JsonIgnore]
        public virtual String Token { get; set; }

        [Query("extend")]
        [JsonIgnore]
        public virtual String Extend
        {
            get { return "self"; }
        }

        [JsonProperty("offset")]
        public int Offset
        {
            get
            {
                // BaseUtcOffset leaves out daylight saving, and the cast drops fractional hours.
                // For example, an offset of +5:30 is sent as 5.
                return (int)TimeZoneInfo.Local.BaseUtcOffset.TotalHours;
            }
        }

        [NotParameter]
        [JsonIgnore]
        public override Uri EndPointBaseUri { get; set; }
    }
}
