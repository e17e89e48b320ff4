/*
 * Empty class whose type locates this assembly for type scanning and AutoMapper.
 */
namespace VelraTro.Security.Hardware.MiniGps
{
    class ThisAssembly
    {
    }
}
