/*
 * Sealed output record carrying the RessourceRequest fields plus an Id.
 */
namespace GallaTor.Authorization.DTOs;

public sealed record RessourceResponse(int Id, int ApplicationId, string Code, string Libelle);
