using GallaTor.Domain.Primitives;

namespace GallaTor.Domain.Primitives;

/// <summary>
/// Extensions that chain AppResult values. Once a result has failed, its error is carried forward
/// unchanged and the later delegates are never invoked. In Map, the delegate's return value becomes
/// a successful AppResult&lt;TOut&gt; through the implicit conversion.
/// </summary>
public static class AppResultExtensions
{
    /// <summary>
    /// Vérifie si le résultat de l'opération est une réussite *et* s'il passe le prédicat.
    /// </summary>
    /// <typeparam name="T">Le type du résultat de l'opération.</typeparam>
    /// <param name="result">Le résultat de l'opération.</param>
    /// <param name="predicate">Le prédicat servant à la vérification du résultat.</param>
    /// <param name="error">L'erreur associée à la vérification.</param>
    /// <returns>L'instance courante de la classe <see cref="AppResult{T}"/>.</returns>
    public static AppResult<T> Ensure<T>(this AppResult<T> result, Func<T, bool> predicate, Erreur error)
    {
        // A failure that already exists keeps its original error. The error passed in is used only
        // when the predicate rejects a successful value.
        if (result.IsFailure)
        {
            return result;
        }

        // Value is read only on the success path, because reading it on a failure would throw
        // InvalidOperationException.
        if (!result.IsSuccess || !predicate(result.Value))
        {
            // The rejected value is dropped. The new failure holds default(T) and the error passed
            // to Ensure.
            return AppResult.Failure<T>(error);
        }

        return result;
    }

    /// <summary>
    /// Transforme un résultat à l'intérieur du résultat d'une opération.
    /// </summary>
    /// <typeparam name="TIn">Le type du résultat d'entrée de l'opération.</typeparam>
    /// <typeparam name="TOut">Le nouveau type du résultat de l'opération.</typeparam>
    /// <param name="result">Le résultat d'entrée de l'opération.</param>
    /// <param name="func">La fonction de transformation du résultat de l'opération.</param>
    /// <returns>Le <see cref="AppResult{T}"/> attendu en sortie de l'opération.</returns>
    public static AppResult<TOut> Map<TIn, TOut>(this AppResult<TIn> result, Func<TIn, TOut> func)
        => result.IsSuccess ? func(result.Value) : AppResult.Failure<TOut>(result.AppError);

    /// <summary>
    /// Transforme un résultat à l'intérieur du résultat d'une opération.
    /// </summary>
    /// <typeparam name="TIn">Le type du résultat d'entrée de l'opération.</typeparam>
    /// <param name="result">Le résultat d'entrée de l'opération.</param>
    /// <param name="func">La fonction de transformation du résultat de l'opération.</param>
    /// <returns>Le <see cref="AppResult"/> attendu en sortie de l'opération.</returns>
    public static async Task<AppResult> BindAsync<TIn>(
        this AppResult<TIn> result,
        Func<TIn, Task<AppResult>> func)
        => result.IsSuccess ? await func(result.Value) : AppResult.Failure(result.AppError);

    /// <summary>
    /// Transforme un résultat à l'intérieur du résultat d'une opération.
    /// </summary>
    /// <typeparam name="TIn">Le type du résultat d'entrée de l'opération.</typeparam>
    /// <typeparam name="TOut">Le nouveau type du résultat de l'opération.</typeparam>
    /// <param name="result">Le résultat d'entrée de l'opération.</param>
    /// <param name="func">La fonction de transformation du résultat de l'opération.</param>
    /// <returns>Le <see cref="AppResult{T}"/> attendu en sortie de l'opération.</returns>
    public static async Task<AppResult<TOut>> BindAsync<TIn, TOut>(
        this AppResult<TIn> result,
        Func<TIn, Task<AppResult<TOut>>> func)
        => result.IsSuccess ? await func(result.Value) : AppResult.Failure<TOut>(result.AppError);
}
