using GallaTor.Domain.Entities;
using GallaTor.Extensions;

namespace GallaTor.Domain.Repositories;

/// <summary>
/// représentation du dépot de l'entité demandé, pour des entités de clef <code>TId</code> et entité de type <code>TEntity</code>.
/// </summary>
public abstract class BaseEntityRepository<TId, TEntity>
    where TId : class, IEntityKey
    where TEntity : class, ITypedEntity<TId, TEntity>
{
    /// <summary>
    /// génère une sous classe de <code>TEntity</code>, pour un objet <paramref name="model"/>
    /// </summary>
    /// <param name="model">objet source</param>
    /// <returns>Entité de type <code>TEntity</code></returns>
    protected TEntity BuildEntity(object model)
    {
        // Delegates to BuildOtherEntity with TEntity as the target type, so the null rule there
        // applies here too.
        return this.BuildOtherEntity<TEntity>(model);
    }

    /// <summary>
    /// génère une sous classe de <code>T</code>, pour un objet <paramref name="model"/>
    /// </summary>
    /// <param name="model">objet source</param>
    /// <returns>Entité de type <typeparamref name="T"/></returns>
    [return: System.Diagnostics.CodeAnalysis.NotNullIfNotNull(nameof(model))]
    protected T? BuildOtherEntity<T>(object? model)
           where T : class, IEntity
    {
        // A null model gives null rather than an exception, which matches the NotNullIfNotNull
        // contract on the return value.
        if (model is null)
        {
            return null;
        }
        var entityType = typeof(T);
        // Only non-public instance constructors are requested, so entity types are expected to
        // expose their model-taking constructor as private, protected or internal.
        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        // The cast expects CreateInstance to return an instance of T built from the model; any
        // other result throws InvalidCastException here.
        return (T)entityType.CreateInstance(flags, model);
    }

    /// <summary>
    /// génère une liste de sous classes de <code>TEntity</code>, à partir d'une liste d'objets 
    /// </summary>
    /// <param name="models">objets sources</param>
    /// <returns>Liste d'entité de type <code>TEntity</code></returns>
    protected List<TEntity> BuildEntities(IEnumerable<object> models)
    {
        return BuildOtherEntities<TEntity>(models);
    }

    /// <summary>
    /// génère une liste de sous classes de <code>T</code>, à partir d'une liste d'objets 
    /// </summary>
    /// <param name="models">objets sources</param>
    /// <returns>Liste d'entité de type <code>T</code></returns>
    protected List<T> BuildOtherEntities<T>(IEnumerable<object>? models)
        where T : class, IEntity
    {
        // The list is created before the null check so that a null source yields an empty list,
        // never null.
        var entities = new List<T>();

        if (models is null)
        {
            return entities;
        }

        foreach (var model in models)
        {
            // Each element goes through BuildOtherEntity, so a null element adds a null entry
            // instead of being skipped.
            entities.Add(BuildOtherEntity<T>(model));
        }

        return entities;
    }
}
