/*
 * Projects an ApplicationFile into an ApplicationFileDto, copying its fields with the file
 * identifier moved to the last position. The profile is declared one way, and the reverse mapping
 * throws NotSupportedException.
 */
using GallaTor.Domain.Update.DTOs;
using GallaTor.Mapping;
using GallaTor.Update;

namespace GallaTor.Domain.Update.Mapping;

public sealed class ApplicationFileProfile : MappingProfile<ApplicationFile, ApplicationFileDto>
{
	public ApplicationFileProfile() : base( ProfileMode.OneWayFromSource )
    { }

	protected override ApplicationFileDto ProcessMap( IMapper mapper, ApplicationFile src )
	{
		return new ApplicationFileDto
		(
			src.CheminRelatif,
			src.NomFichier,
			src.Extension,
			src.DateModif,
			src.Taille,
			src.Hash,
			src.FileId
		);
	}

	protected override ApplicationFile ProcessMapBack( IMapper mapper, ApplicationFileDto src )
	{
		throw new NotSupportedException();
	}
}
