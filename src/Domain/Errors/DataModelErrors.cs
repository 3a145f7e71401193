using GallaTor.Domain.DataModels;
using GallaTor.Domain.Primitives;
using GallaTor.Domain.Repositories;
using GallaTor.Extensions;
using System.Net;

namespace GallaTor.Domain.Errors;

/// <summary>
/// Classe statique pour la définition de messages d'erreurs, liés aux modèles de données.
/// </summary>
public static class DataModelErrors
{
    /// <summary>
    /// Retourne l'erreur associée avec la classe d'accès aux données.
    /// </summary>
    /// <param name="op">L'opération effectuée au moment de l'erreur.</param>
    /// <param name="dataModel">Le modèle lié aux données.</param>
    /// <returns>L'erreur associée.</returns>
    public static Erreur SaveError(RepositoryOperations op, IDataModel dataModel) =>
        InternalBuildMessage(op, dataModel, null!);

    /// <summary>
    /// Retourne l'erreur associée avec la classe d'accès aux données.
    /// </summary>
    /// <param name="op">L'opération effectuée au moment de l'erreur.</param>
    /// <param name="dataModel">Le modèle lié aux données.</param>
    /// <param name="id">L'identification du modèle lié aux données.</param>
    /// <returns>L'erreur associée.</returns>
    public static Erreur SaveError(RepositoryOperations op, IDataModel dataModel, IDataModelKey id) =>
        InternalBuildMessage(op, dataModel, id);

    /// <summary>
    /// Construit le message d'erreur pour une application donnée.
    /// </summary>
    /// <param name="op">L'opération effectuée au moment de l'erreur.</param>
    /// <param name="dataModel">Le modèle lié aux données qui a été transmis au dépôt de données.</param>
    /// <param name="id">L'identifiant d'une clé lié au modèle lié aux données pour une mise à jour, sinon 'null'.</param>
    /// <returns>Le message d'erreur construit.</returns>
    private static Erreur InternalBuildMessage(RepositoryOperations op, IDataModel dataModel, IDataModelKey id)
    {
        // The short type name goes into the readable message, and the full name goes into the
        // error code.
        var dataModelTypeString = dataModel.GetType().Name;
        var dataModelFullname = dataModel.GetType().FullName;
        // A null id selects the wording for a model with no key. The SaveError overload without an
        // id always goes this way. A key is shown through its ToString().
        var message =
            id is null
            ? $"La mise à jour ({op}) d'un modèle lié aux données de type '{dataModelTypeString}' a échouée."
            : $"La mise à jour ({op}) du modèle lié aux données de type '{dataModelTypeString}' identifié '{id}' a échouée.";

        // The code has the form "<full type name>:SaveError", for example "Ns.Client:SaveError".
        // The status is always 400 Bad Request, whichever operation failed.
        return Erreur.CreateAppError(
            dataModelFullname + ":SaveError",
            message,
            HttpStatusCode.BadRequest);
    }
}
