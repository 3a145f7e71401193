/*
 * Turns raw entities into data models by passing each entity to the model type's CreateInstance
 * extension with non-public instance binding flags. A null entity yields null, and the list
 * helpers map a sequence one item at a time, giving an empty list for a null sequence.
 */
using GallaTor.Domain.DataModels;
using GallaTor.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace GallaTor.Domain.Repositories;

public abstract class BaseDataModelRepository<TId, TDataModel>
    where TId : class, IDataModelKey
    where TDataModel : class, ITypedDataModel<TId, TDataModel>
{

    protected TDataModel? BuildDataModel(object? entity)
    {
        return this.BuildOtherDataModel<TDataModel>(entity);
    }

    [return: NotNullIfNotNull(nameof(entity))]
    protected T? BuildOtherDataModel<T>(object? entity) where T : class, IDataModel
    {
        if (entity == null)
        {
            return null;
        }
        var type = typeof(T);
        // Non-public instance constructors are targeted because data models such as AppVersion
        // keep their constructors private.
        var bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic;
        return (T)type.CreateInstance(bindingFlags, entity);
    }

    protected List<TDataModel> BuildDataModels(IEnumerable<object> entities)
    {
        return this.BuildOtherDataModels<TDataModel>(entities);
    }

    protected List<T> BuildOtherDataModels<T>(IEnumerable<object> entities) where T : class, IDataModel
    {
        var result = new List<T>();
        if (entities == null)
        {
            return result;
        }
        foreach (var item in entities)
        {
            // A null item is not skipped: it adds a null entry to the list.
            result.Add(this.BuildOtherDataModel<T>(item));
        }
        return result;
    }

}
