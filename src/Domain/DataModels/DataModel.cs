using GallaTor.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace GallaTor.Domain.DataModels;
/// <summary>
/// The base data model class to establish common behaviors, equality checker, and id property.
/// </summary>
/// <typeparam name="TId">The key type to determine uniqueness.</typeparam>
/// <typeparam name="TDataModel">The concrete type.</typeparam>
public abstract class DataModel<TId, TDataModel>
    : ITypedDataModel<TId, TDataModel>
    where TId : class, IDataModelKey
    where TDataModel : class, ITypedDataModel<TId, TDataModel>
{
    /// <summary>
    /// The protected constructor sets the id property for all instances of the DataModel for
    /// uniqueness checks.
    /// </summary>
    /// <param name="id">The id to set as a unique key.</param>
    /// <exception cref="ArgumentNullException"></exception>
    protected DataModel(TId id) {
        // Every record must have a key from construction on, because equality and hashing depend
        // on it.
        ArgumentNullException.ThrowIfNull(id);
        this.Id = id;
    }

    /// <summary>
    /// The unique key for the DataModel.
    /// </summary>
    public TId Id { get; private set; }

    /// <summary>
    /// The expected POCO pattern is to map the database table primary key to the Id property and
    /// the rest of the fields are the contents of the data.
    /// </summary>
    /// <param name="poco"></param>
    protected void LoadFromDb(dynamic poco) {
        ArgumentNullException.ThrowIfNull(poco);
        // The row is dynamic, so its type name is read at runtime and passed on for error
        // messages.
        dynamic pocoType = poco.GetType();
        string? pocoTypeName = pocoType is null
            ? "undefinied"
            : (string)pocoType.Name;

        // Falls back to a fixed label when the runtime type has no full name.
        string className = GetType().FullName ?? "UnknownType";
        // The concrete class maps the row and hands back its key. A null key fails here with the
        // concrete class name in the message, instead of leaving the record without a key.
        this.Id = this.PopulateFromDb(poco, pocoTypeName)
            ?? throw new InvalidOperationException(DataModels.CB_Domain_DataModels.DataModel_Ctor_FromDb_IdNull.ToFormatInvariant(className));
    }

    /// <summary>
    /// When the DataModel type is set this is where the values from the database are mapped into the
    /// concrete properties.
    /// </summary>
    /// <param name="poco"></param>
    /// <param name="typeName">This is the poco type name for exception message.</param>
    /// <returns></returns>
    protected abstract TId PopulateFromDb(object poco, string typeName);

    /// <summary>
    /// Checks type equality; if invoker is non-inherited reference compare, otherwise
    /// simply compares keys to avoid crossing contamination of objects with same id in
    /// dictionaries or sets. TDataModel to be used as argument to avoid boxing.
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public bool Equals(TDataModel other) {
        if (other == null) {
            return false;
        }

        // A record is always equal to itself. Otherwise two distinct instances are the same record
        // only when their keys are equal by value.
        return ReferenceEquals(this, other) || this.Id.Equals(other.Id);
    }
    /// <summary>
    /// Checks type equality; if invoker is non-inherited reference compare, otherwise
    /// simply compares keys to avoid crossing contamination of objects with same id in
    /// dictionaries or sets.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object? obj) {
        if (obj == null) {
            return false;
        }

        if (ReferenceEquals(this, obj)) {
            return true;
        }

        // Only the exact same runtime type can match. A subclass instance with the same key is
        // never equal to a parent-type instance.
        if (obj.GetType() != this.GetType()) {
            return false;
        }

        TDataModel? nonNullObj = obj as TDataModel;

        if (nonNullObj == null) {
            return false;
        }

        return this.Id.Equals(nonNullObj.Id);
    }

    public override int GetHashCode() {
        // The hash comes from the key alone, so records that are equal by key land in the same
        // dictionary or set bucket. Changing the key after the record is stored breaks lookups.
        return this.Id.GetHashCode() * 41;
    }

    /// <summary>
    /// Checks typed refrences for equality.
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static bool operator ==(DataModel<TId, TDataModel>? a, DataModel<TId, TDataModel>? b) {
        // Two nulls count as equal, while a null and a non-null never do.
        if (a is null && b is null) {
            return true;
        }

        if (a is null || b is null) {
            return false;
        }

        // Both operands are typed as the base class, so this binds to the object overload and
        // keeps the exact-type check.
        return a.Equals(b);
    }

    /// <summary>
    /// Checks typed references for inequality.
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static bool operator !=(DataModel<TId, TDataModel>? a, DataModel<TId, TDataModel>? b) {
        return !(a == b);
    }

    /// <summary>
    /// This protected method is used to wrap a POCO from BigTable with a given class. The POCO is a
    /// POCO and this method is for converting to DataModels that may contain convenience methods
    /// for presentation.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="entity">The POCO to wrap.</param>
    /// <returns>The given DataModel conversion wrapping the POCO.</returns>
    [return: NotNullIfNotNull(nameof(entity))]
    protected virtual T? BuildDataModel<T>(object? entity)
        where T : class, IDataModel {
        if (entity == null) {
            return default;
        }

        Type type = typeof(T);
        BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic;
        // Concrete models are created from non-public instance members using the entity, so their
        // constructors need not be public.
        return (T)type.CreateInstance(bindingFlags, entity);
    }

    /// <summary>
    /// This method is to be used in presentation layer ViewModel classes for converting a list of POCO objects to
    /// a list of the intended IDataModel objects.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="entities">Enumerable of the objects to convert.</param>
    /// <returns>A list of the IDataModels that wrap the POCOs.</returns>
    protected List<T> BuilDataModels<T>(IEnumerable<object>? entities)
        where T : class, IDataModel {
        var dataModels = new List<T>();

        // A null sequence gives an empty list, not null.
        if (entities == null) {
            return dataModels;
        }

        foreach (var entity in entities) {
            // A null entity in the sequence adds a null entry, because a null input builds
            // nothing.
            dataModels.Add(this.BuildDataModel<T>(entity));
        }

        return dataModels;
    }

    /// <summary>
    /// Converts the value to <see cref="DateOnly?"/> only if it is either <see cref="DateOnly?"/> or <see cref="DateTime"/>.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    protected DateOnly? EnsureDateToDateOnly(object? value) {
        // A null database value stays null instead of failing, and the same holds in each
        // converter below.
        if (value == null) {
            return null;
        }
        else if (value is DateOnly dateOnly) {
            return dateOnly;
        }
        else if (value is DateTime dateTime) {
            // The time of day is dropped, so every time on the same date yields the same DateOnly.
            return DateOnly.FromDateTime(dateTime);
        }

        // The message embeds the offending value, formatted invariantly, not its type.
        throw new InvalidOperationException(DataModels.CB_Domain_DataModels.DataModel_EnsureDateToDateOnly_ValueNotDateOnly.ToFormatInvariant(value));
    }

    /// <summary>
    /// Converts the value to <see cref="DateTime?"/> only if it is either <see cref="DateOnly?"/> or <see cref="DateTime"/>.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    protected DateTime? EnsureDateToDateTime(object? value) {
        if (value == null) {
            return null;
        }
        else if (value is DateTime dateTime) {
            return dateTime;
        }
        else if (value is DateOnly dateOnly) {
            return dateOnly.ToDateTime();
        }

        throw new InvalidOperationException(CB_Domain_DataModels.DataModel_EnsureDateToDateOnly_ValueNotDateTime.ToFormatInvariant(value));
    }

    /// <summary>
    /// Converts the value to <see cref="TimeOnly?"/> only if it is either <see cref="TimeOnly?"/>, <see cref="DateTime"/>, or
    /// <see cref="TimeSpan"/>.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    protected TimeOnly? EnsureTimeToTimeOnly(object? value) {
        if (value == null) {
            return null;
        }
        else if (value is TimeOnly timeOnly) {
            return timeOnly;
        }
        else if (value is TimeSpan timeSpan) {
            // TimeOnly.FromTimeSpan accepts only spans from zero up to just under 24 hours. For
            // example, a span of 25 hours or a negative span throws ArgumentOutOfRangeException
            // instead of wrapping.
            return TimeOnly.FromTimeSpan(timeSpan);
        }
        else if (value is DateTime dt) {
            // Only the clock part is kept and the date is discarded.
            return TimeOnly.FromDateTime(dt);
        }

        throw new InvalidOperationException(DataModels.CB_Domain_DataModels.DataModel_EnsureTimeToTimeOnly_ValueNotTimeOnly.ToFormatInvariant(value));
    }

    /// <summary>
    /// Converts the value to <see cref="TimeSpan?"/> only if it is either <see cref="TimeSpan?"/>, <see cref="TimeOnly"/>, or
    /// <see cref="DateTime"/>.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    protected TimeSpan? EnsureTimeToTimeSpan(object? value) {
        if (value == null) {
            return null;
        }
        else if (value is TimeSpan timeSpan) {
            return timeSpan;
        }
        else if (value is TimeOnly timeOnly) {
            return timeOnly.ToTimeSpan();
        }
        else if (value is DateTime dateTime) {
            // The date is discarded, so 3 May at 14:30 gives 14:30:00.
            return dateTime.TimeOfDay;
        }

        throw new InvalidOperationException(DataModels.CB_Domain_DataModels.DataModel_EnsureTimeToTimeOnly_ValueNotTimeSpan.ToFormatInvariant(value));
    }
}
