/*
 * Checks two rules under the subscriber without a MiniGps server: how SendAsync splits a request
 * between query string and JSON body, and which HTTP statuses the MiniGps named client retries. A
 * fake handler records each request and answers every one with a fixed status and an empty JSON
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using VelraTro.Security.Hardware.MiniGps.Request;
using VelraTro.Security.Hardware.MiniGps.Response;
using VelraTro.Security.Model;
using Xunit;

namespace VelraTro.Security.Hardware.MiniGps.Tests
{
    public class PullRulesTests
    {
        /// <summary>
        /// Answers every request with one status and keeps what was sent.
        /// </summary>
        private class CaptureHandler : HttpMessageHandler
        {
            private readonly HttpStatusCode _status;

            public CaptureHandler(HttpStatusCode status)
            {
                _status = status;
            }

            /// <summary>
            /// One entry for each attempt, so its count includes retries.
            /// </summary>
            public List<(string Uri, string Body)> Requests { get; } = new List<(string, string)>();

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add((request.RequestUri.ToString(), request.Content == null ? null : await request.Content.ReadAsStringAsync()));
                return new HttpResponseMessage(_status) { Content = new StringContent("{}") };
            }
        }

        /// <summary>
        /// Sorted property names only, so the checks hold whatever order the serializer writes, and
        /// values are ignored.
        /// </summary>
        private static IEnumerable<string> Keys(string json) => JObject.Parse(json).Properties().Select(p => p.Name).OrderBy(n => n);

        [Fact]
        public async Task SenderPutsActionAndTokenInTheQueryAndTheRestInTheBody()
        {
            var handler = new CaptureHandler(HttpStatusCode.OK);
            var client = new HttpClient(handler);
            var endPoint = new Uri("http://127.0.0.1:5080/");

            await client.SendAsync<LoginResponse>(new LoginRequest { EndPointBaseUri = endPoint, UserName = "demo", Password = "pw" });
            await client.SendAsync<FuelCnsmResponse>(new ReportOilMonthRequest { EndPointBaseUri = endPoint, Token = "t1", DeviceIds = new[] { "860001" } });

            // Action and token travel only in the query, never in the body; at login, with no
            // token, the token parameter is left out.
            Assert.Equal("http://127.0.0.1:5080/webapi?action=login&extend=self", handler.Requests[0].Uri);
            Assert.Equal(new[] { "offset", "password", "username" }, Keys(handler.Requests[0].Body));
            Assert.Equal("http://127.0.0.1:5080/webapi?action=reportoilmonth&token=t1&extend=self", handler.Requests[1].Uri);
            // Year, month and offset are sent though the test sets none of them, so the request
            // type gives them values.
            Assert.Equal(new[] { "deviceids", "month", "offset", "year" }, Keys(handler.Requests[1].Body));
        }

        /// <summary>
        /// A 503 is tried four times, one try and three retries; a 400 only once.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.ServiceUnavailable, 4)]
        [InlineData(HttpStatusCode.BadRequest, 1)]
        public async Task RetriesOnlyListedStatusCodes(HttpStatusCode status, int attempts)
        {
            var handler = new CaptureHandler(status);
            var services = new ServiceCollection().AddLogging().AddMiniGps();
            // Configuring the same name again adds to what AddMiniGps set up, so the capture
            // handler becomes the primary handler beneath its retry handler and sees every
            // attempt.
            services.AddHttpClient("MiniGps").ConfigurePrimaryHttpMessageHandler(() => handler);
            var client = services.BuildServiceProvider().GetRequiredService<IHttpClientFactory>().CreateClient("MiniGps");

            await client.PostAsync("http://127.0.0.1:5080/webapi", null);

            Assert.Equal(attempts, handler.Requests.Count);
        }
    }
}
