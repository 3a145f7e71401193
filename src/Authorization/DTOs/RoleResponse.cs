/*
 * Sealed output record carrying the RoleRequest fields plus an Id.
 */
namespace GallaTor.Authorization.DTOs;

public sealed record RoleResponse(int Id, int ApplicationId, string Code, string Description);
