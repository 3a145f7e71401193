namespace GallaTor.Domain.Entities;

/// <summary>
/// Clé d'une entité.
/// </summary>
public interface IEntityKey
{
}

/// <summary>
/// Entité issue de la base de données.
/// </summary>
public interface IEntity
{
}

/// <summary>
/// Entité identifiée par une clé de type <typeparamref name="TId"/>.
/// </summary>
public interface ITypedEntity<TId, TEntity> : IEntity
    where TId : class, IEntityKey
    where TEntity : class, ITypedEntity<TId, TEntity>
{
    TId Id { get; }
}
