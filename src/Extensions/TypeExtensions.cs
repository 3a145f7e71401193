using System.Globalization;
using System.Reflection;

namespace GallaTor.Extensions;

public static class TypeExtensions
{
    /// <summary>
    /// Crée une instance de <paramref name="type"/> par le constructeur que <paramref name="flags"/> et
    /// <paramref name="args"/> désignent ; une exception du constructeur remonte telle quelle.
    /// </summary>
    public static object CreateInstance(this Type type, BindingFlags flags, params object?[] args)
        => Activator.CreateInstance(type, flags | BindingFlags.DoNotWrapExceptions, null, args, CultureInfo.InvariantCulture)!;
}
