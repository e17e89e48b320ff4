/*
 * Adapts the MiniGps device to the shared fuel-consumption service. Realtime items go out through
 * the injected handle, and pull requests are published as a CAP message. Model binding uses the
 * MiniGps binder factory taken from the container. The constructor points the handle back at this
 * service, so the handle can reach it afterwards.
 */
using VelraTro.Security.Hardware.MiniGps.Abstractions;
using VelraTro.Security.Model;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace VelraTro.Security.Hardware.MiniGps
{
    [HardwareProducer("MiniGps")]
    [HardwareVersion("1.0.0")]
    public class FuelCnsmService : FuelCnsmServiceBase
    {
        private readonly IFuelCnsmHandle _handle;
        private readonly IServiceProvider _provider;

        public FuelCnsmService(IFuelCnsmHandle handle, ILoggerFactory loggerFactory, IServiceProvider provider) : base(loggerFactory)
        {
            _provider = provider;
            _handle = handle;
            // The handle is wired to this instance before any call can reach it through the
            // service.
            _handle.DownstreamService = this;
        }

        public override Task<bool> RealtimeAsync(FuelCnsmItem item)
        {
            return _handle.WriteAsync(item);
        }

        public override async Task<bool> PullDataAsync(PullDataRequest request)
        {
            var publisher = _provider.GetService<CAP.ICapPublisher>();
            await publisher.PublishAsync("PullFuelCnsmRealtimeByMiniGps", request);
            // True only means the message was published; nothing here waits for the pulled data.
            return true;
        }

        protected override IModelBinderFactory GetModelBinderFactory()
        {
            return _provider.GetService<Hardware.MiniGps.Abstractions.IModelBinderFactory>();
        }
    }
}
