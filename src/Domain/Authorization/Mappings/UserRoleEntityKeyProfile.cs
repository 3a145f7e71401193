/*
 * Reduces a composite UserRoleEntityKey to its RoleId, dropping the user part. The profile is
 * declared OneWay.
 */
using System;
using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Mapping;

namespace GallaTor.Domain.Authorization.Mappings;

public sealed class UserRoleEntityKeyProfile
	: MappingProfile<UserRoleEntityKey, RoleId>
{
	public UserRoleEntityKeyProfile()
		: base(ProfileMode.OneWay)
	{
	}


	protected override RoleId? ProcessMap(
				IMapper mapper, UserRoleEntityKey src)
		=> new RoleId(src.RoleId);

	/// <summary>
	/// Mapping back cannot work, since a RoleId lacks the user id needed to rebuild the key.
	/// </summary>
	protected override UserRoleEntityKey? ProcessMapBack(IMapper mapper, RoleId src)
		=> throw new NotSupportedException();
}
