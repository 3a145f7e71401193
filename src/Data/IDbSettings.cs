namespace GallaTor.Data;

/// <summary>
/// Paramétrage d'une base de données, enregistré par l'appelant et retrouvé par son identifiant.
/// </summary>
public interface IDbSettings
{
    DBId DbUid { get; }
}
