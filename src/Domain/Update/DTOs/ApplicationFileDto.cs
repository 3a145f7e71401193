/*
 * Immutable record implementing IApplicationFile, so its values can be passed wherever that
 * interface is expected.
 */
namespace GallaTor.Domain.Update.DTOs;

using GallaTor.Update;

public sealed record ApplicationFileDto(
    string CheminRelatif,
    string NomFichier,
    string Extension,
    DateTime DateModif,
    long Taille,
    string Hash,
    int FileId) : IApplicationFile;
