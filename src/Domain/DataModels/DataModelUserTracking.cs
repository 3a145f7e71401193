namespace GallaTor.Domain.DataModels;

using GallaTor.Domain.Authorization.StrongIds;
using System.ComponentModel.DataAnnotations;

/// <summary>
/// Represents the information of user and date that created and last updated the data model.
/// </summary>
/// <typeparam name="TId">The type of the data model key.</typeparam>
/// <typeparam name="TDataModel">The type of data model.</typeparam>
public abstract class DataModelUserTracking<TId, TDataModel>
    : DataModel<TId, TDataModel>
    , IUpdateTrackingDataModel
    where TId : class, IDataModelKey
    where TDataModel : class, ITypedDataModel<TId, TDataModel>
{
    /// <summary>
    /// Both user stamps start as UserId.None, so a model built in memory carries no user until
    /// PopulateUserTrackingFromDb runs; the dates stay at default(DateTime).
    /// </summary>
    protected DataModelUserTracking(TId id) : base(id)
    {
        UserCreation = UserId.None;
        UserModification = UserId.None;
    }

    /// <summary>
    /// Gets the identifier of the user who created the record.
    /// </summary>
    public UserId UserCreation { get; private set; }

    /// <summary>
    /// Gets the date the record was created.
    /// </summary>
    public DateTime DateCreation { get; private set; }

    /// <summary>
    /// Gets the identifier of the user who last modified the record.
    /// </summary>
    public UserId UserModification { get; private set; }

    /// <summary>
    /// Gets the date the record was last modified.
    /// </summary>
    public DateTime DateModification { get; private set; }

    /// <summary>
    /// Reads the columns UCre, DCre, UMaj and DMaj through dynamic binding, so a missing column or
    /// wrong type fails only at run time, not at compile time.
    /// </summary>
    protected void PopulateUserTrackingFromDb(dynamic poco)
    {
        UserCreation = new UserId(poco.UCre); // Entry point to implement strong typing
        // The explicit casts make a non-DateTime column value throw instead of being silently
        // converted.
        DateCreation = (DateTime)poco.DCre;
        UserModification = new UserId(poco.UMaj); // Entry point to implement strong typing
        DateModification = (DateTime)poco.DMaj;
    }
}
