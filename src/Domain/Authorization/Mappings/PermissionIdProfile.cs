/*
 * Converts both ways between the strong PermissionId and PermissionEntityKey, copying PermId into
 * Id and Id back into a new PermissionId, with no other state.
 */
using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Mapping;

namespace GallaTor.Domain.Authorization.Mappings;

public sealed class PermissionIdProfile
	: MappingProfile<PermissionId, PermissionEntityKey>
{
	public PermissionIdProfile()
		: base(ProfileMode.TwoWays)
	{
	}


	protected override PermissionEntityKey? ProcessMap(IMapper mapper, PermissionId src)
		=> new PermissionEntityKey { Id = src.PermId };

	protected override PermissionId? ProcessMapBack(IMapper mapper, PermissionEntityKey src)
		=> new PermissionId(src.Id);
}
