// Stands in for the VelraTro platform: the message bus, delivered in process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace VelraTro.CAP
{
    public interface ICapPublisher
    {
        Task PublishAsync<T>(string name, T content);
    }

    /// <summary>
    /// Marks a service whose [CapSubscribe] methods take messages from the bus.
    /// </summary>
    public interface ICapSubscribe
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class CapSubscribeAttribute : Attribute
    {
        public CapSubscribeAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// Hands the content to each method subscribed to the name and waits for it, so a publish ends
    /// when the message is handled.
    /// </summary>
    public class CapPublisher : ICapPublisher
    {
        private readonly IServiceProvider _provider;

        public CapPublisher(IServiceProvider provider)
        {
            _provider = provider;
        }

        public async Task PublishAsync<T>(string name, T content)
        {
            foreach (var subscriber in (IEnumerable<ICapSubscribe>)_provider.GetService(typeof(IEnumerable<ICapSubscribe>)))
            {
                foreach (var method in subscriber.GetType().GetMethods().Where(m => m.GetCustomAttribute<CapSubscribeAttribute>()?.Name == name))
                {
                    await (Task)method.Invoke(subscriber, new object[] { content });
                }
            }
        }
    }
}
