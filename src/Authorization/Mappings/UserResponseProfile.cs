/*
 * Maps a User to UserResponse and back; on the way out only the id is unwrapped from its strong
 * type, while the flags, names, organisms and roles pass through as they are, and the reverse
 * direction goes through BuildDataModel.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Authorization.DTOs;
using GallaTor.Mapping;

namespace GallaTor.Authorization.Mappings;

/// <summary>
/// Profil de mapping pour les utilisateurs
/// </summary>
public sealed class UserResponseProfile : MappingProfile<User, UserResponse>
{
    public UserResponseProfile()
        : base(ProfileMode.ReverseMap)
    {
    }

    protected override UserResponse ProcessMap(IMapper mapper, User src)
    {
        // There are fifteen positional arguments, so their order must match the UserResponse
        // parameters one for one; Roles is passed as the same value the user holds.
        return new UserResponse(src.Id.UsrId,
            src.IsAdministrator,
            src.AccountType,
            src.Active,
            src.Login,
            src.Domaine,
            src.NomCourt,
            src.Nom,
            src.Prenom,
            src.CdOrganisme,
            src.AllowedOrganismes,
            src.Courriel,
            src.IdentifiantOctagri,
            src.LastAuthRequest,
            src.Roles);
    }

    protected override User ProcessMapBack(IMapper mapper, UserResponse src)
    {
        return this.BuildDataModel<Domain.Authorization.StrongIds.UserId, User>(src);
    }
}
