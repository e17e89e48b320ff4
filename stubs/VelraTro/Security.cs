// Stands in for the VelraTro platform: the hardware service contracts that a plug-in implements.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using VelraTro.Model;
using VelraTro.Security.Model;
using VelraTro.Security.ModelBinding;

namespace VelraTro.Security
{
    public interface IHardwareService : IDependency
    {
    }

    public interface IModelBinderFactory
    {
        ComplexTypeModelBinder GetComplexTypeModelBinder(ParameterInfo parameterInfo);
    }

    public abstract class ModelBinderFactory : IModelBinderFactory
    {
        public abstract ComplexTypeModelBinder GetComplexTypeModelBinder(ParameterInfo parameterInfo);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class HardwareProducerAttribute : Attribute
    {
        public HardwareProducerAttribute(string producer)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class HardwareVersionAttribute : Attribute
    {
        public HardwareVersionAttribute(string version)
        {
        }
    }

    /// <summary>
    /// The host's sink for fuel readings.
    /// </summary>
    public interface IFuelCnsmHandle
    {
        FuelCnsmServiceBase DownstreamService { get; set; }

        Task<bool> WriteAsync(FuelCnsmItem item);
    }

    public abstract class FuelCnsmServiceBase : IHardwareService
    {
        protected FuelCnsmServiceBase(ILoggerFactory loggerFactory)
        {
        }

        public abstract Task<bool> RealtimeAsync(FuelCnsmItem item);

        public abstract Task<bool> PullDataAsync(PullDataRequest request);

        protected abstract IModelBinderFactory GetModelBinderFactory();

        /// <summary>
        /// The host hands in a body that the provider pushed; the plug-in's binder reads it.
        /// </summary>
        public async Task<bool> RealtimeAsync(Stream body, Encoding encoding)
        {
            var parameter = GetType().GetMethod(nameof(RealtimeAsync), new[] { typeof(FuelCnsmItem) }).GetParameters()[0];
            var result = await GetModelBinderFactory().GetComplexTypeModelBinder(parameter).BindModelAsync(body, encoding);
            return result.IsModelSet && await RealtimeAsync((FuelCnsmItem)result.Model);
        }
    }
}
