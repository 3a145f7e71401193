using System.Globalization;

namespace GallaTor.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// <see cref="string.Format(IFormatProvider, string, object?[])"/> avec la culture invariante.
    /// </summary>
    public static string ToFormatInvariant(this string format, params object?[] args)
        => string.Format(CultureInfo.InvariantCulture, format, args);
}
