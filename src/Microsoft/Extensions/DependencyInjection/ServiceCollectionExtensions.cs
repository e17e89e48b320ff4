/*
 * Registers the MiniGps hardware module with the dependency injection container and defines how
 * its device responses map to the shared fuel-consumption model. AddMiniGps scans this assembly
 * for concrete classes that implement IDependency, registers each as a singleton and forwards
 * chosen interfaces to that same instance. It also adds the MiniGps model binder factory, the
 * AutoMapper maps from this assembly, and a named HTTP client with a retry policy.
 */
using AutoMapper;
using VelraTro.AutoMapper;
using VelraTro.CAP;
using VelraTro.Model;
using VelraTro.Security;
using VelraTro.Security.Hardware.MiniGps;
using VelraTro.Security.Hardware.MiniGps.Abstractions;
using VelraTro.Security.Hardware.MiniGps.Request;
using VelraTro.Security.Hardware.MiniGps.Response;
using VelraTro.Security.Model;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Http;
using Polly;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Microsoft.Extensions.DependencyInjection
{
    #region internal class AutoMapperConfigure : AutoMapperConfiguration

    internal class AutoMapperConfigure : AutoMapperConfiguration
    {
        public override void Configure()
        {
            // Each temperature is divided by 10 on the way in, so a raw 250 becomes 25.
            CreateMap<LastPositionResponse.Record, FuelCnsmLastItem>()
                .ForMember(d => d.Temp1, opt => opt.MapFrom(s => s.Temp1 / 10))
                .ForMember(d => d.Temp2, opt => opt.MapFrom(s => s.Temp2 / 10))
                .ForMember(d => d.Temp3, opt => opt.MapFrom(s => s.Temp3 / 10))
                .ForMember(d => d.Temp4, opt => opt.MapFrom(s => s.Temp4 / 10));

            // Oil totals are divided by 100 and both duration totals by 3,600,000, so a raw
            // TotalAcc of 7,200,000 becomes 2. Last reuses the Record map above.
            CreateMap<FuelCnsmResponse.Device, FuelCnsmItem>()
                .ForMember(d => d.CurrentTotalOil, opt => opt.MapFrom(s => s.CurrentTotalOil / 100))
                .ForMember(d => d.TotalIdleOil, opt => opt.MapFrom(s => s.TotalIdleOil / 100))
                .ForMember(d => d.TotalAcc, opt => opt.MapFrom(s => s.TotalAcc / 3600000))
                .ForMember(d => d.TotalIdle, opt => opt.MapFrom(s => s.TotalIdle / 3600000))
                .ForMember(d => d.Last, opt => opt.MapFrom(s => s.LastRecord));
        }
    }

    #endregion

    public static class ServiceCollectionExtensions
    {
        #region Public Methods

        /// <summary>
        /// Each type is one singleton, so the hardware service resolved by the host is the one
        /// that the subscriber hands readings to.
        /// </summary>
        public static IServiceCollection AddMiniGps(this IServiceCollection services)
        {
            foreach (var type in ThisTypes())
            {
                // TryAdd keeps any earlier registration of the concrete type, so a host can
                // replace it by registering before this call.
                services.TryAddSingleton(type);
                // IHardwareService is always forwarded; any other interface is forwarded only when
                // it does not itself implement IDependency.
                foreach (var serviceType in type.GetInterfaces().Where(t => t == HardwareServiceType || !t.Implemented<IDependency>()))
                {
                    // The factory resolves the concrete singleton, so every forwarded interface
                    // yields the same instance rather than a new one per interface.
                    services.AddSingleton(serviceType, provider => provider.GetRequiredService(type));
                }
            }
            services.TryAddSingleton<VelraTro.Security.Hardware.MiniGps.Abstractions.IModelBinderFactory, VelraTro.Security.Hardware.MiniGps.ModelBinderFactory>();
            services.AddAutoMapper(ThisAssembly);
            // Retries run on HttpRequestException or a listed status code, at most 3 times,
            // waiting 100, 200 then 300 ms. After that the last response or exception reaches the
            // caller.
            services.AddHttpClient(FuelCnsmSubscriber.HttpClientName)
                .AddPolicyHandler(Policy<HttpResponseMessage>
                    .Handle<HttpRequestException>()
                    .OrResult(response => httpStatusCodesWorthRetrying.Contains(response.StatusCode))
                    .WaitAndRetryAsync(3, retry => TimeSpan.FromMilliseconds(100 * retry)));
            return services;
        }

        #endregion

        #region Private Properties and Methods

        private static Assembly _thisAssembly;
        private static Assembly ThisAssembly => _thisAssembly ?? (_thisAssembly = typeof(ThisAssembly).Assembly);
        private static IEnumerable<Type> ThisTypes() => ThisAssembly.ExportedTypes.Where(t => t.IsClass && !t.IsAbstract && t.Implemented<IDependency>());

        private static readonly Type HardwareServiceType = typeof(IHardwareService);

        private static readonly HttpStatusCode[] httpStatusCodesWorthRetrying = new[]
        {
            HttpStatusCode.NotFound,                // 404
            HttpStatusCode.RequestTimeout,          // 408
            HttpStatusCode.InternalServerError,     // 500
            HttpStatusCode.BadGateway,              // 502
            HttpStatusCode.ServiceUnavailable,      // 503
            HttpStatusCode.GatewayTimeout           // 504
        };

        #endregion
    }
}
