// Stands in for the VelraTro platform: the marker of registrable types and its type test.
using System;

namespace VelraTro.Model
{
    /// <summary>
    /// Marks a type that a plug-in registers in the host's container.
    /// </summary>
    public interface IDependency
    {
    }

    public static class TypeExtensions
    {
        public static bool Implemented<T>(this Type type) => typeof(T).IsAssignableFrom(type);
    }
}
