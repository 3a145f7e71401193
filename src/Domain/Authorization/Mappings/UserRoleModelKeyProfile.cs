using GallaTor.Domain.Authorization.Models;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Mapping;

namespace GallaTor.Domain.Authorization.Mappings;

/// <summary>
/// Maps only toward the domain; the user id is dropped and only the role id is kept.
/// </summary>
public sealed class UserRoleModelKeyProfile : MappingProfile<UserRoleModelKey, RoleId>
{
    public UserRoleModelKeyProfile() : base(ProfileMode.OneWay) { }

    // Vers domaine
    protected override RoleId ProcessMap(IMapper mapper, UserRoleModelKey src)
    {
        // Ici RoleId est la clé utilisée par le domain
        return new RoleId(src.RoleId);
    }
}
