namespace GallaTor.Mapping;

/// <summary>
/// Sens de mapping d'un profil.
/// </summary>
public enum ProfileMode
{
    /// <summary>
    /// De la source vers la destination seulement.
    /// </summary>
    OneWay,

    /// <summary>
    /// De la source vers la destination seulement.
    /// </summary>
    OneWayFromSource,

    /// <summary>
    /// Dans les deux sens.
    /// </summary>
    TwoWays,

    /// <summary>
    /// Dans les deux sens.
    /// </summary>
    BiDirectional,

    /// <summary>
    /// Dans les deux sens.
    /// </summary>
    ReverseMap
}
