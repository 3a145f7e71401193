namespace GallaTor.Domain.DataModels;

/// <summary>
/// Clé d'un modèle de données.
/// </summary>
public interface IDataModelKey
{
}

/// <summary>
/// Modèle de données construit depuis une ligne de base de données.
/// </summary>
public interface IDataModel
{
}

/// <summary>
/// Modèle de données identifié par une clé de type <typeparamref name="TId"/>.
/// </summary>
public interface ITypedDataModel<TId, TDataModel> : IDataModel
    where TId : class, IDataModelKey
    where TDataModel : class, ITypedDataModel<TId, TDataModel>
{
    TId Id { get; }
}
