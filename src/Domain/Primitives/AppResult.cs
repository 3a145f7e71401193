using GallaTor.Extensions;

namespace GallaTor.Domain.Primitives;

/// <summary>
/// La classe <see cref="AppResult"/> représente les données utiles au retour depuis une fonction d'API, COLLECTION ou SERVICE
/// </summary>
public class AppResult : IAppResult
{
    /// <summary>
    /// Initialisation protégée d'une nouvelle instance de la classe <see cref="AppResult"/>.
    /// </summary>
    /// <param name="appError">Erreur associée à la résolution de localisateur.</param>
    /// <exception cref="System.ArgumentNullException">
    /// Lancé quand le paramètre <paramref name="appError"/> est null.
    /// </exception>
    protected internal AppResult(Erreur appError)
    {
        // Every AppResult and AppResult<TValue> passes through this check, so AppError is never
        // null.
        ArgumentNullException.ThrowIfNull(appError);
        // IsSuccess comes only from comparing with Erreur.None. Passing Erreur.None gives a
        // success, and passing any other error gives a failure.
        IsSuccess = appError == Erreur.None;
        AppError = appError;
    }

    /// <summary>
    /// Obtient une valeur booléenne indiquant si l'invocation de la fonction est valide.
    /// </summary>
    /// <value>
    /// La propriété <see cref="IsSuccess"/> a la valeur 'vraie' 
    /// quand l'opération appelée est terminée avec succès, sinon elle a la valeur 'fausse'.
    /// </value>
    public bool IsSuccess { get; init; }

    /// <summary>
    /// Obtient une valeur booléenne indiquant si l'invocation de la fonction est invalide.
    /// </summary>
    /// <value>
    /// La propriété <see cref="IsFailure"/> a la valeur 'vraie' 
    /// quand l'opération appelée est indiquée en erreur, sinon elle a la valeur 'fausse'.
    /// </value>
    public bool IsFailure => !IsSuccess;

    /// <summary>
    /// Obtient l'erreur attachée à un appel du service.
    /// </summary>
    /// <value>
    /// La propriété <see cref="AppError"/> a la valeur <see cref="Erreur.None"/>
    /// quand l'opération appelée est terminée avec succès,
    /// une autre valeur en cas d'erreurs.
    /// </value>
    public Erreur AppError { get; init; }

    /// <summary>
    /// Crée une nouvelle instance de la classe <see cref="AppResult"/> attachée à un succès en mode create-code.
    /// </summary>
    /// <returns>La nouvelle instance de la classe <see cref="AppResult"/>.</returns>
    public static AppResult Success() =>
        new(Erreur.None);

    /// <summary>
    ///  Crée une nouvelle instance de la classe <see cref="AppResult"/> attachée à un échec.
    /// </summary>
    /// <param name="appError">L'erreur associée à l'échec de la résolution de localisateur.</param>
    /// <returns>La nouvelle instance de la classe <see cref="AppResult"/>.</returns>
    /// <exception cref="System.ArgumentNullException">
    /// Lancé quand le paramètre <paramref name="appError"/> est null.
    /// </exception>
    /// <exception cref="System.InvalidOperationException">
    /// Lancé quand le paramètre <paramref name="appError"/> a la valeur <see cref="Erreur.None"/>, une erreur est attendue.
    /// </exception>
    public static AppResult Failure(Erreur appError) =>
        appError == Erreur.None
        ? throw new InvalidOperationException(CB_Domain_Primitives.AppResult_Failure_AppError_NotValid.ToFormatInvariant(nameof(appError)))
        : new(appError);

    /// <summary>
    /// Crée une nouvelle instance de la classe <see cref="AppResult{TValue}"/> avec le résultat de valeur spécifiée.
    /// </summary>
    /// <typeparam name="TValue">Le type de la valeur lié à une création.</typeparam>
    /// <param name="value">La valeur créée.</param>
    /// <returns>La nouvelle instance de la classe <see cref="AppResult{TValue}"/>.</returns>
    public static AppResult<TValue> Success<TValue>(TValue value) => new(value, Erreur.None);

    /// <summary>
    /// Crée une nouvelle instance de la classe <see cref="AppResult{TValue}"/> avec un résultat liste de valeurs.
    /// </summary>
    /// <typeparam name="TValue">Le type des valeurs de la liste liées à une collecte.</typeparam>
    /// <param name="list">La liste des valeurs collectées.</param>
    /// <returns>La nouvelle instance de la classe <see cref="AppResult{TValue}"/>.</returns>
    public static AppResult<IReadOnlyCollection<TValue>> Success<TValue>(List<TValue> list) =>
        new(list.AsReadOnly(), Erreur.None);

    /// <summary>
    /// Crée une nouvelle instance de la classe <see cref="AppResult{TValue}"/> attaché à un échec avec un résultat de valeur spécifiée.
    /// </summary>
    /// <typeparam name="TValue">Le type de la valeur liée à une création.</typeparam>
    /// <param name="error">L'erreur associée à l'échec de la création.</param>
    /// <returns>La nouvelle instance de la classe <see cref="AppResult{TValue}"/>.</returns>
    public static AppResult<TValue> Failure<TValue>(Erreur error) => new(default!, error);

    /// <summary>
    /// Crée une nouvelle instance de la classe <see cref="AppResult{TValue}"/>.
    /// </summary>
    /// <typeparam name="TValue">Le type de la valeur liée à un résultat de requête.</typeparam>
    /// <param name="value">La valeur du résultat.</param>
    /// <returns>La nouvelle instance de la classe <see cref="AppResult{TValue}"/>.</returns>
    public static AppResult<TValue> Create<TValue>(TValue value)
    {
        // This builds the same result as Success<TValue>(value). The implicit conversion from
        // TValue goes through this method.
        return new AppResult<TValue>(value, Erreur.None);
    }
}
