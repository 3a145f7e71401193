namespace GallaTor.Domain.Repositories;

/// <summary>
/// Basic insert contract; the three methods differ only in what they give back: a flag, the new
/// key, or the entity.
/// </summary>
public interface IDataInsert<TDataModel, TDataModelKey>
    where TDataModel : class, DataModels.ITypedDataModel<TDataModelKey, TDataModel>
    where TDataModelKey : class, DataModels.IDataModelKey
{
    /// <summary>
    /// Returns only whether the insert succeeded, with no key.
    /// </summary>
    Task<bool> InsertAsync(TDataModel dataModel, CancellationToken cancellationToken);
    // use when we don't want to load it again from the database
    Task<TDataModelKey> InsertGetKeyAsync(TDataModel dataModel, CancellationToken cancellationToken);
    // can use when we need to load it again from the database
    Task<TDataModel> InsertGetEntityAsync(TDataModel dataModel, CancellationToken cancellationToken);
}
