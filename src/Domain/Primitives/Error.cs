using System.Text.Json.Serialization;

namespace GallaTor.Domain.Primitives;

/// <summary>
/// définition d'un erreur
/// </summary>
[JsonConverter(typeof(ErrorJsonConverter))]
public class Error : IEquatable<Error>
{
    /// <summary>
    /// Permet de spécifier qu'aucune erreur n'est survenue.
    /// </summary>
    public static readonly Error None = new(ErrorCategoryEnum.Undefinied, string.Empty, string.Empty, string.Empty, System.Net.HttpStatusCode.BadRequest);

    /// <summary>
    /// Permet de spécifier qu'une erreur reçue est invalide.
    /// </summary>
    public static readonly Error NullValue = new(ErrorCategoryEnum.NullValue, "Error.NullValue", "La valeur de résultat spécifiée est nulle.", string.Empty, System.Net.HttpStatusCode.BadRequest);

    /// <summary>
    /// The constructor is internal, so callers outside this assembly must use the CreateAppError
    /// and CreateValidationError factories or the None and NullValue instances.
    /// </summary>
    internal Error(ErrorCategoryEnum category, string code, string message, string propertyName, System.Net.HttpStatusCode httpStatusCode)
    {
        Category = category;
        Code = code;
        Message = message;
        PropertyName = propertyName;
        HttpStatusCode = httpStatusCode;
    }

    /// <summary>
    /// catégorie de l'erreur
    /// </summary>
    public ErrorCategoryEnum Category { get; init; }

    /// <summary>
    /// code de l'erreur
    /// </summary>
    public string Code { get; init; }

    /// <summary>
    /// message associé au code d'erreur
    /// </summary>
    public string Message { get; init; }

    /// <summary>
    /// nom de la propriété dans le modèle où l'erreur a été déceler (cas d'une erreur de validation)
    /// </summary>
    public string PropertyName { get; init; }

    /// <summary>
    /// status HTTP de la réponse
    /// </summary>
    public System.Net.HttpStatusCode HttpStatusCode { get; init; }

    /// <summary>
    /// convertit une <see cref="Error"/> en son code.
    /// </summary>
    /// <param name="error"><see cref="Error"/> à convertir.</param>
    public static implicit operator string(Error error) => error.Code;

    /// <summary>
    /// défini l'équivalence d'égalité entre deux <see cref="Error"/>.
    /// </summary>
    /// <param name="a"><see cref="Error"/> à comparer.</param>
    /// <param name="b"><see cref="Error"/> à comparer.</param>
    /// <returns><see langword="true"/> si les erreurs sont identiques, sinon <see langword="false"/>.</returns>
    public static bool operator ==(Error a, Error b)
    {
        // These null checks run before Equals so that comparing against a null Error never
        // dereferences null.
        if (a is null && b is null)
        {
            return true;
        }

        if (a is null || b is null)
        {
            return false;
        }

        // Equality is delegated to Equals(Error?), so == follows the same code-only rule.
        return a.Equals(b);
    }

    /// <summary>
    /// défini l'équivalence d'inégalité entre deux <see cref="Error"/>.
    /// </summary>
    /// <param name="a"><see cref="Error"/> à comparer.</param>
    /// <param name="b"><see cref="Error"/> à comparer.</param>
    /// <returns><see langword="true"/> si les erreurs sont différentes, sinon <see langword="false"/>.</returns>
    public static bool operator !=(Error a, Error b) => !(a == b);

    /// <summary>
    /// ajoute une erreur applicative
    /// </summary>
    /// <param name="code">code de l'erreur</param>
    /// <param name="message">message de l'erreur</param>
    /// <returns>Error</returns>
    /// <remarks>Par défaut HttpStatusCode = HttpStatusCode.BadRequest</remarks>
    public static Error CreateAppError(string code, string message)
    {
        return new Error(ErrorCategoryEnum.AppError, code, message, string.Empty, System.Net.HttpStatusCode.BadRequest);
    }

    /// <summary>
    /// ajoute une erreur applicative
    /// </summary>
    /// <param name="code">code de l'erreur</param>
    /// <param name="message">message de l'erreur</param>
    /// <param name="httpStatusCode">HTTP status du résultat</param>
    /// <returns>Error</returns>
    public static Error CreateAppError(string code, string message, System.Net.HttpStatusCode httpStatusCode)
    {
        return new Error(ErrorCategoryEnum.AppError, code, message, string.Empty, httpStatusCode);
    }

    /// <summary>
    /// ajoute une erreur de validation
    /// </summary>
    /// <param name="propertyName">nom de la propriété en erreur</param>
    /// <param name="message">message de l'erreur</param>
    /// <returns>Error</returns>
    public static Error CreateValidationError(string propertyName, string message)
    {
        // Every validation error shares the same code. Under the code-based equality, two
        // validation errors for different properties or messages therefore compare equal.
        return new Error(ErrorCategoryEnum.ValidationError, "Error.ValidationError", message, propertyName, System.Net.HttpStatusCode.BadRequest);
    }

    /// <summary>
    /// défini si on égalité entre cet object actuel <see cref="Error"/>. et un autre object <see cref="Error"/> spécifié.
    /// </summary>
    /// <param name="other">Object à comparer avec le courrant.</param>
    /// <returns><see langword="true"/> si les objects sont égaux, sinon <see langword="false"/>.</returns>
    public bool Equals(Error? other)
    {
        if (other is null)
        {
            return false;
        }

        // The exact runtime type must match, so an instance of a subclass is never equal to a
        // plain Error with the same code.
        if (other.GetType() != GetType())
        {
            return false;
        }

        // Only Code is compared. Category, Message, PropertyName and status are ignored, so two
        // errors with the same code but different texts are equal.
        return other.Code == Code;
    }

    /// <summary>
    /// défini si on égalité entre cet object actuel <see cref="Error"/>. et un autre object spécifié.
    /// </summary>
    /// <param name="obj">Object à comparer avec le courrant.</param>
    /// <returns><see langword="true"/> si les objects sont égaux, sinon <see langword="false"/>.</returns>
    public override bool Equals(object? obj) => Equals(obj as Error);

    /// <inheritdoc/>
    /// <remarks>Le hash ne dépend que du code, comme l'égalité.</remarks>
    public override int GetHashCode() => HashCode.Combine(Code);

    /// <summary>
    /// retourne l'erreur formattée pour impression
    /// </summary>
    /// <returns>l'erreur formattée en string</returns>
    public override string ToString()
    {
        // The output format depends on the category. For example, an AppError with code "X",
        // status 400 and message "m" prints "X [400] : m", and a validation error also shows
        // "PropertyName => " before the message.
        return Category switch
        {
            ErrorCategoryEnum.Undefinied => "Erreur non définie.",
            ErrorCategoryEnum.NullValue => "Erreur : Résultat NULL.",
            ErrorCategoryEnum.AppError => $"{Code} [{(int)HttpStatusCode}] : {Message}",
            ErrorCategoryEnum.ValidationError => $"{Code} [{(int)HttpStatusCode}] : {PropertyName} => {Message}",
            _ => "## Category not recognized ##",
        };
    }
}
