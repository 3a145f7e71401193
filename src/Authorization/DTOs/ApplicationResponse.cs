namespace GallaTor.Authorization.DTOs;

/// <summary>
/// Modèle pour l'ensemble des données d'une application.
/// </summary>
/// <param name="Id">L'Id de l'application</param>
/// <param name="Nom">Le nom de l'application</param>
/// <param name="Code">Le code de l'application</param>
public sealed record ApplicationResponse(int Id, string Nom, string Code);
