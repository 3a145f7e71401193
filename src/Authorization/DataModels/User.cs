/*
 * Holds a user account loaded from a dynamic row. The private constructor starts the base with
 * UserId.None, a new key 0, and passes the row to LoadFromDb; PopulateFromDb copies every column
 * into its property and returns the key built from poco.Id. All setters are private, and in this
 * code only PopulateFromDb assigns them.
 */
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.DataModels;

namespace GallaTor.Authorization.DataModels;

/// <summary>
/// Utilisateur, construit depuis une ligne de base de données ou depuis sa réponse.
/// </summary>
public sealed class User : DataModel<UserId, User>
{
    private User(dynamic model) : base(UserId.None)
    {
        LoadFromDb(model);
    }

    public bool IsAdministrator { get; private set; }
    public string? AccountType { get; private set; }
    public bool Active { get; private set; }
    public string Login { get; private set; } = string.Empty;
    public string Domaine { get; private set; } = string.Empty;
    public string? NomCourt { get; private set; }
    public string Nom { get; private set; } = string.Empty;
    public string Prenom { get; private set; } = string.Empty;
    public string CdOrganisme { get; private set; } = string.Empty;
    public string? AllowedOrganismes { get; private set; }
    public string? Courriel { get; private set; }
    public string? IdentifiantOctagri { get; private set; }
    /// <summary>
    /// Dynamic assignment does not check nullability annotations, so a null column also lands in
    /// non-null strings such as Login or Nom.
    /// </summary>
    public DateTimeOffset? LastAuthRequest { get; private set; }
    /// <summary>
    /// The row must already hold a collection of RoleId here; a plain list of ints cannot be
    /// converted to this type at run time and throws.
    /// </summary>
    public IReadOnlyCollection<RoleId>? Roles { get; private set; }

    protected override UserId PopulateFromDb(dynamic poco, string typeName)
    {
        IsAdministrator = poco.IsAdministrator;
        AccountType = poco.AccountType;
        Active = poco.Active;
        Login = poco.Login;
        Domaine = poco.Domaine;
        NomCourt = poco.NomCourt;
        Nom = poco.Nom;
        Prenom = poco.Prenom;
        CdOrganisme = poco.CdOrganisme;
        AllowedOrganismes = poco.AllowedOrganismes;
        Courriel = poco.Courriel;
        IdentifiantOctagri = poco.IdentifiantOctagri;
        LastAuthRequest = poco.LastAuthRequest;
        Roles = poco.Roles;
        // A negative Id makes UserId throw ArgumentException, and by then every other property has
        // already been set.
        return new UserId(poco.Id);
    }
}
