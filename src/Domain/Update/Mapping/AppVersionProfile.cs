/*
 * Maps the AppVersion data model to AppVersionResponse, reducing each strong identifier to its int
 * value, and maps back through the base class's BuildDataModel keyed by AppVersionId.
 */
using GallaTor.Domain.Update.DataModels;
using GallaTor.Domain.Update.DTOs;
using GallaTor.Domain.Update.StrongIds;
using GallaTor.Mapping;
using GallaTor.Update;

namespace GallaTor.Domain.Update.Mapping;

public sealed class AppVersionProfile : MappingProfile<AppVersion, AppVersionResponse>
{
    public AppVersionProfile() : base( ProfileMode.BiDirectional )
    { }

    protected override AppVersionResponse ProcessMap( IMapper mapper, AppVersion src )
	{
		// The file list is converted first through the mapper passed in, so the response holds
		// AppFileResponse records rather than data models.
		List<AppFileResponse> files = mapper.MapList<AppFileResponse>( src.Files );
		return new AppVersionResponse
		(
			src.Id.AvId,
			src.ApplicationId.AppId,
			src.Version,
			src.IsRelease,
			src.PublicationDate,
			src.IsAvailable,
			src.EntryPoint,
			src.UserCreation.UsrId,
			src.DateCreation,
			src.UserModification.UsrId,
			src.DateModification,
			files
		);
	}

	protected override AppVersion ProcessMapBack( IMapper mapper, AppVersionResponse src )
	{
		return BuildDataModel<AppVersionId, AppVersion>( src );
	}
}
