/*
 * Exercises the domain result and error primitives. It covers how AppResult and AppFileResult are
 * created and refuse Erreur.None, and how Ensure, Map and BindAsync chain so that a failure passes
 * through untouched. It also covers Erreur equality, hashing, string forms and JSON round trips,
 * and the error catalogues that build codes, messages and HTTP statuses from ids and model types.
 * The tests share only the read-only s_Error, so they can run in any order. Catalogue checks pin
 * exact French texts, so a changed resource string or a change in how a code is built from a type
 * name breaks them.
 */
using System.Net;
using System.Text.Json;
using GallaTor.Authorization.Errors;
using GallaTor.Data;
using GallaTor.Domain.Administration.Errors;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Errors;
using GallaTor.Domain.Primitives;
using GallaTor.Domain.Repositories;
using GallaTor.Domain.Update.DataModels;

namespace GallaTor.Tests;

/// <summary>
/// Bare model type that exists so ModelErrors.SaveError has a concrete type whose namespace and
/// name appear in the expected code, giving GallaTor.Tests.Contact:SaveError.
/// </summary>
public sealed record Contact : Domain.Models.IModel;

public class PrimitivesTests
{
    /// <summary>
    /// Built without a status, so it takes the default of BadRequest; the equality tests below
    /// reuse it with the same code and a different message.
    /// </summary>
    private static readonly Erreur s_Error = Erreur.CreateAppError("Test:Echec", "échec");

    #region Résultats
    [Fact]
    public void Results_carry_a_value_or_an_error()
    {
        Assert.True(AppResult.Success().IsSuccess);
        // Each Failure call builds its own result, and the tuple checks the failure flag and the
        // carried error in one comparison.
        Assert.Equal((true, s_Error), (AppResult.Failure(s_Error).IsFailure, AppResult.Failure(s_Error).AppError));
        Assert.Equal(4, AppResult.Success(4).Value);
        Assert.Equal(4, AppResult.Create(4).Value);
        // The implicit conversion from a plain value produces a success.
        AppResult<int> implicitResult = 4;
        Assert.True(implicitResult.IsSuccess);

        var list = AppResult.Success(new List<int> { 1, 2 }).Value;
        // The list exposed through Value rejects Add through IList, so callers cannot grow a
        // successful result's collection.
        Assert.Throws<NotSupportedException>(() => ((IList<int>)list).Add(3));

        // Reading Value on a failure throws. The expected text, including its see cref markup, is
        // the same resource entry that ResourceTests pins, so the two must change together.
        var notSet = Assert.Throws<InvalidOperationException>(() => AppResult.Failure<int>(s_Error).Value);
        Assert.Equal("Le résultat d'un succès n'a pas de valeur. Pour obtenir la valeur, utilisez la propriété <see cref=\"IsSuccess\"/>.", notSet.Message);
        // The message shows the parameter name appError filled into the resource's {0}
        // placeholder.
        var none = Assert.Throws<InvalidOperationException>(() => AppResult.Failure(Erreur.None));
        Assert.Equal("L'erreur attendue du paramètre appError a la valeur \"Erreur.None\" alors qu'une création effective attend un résultat d'anomalie.", none.Message);
    }

    [Fact]
    public void File_results_default_their_content_type_and_refuse_no_error()
    {
        // With null passed for the arguments after the path, the content type falls back to
        // application/octet-stream while the download name is kept.
        AppFileResult file = AppFileResult.Success("/f.pdf", null!, "f.pdf", null, null, true);
        Assert.Equal((true, "application/octet-stream", "f.pdf"), (file.IsSuccess, file.ContentType, file.FileDownloadName));
        // A failed file result keeps the error and reports an empty Path rather than null.
        Assert.Equal((s_Error, ""), (AppFileResult.Failure(s_Error).AppError, AppFileResult.Failure(s_Error).Path));
        Assert.Throws<InvalidOperationException>(() => AppFileResult.Failure(Erreur.None));
    }

    [Fact]
    public async Task Ensure_map_and_bind_carry_failures_and_apply_on_success()
    {
        var other = Erreur.CreateAppError("Autre", "autre");
        // The predicate 3 > 5 is false, so Ensure turns the success into a failure carrying other.
        Assert.Equal(other, AppResult.Success(3).Ensure(v => v > 5, other).AppError);
        Assert.Equal(3, AppResult.Success(3).Ensure(v => v < 5, other).Value);
        // On a result that already failed, Ensure keeps the first error even though its predicate
        // would fail too.
        Assert.Equal(s_Error, AppResult.Failure<int>(s_Error).Ensure(v => false, other).AppError);

        Assert.Equal("3", AppResult.Success(3).Map(v => v.ToString()).Value);
        Assert.Equal(s_Error, AppResult.Failure<int>(s_Error).Map(v => v.ToString()).AppError);

        Assert.Equal(6, (await AppResult.Success(3).BindAsync(v => Task.FromResult(AppResult.Success(v * 2)))).Value);
        Assert.Equal(other, (await AppResult.Success(3).BindAsync(_ => Task.FromResult(AppResult.Failure(other)))).AppError);
        // These binders throw if called, which proves BindAsync never runs the function on a
        // failure; both generic overloads are covered.
        Assert.Equal(s_Error, (await AppResult.Failure<int>(s_Error).BindAsync<int>(_ => throw new InvalidOperationException())).AppError);
        Assert.Equal(s_Error, (await AppResult.Failure<int>(s_Error).BindAsync<int, int>(_ => throw new InvalidOperationException())).AppError);
    }
    #endregion

    #region Erreurs
    [Fact]
    public void Errors_compare_by_code_and_print_by_category()
    {
        Assert.Equal(HttpStatusCode.BadRequest, s_Error.HttpStatusCode);
        // The message and status differ but the code is the same, so the errors compare equal:
        // equality looks only at Code.
        Assert.Equal(s_Error, Erreur.CreateAppError("Test:Echec", "autre texte", HttpStatusCode.Conflict));
        Assert.True(s_Error != Erreur.CreateAppError("Test:Autre", "échec"));
        // Two validation errors on different properties fall into a single set entry, because they
        // share the validation code and hash by it.
        Assert.Single(new HashSet<Erreur> { Erreur.CreateValidationError("Nom", "requis"), Erreur.CreateValidationError("Prenom", "trop long") });
        // The explicit string conversion yields the code.
        Assert.Equal("Test:Echec", (string)s_Error);

        // ToString has the form code [numeric status] : message, so NotFound prints as 404.
        Assert.Equal("Test:Echec [404] : échec", Erreur.CreateAppError("Test:Echec", "échec", HttpStatusCode.NotFound).ToString());
        // For validation errors, the message part becomes property => message.
        Assert.Equal("Error.ValidationError [400] : Nom => requis", Erreur.CreateValidationError("Nom", "requis").ToString());
        // Erreur.None prints its own fixed text instead of the code and status form.
        Assert.Equal("Erreur non définie.", Erreur.None.ToString());
    }

    [Fact]
    public void Errors_round_trip_through_json_alone_and_inside_an_object()
    {
        Erreur error = Erreur.CreateValidationError("Nom", "requis");
        // Every field is compared one by one, because Equals alone would only prove that the codes
        // match.
        Erreur alone = JsonSerializer.Deserialize<Erreur>(JsonSerializer.Serialize(error))!;
        Assert.Equal((error.Category, error.Code, error.Message, error.PropertyName, error.HttpStatusCode),
            (alone.Category, alone.Code, alone.Message, alone.PropertyName, alone.HttpStatusCode));

        Erreur notFound = AuthErrors.Role.NotFound(new RoleId(4));
        // Nesting the error inside a dictionary checks that category, message and status also
        // survive when an Erreur is a member rather than the root value.
        var inside = JsonSerializer.Deserialize<Dictionary<string, Erreur>>(JsonSerializer.Serialize(new Dictionary<string, Erreur> { ["e"] = notFound }))!["e"];
        Assert.Equal((ErrorCategoryEnum.AppError, notFound.Code, notFound.Message, HttpStatusCode.NotFound), (inside.Category, inside.Code, inside.Message, inside.HttpStatusCode));
    }

    [Fact]
    public void Error_catalogues_give_codes_messages_and_statuses()
    {
        // Authorization codes are the full name of the data-model type plus a suffix, and the id 3
        // is written into the message.
        Assert.Equal(("GallaTor.Authorization.DataModels.Application:NotFound", "L'application '3' n'a pas été trouvée.", HttpStatusCode.NotFound),
            Describe(AuthErrors.Application.NotFound(new ApplicationId(3))));
        // The lookup by code and the lookup by id produce the same NotFound code, so they compare
        // equal even though their messages differ.
        Assert.Equal(AuthErrors.Application.NotFound(new ApplicationId(3)), AuthErrors.Application.NotFound("GEST"));
        Assert.Equal(("GallaTor.Authorization.DataModels.PermissionSet:Exists", HttpStatusCode.BadRequest),
            (AuthErrors.PermissionSet.Exists(new RoleId(4), new RessourceId(5)).Code, AuthErrors.PermissionSet.Exists(new RoleId(4), new RessourceId(5)).HttpStatusCode));
        Assert.Equal("Le code 'X' existe déjà au niveau d'une autre ressource de l'application '3'.", AuthErrors.Ressource.CodeExists(new ApplicationId(3), "X").Message);
        // The code suffix here is MissingUserId, so suffixes do not follow the method names.
        Assert.Equal("GallaTor.Authorization.DataModels.User:MissingUserId", AuthErrors.User.NoUser().Code);
        // A failed authentication is reported as NotFound, not Unauthorized.
        Assert.Equal(HttpStatusCode.NotFound, AuthErrors.User.AuthenticationFailed("jdupont").HttpStatusCode);

        // Administration codes use a short prefix instead of a type's full name.
        Assert.Equal(("CurrentUser:NotAuthenticated", "L'utilisateur rattaché à cette requête HTTP n'est pas authentifié.", HttpStatusCode.Unauthorized),
            Describe(AdministrationErrors.CurrentUser.NotAuthenticated()));
        Assert.Equal(("Database:SettingNotFound", "Aucun paramétrage de base de données 'Oracle' n'a été trouvé pour l'identifiant de base de données 'Main'.", HttpStatusCode.NotFound),
            Describe(AdministrationErrors.Database.DbSettingNotFound(new DBId("Oracle", "Main"))));

        // Builds a version with id 5 through the repository, so its runtime type supplies the
        // SaveError code.
        AppVersion version = new AppVersionRepository().One(DataModelTests.VersionRow(5))!;
        Assert.Equal(("GallaTor.Domain.Update.DataModels.AppVersion:SaveError", "La mise à jour (Insert) d'un modèle lié aux données de type 'AppVersion' a échouée.", HttpStatusCode.BadRequest),
            Describe(DataModelErrors.SaveError(RepositoryOperations.Insert, version)));
        // Passing the id switches the message to the identified wording, with the id in quotes.
        Assert.Equal("La mise à jour (Update) du modèle lié aux données de type 'AppVersion' identifié '5' a échouée.",
            DataModelErrors.SaveError(RepositoryOperations.Update, version, version.Id).Message);

        var entity = new TrackedEntity(new TrackedKey(1));
        Assert.Equal("La mise à jour (Delete) d'une entité issue de la base de données de type 'TrackedEntity' a échouée.", EntityErrors.SaveError(RepositoryOperations.Delete, entity).Message);
        // The code comes from the entity's own type, here in the test namespace.
        Assert.Equal("GallaTor.Tests.TrackedEntity:SaveError", EntityErrors.SaveError(RepositoryOperations.Delete, entity, entity.Id).Code);

        // The wording here ends in 'a échoué', while the data-model and entity catalogues end in
        // 'a échouée'.
        Assert.Equal("La mise à jour (Fetch) d'un modèle de données de type 'Contact' a échoué.", ModelErrors.SaveError(RepositoryOperations.Fetch, new Contact()).Message);
        Assert.Equal("GallaTor.Tests.Contact:SaveError", ModelErrors.SaveError(RepositoryOperations.Fetch, new Contact()).Code);
        // Only the start is compared, because the rest depends on how RoleModelKey is written out
        // as text.
        Assert.StartsWith("La mise à jour (Fetch) du modèle de données de type 'Contact' identifiée ", ModelErrors.SaveError(RepositoryOperations.Fetch, new Contact(), new Domain.Authorization.Models.RoleModelKey()).Message);
    }

    /// <summary>
    /// Reduces an error to code, message and status so that a whole description can be compared as
    /// one tuple.
    /// </summary>
    private static (string, string, HttpStatusCode) Describe(Erreur error) => (error.Code, error.Message, error.HttpStatusCode);
    #endregion
}
