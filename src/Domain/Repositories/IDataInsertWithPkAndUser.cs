/*
 * Same two methods as IDataInsertWithPk with an extra UserId parameter. A type can implement both,
 * because the differing parameter lists keep the overloads distinct.
 */
using GallaTor.Domain.Authorization.StrongIds;

namespace GallaTor.Domain.Repositories;

public interface IDataInsertWithPkAndUser<TDataModel, TDataModelKey>
    where TDataModel : class, DataModels.ITypedDataModel<TDataModelKey, TDataModel>
    where TDataModelKey : class, DataModels.IDataModelKey
{
    Task<bool> InsertWithPkAsync(TDataModel dataModel, UserId userId, CancellationToken cancellationToken);
    Task<TDataModel> InsertGetEntityWithPkAsync(TDataModel dataModel, UserId userId, CancellationToken cancellationToken);
}
