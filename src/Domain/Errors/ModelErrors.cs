using GallaTor.Domain.Models;
using GallaTor.Domain.Primitives;
using GallaTor.Domain.Repositories;

namespace GallaTor.Domain.Errors;

/// <summary>
/// Erreurs au niveau des modèles relatives aux repositories
/// </summary>
public static class ModelErrors
{
    /// <summary>
    /// message d'erreur suite à l'échec de l'enregistrement d'un <typeparamref name="TModel"/>
    /// </summary>
    /// <typeparam name="TModel">Type du modèle</typeparam>
    /// <param name="op">Repository opération</param>
    /// <param name="model">Modèle</param>
    /// <returns>Error</returns>
    public static Error SaveError<TModel>(RepositoryOperations op, TModel model) where TModel : IModel
    {
        return BuildMessage(op, model, null);
    }

    /// <summary>
    /// message d'erreur suite à l'échec de l'enregistrement d'un <typeparamref name="TModel"/> identifié
    /// </summary>
    /// <typeparam name="TKey">Type de l'identifiant du modèle</typeparam>
    /// <param name="op">Repository opération</param>
    /// <param name="model">Modèle</param>
    /// <param name="id">Identifiant du modèle</param>
    /// <returns>Error</returns>
    public static Error SaveError<TModel, TKey>(RepositoryOperations op, TModel model, TKey id)
        where TModel : IModel
        where TKey : IModelKey
    {
        return BuildMessage(op, model, id);
    }

    private static Error BuildMessage<TModel>(RepositoryOperations op, TModel model, object? id)
        where TModel : IModel
    {
        // The runtime type is used, not TModel, so a model passed through its interface still
        // reports its concrete class name.
        var type = model.GetType().Name;
        // FullName is non-null for ordinary closed types, hence the null-forgiving operator. It
        // makes the error code unique per model class.
        var code = model.GetType().FullName!;

        // The identifier is optional. Without it the message speaks of "un modèle", and with it
        // the message embeds id.ToString().
        var errorMessage = id is null
            ? $"La mise à jour ({op}) d'un modèle de données de type '{type}' a échoué."
            : $"La mise à jour ({op}) du modèle de données de type '{type}' identifiée '{id}' a échoué.";

        // The code has the form "<full type name>:SaveError", so every save failure on one model
        // class has the same code and compares equal to the others.
        return Error.CreateAppError(code + ":SaveError", errorMessage, System.Net.HttpStatusCode.BadRequest);
    }
}
