using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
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
                .AddSingleton<IFuelCnsmHandle>(_handle)
                .AddMiniGps()
                .BuildServiceProvider();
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
            Assert.Same(_service, _handle.DownstreamService);

            Assert.False(await _service.RealtimeAsync(new MemoryStream(Encoding.UTF8.GetBytes("<FuelCnsmItem><Chan")), Encoding.UTF8));
            Assert.Single(_handle.Items);
        }
    }
}
