using System.Collections.Generic;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Repositories;

/// <summary>
/// Defines asynchronous bulk data update.
/// </summary>
/// <typeparam name="TDataModel">The input and output data model type.</typeparam>
public interface IDataUpdateMany<TDataModel> where TDataModel : class, IDataModel
{
    /// <summary>
    /// Update many data models in the storage.
    /// </summary>
    /// <param name="dataModels">The data models to update.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task result.</returns>
    Task<bool> UpdateManyAsync(IEnumerable<TDataModel> dataModels, CancellationToken cancellationToken = default);
}
