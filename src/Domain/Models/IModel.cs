namespace GallaTor.Domain.Models;

/// <summary>
/// Modèle du domaine.
/// </summary>
public interface IModel
{
}

/// <summary>
/// Clé d'un modèle du domaine.
/// </summary>
public interface IModelKey
{
}

/// <summary>
/// Montant composé d'une valeur hors taxe, d'une taxe et d'une valeur toutes taxes comprises.
/// </summary>
public interface IBaseMontant
{
    decimal HT { get; }
    decimal Tva { get; }
    decimal Ttc { get; }
}
