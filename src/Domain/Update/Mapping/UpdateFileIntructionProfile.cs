/*
 * Projects an UpdateFileInstruction into an UpdateFileInstructionDto carrying the action, the file
 * identifier and the path parts. The profile is declared one way from the source, so the reverse
 * mapping throws NotSupportedException.
 */
using GallaTor.Domain.Update.DTOs;
using GallaTor.Mapping;
using GallaTor.Update;

namespace GallaTor.Domain.Update.Mapping;

public sealed class UpdateFileIntructionProfile : MappingProfile<UpdateFileInstruction, UpdateFileInstructionDto>
{
    public UpdateFileIntructionProfile() : base( ProfileMode.OneWayFromSource )
    { }

	protected override UpdateFileInstructionDto ProcessMap( IMapper mapper, UpdateFileInstruction src )
	{
		return new UpdateFileInstructionDto
		(
			src.Action,
			src.FileId,
			src.CheminRelatif,
			src.NomFichier,
			src.Extension
		);
	}

	protected override UpdateFileInstruction ProcessMapBack( IMapper mapper, UpdateFileInstructionDto src )
	{
		throw new NotSupportedException();
	}
}
