using System.Collections.Generic;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Repositories;

/// <summary>
/// Defines asynchronous bulk insertion with preserved primary keys.
/// </summary>
/// <typeparam name="TDataModel">The input and output data model type.</typeparam>
public interface IDataInsertManyWithPk<TDataModel> where TDataModel : class, IDataModel
{
    /// <summary>
    /// Insert many data models with their primary keys in the storage.
    /// </summary>
    /// <param name="dataModels">The data models to insert.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task result.</returns>
    Task<bool> InsertManyWithPkAsync(IEnumerable<TDataModel> dataModels, CancellationToken cancellationToken = default);
}
