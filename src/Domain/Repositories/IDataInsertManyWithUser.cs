using System.Collections.Generic;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Repositories;

/// <summary>
/// Defines asynchronous bulk insertion with a modifying user.
/// </summary>
/// <typeparam name="TDataModel">The input and output data model type.</typeparam>
public interface IDataInsertManyWithUser<TDataModel> where TDataModel : class, IDataModel
{
    /// <summary>
    /// Insert many data models with the specified user id in the storage.
    /// </summary>
    /// <param name="dataModels">The data models to insert.</param>
    /// <param name="userId">The modifying user id.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Task result.</returns>
    Task<bool> InsertManyWithUserAsync(IEnumerable<TDataModel> dataModels, UserId userId, CancellationToken cancellationToken = default);
}
