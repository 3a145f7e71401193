using GallaTor.Extensions;

namespace GallaTor.Domain.Primitives;

/// <summary>
/// La classe <see cref="AppResult"/> représente les données utiles au retour depuis une fonction d'API, COLLECTION ou SERVICE
/// </summary>
/// <typeparam name="TValue">Le type générique de la valeur renvoyée depuis une fonction d'API, COLLECTION ou SERVICE.</typeparam>
public class AppResult<TValue> : AppResult
{
    /// <summary>
    /// This holds default(TValue) for failures. It is reachable only through Value, and only when
    /// IsSuccess is true.
    /// </summary>
    private readonly TValue _value;

    /// <summary>
    /// Initialisation protégée d'une nouvelle instance de la classe <see cref="AppResult"/>.
    /// </summary>
    /// <param name="value">La valeur retournée depuis une fonction d'API, COLLECTION ou SERVICE.</param>
    /// <param name="error">L'erreur éventuelle de la fonction appelée.</param>
    protected internal AppResult(TValue value, Erreur error)
        : base(error)
    {
        // The base constructor has already derived IsSuccess from the error, so a value stored
        // alongside a real error can never be read back.
        _value = value;
    }

    /// <summary>
    /// Récupère la valeur.
    /// </summary>
    /// <value>La valeur de type <typeparamref name="TValue"/> de la fonction invoquée.</value>
    /// <exception cref="System.InvalidOperationException">
    /// Lancé autrement que si <see cref="AppResult.IsSuccess"/> est vraie.
    /// </exception>
    public TValue Value =>
        IsSuccess
            ? _value
            : throw new InvalidOperationException(CB_Domain_Primitives.AppResult_Value_NotSet);

    /// <summary>
    /// Effectue une conversion implicite d'un objet typé <typeparamref name="TValue"/> en un objet typé <see cref="AppResult{TValue}"/>.
    /// </summary>
    /// <param name="value">La valeur à convertir en une instance du type <see cref="AppResult{TValue}"/>.</param>
    public static implicit operator AppResult<TValue>(TValue value) => AppResult.Create(value);
}
