using System.Collections.Generic;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Repositories;

/// <summary>
/// Defines asynchronous deletion of many records addressed by data keys.
/// </summary>
/// <typeparam name="TDataModelKey">The input data model key.</typeparam>
public interface IDataDeleteMany<TDataModelKey> where TDataModelKey : class, IDataModelKey
{
    /// <summary>
    /// Delete many data model keys in the storage.
    /// </summary>
    /// <param name="ids">The data model keys to delete.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task result.</returns>
    Task<bool> DeleteManyAsync(IEnumerable<TDataModelKey> ids, CancellationToken cancellationToken = default);
}
