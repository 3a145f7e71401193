/*
 * Converts both ways between RessourceId and RessourceEntityKey: RessId becomes Id, and mapping
 * back wraps Id in a new RessourceId.
 */
using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Mapping;

namespace GallaTor.Domain.Authorization.Mappings;

public sealed class RessourceIdProfile
	: MappingProfile<RessourceId, RessourceEntityKey>
{
	public RessourceIdProfile()
		: base(ProfileMode.TwoWays)
	{
	}


	protected override RessourceEntityKey? ProcessMap(IMapper mapper, RessourceId src)
		=> new RessourceEntityKey { Id = src.RessId };

	protected override RessourceId? ProcessMapBack(IMapper mapper, RessourceEntityKey src)
		=> new RessourceId(src.Id);
}
