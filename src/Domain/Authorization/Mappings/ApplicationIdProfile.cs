/*
 * Converts both ways between the strong ApplicationId and ApplicationEntityKey by copying its one
 * integer, AppId to Id and back, so both directions are implemented.
 */
using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Mapping;

namespace GallaTor.Domain.Authorization.Mappings;

public sealed class ApplicationIdProfile
	: MappingProfile<ApplicationId, ApplicationEntityKey>
{
	public ApplicationIdProfile()
		: base(ProfileMode.TwoWays)
	{
	}


	protected override ApplicationEntityKey? ProcessMap(IMapper mapper, ApplicationId src)
		=> new ApplicationEntityKey { Id = src.AppId };

	protected override ApplicationId? ProcessMapBack(IMapper mapper, ApplicationEntityKey src)
		=> new ApplicationId(src.Id);
}
