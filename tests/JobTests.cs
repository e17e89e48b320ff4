/*
 * Runs the plug-in in a container built as the example builds it, but with a handle that keeps
 * every item written to it. The tests check both ways a reading arrives: a pushed XML body through
 * RealtimeAsync(Stream, Encoding), and a pull against the MiniGps test server. xUnit creates a new
 * instance for each test, so every test gets its own container and an empty handle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using VelraTro.CAP;
using VelraTro.Security.Model;
using Xunit;

namespace VelraTro.Security.Hardware.MiniGps.Tests
{
    /// <summary>
    /// The jobs, through a container built as the example builds it, with a handle that keeps what it is written.
    /// </summary>
    public class JobTests
    {
        private class ListHandle : IFuelCnsmHandle
        {
            public List<FuelCnsmItem> Items { get; } = new List<FuelCnsmItem>();

            public FuelCnsmServiceBase DownstreamService { get; set; }

            public Task<bool> WriteAsync(FuelCnsmItem item)
            {
                Items.Add(item);
                return Task.FromResult(true);
            }
        }

        private readonly ListHandle _handle = new ListHandle();
        private readonly FuelCnsmServiceBase _service;

        public JobTests()
        {
            var provider = new ServiceCollection()
                .AddLogging()
                .AddSingleton<ICapPublisher, CapPublisher>()
                .AddSingleton<IFuelCnsmHandle>(_handle)
                .AddMiniGps()
                .BuildServiceProvider();
            // The cast is needed because IHardwareService declares nothing; the stream overload
            // and PullDataAsync live on FuelCnsmServiceBase.
            _service = (FuelCnsmServiceBase)provider.GetRequiredService<IHardwareService>();
        }

        [Fact]
        public async Task PushedBodyReachesTheHandle()
        {
            var body = "<?xml version=\"1.0\"?><FuelCnsmItem><Channel>860001</Channel><CurrentTotalOil>123.45</CurrentTotalOil>"
                + "<Last><Temp1>25.3</Temp1></Last></FuelCnsmItem>";

            Assert.True(await _service.RealtimeAsync(new MemoryStream(Encoding.UTF8.GetBytes(body)), Encoding.UTF8));
            var item = Assert.Single(_handle.Items);
            Assert.Equal(("860001", 123.45m, 25.3m), (item.Channel, item.CurrentTotalOil, item.Last.Temp1));
            // The plug-in is expected to have set the handle's DownstreamService to this same
            // service instance.
            Assert.Same(_service, _handle.DownstreamService);

            // A cut-off body cannot bind, so the stream overload gives false without calling
            // RealtimeAsync(FuelCnsmItem), and the handle still holds only the first item.
            Assert.False(await _service.RealtimeAsync(new MemoryStream(Encoding.UTF8.GetBytes("<FuelCnsmItem><Chan")), Encoding.UTF8));
            Assert.Single(_handle.Items);
        }
    
        private async Task<bool> PullAsync(string password)
        {
            // Port 0 lets the system choose a free port, read back from Urls after StartAsync. The
            // pull is awaited inside the block and the publish waits for the subscriber, so every
            // request is done before the server is disposed.
            await using (var server = MiniGpsServer.Create(new[] { "--urls", "http://127.0.0.1:0" }))
            {
                await server.StartAsync();
                return await _service.PullDataAsync(new PullDataRequest
                {
                    EndPoint = new Uri(server.Urls.First()),
                    UserName = "demo",
                    Password = password,
                    Channels = new[] { "860001", "860003" }
                });
            }
        }

        [Fact]
        public async Task PulledReadingsReachTheHandleConverted()
        {
            Assert.True(await PullAsync("demo123"));
            // Items come in the order of the report's records, one for each record.
            Assert.Equal(new[] { "860001", "860003" }, _handle.Items.Select(i => i.Channel));
            var item = _handle.Items[0];
            // These are mapped values, not the raw ones in data.json, so a change in the profile's
            // unit conversion shows here.
            Assert.Equal((123.45m, 20.5m, 1.5m, 0.5m), (item.CurrentTotalOil, item.TotalIdleOil, item.TotalAcc, item.TotalIdle));
            Assert.Equal((25.3m, -1.5m, 4m), (item.Last.Temp1, item.Last.Temp2, item.Last.Temp4));
        }

        [Fact]
        public async Task RefusedLoginWritesNothing()
        {
            // PullDataAsync still gives true: the subscriber only logs the refused login and
            // returns before any report is asked for.
            Assert.True(await PullAsync("wrong"));
            Assert.Empty(_handle.Items);
        }
    }
}
