using GallaTor.Domain.Authorization.StrongIds;

namespace GallaTor.Authorization.DTOs;

/// <summary>
/// Modèle pour créer un utilisateur
/// </summary>
/// <param name="AccountType">Le type de compte de l'utilisateur</param>
/// <param name="Login">Le login de l'utilisateur</param>
/// <param name="Password">Le mot de passe de l'utilisateur</param>
/// <param name="Domaine">Le domaine de l'utilisateur</param>
/// <param name="NomCourt">Le nom court de l'utilisateur</param>
/// <param name="Nom">Le nom de l'utilisateur</param>
/// <param name="Prenom">Le prénom de l'utilisateur</param>
/// <param name="CdOrganisme">Le code de l'organisme de l'utilisateur</param>
/// <param name="AllowedOrganismes">Les organismes additionnel auxquels l'utilisateur a accès</param>
/// <param name="Courriel">Le courriel de l'utilisateur</param>
/// <param name="IdentifiantOctagri">L'identifiant Octagri de l'utilisateur</param>
/// <param name="Roles">La liste des roles de l'utilisateur</param>
public sealed record CreateUserRequest(string AccountType,
    string Login,
    string Password,
    string Domaine,
    string NomCourt,
    string Nom,
    string Prenom,
    string CdOrganisme,
    string AllowedOrganismes,
    string Courriel,
    string IdentifiantOctagri,
    List<RoleId> Roles
    ) : UpdateUserRequest(NomCourt, Nom, Prenom, CdOrganisme, AllowedOrganismes, Courriel, IdentifiantOctagri, Roles);
