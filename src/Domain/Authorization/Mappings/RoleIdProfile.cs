/*
 * Maps RoleId to RoleEntityKey and back by carrying the single integer between RolId and Id.
 */
using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Mapping;

namespace GallaTor.Domain.Authorization.Mappings;

public sealed class RoleIdProfile
	: MappingProfile<RoleId, RoleEntityKey>
{
	public RoleIdProfile()
		: base(ProfileMode.TwoWays)
	{
	}


	protected override RoleEntityKey? ProcessMap(IMapper mapper, RoleId src)
		=> new RoleEntityKey { Id = src.RolId };

	protected override RoleId? ProcessMapBack(IMapper mapper, RoleEntityKey src)
		=> new RoleId(src.Id);
}
