using System.Text.Json.Nodes;
using GallaTor.Config;
using Microsoft.Extensions.Configuration;
using static GallaTor.Domain.Administration.DTOs.CB_Domain_Administration_DTOs;

namespace GallaTor.Administration.DTOs;


/// <summary>
/// DTO chargé de véhiculer la configuration courante de l'application.
/// </summary>
/// <param name="config">Configuration de l'application.</param>
/// <exception cref="InvalidOperationException">Exception levée si la configuration ne peut pas être convertie en JSON.</exception>
public sealed class CurrentConfigResponse( IConfiguration config )
{
    /// <summary>
    /// Conversion happens once, at construction; a null result aborts the response instead of
    /// sending an empty configuration.
    /// </summary>
    public JsonNode CurrentConfiguration { get; init; } = config.ToJson() ?? throw new InvalidOperationException( GallaTor.Domain.Administration.DTOs.CB_Domain_Administration_DTOs.CurrentConfigReponse_LoadConfigFailed );
}
