using GallaTor.Authorization.DataModels;

namespace GallaTor.Hosting;

/// <summary>
/// Jeton de démarrage d'une application.
/// </summary>
public sealed class StartToken
{
    public required Application Application { get; set; }
    public required string AdGenericPassword { get; set; }
}
