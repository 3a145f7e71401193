/*
 * Builds the Erreur values of the administration domain: an unauthenticated current user, sent
 * with HttpStatusCode.Unauthorized, and a missing database setting, sent with
 * HttpStatusCode.NotFound. The prefixes are the plain nested class names, so the first code reads
 * "CurrentUser:NotAuthenticated".
 */
using GallaTor.Data;
using GallaTor.Domain.Administration.DTOs;
using GallaTor.Domain.Primitives;
using System.Net;

namespace GallaTor.Domain.Administration.Errors;

/// <summary>
/// This file contains the errors that can be returned by the administration domain.
/// </summary>
public static class AdministrationErrors
{
    public static class CurrentUser
    {
        private static readonly string s_Prefix = $"{nameof(CurrentUser)}";

        public static Erreur NotAuthenticated()
            => Erreur.CreateAppError($"{s_Prefix}:NotAuthenticated",
                                     "L'utilisateur rattaché à cette requête HTTP n'est pas authentifié.",
                                     HttpStatusCode.Unauthorized);
    }

    public static class Database
    {
        private static readonly string s_Prefix = $"{nameof(Database)}";

        /// <summary>
        /// Quotes both the database type and the id of the DBId. The suffix is SettingNotFound, not
        /// the method name.
        /// </summary>
        public static Erreur DbSettingNotFound(DBId dbUid)
            => Erreur.CreateAppError($"{s_Prefix}:SettingNotFound",
                                     $"Aucun paramétrage de base de données '{dbUid.DatabaseType}' n'a été trouvé pour l'identifiant de base de données '{dbUid.Id}'.",
                                     HttpStatusCode.NotFound);
    }

}
