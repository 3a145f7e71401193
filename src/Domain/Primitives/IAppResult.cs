/*
 * Result contract that reports success or failure, with the Erreur value in AppError.
 */
namespace GallaTor.Domain.Primitives;

public interface IAppResult
{
    Erreur AppError { get; }
    bool IsFailure { get; }
    bool IsSuccess { get; }
}
