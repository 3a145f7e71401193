/*
 * Read contract that returns one record by its typed key, or all records as a read-only
 * collection. The constraints tie each model to its own key type.
 */
using System.Collections.Generic;

namespace GallaTor.Domain.Repositories;

public interface IDataSelect<TDataModel, TDataModelKey>
    where TDataModel : class, DataModels.ITypedDataModel<TDataModelKey, TDataModel>
    where TDataModelKey : class, DataModels.IDataModelKey
{
    Task<TDataModel> GetByIdAsync(TDataModelKey id, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<TDataModel>> GetAllAsync(CancellationToken cancellationToken);
}
