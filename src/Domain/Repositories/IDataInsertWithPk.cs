/*
 * Insert contract with the same constraints as IDataInsert but without InsertGetKeyAsync, so
 * callers get back only a bool or the entity.
 */
namespace GallaTor.Domain.Repositories;

public interface IDataInsertWithPk<TDataModel, TDataModelKey>
    where TDataModel : class, DataModels.ITypedDataModel<TDataModelKey, TDataModel>
    where TDataModelKey : class, DataModels.IDataModelKey
{
    Task<bool> InsertWithPkAsync(TDataModel dataModel, CancellationToken cancellationToken);
    Task<TDataModel> InsertGetEntityWithPkAsync(TDataModel dataModel, CancellationToken cancellationToken);
}
