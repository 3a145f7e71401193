/*
 * Immutable record describing one application version: its release flag, publication date,
 * availability, entry point and file list.
 */
namespace GallaTor.Domain.Update.DTOs;

public sealed record AppVersionResponse(
    int Id,
    int ApplicationId,
    string Version,
    bool IsRelease,
    DateTimeOffset PublicationDate,
    bool IsAvailable,
    string EntryPoint,
    int UCre,
    DateTime DCre,
    int UMaj,
    DateTime DMaj,
    IEnumerable<AppFileResponse> Files);
