/*
 * Maps a PermissionSet to PermissionResponse and back, turning its three strong ids into ints and
 * copying the resource code and the seven access flags as they are; the reverse direction goes
 * through BuildDataModel.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Authorization.DTOs;
using GallaTor.Mapping;

namespace GallaTor.Authorization.Mappings;

/// <summary>
/// Profil de mapping pour les permissions
/// </summary>
public sealed class PermissionProfile : MappingProfile<PermissionSet, PermissionResponse>
{
    public PermissionProfile()
        : base(ProfileMode.ReverseMap)
    {
    }

    protected override PermissionResponse ProcessMap(IMapper mapper, PermissionSet src)
    {
        // The arguments are positional, so each access flag must sit in the slot of the same right
        // in PermissionResponse, or the response would report the wrong right.
        return new PermissionResponse(src.Id.PermId,
            src.RoleId.RolId,
            src.RessourceId.RessId,
            src.RessourceCode,
            src.Acces,
            src.Visualisation,
            src.Execution,
            src.Ajout,
            src.Modification,
            src.Suppression,
            src.Special);
    }

    protected override PermissionSet ProcessMapBack(IMapper mapper, PermissionResponse src)
    {
        return this.BuildDataModel<Domain.Authorization.StrongIds.PermissionId, PermissionSet>(src);
    }
}
