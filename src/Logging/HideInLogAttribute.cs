namespace GallaTor.Logging;

/// <summary>
/// La valeur de la propriété ne doit pas être écrite dans les journaux.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class HideInLogAttribute : Attribute
{
}
