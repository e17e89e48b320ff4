/*
 * Turns a request body into an instance of a parameter's declared type by XML deserialization,
 * reading either a string or a stream. The constructor builds one XmlSerializer from the parameter
 * type, and both BindModelAsync overloads reuse it. Both overloads read through the same static
 * reader settings. Any exception thrown while reading or deserializing becomes a Failed binding
 * result instead of reaching the caller. ConvertStream is not supported.
 */
using VelraTro.Security.ModelBinding;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace VelraTro.Security.Hardware.MiniGps.ModelBinding
{
    public class XmlComplexTypeModelBinder : ComplexTypeModelBinder
    {
        /// <summary>
        /// With DTD processing prohibited, a document that contains a DOCTYPE throws an
        /// XmlException. The catch blocks below turn that into Failed. The null resolver means no
        /// external entities or schemas are fetched.
        /// </summary>
        private static readonly XmlReaderSettings SafeReaderSettings = new XmlReaderSettings
        {
            DtdProcessing = DtdProcessing.Prohibit,
            XmlResolver = null
        };

        private readonly ParameterInfo _parameterInfo;
        private readonly XmlSerializer _serializer;
        private readonly ILogger _logger;

        public XmlComplexTypeModelBinder(ParameterInfo parameterInfo, ILoggerFactory loggerFactory) : base(parameterInfo, null)
        {
            _parameterInfo = parameterInfo;
            // Building an XmlSerializer for a type is costly, so it is built once per binder here.
            _serializer = new XmlSerializer(_parameterInfo.ParameterType);
            _logger = loggerFactory.CreateLogger<XmlComplexTypeModelBinder>();
        }

        public override Task<ModelBindingResult> BindModelAsync(string content)
        {
            try
            {
                using (var reader = new StringReader(content))
                {
                    // Content is read as text, so the encoding that its XML declaration names
                    // does not matter.
                    return Task.FromResult(ModelBindingResult.Success(_serializer.Deserialize(XmlReader.Create(reader, SafeReaderSettings))));
                }
            }
            catch (Exception)
            {
                return Task.FromResult(ModelBindingResult.Failed());
            }
        }

        /// <summary>
        /// The encoding argument is not used, because XmlReader detects the encoding itself from a
        /// byte order mark or the XML declaration.
        /// </summary>
        public override Task<ModelBindingResult> BindModelAsync(Stream stream, Encoding encoding)
        {
            try
            {
                return Task.FromResult(ModelBindingResult.Success(_serializer.Deserialize(XmlReader.Create(stream, SafeReaderSettings))));
            }
            catch (Exception)
            {
                return Task.FromResult(ModelBindingResult.Failed());
            }
        }

        public override (string, byte[]) ConvertStream(byte[] buffer, Encoding encoding)
        {
            // Every call throws, so callers must bind through the BindModelAsync overloads.
            throw new NotSupportedException();
        }
    }
}
