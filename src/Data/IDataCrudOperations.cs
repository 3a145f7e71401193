using GallaTor.Domain.DataModels;

namespace GallaTor.Data;

/// <summary>
/// Dépôt des opérations CRUD d'un modèle de données identifié par <typeparamref name="TKey"/>.
/// </summary>
public interface IDataCrudOperations<TDataModel, TKey>
    where TDataModel : class, ITypedDataModel<TKey, TDataModel>
    where TKey : class, IDataModelKey
{
}
