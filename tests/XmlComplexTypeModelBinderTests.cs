/*
 * Checks that the XML binder fills a FuelCnsmItem from a string and from a stream. It covers a
 * round trip of what XmlSerializer writes, a failed bind of text that is not XML, and a
 * hand-written body that holds only some elements.
 */
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging.Abstractions;
using VelraTro.Security;
using VelraTro.Security.Hardware.MiniGps.ModelBinding;
using VelraTro.Security.Model;
using Xunit;

namespace VelraTro.Security.Hardware.MiniGps.Tests
{
    public class XmlComplexTypeModelBinderTests
    {
        private readonly XmlComplexTypeModelBinder _binder = new XmlComplexTypeModelBinder(
            typeof(FuelCnsmServiceBase).GetMethod("RealtimeAsync", new[] { typeof(FuelCnsmItem) }).GetParameters()[0],
            NullLoggerFactory.Instance);

        [Fact]
        public async Task BindsWhatXmlSerializerWrote()
        {
            var writer = new StringWriter();
            // A StringWriter makes XmlSerializer declare utf-16 and add namespace attributes, so
            // the string overload has to accept both.
            new XmlSerializer(typeof(FuelCnsmItem)).Serialize(writer, new FuelCnsmItem
            {
                Channel = "860001",
                CurrentTotalOil = 123.45m,
                TotalAcc = 1.5m,
                Last = new FuelCnsmLastItem { Temp1 = 25.3m }
            });

            var result = await _binder.BindModelAsync(writer.ToString());

            var item = Assert.IsType<FuelCnsmItem>(result.Model);
            Assert.Equal(("860001", 123.45m, 1.5m, 25.3m), (item.Channel, item.CurrentTotalOil, item.TotalAcc, item.Last.Temp1));
            // Text that is not XML ends in a failed result, not an exception.
            Assert.False((await _binder.BindModelAsync("not xml")).IsModelSet);

            // Elements left out keep their defaults, and this body has no XML declaration.
            var body = new MemoryStream(Encoding.UTF8.GetBytes("<FuelCnsmItem><Channel>860002</Channel><TotalIdle>2</TotalIdle></FuelCnsmItem>"));
            item = Assert.IsType<FuelCnsmItem>((await _binder.BindModelAsync(body, Encoding.UTF8)).Model);
            Assert.Equal(("860002", 2m), (item.Channel, item.TotalIdle));
        }
    }
}
