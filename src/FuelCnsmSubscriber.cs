/*
 * Turns a PullFuelCnsmRealtimeByMiniGps message into readings for FuelCnsmService. It logs in to
 * the MiniGps web API, then asks for the month's oil report and the last positions of the same
 * devices with the login's token. Each report record is paired with the last-position record of
 * its Channel, mapped to a FuelCnsmItem and passed on. Login must come first, as both later calls
 * carry its token.
 */
using AutoMapper;
using VelraTro.CAP;
using VelraTro.Model;
using VelraTro.Security.Hardware.MiniGps.Request;
using VelraTro.Security.Hardware.MiniGps.Response;
using VelraTro.Security.Model;
using Microsoft.Extensions.Logging;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace VelraTro.Security.Hardware.MiniGps
{
    /// <summary>
    /// Answers FuelCnsmService.PullDataAsync from the bus: reads the month's fuel report and the
    /// last positions from the MiniGps web API and hands one reading a device to the service.
    /// </summary>
    public class FuelCnsmSubscriber : ICapSubscribe, IDependency
    {
        /// <summary>
        /// The HttpClient that AddMiniGps gives a retry policy.
        /// </summary>
        internal const string HttpClientName = "MiniGps";

        private readonly FuelCnsmService _service;
        private readonly IMapper _mapper;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly ILogger _logger;

        public FuelCnsmSubscriber(FuelCnsmService service, IMapper mapper, IHttpClientFactory httpClientFactory, ILoggerFactory loggerFactory)
        {
            _service = service;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _logger = loggerFactory.CreateLogger<FuelCnsmSubscriber>();
        }

        [CapSubscribe("PullFuelCnsmRealtimeByMiniGps")]
        public async Task PullFuelCnsmRealtimeAsync(PullDataRequest request)
        {
            var client = _httpClientFactory.CreateClient(HttpClientName);
            var login = await client.SendAsync<LoginResponse>(new LoginRequest { EndPointBaseUri = request.EndPoint, UserName = request.UserName, Password = request.Password });
            // Refusal is judged by the token alone, not by Status; a refused login sends nothing
            // to the service.
            if (string.IsNullOrEmpty(login.Token))
            {
                _logger.LogWarning("MiniGps login of {UserName} refused: {Cause}", request.UserName, login.Cause);
                return;
            }

            var report = await client.SendAsync<FuelCnsmResponse>(new ReportOilMonthRequest { EndPointBaseUri = request.EndPoint, Token = login.Token, DeviceIds = request.Channels });
            var last = await client.SendAsync<LastPositionResponse>(new LastPositionRequest { EndPointBaseUri = request.EndPoint, Token = login.Token, LastQueryPositionTime = 0, DeviceIds = request.Channels });
            foreach (var device in report.Records)
            {
                // With no lastposition record for this Channel, LastRecord stays null; with
                // several, the first one wins.
                device.LastRecord = last.Records?.FirstOrDefault(r => r.Channel == device.Channel);
                // Awaited one by one, so readings reach the service in the report's order, and an
                // exception on one device stops the ones after it.
                await _service.RealtimeAsync(_mapper.Map<FuelCnsmItem>(device));
            }
        }
    }
}
