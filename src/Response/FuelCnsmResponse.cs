using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VelraTro.Security.Hardware.MiniGps.Response
{
    /// <summary>
    /// Response to the reportoilmonth action, one record per asked device in the provider's units.
    /// </summary>
    public class FuelCnsmResponse : BaseResponse
    {
        [JsonProperty("records")]
        public IEnumerable<Device> Records { get; set; }

        public class Device
        {
            [JsonProperty("deviceid")]
            public String Channel { get; set; }

            /// <summary>
            /// Oil volumes arrive in hundredths.
            /// </summary>
            [JsonProperty("currenttotaloil")]
            public decimal CurrentTotalOil { get; set; }

            [JsonProperty("totalidleoil")]
            public decimal TotalIdleOil { get; set; }

            /// <summary>
            /// Run times arrive in milliseconds.
            /// </summary>
            [JsonProperty("totalacc")]
            public decimal TotalAcc { get; set; }

            [JsonProperty("totalidle")]
            public decimal TotalIdle { get; set; }

            /// <summary>
            /// Not part of this answer: set from the lastposition record of the same Channel.
            /// </summary>
            [JsonIgnore]
            public LastPositionResponse.Record LastRecord { get; set; }
        }
    }
}
