/*
 * Maps Application to ApplicationResponse and back; on the way out the strong id is unwrapped to
 * its int, and the reverse direction is handed to BuildDataModel.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Authorization.DTOs;
using GallaTor.Mapping;

namespace GallaTor.Authorization.Mappings;

/// <summary>
/// Profil de mapping pour les applications
/// </summary>
public sealed class ApplicationProfile : MappingProfile<Application, ApplicationResponse>
{
    public ApplicationProfile()
        : base(ProfileMode.ReverseMap)
    {
    }

    protected override ApplicationResponse ProcessMap(IMapper mapper, Application src)
    {
        // The arguments are positional, so their order must follow the record's Id, Nom, Code
        // parameters.
        return new ApplicationResponse(
            src.Id.AppId,
            src.Nom,
            src.Code);
    }

    protected override Application ProcessMapBack(IMapper mapper, ApplicationResponse src)
    {
        return this.BuildDataModel<Domain.Authorization.StrongIds.ApplicationId, Application>(src);
    }
}
