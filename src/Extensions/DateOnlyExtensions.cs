namespace GallaTor.Extensions;

public static class DateOnlyExtensions
{
    /// <summary>
    /// La date à minuit.
    /// </summary>
    public static DateTime ToDateTime(this DateOnly date) => date.ToDateTime(TimeOnly.MinValue);
}
