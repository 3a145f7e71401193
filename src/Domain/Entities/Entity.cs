using System.Diagnostics.CodeAnalysis;

using GallaTor.Extensions;

namespace GallaTor.Domain.Entities;

/// <summary>
/// Represents an entity with a unique identifier.
/// </summary>
/// <typeparam name="TId">The type of the entity key.</typeparam>
/// <typeparam name="TEntity">The type of the entity.</typeparam>
public abstract class Entity<TId, TEntity> : ITypedEntity<TId, TEntity>
    where TId : class, IEntityKey
    where TEntity : class, ITypedEntity<TId, TEntity>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Entity{TId, TEntity}"/> class.
    /// </summary>
    /// <param name="id">The unique identifier for the entity.</param>
    protected Entity(TId id)
    {
        // An entity can never exist without an identifier, so a null id is rejected before it is
        // stored.
        ArgumentNullException.ThrowIfNull(id);
        Id = id;
    }

    #endregion

    #region Public Members

    /// <summary>
    /// Gets the unique identifier for the entity.
    /// </summary>
    public TId Id { get; private set; }

    /// <summary>
    /// Determines whether two entities are equal.
    /// </summary>
    /// <param name="a">The first entity.</param>
    /// <param name="b">The second entity.</param>
    /// <returns><c>True</c> if the entities are equal; otherwise, <c>false</c>.</returns>
    public static bool operator ==(Entity<TId, TEntity>? a, Entity<TId, TEntity>? b)
    {
        // If both are null, return true.
        if (a is null && b is null)
            return true;

        // If one is null, but not both, return false.
        if (a is null || b is null)
            return false;

        // Return true if the fields match:
        return a.Equals(b);
    }

    /// <summary>
    /// Determines whether two entities are not equal.
    /// </summary>
    /// <param name="a">The first entity.</param>
    /// <param name="b">The second entity.</param>
    /// <returns><c>True</c> if the entities are not equal; otherwise, <c>false</c>.</returns>
    public static bool operator !=(Entity<TId, TEntity>? a, Entity<TId, TEntity>? b)
        => !(a == b);

    /// <summary>
    /// Determines whether this entity is equal to another entity.
    /// </summary>
    /// <param name="other">The other entity to compare to.</param>
    /// <returns><c>True</c> if the entities are equal; otherwise, <c>false</c>.</returns>
    public bool Equals(TEntity? other)
    {
        // A null argument is never equal, even though the == operator treats two nulls as equal.
        if (other is null)
            return false;

        // The keys are compared through Equals, so the equality that TId defines applies.
        return ReferenceEquals(this, other) || Id.Equals(other.Id);
    }

    /// <summary>
    /// Determines whether the specified object is equal to the current entity.
    /// </summary>
    /// <param name="obj">The object to compare to the current entity.</param>
    /// <returns><c>True</c> if the specified object is equal to the current entity; otherwise, <c>false</c>.</returns>
    public override bool Equals(object? obj)
    {
        if (obj is null)
            return false;

        // The same instance is equal without any further checks.
        if (ReferenceEquals(this, obj))
            return true;

        // The runtime types must match exactly, so a derived entity never equals a base-type
        // entity that has the same Id.
        if (obj.GetType() != this.GetType())
            return false;

        // Cast is safe after the type check
        TEntity? item = obj as TEntity;

        if (item is null)
            return false;

        // As in Equals(TEntity), the keys are compared through Equals.
        return Id.Equals(item.Id);
    }

    /// <summary>
    /// Returns a hash code for the current entity.
    /// </summary>
    /// <returns>A hash code for the current entity.</returns>
    public override int GetHashCode()
        => Id.GetHashCode() * 41;

    #endregion

    #region Protected Members

    /// <summary>
    /// Loads the entity from a database POCO.
    /// </summary>
    /// <param name="poco">The database POCO.</param>
    protected void LoadFromDb(dynamic poco)
    {
        // Rejects a null record before any dynamic member access on it.
        ArgumentNullException.ThrowIfNull(poco);

        // Get the type name
        string typeName = poco.GetType()?.Name ?? "undefinied";

        // Set entity full type name
        string entityType = this.GetType().FullName ?? "UnknownType";

        // Populate 'Id' from POCO.
        Id = PopulateFromDb(poco, typeName) ?? throw new InvalidOperationException(CB_Domain_Entities.Entity_Ctor_FromDb_IdNull.ToFormatInvariant(entityType));
    }

    /// <summary>
    /// Populates the entity with data from a database POCO.
    /// </summary>
    /// <param name="poco">The database POCO.</param>
    /// <param name="typeName">The type name of the POCO.</param>
    /// <returns>The unique identifier for the entity.</returns>
    protected abstract TId PopulateFromDb(dynamic poco, string typeName);

    /// <summary>
    /// Builds an entity from a model.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="model">The model.</param>
    /// <returns>The built entity.</returns>
    [return: NotNullIfNotNull(nameof(model))]
    protected virtual T? BuildEntity<T>(object? model) where T : class, IEntity
    {
        // A null model gives null, which is what NotNullIfNotNull declares to callers.
        if (model is null)
            return null;

        Type entityType = typeof(T);
        // Uses non-public instance constructors, so T must declare one that takes the model as its
        // only argument.
        var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;

        return (T)entityType.CreateInstance(flags: flags, model)!;
    }

    /// <summary>
    /// Builds a list of entities from a list of models.
    /// </summary>
    /// <typeparam name="T">The type of the entities.</typeparam>
    /// <param name="models">The list of models.</param>
    /// <returns>The built list of entities.</returns>
    protected List<T> BuildEntities<T>(IEnumerable<dynamic>? models) where T : class, IEntity
    {
        // A null sequence gives an empty list, so callers never receive null.
        var entities = new List<T>();

        if (models is null)
            return entities;

        // Each model goes through the virtual BuildEntity, so an override also changes how every
        // item in the list is built.
        foreach (var model in models)
            entities.Add(BuildEntity<T>(model));

        return entities;
    }

    #endregion
}
