/*
 * Converts between the AppFile data model and the flat AppFileResponse record in both directions.
 * Outward, each strongly typed identifier (file, version, creating and modifying users) is reduced
 * to its int value. Backward, rebuilding the model is left to the base class's BuildDataModel,
 * keyed by AppFileId.
 */
using GallaTor.Domain.Update.DataModels;
using GallaTor.Domain.Update.DTOs;
using GallaTor.Domain.Update.StrongIds;
using GallaTor.Mapping;

namespace GallaTor.Domain.Update.Mapping;

public sealed class AppFileProfile : MappingProfile<AppFile, AppFileResponse>
{
    public AppFileProfile() : base( ProfileMode.BiDirectional )
    { }

	protected override AppFileResponse ProcessMap( IMapper mapper, AppFile src )
	{
		return new AppFileResponse
		(
			src.Id.AfId,
			src.AppVersionId.AvId,
			src.CheminRelatif,
			src.NomFichier,
			src.Extension,
			src.DateModif,
			src.Taille,
			src.Hash,
			src.UserCreation.UsrId,
			src.DateCreation,
			src.UserModification.UsrId,
			src.DateModification
		);
	}

	protected override AppFile ProcessMapBack( IMapper mapper, AppFileResponse src )
	{
		return BuildDataModel<AppFileId, AppFile>( src );
	}
}
