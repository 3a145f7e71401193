/*
 * Maps a StartToken to StartTokenResponse and back; the nested application is converted by the
 * injected mapper in each direction, so a mapping between Application and ApplicationResponse,
 * such as ApplicationProfile, must be registered with it.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Authorization.DTOs;
using GallaTor.Hosting;
using GallaTor.Mapping;

namespace GallaTor.Authorization.Mappings;

/// <summary>
/// Profil de mapping pour le token de démarrage
/// </summary>
public sealed class StartTokenProfile : MappingProfile<StartToken, StartTokenResponse>
{
    public StartTokenProfile()
        : base(ProfileMode.ReverseMap)
    {
    }

    protected override StartTokenResponse ProcessMap(IMapper mapper, StartToken src)
    {
        return new StartTokenResponse(
            mapper.Map<ApplicationResponse>(src.Application),
            src.AdGenericPassword);
    }

    protected override StartToken ProcessMapBack(IMapper mapper, StartTokenResponse src)
    {
        // This is built with an object initializer rather than BuildDataModel, and
        // AdGenericPassword is copied unchanged.
        return new StartToken
        {
            Application = mapper.Map<Application>(src.Application),
            AdGenericPassword = src.AdGenericPassword
        };
    }
}
