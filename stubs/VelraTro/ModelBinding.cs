// Stands in for the VelraTro platform: the base of a body binder and its result.
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace VelraTro.Security.ModelBinding
{
    public abstract class ComplexTypeModelBinder
    {
        protected ComplexTypeModelBinder(ParameterInfo parameterInfo, ILogger logger)
        {
        }

        public abstract Task<ModelBindingResult> BindModelAsync(string content);

        public abstract Task<ModelBindingResult> BindModelAsync(Stream stream, Encoding encoding);

        public abstract (string, byte[]) ConvertStream(byte[] buffer, Encoding encoding);
    }

    public class ModelBindingResult
    {
        private ModelBindingResult(bool isModelSet, object model)
        {
            IsModelSet = isModelSet;
            Model = model;
        }

        public bool IsModelSet { get; }

        public object Model { get; }

        public static ModelBindingResult Success(object model) => new ModelBindingResult(true, model);

        public static ModelBindingResult Failed() => new ModelBindingResult(false, null);
    }
}
