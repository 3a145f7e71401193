namespace GallaTor.Authorization;

/// <summary>
/// Type de compte d'un utilisateur.
/// </summary>
public sealed class AccountType
{
    /// <summary>
    /// Compte local, authentifié par mot de passe.
    /// </summary>
    public static readonly AccountType LP = new("LP");

    /// <summary>
    /// Compte d'un domaine Active Directory.
    /// </summary>
    public static readonly AccountType AD = new("AD");

    private AccountType(string name) => Name = name;

    public string Name { get; }
}
