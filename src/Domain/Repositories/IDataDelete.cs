/*
 * Delete contract that needs only the key type. The bool is the outcome of the call.
 */
namespace GallaTor.Domain.Repositories;

public interface IDataDelete<TDataModelKey>
    where TDataModelKey : class, DataModels.IDataModelKey
{
    Task<bool> DeleteAsync(TDataModelKey id, CancellationToken cancellationToken);
}
