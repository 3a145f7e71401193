/*
 * Converts both ways between the composite UserRoleId and UserRoleEntityKey. UsrId and RolId go to
 * UserId and RoleId, and mapping back wraps each integer in its own strong id before pairing them.
 */
using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Mapping;

namespace GallaTor.Domain.Authorization.Mappings;

public sealed class UserRoleIdProfile
	: MappingProfile<UserRoleId, UserRoleEntityKey>
{
	public UserRoleIdProfile()
		: base(ProfileMode.TwoWays)
	{
	}


	protected override UserRoleEntityKey? ProcessMap(IMapper mapper, UserRoleId src)
		=> new UserRoleEntityKey { UserId = src.UsrId, RoleId = src.RolId };


	protected override UserRoleId? ProcessMapBack(IMapper mapper, UserRoleEntityKey src)
	{
		var userId = new UserId(src.UserId);
		var roleId = new RoleId(src.RoleId);

		return new UserRoleId(userId, roleId);
	}
}
