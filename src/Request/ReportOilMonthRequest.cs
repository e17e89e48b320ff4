/*
 * Posts the "reportoilmonth" action for the year and month of the local date on which the request
 * was created, for the given device ids.
 */
using VelraTro.Security.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VelraTro.Security.Hardware.MiniGps.Request
{
    [PostRequest("/webapi", "application/json")]
    public class ReportOilMonthRequest : BaseRequest
    {
        private DateTime _today;

        public ReportOilMonthRequest() : base("reportoilmonth")
        {
            // The date is captured once, so Year and Month always come from the same day. A
            // request built on 31 January and serialized on 1 February still sends January.
            _today = DateTime.Today;
        }

        [JsonProperty("year")]
        public int Year
        {
            get { return _today.Year; }
        }

        [JsonProperty("month")]
        public int Month
        {
            get { return _today.Month; }
        }

        [JsonProperty("deviceids")]
        public IEnumerable<String> DeviceIds { get; set; }
    }
}
