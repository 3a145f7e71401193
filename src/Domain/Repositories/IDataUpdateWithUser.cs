/*
 * Update contract matching IDataUpdate but with a UserId on each call. IUpdateTrackingDataModel
 * declares a UserModification field of the same type.
 */
using GallaTor.Domain.Authorization.StrongIds;

namespace GallaTor.Domain.Repositories;

public interface IDataUpdateWithUser<TDataModel>
    where TDataModel : class, DataModels.IDataModel
{
    Task<bool> UpdateAsync(TDataModel dataModel, UserId userId, CancellationToken cancellationToken);

    Task<TDataModel> UpdateGetEntityAsync(TDataModel dataModel, UserId userId, CancellationToken cancellationToken);
}
