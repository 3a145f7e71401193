namespace GallaTor.Data;

/// <summary>
/// Identifiant d'une base de données : son type et son identifiant.
/// </summary>
public sealed record DBId(string DatabaseType, string Id);
