/*
 * Update contract constrained only to IDataModel, so unlike insert and select it carries no key
 * type parameter.
 */
namespace GallaTor.Domain.Repositories;

public interface IDataUpdate<TDataModel>
    where TDataModel : class, DataModels.IDataModel
{
    Task<bool> UpdateAsync(TDataModel dataModel, CancellationToken cancellationToken);
    Task<TDataModel> UpdateGetEntityAsync(TDataModel dataModel, CancellationToken cancellationToken);
}
