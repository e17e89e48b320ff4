namespace VelraTro.Security.Hardware.MiniGps.Abstractions
{
    /// <summary>
    /// Lets the container tell this plug-in's binder factory from those of other plug-ins.
    /// </summary>
    public interface IModelBinderFactory : Security.IModelBinderFactory
    {
    }
}
