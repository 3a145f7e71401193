namespace GallaTor.Authorization.DTOs;

/// <summary>
/// Modèle pour créer ou mettre à jour une application
/// </summary>
/// <param name="Nom">Le nom de l'application</param>
/// <param name="Code">Le code de l'application</param>
public record ApplicationRequest(string Nom, string Code);
