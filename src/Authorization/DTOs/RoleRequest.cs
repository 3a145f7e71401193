/*
 * Input record holding an application id with a role Code and Description.
 */
namespace GallaTor.Authorization.DTOs;

public record RoleRequest(int ApplicationId, string Code, string Description);
