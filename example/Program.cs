// The host's part, and no more: registers the plug-in beside logging and a handle that prints each
// reading, then pushes a body from standard input to it or pulls readings from the MiniGps web API.
using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using VelraTro.CAP;
using VelraTro.Security;
using VelraTro.Security.Model;

using (var provider = new ServiceCollection()
    .AddLogging(builder => builder.AddConsole())
    .AddSingleton<ICapPublisher, CapPublisher>()
    .AddSingleton<IFuelCnsmHandle, ConsoleFuelCnsmHandle>()
    .AddMiniGps()
    .BuildServiceProvider())
{
    var service = (FuelCnsmServiceBase)provider.GetRequiredService<IHardwareService>();
    switch (args.Length > 0 ? args[0] : null)
    {
        case "push":
            Console.WriteLine(await service.RealtimeAsync(Console.OpenStandardInput(), Console.InputEncoding));
            break;
        case "pull" when args.Length > 4:
            Console.WriteLine(await service.PullDataAsync(new PullDataRequest { EndPoint = new Uri(args[1]), UserName = args[2], Password = args[3], Channels = args.Skip(4).ToArray() }));
            break;
        default:
            Console.Error.WriteLine("usage: push < reading.xml | pull <endpoint> <user> <password> <deviceid>...");
            return 1;
    }
}
return 0;

/// <summary>
/// Prints each reading on one line: channel, oil, idle oil, hours on, idle hours, temperatures.
/// </summary>
class ConsoleFuelCnsmHandle : IFuelCnsmHandle
{
    public FuelCnsmServiceBase DownstreamService { get; set; }

    public Task<bool> WriteAsync(FuelCnsmItem item)
    {
        Console.WriteLine($"{item.Channel} {item.CurrentTotalOil} {item.TotalIdleOil} {item.TotalAcc} {item.TotalIdle} {item.Last?.Temp1} {item.Last?.Temp2} {item.Last?.Temp3} {item.Last?.Temp4}");
        return Task.FromResult(true);
    }
}
