/*
 * Maps a Ressource to RessourceResponse and back; on the way out, both its own id and its owning
 * application's id are unwrapped from strong ids to ints, and BuildDataModel handles the reverse
 * direction.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Authorization.DTOs;
using GallaTor.Mapping;

namespace GallaTor.Authorization.Mappings;

/// <summary>
/// Profil de mapping pour les ressources
/// </summary>
public sealed class RessourceProfile : MappingProfile<Ressource, RessourceResponse>
{
    public RessourceProfile()
        : base(ProfileMode.ReverseMap)
    {
    }

    protected override RessourceResponse ProcessMap(IMapper mapper, Ressource src)
    {
        // Code and Libelle are copied unchanged, and their positions must match the response's
        // parameters.
        return new RessourceResponse(src.Id.RessId,
            src.ApplicationId.AppId,
            src.Code,
            src.Libelle);
    }

    protected override Ressource ProcessMapBack(IMapper mapper, RessourceResponse src)
    {
        return this.BuildDataModel<Domain.Authorization.StrongIds.RessourceId, Ressource>(src);
    }
}
