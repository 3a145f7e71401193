using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Extensions;

namespace GallaTor.Domain.Entities;

/// <summary>
/// Represents an entity with user tracking capabilities.
/// </summary>
/// <typeparam name="TId">The type of the entity key.</typeparam>
/// <typeparam name="TEntity">The type of the entity.</typeparam>
public abstract class EntityUserTracking<TId, TEntity> : Entity<TId, TEntity>, IUpdateTrackingEntity
    where TId : class, IEntityKey
    where TEntity : class, ITypedEntity<TId, TEntity>
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="EntityUserTracking{TId, TEntity}"/> class.
    /// </summary>
    /// <param name="id">The unique identifier for the entity.</param>
    protected EntityUserTracking(TId id) : base(id)
    {
        // Both users start as UserId.None and both dates as default(DateTime) until
        // PopulateUserTrackingFromDb is called.
        this.UserCreation = UserId.None;
        this.UserModification = UserId.None;
    }

    #endregion

    #region Public Members
    /// <summary>
    /// Gets the <see cref="UserId"/> representing the user who created this object.
    /// </summary>
    public UserId UserCreation { get; private set; }

    /// <summary>
    /// Gets the UTC date and time when this object was created.
    /// </summary>
    public DateTime DateCreation { get; private set; }

    /// <summary>
    /// Gets a <see cref="UserId"/> representing the user who last modified this object.
    /// </summary>
    public UserId UserModification { get; private set; }

    /// <summary>
    /// Gets the UTC date and time when this object was last modified.
    /// </summary>
    public DateTime DateModification { get; private set; }

    int IUpdateTrackingEntity.UCre { get => UserCreation.UsrId; set => UserCreation = new UserId(value); }

    DateTime IUpdateTrackingEntity.DCre { get => DateCreation; set => DateCreation = value; }

    int IUpdateTrackingEntity.UMaj { get => UserModification.UsrId; set => UserModification = new UserId(value); }

    DateTime IUpdateTrackingEntity.DMaj { get => DateModification; set => DateModification = value; }

    #endregion

    #region Protected Members

    /// <summary>
    /// Populates the user tracking properties from a database POCO.
    /// </summary>
    /// <param name="poco">The database POCO.</param>
    protected void PopulateUserTrackingFromDb(dynamic poco)
    {
        // The record must expose UCre, DCre, UMaj and DMaj. Because it is dynamic, a missing
        // member only fails at runtime, and a null date value makes the DateTime conversion throw.
        this.UserCreation = new UserId(poco.UCre);
        this.DateCreation = (DateTime)poco.DCre;
        this.UserModification = new UserId(poco.UMaj);
        this.DateModification = (DateTime)poco.DMaj;
    }

    #endregion
}
