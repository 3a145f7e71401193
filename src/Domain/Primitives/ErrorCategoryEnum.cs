namespace GallaTor.Domain.Primitives;

/// <summary>
/// Classe des catégories d'erreur
/// </summary>
public enum ErrorCategoryEnum
{
    /// <summary>
    /// Val indéfinie
    /// </summary>
    Undefinied,
    /// <summary>
    /// Missing value
    /// </summary>
    NullValue,
    /// <summary>
    /// Appl error
    /// </summary>
    AppError,
    /// <summary>
    /// Validation error
    /// </summary>
    ValidationError
}
