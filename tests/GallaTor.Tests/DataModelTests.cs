/*
 * Exercises the repository base classes that turn dynamic rows into data models and tracked
 * entities, through small subclasses that expose their protected builders. Rows are ExpandoObjects
 * whose column names the builders read, and Rows.Tracked appends the four audit columns. The tests
 * cover keys, fields, audit values, null and empty input, missing keys, date and time conversions,
 * and key-based equality.
 */
using System.Dynamic;
using GallaTor.Authorization.DataModels;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.DataModels;
using GallaTor.Domain.Entities;
using GallaTor.Domain.Repositories;
using GallaTor.Domain.Update.DataModels;
using GallaTor.Domain.Update.StrongIds;

namespace GallaTor.Tests;

#region Dépôts et modèle d'un appelant
/// <summary>
/// Exposes the protected builders of the data-model repository. One builds from a single row, Many
/// from a list, and Other builds any other data-model type from the same kind of row.
/// </summary>
public sealed class AppVersionRepository : BaseDataModelRepository<AppVersionId, AppVersion>
{
    public AppVersion? One(object? row) => BuildDataModel(row);
    public List<AppVersion> Many(IEnumerable<object> rows) => BuildDataModels(rows);
    public T? Other<T>(object? row) where T : class, IDataModel => BuildOtherDataModel<T>(row);
}

/// <summary>
/// Does the same for entity repositories. Many goes through the builder for other entity types,
/// using the repository's own type, and accepts null.
/// </summary>
public sealed class TrackedEntityRepository : BaseEntityRepository<TrackedKey, TrackedEntity>
{
    public TrackedEntity One(object row) => BuildEntity(row);
    public List<TrackedEntity> Many(IEnumerable<object>? rows) => BuildOtherEntities<TrackedEntity>(rows);
}

/// <summary>
/// Modèle d'un appelant dont la clé peut manquer, et qui expose les conversions de sa base.
/// </summary>
public sealed class Note : DataModel<AppVersionId, Note>
{
    /// <summary>
    /// Hands the row to the base's LoadFromDb, starting from the empty key.
    /// </summary>
    private Note(dynamic row) : base(AppVersionId.None) { LoadFromDb(row); }

    /// <summary>
    /// Returns null, against the declared non-null type, whenever Id is not an int, as with a null
    /// column. Such a row therefore has no key, and building it fails as the missing-key test
    /// asserts.
    /// </summary>
    protected override AppVersionId PopulateFromDb(object poco, string typeName)
        => ((dynamic)poco).Id is int id ? new AppVersionId(id) : null!;

    /// <summary>
    /// A throwaway instance built from a row whose Id is 0, used only to reach the protected
    /// conversions.
    /// </summary>
    public static Note Empty => new(Rows.Of(("Id", 0)));
    /// <summary>
    /// Each of these four passes the value straight to the matching protected conversion of the
    /// base.
    /// </summary>
    public DateOnly? DateOnlyOf(object? value) => EnsureDateToDateOnly(value);
    public DateTime? DateTimeOf(object? value) => EnsureDateToDateTime(value);
    public TimeOnly? TimeOnlyOf(object? value) => EnsureTimeToTimeOnly(value);
    public TimeSpan? TimeSpanOf(object? value) => EnsureTimeToTimeSpan(value);
}

public static class Rows
{
    /// <summary>
    /// Builds a dynamic row by writing each pair through the ExpandoObject's dictionary view. A
    /// later pair with the same column replaces an earlier one.
    /// </summary>
    public static ExpandoObject Of(params (string Column, object? Value)[] columns)
    {
        var row = new ExpandoObject();
        foreach ((string column, object? value) in columns)
            ((IDictionary<string, object?>)row)[column] = value;
        return row;
    }

    /// <summary>
    /// Appends creation and modification users and dates after the caller's columns. Because they
    /// come last, they overwrite any audit columns the caller passes. The tests expect users 11 and
    /// 12 back as UserId values.
    /// </summary>
    public static ExpandoObject Tracked(params (string Column, object? Value)[] columns)
        => Of([.. columns, ("UCre", 11), ("DCre", new DateTime(2026, 1, 2)), ("UMaj", 12), ("DMaj", new DateTime(2026, 3, 4))]);
}
#endregion

public class DataModelTests
{
    /// <summary>
    /// A full version row for the given id, audit columns included. Every other value is fixed, so
    /// rows built here differ only by key.
    /// </summary>
    internal static ExpandoObject VersionRow(int id) => Rows.Tracked(("Id", id), ("ApplicationId", 3), ("Version", "2.1.0"), ("IsRelease", true),
        ("PublicationDate", DateTimeOffset.UnixEpoch), ("IsAvailable", false), ("EntryPoint", "app.exe"));

    [Fact]
    public void Repository_builds_data_models_from_rows()
    {
        var repository = new AppVersionRepository();

        // Checks the scalar columns and the four audit columns mapped to user ids and dates. It
        // also checks that a version built from a row starts with no files.
        AppVersion version = repository.One(VersionRow(5))!;
        Assert.Equal((new AppVersionId(5), new ApplicationId(3), "2.1.0", true, "app.exe"), (version.Id, version.ApplicationId, version.Version, version.IsRelease, version.EntryPoint));
        Assert.Equal((new UserId(11), new DateTime(2026, 1, 2), new UserId(12), new DateTime(2026, 3, 4)),
            (version.UserCreation, version.DateCreation, version.UserModification, version.DateModification));
        Assert.Empty(version.Files);
        // A null row gives null, and a null list gives an empty list rather than an exception.
        Assert.Null(repository.One(null));
        Assert.Equal([5, 6], repository.Many([VersionRow(5), VersionRow(6)]).Select(v => v.Id.AvId));
        Assert.Empty(repository.Many(null!));

        // A file row built through Other. The relative path joined with the full name gives path,
        // name and extension, and the modification user comes from the UMaj column.
        AppFile file = repository.Other<AppFile>(Rows.Tracked(("Id", 9), ("AppVersionId", 5), ("CheminRelatif", "lib"), ("NomFichier", "a"),
            ("Extension", ".dll"), ("DateModif", DateTime.UnixEpoch), ("Taille", 4L), ("Hash", "AB")))!;
        Assert.Equal((9, new AppVersionId(5), "lib/a.dll", new UserId(12)), (file.FileId, file.AppVersionId, $"{file.CheminRelatif}/{file.FileFullName}", file.UserModification));
    }

    [Fact]
    public void Repository_builds_authorization_data_models_from_their_rows()
    {
        var repository = new AppVersionRepository();

        // Each authorization model is built from a row holding only its own columns, with no audit
        // columns. Null values in the user row are accepted.
        Assert.Equal("GEST", repository.Other<Application>(Rows.Of(("Id", 3), ("Nom", "Gestion"), ("Code", "GEST")))!.Code);
        Assert.Equal(new ApplicationId(3), repository.Other<Role>(Rows.Of(("Id", 4), ("ApplicationId", 3), ("Code", "ADMIN"), ("Description", "")))!.ApplicationId);
        Assert.Equal("Écran", repository.Other<Ressource>(Rows.Of(("Id", 5), ("ApplicationId", 3), ("Code", "ECRAN"), ("Libelle", "Écran")))!.Libelle);
        PermissionSet permission = repository.Other<PermissionSet>(Rows.Of(("Id", 6), ("RoleId", 4), ("RessourceId", 5), ("RessourceCode", "ECRAN"),
            ("Acces", true), ("Visualisation", false), ("Execution", false), ("Ajout", false), ("Modification", false), ("Suppression", false), ("Special", true)))!;
        Assert.Equal((new RoleId(4), new RessourceId(5), true, true), (permission.RoleId, permission.RessourceId, permission.Acces, permission.Special));
        User user = repository.Other<User>(Rows.Of(("Id", 7), ("IsAdministrator", false), ("AccountType", "AD"), ("Active", true), ("Login", "jdupont"),
            ("Domaine", "CORP"), ("NomCourt", null), ("Nom", "Dupont"), ("Prenom", "Jean"), ("CdOrganisme", "00001"), ("AllowedOrganismes", null),
            ("Courriel", null), ("IdentifiantOctagri", null), ("LastAuthRequest", null), ("Roles", null)))!;
        Assert.Equal((new UserId(7), "AD", "CORP"), (user.Id, user.AccountType, user.Domaine));
    }

    [Fact]
    public void Entity_repository_builds_tracked_entities_from_rows()
    {
        var repository = new TrackedEntityRepository();

        // The entity takes its key from Id and Label from its column. The creation user and
        // modification date come from the audit columns.
        TrackedEntity entity = repository.One(Rows.Tracked(("Id", 1), ("Label", "un")));
        Assert.Equal((new TrackedKey(1), "un", new UserId(11), new DateTime(2026, 3, 4)), (entity.Id, entity.Label, entity.UserCreation, entity.DateModification));
        // Row order is kept in the built list.
        Assert.Equal(["un", "deux"], repository.Many([Rows.Tracked(("Id", 1), ("Label", "un")), Rows.Tracked(("Id", 2), ("Label", "deux"))]).Select(e => e.Label));
        Assert.Empty(repository.Many(null));
    }

    [Fact]
    public void A_row_without_key_is_refused_with_the_resource_message()
    {
        // A null Id makes data-model building throw, with a message quoting the model's full type
        // name.
        var dataModel = Assert.Throws<InvalidOperationException>(() => new AppVersionRepository().Other<Note>(Rows.Of(("Id", null))));
        Assert.Equal($"The database id for the {typeof(Note).FullName} value is null and should be an expected return value", dataModel.Message);

        // Entities refuse a null id too, with their own French message.
        var entity = Assert.Throws<InvalidOperationException>(() => new TrackedEntityRepository().One(Rows.Tracked(("Id", null), ("Label", ""))));
        Assert.Equal("Impossible de créer une entité avec un identifiant null", entity.Message);
    }

    [Fact]
    public void Date_and_time_conversions_accept_their_types_keep_null_and_refuse_others()
    {
        // Each conversion accepts either matching type. A DateTime gives its date or its time of
        // day, and a DateOnly becomes midnight. TimeOnly and TimeSpan convert into each other, so
        // 14:30 comes through every way.
        Note note = Note.Empty;
        var moment = new DateTime(2026, 5, 6, 14, 30, 0);

        Assert.Equal(new DateOnly(2026, 5, 6), note.DateOnlyOf(moment));
        Assert.Equal(new DateOnly(2026, 5, 6), note.DateOnlyOf(new DateOnly(2026, 5, 6)));
        Assert.Equal(new DateTime(2026, 5, 6), note.DateTimeOf(new DateOnly(2026, 5, 6)));
        Assert.Equal(moment, note.DateTimeOf(moment));
        Assert.Equal(new TimeOnly(14, 30), note.TimeOnlyOf(moment));
        Assert.Equal(new TimeOnly(14, 30), note.TimeOnlyOf(new TimeSpan(14, 30, 0)));
        Assert.Equal(new TimeSpan(14, 30, 0), note.TimeSpanOf(new TimeOnly(14, 30)));
        Assert.Equal(new TimeSpan(14, 30, 0), note.TimeSpanOf(moment));
        // Null passes through as null for every conversion.
        Assert.Null(note.DateOnlyOf(null));
        Assert.Null(note.DateTimeOf(null));
        Assert.Null(note.TimeOnlyOf(null));
        Assert.Null(note.TimeSpanOf(null));

        // Any other type throws, and the message quotes the value's text and the target type name.
        Assert.Equal("The 12 value is not DateOnly and could not be converted.", Assert.Throws<InvalidOperationException>(() => note.DateOnlyOf(12)).Message);
        Assert.Equal("The x value is not DateTime and could not be converted.", Assert.Throws<InvalidOperationException>(() => note.DateTimeOf("x")).Message);
        Assert.Equal("The 1.5 value is not TimeOnly and could not be converted.", Assert.Throws<InvalidOperationException>(() => note.TimeOnlyOf(1.5)).Message);
        Assert.Equal("The True value is not TimeSpan and could not be converted.", Assert.Throws<InvalidOperationException>(() => note.TimeSpanOf(true)).Message);
    }

    [Fact]
    public void Data_models_and_entities_are_equal_by_key_value()
    {
        var repository = new AppVersionRepository();
        // Two models from the same row are equal by Equals, by == and by hash code, and a
        // different key makes them unequal. A Note holding the same AppVersionId value is still
        // not equal, so the model type counts too.
        AppVersion first = repository.One(VersionRow(5))!, second = repository.One(VersionRow(5))!;
        Assert.True(first.Equals(second));
        Assert.True(first == second);
        Assert.Equal(first.GetHashCode(), second.GetHashCode());
        Assert.True(first != repository.One(VersionRow(6)));
        Assert.False(first.Equals((object)repository.Other<Note>(Rows.Of(("Id", 5)))!));

        var entities = new TrackedEntityRepository();
        // Entities compare by key only: a different label does not matter, but a different key
        // does.
        TrackedEntity one = entities.One(Rows.Tracked(("Id", 1), ("Label", "un"))), again = entities.One(Rows.Tracked(("Id", 1), ("Label", "autre")));
        Assert.True(one == again);
        Assert.True(one.Equals((object)again));
        Assert.False(one == new TrackedEntity(new TrackedKey(2)));
    }

    [Fact]
    public void Tracked_entity_exposes_its_audit_fields_as_IUpdateTrackingEntity()
    {
        // Raw audit fields set through IUpdateTrackingEntity show up in the typed user and date
        // properties and read back the same through the interface.
        IUpdateTrackingEntity tracking = new TrackedEntity(new TrackedKey(1));
        tracking.UCre = 21;
        tracking.DCre = new DateTime(2026, 7, 8);
        tracking.UMaj = 22;
        tracking.DMaj = new DateTime(2026, 9, 10);

        var entity = (TrackedEntity)tracking;
        Assert.Equal((new UserId(21), new DateTime(2026, 7, 8), new UserId(22), new DateTime(2026, 9, 10)),
            (entity.UserCreation, entity.DateCreation, entity.UserModification, entity.DateModification));
        Assert.Equal((21, new DateTime(2026, 7, 8), 22, new DateTime(2026, 9, 10)), MappingTests.Audit(tracking));
    }
}
