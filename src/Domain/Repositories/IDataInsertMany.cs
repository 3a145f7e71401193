using System.Collections.Generic;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Repositories;

/// <summary>
/// Defines asynchronous bulk data insertion.
/// </summary>
/// <typeparam name="TDataModel">The input and output data model type.</typeparam>
public interface IDataInsertMany<TDataModel> where TDataModel : class, IDataModel
{
    /// <summary>
    /// Insert many data models in the storage.
    /// </summary>
    /// <param name="dataModels">The data models to insert.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task result.</returns>
    Task<bool> InsertManyAsync(IEnumerable<TDataModel> dataModels, CancellationToken cancellationToken = default);
}
