/*
 * Supplies the MiniGps binder factory by inheriting the general ModelBinderFactory and also
 * implementing the MiniGps IModelBinderFactory interface, which is the type FuelCnsmService
 * resolves. Only complex-type binding is changed.
 */
using VelraTro.Security.Hardware.MiniGps.Abstractions;
using VelraTro.Security.Hardware.MiniGps.ModelBinding;
using VelraTro.Security.ModelBinding;
using Microsoft.Extensions.Logging;
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace VelraTro.Security.Hardware.MiniGps
{
    internal class ModelBinderFactory : Security.ModelBinderFactory, Abstractions.IModelBinderFactory
    {
        private readonly IServiceProvider _provider;
        private readonly ILoggerFactory _loggerFactory;

        public ModelBinderFactory(IServiceProvider provider, ILoggerFactory loggerFactory)
        {
            _provider = provider;
            _loggerFactory = loggerFactory;
        }

        public override ComplexTypeModelBinder GetComplexTypeModelBinder(ParameterInfo parameterInfo)
        {
            // Each call builds a new XmlComplexTypeModelBinder for the given parameter.
            return new XmlComplexTypeModelBinder(parameterInfo, _loggerFactory);
        }
    }
}
