using GallaTor.Domain.Authorization.StrongIds;

namespace GallaTor.Domain.Repositories;

/// <summary>
/// Insert variant that passes the acting user, so creation can be recorded against that user.
/// </summary>
public interface IDataInsertWithUser<TDataModel, TDataModelKey>
    where TDataModel : class, DataModels.ITypedDataModel<TDataModelKey, TDataModel>
    where TDataModelKey : class, DataModels.IDataModelKey
{
    /// <summary>
    /// Returns only whether the insert succeeded.
    /// </summary>
    Task<bool> InsertAsync(TDataModel dataModel, UserId userId, CancellationToken cancellationToken);
    // use when we don't want to load it again from the database
    Task<TDataModelKey> InsertGetKeyAsync(TDataModel dataModel, UserId userId, CancellationToken cancellationToken);
    // can use when we need to load it again from the database
    Task<TDataModel> InsertGetEntityAsync(TDataModel dataModel, UserId userId, CancellationToken cancellationToken);
}
