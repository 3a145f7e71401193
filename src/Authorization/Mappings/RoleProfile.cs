/*
 * Maps a Role to RoleResponse and back, unwrapping the role and application strong ids to ints;
 * the reverse direction goes through BuildDataModel with RoleId as the id type.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Authorization.DTOs;
using GallaTor.Mapping;

namespace GallaTor.Authorization.Mappings;

/// <summary>
/// Profil de mapping pour les roles
/// </summary>
public sealed class RoleProfile : MappingProfile<Role, RoleResponse>
{
    public RoleProfile()
        : base(ProfileMode.ReverseMap)
    {
    }

    protected override RoleResponse ProcessMap(IMapper mapper, Role src)
    {
        // Code and Description are copied unchanged in this positional order.
        return new RoleResponse(src.Id.RolId,
            src.ApplicationId.AppId,
            src.Code,
            src.Description);
    }

    protected override Role ProcessMapBack(IMapper mapper, RoleResponse src)
    {
        return this.BuildDataModel<Domain.Authorization.StrongIds.RoleId, Role>(src);
    }
}
