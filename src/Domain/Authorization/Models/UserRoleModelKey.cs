/*
 * Pairs integer UserId and RoleId into one two-part IModelKey.
 */
using GallaTor.Domain.Models;

namespace GallaTor.Domain.Authorization.Models;

public class UserRoleModelKey : IModelKey
{
    public int UserId { get; set; }
    public int RoleId { get; set; }
}
