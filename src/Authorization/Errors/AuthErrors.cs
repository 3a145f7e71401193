/*
 * Builds the Erreur values the authorization layer returns, grouped by the data model they
 * concern: Application, PermissionSet, Ressource, Role and User. Each nested class computes its
 * prefix once from its data model's full type name. Every factory then joins that prefix, a colon
 * and a fixed suffix into the error code, so callers can match on the code while the French
 * message quotes the offending id or value. Factories that pass no HttpStatusCode leave the status
 * to Erreur.CreateAppError.
 */
namespace GallaTor.Authorization.Errors;

using GallaTor.Authorization.DataModels;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Primitives;
using System.Net;

/// <summary>
/// This file contains the errors that can be returned by the authorization domain.
/// </summary>
public static class AuthErrors
{
    public static class Application
    {
        /// <summary>
        /// The data model is named through its full namespace because, inside this nested class,
        /// the bare name Application resolves to the nested class itself. With this prefix,
        /// NotFound yields the code "GallaTor.Authorization.DataModels.Application:NotFound".
        /// </summary>
        private static readonly string s_Prefix = typeof(GallaTor.Authorization.DataModels.Application).FullName!;

        public static Erreur NotFound(ApplicationId id)
            => Erreur.CreateAppError(s_Prefix + ":NotFound", $"L'application '{id.AppId}' n'a pas été trouvée.", HttpStatusCode.NotFound);

        /// <summary>
        /// Shares the NotFound code with the ApplicationId overload, so the two can be told apart
        /// only by their message, which quotes the searched code instead of the id.
        /// </summary>
        public static Erreur NotFound(string code)
            => Erreur.CreateAppError(s_Prefix + ":NotFound", $"Aucune application ayant pour code '{code}' n'a été trouvée.", HttpStatusCode.NotFound);

        public static Erreur CodeExists(string code)
            => Erreur.CreateAppError(s_Prefix + ":CodeExists", $"Le code '{code}' est déjà utilisé pour une autre application.");

        /// <summary>
        /// Deletion refusals get their own IsUsedCantDelete code per model and pass no explicit
        /// status.
        /// </summary>
        public static Erreur IsUsedCantDelete(ApplicationId id)
            => Erreur.CreateAppError(s_Prefix + ":IsUsedCantDelete", $"L'application '{id.AppId}' ne peut pas être supprimée car elle est référencée par d'autres éléments.");
    }

    public static class PermissionSet
    {
        /// <summary>
        /// Uses the same fully qualified pattern, since the nested class PermissionSet would
        /// otherwise shadow the data model.
        /// </summary>
        private static readonly string s_Prefix = typeof(GallaTor.Authorization.DataModels.PermissionSet).FullName!;

        public static Erreur NotFound(PermissionId id)
            => Erreur.CreateAppError($"{s_Prefix}:NotFound", $"Le jeu de permissions '{id.PermId}' n'a pas été trouvé.", HttpStatusCode.NotFound);

        /// <summary>
        /// A permission set's uniqueness is keyed on the role and resource pair, so both ids are
        /// quoted in the message.
        /// </summary>
        public static Erreur Exists(RoleId roleId, RessourceId ressourceId)
            => Erreur.CreateAppError($"{s_Prefix}:Exists", $"Un jeu de permission existe déjà pour le rôle '{roleId.RolId}' et la ressource '{ressourceId.RessId}'.");
    }

    public static class Ressource
    {
        private static readonly string s_Prefix = typeof(GallaTor.Authorization.DataModels.Ressource).FullName!;

        public static Erreur NotFound(RessourceId id)
            => Erreur.CreateAppError($"{s_Prefix}:NotFound", $"La ressource d'application '{id.RessId}' n'a pas été trouvée.", HttpStatusCode.NotFound);

        /// <summary>
        /// Code uniqueness is checked within one application, so the message names the application
        /// whose other resource already holds the code.
        /// </summary>
        public static Erreur CodeExists(ApplicationId id, string code)
            => Erreur.CreateAppError($"{s_Prefix}:CodeExists", $"Le code '{code}' existe déjà au niveau d'une autre ressource de l'application '{id.AppId}'.");

        public static Erreur IsUsedCantDelete(RessourceId id)
            => Erreur.CreateAppError(s_Prefix + ":IsUsedCantDelete", $"La ressource d'application '{id.RessId}' ne peut pas être supprimée car elle est référencée par d'autres éléments.");
    }

    public static class Role
    {
        private static readonly string s_Prefix = typeof(GallaTor.Authorization.DataModels.Role).FullName!;

        public static Erreur NotFound(RoleId id)
            => Erreur.CreateAppError($"{s_Prefix}:NotFound", $"Le rôle d'application '{id.RolId}' n'a pas été trouvé.", HttpStatusCode.NotFound);

        /// <summary>
        /// As for resources, a role code only clashes inside the same application, which the
        /// message names.
        /// </summary>
        public static Erreur CodeExists(ApplicationId id, string code)
            => Erreur.CreateAppError($"{s_Prefix}:CodeExists", $"Le code '{code}' existe déjà au niveau d'un autre rôle de l'application '{id.AppId}'.");

        public static Erreur IsUsedCantDelete(RoleId id)
            => Erreur.CreateAppError($"{s_Prefix}:IsUsedCantDelete", $"Le rôle d'application '{id.RolId}' ne peut être supprimé car il est référencé par d'autres éléments.");

        /// <summary>
        /// Shares the IsUsedCantDelete code with the RoleId overload. Only the id type, and so the
        /// value quoted in the message, differs.
        /// </summary>
        public static Erreur IsUsedCantDelete(ApplicationId id)
            => Erreur.CreateAppError($"{s_Prefix}:IsUsedCantDelete", $"Le rôle d'application '{id.AppId}' ne peut pas être supprimé car il est référencé par d'autres éléments.");
    }

    public static class User
    {
        private static readonly string s_Prefix = typeof(GallaTor.Authorization.DataModels.User).FullName!;

        public static Erreur NotFound(UserId id)
            => Erreur.CreateAppError($"{s_Prefix}:NotFound", $"L'utilisateur identifié '{id.UsrId}' n'a pas été trouvé.", HttpStatusCode.NotFound);

        /// <summary>
        /// Same NotFound code as the UserId overload, with the login quoted instead of the id.
        /// </summary>
        public static Erreur NotFound(string login)
            => Erreur.CreateAppError($"{s_Prefix}:NotFound", $"L'utilisateur identifié par le login '{login}' n'a pas été trouvé.", HttpStatusCode.NotFound);

        /// <summary>
        /// Passes HttpStatusCode.NotFound, the same status as the lookup failures, but under its
        /// own AuthenticationFailed code.
        /// </summary>
        public static Erreur AuthenticationFailed(string login)
            => Erreur.CreateAppError($"{s_Prefix}:AuthenticationFailed", $"L'authentification de l'utilisateur '{login}' a échouée.", HttpStatusCode.NotFound);

        public static Erreur BadCredentials(UserId id)
            => Erreur.CreateAppError($"{s_Prefix}:BadCredentials", $"Le mot de passe de l'utilisateur '{id.UsrId}' est erroné.");

        public static Erreur NewPasswordMismatch(UserId id)
            => Erreur.CreateAppError($"{s_Prefix}:NewPasswordMismatch", $"Le nouveau mot de passe de l'utilisateur '{id.UsrId}' n'est pas identique au mot de passe de confirmation.");

        public static Erreur PasswordMustBeDifferent(UserId id)
            => Erreur.CreateAppError($"{s_Prefix}:PasswordMustBeDifferent", $"Le nouveau mot de passe de l'utilisateur '{id.UsrId}' doit être différent de l'ancien mot de passe.");

        public static Erreur PasswordChangeForbidden(UserId id)
            => Erreur.CreateAppError($"{s_Prefix}:PasswordChangeForbidden", $"Il est interdit de modifier le mot de passe de l'utilisateur '{id.UsrId}' car il est 'system' ou lié à un compte de domaine Active Directory.");

        /// <summary>
        /// Uses its own NotActive code with no explicit status, so callers matching on the code can
        /// tell an inactive user from a missing one.
        /// </summary>
        public static Erreur NotActive(UserId id)
            => Erreur.CreateAppError($"{s_Prefix}:NotActive", $"L'utilisateur identifié '{id.UsrId}' n'est pas activé.");

        public static Erreur LoginExists(string login)
            => Erreur.CreateAppError($"{s_Prefix}:LoginExists", $"Le login '{login}' est déjà utilisé pour un autre utilisateur.");

        public static Erreur NomCourtExists(string nomCourt)
            => Erreur.CreateAppError($"{s_Prefix}:NomCourtExists", $"Le nom court '{nomCourt}' est déjà utilisé pour un autre utilisateur.");

        /// <summary>
        /// Takes no argument because the message always names the 'system' user.
        /// </summary>
        public static Erreur IsSystemCantDelete()
            => Erreur.CreateAppError($"{s_Prefix}:IsSystemCantDelete", $"L'utilisateur 'system' ne peut pas être supprimé.");

        /// <summary>
        /// The code suffix is MissingUserId rather than the method name, and there is no id to
        /// quote.
        /// </summary>
        public static Erreur NoUser() => Erreur.CreateAppError($"{s_Prefix}:MissingUserId", "Impossible de déterminer l'utilisateur courant.");

        public static Erreur IsUsedCantDelete(UserId id)
            => Erreur.CreateAppError($"{s_Prefix}:IsUsedCantDelete", $"L'utilisateur '{id.UsrId}' ne peut pas être supprimé car il est référencé par d'autres éléments.");
    }
}
