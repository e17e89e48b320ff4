// Stands in for the VelraTro platform: the message bus, delivered in process.
using System.Threading.Tasks;

namespace VelraTro.CAP
{
    public interface ICapPublisher
    {
        Task PublishAsync<T>(string name, T content);
    }
}
