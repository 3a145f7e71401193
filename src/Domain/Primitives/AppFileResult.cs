using GallaTor.Extensions;
using System.Net.Http.Headers;

namespace GallaTor.Domain.Primitives;

/// <summary>
/// La classe <see cref="AppFileResult"/> représente les données utiles au retour d'un fichier depuis une fonction d'API, COLLECTION ou SERVICE
/// pour construire un <see cref="Microsoft.AspNetCore.Mvc.IActionResult"/> de type FileResult
/// </summary>
public sealed class AppFileResult : IAppResult
{
    /// <summary>
    /// Initialisation privée d'une nouvelle instance de la classe <see cref="AppFileResult"/>.
    /// </summary>
    /// <param name="appError">Erreur associée à la tentative de production du fichier.</param>
    /// <exception cref="System.ArgumentNullException">
    /// Lancé quand le paramètre <paramref name="appError"/> est null.
    /// </exception>
    private AppFileResult(Erreur appError)
    {
        // Guards the private constructor so that no instance can ever hold a null error, whichever
        // factory built it.
        ArgumentNullException.ThrowIfNull(appError);
        // Success is derived from the error alone: Erreur.None means success, and any other error
        // means failure. The properties are never set independently.
        IsSuccess = appError == Erreur.None;
        AppError = appError;
        // A failed result carries empty path and content type rather than null, so callers reading
        // them after a failure get empty strings.
        Path = string.Empty;
        ContentType = string.Empty;
        EnableRangeProcessing = false;
    }

    /// <summary>
    /// Gets the path to the file that will be sent back as the response.
    /// </summary>
    public string Path { get; init; }

    /// <summary>
    /// Gets the Content-Type header of the response.
    /// </summary>
    public string ContentType { get; init; }

    /// <summary>
    /// Gets the file name that will be used in the Content-Disposition header of the response.
    /// </summary>
    public string FileDownloadName { get; init; }

    /// <summary>
    /// Gets the time to use in the Last-Modified header of the response.
    /// </summary>
    public DateTimeOffset? LastModified { get; init; }

    /// <summary>
    /// Gets the ETag to be used by the response.
    /// </summary>
    public EntityTagHeaderValue? EntityTag { get; init; }

    /// <summary>
    /// Gets a value that indicates if range requests are enabled.
    /// </summary>
    public bool EnableRangeProcessing { get; init; }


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
    /// Créé un contexte de fichier engendré avec succès avec le contenu spécifié à l'intérieur.
    /// </summary>
    /// <param name="path">To file path to write to response. Relative paths are not supported.</param>
    /// <param name="contentType">The Content-Type of the file</param>
    /// <param name="fileDownloadName">The suggested filename.</param>
    /// <param name="lastModified">The DateTimeOffset of when the file was last modified.</param>
    /// <param name="entityTag">The value for the ETag header.</param>
    /// <param name="enableRangeProcessing">Set to true to enable range requests processing.</param>
    /// <returns>La nouvelle instance de la classe <see cref="AppFileResult"/>.</returns>
    public static AppFileResult Success(
        string path,
        string contentType,
        string fileDownloadName,
        DateTimeOffset? lastModified,
        EntityTagHeaderValue? entityTag,
        bool enableRangeProcessing)
    {
        // A null content type falls back to "application/octet-stream", the generic binary type,
        // so the response always has a Content-Type. No check is made on the path, file name or
        // ETag here. Relative paths are not supported, as the parameter description states.
        return new AppFileResult(Erreur.None)
        {
            Path = path,
            ContentType = contentType ?? "application/octet-stream",
            FileDownloadName = fileDownloadName,
            LastModified = lastModified,
            EntityTag = entityTag,
            EnableRangeProcessing = enableRangeProcessing,
        };
    }

    /// <summary>
    /// Crée une nouvelle instance de la classe <see cref="AppFileResult"/> attachée à un échec.
    /// </summary>
    /// <param name="appError">L'erreur associée à la tentative de lecture de fichier.</param>
    /// <returns>La nouvelle instance de la classe <see cref="AppFileResult"/>.</returns>
    /// <exception cref="System.ArgumentNullException">
    /// Lancé quand le paramètre <paramref name="appError"/> est null.
    /// </exception>
    /// <exception cref="System.InvalidOperationException">
    /// Lancé quand le paramètre <paramref name="appError"/> a la valeur <see cref="Erreur.None"/>, une erreur est attendue.
    /// </exception>
    public static AppFileResult Failure(Erreur appError) =>
        appError == Erreur.None
        ? throw new InvalidOperationException(CB_Domain_Primitives.AppResult_Failure_AppError_NotValid.ToFormatInvariant(nameof(appError)))
        : new AppFileResult(appError);
}
