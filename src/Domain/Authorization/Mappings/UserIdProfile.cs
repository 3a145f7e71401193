/*
 * Maps UserId to UserEntityKey and back by carrying the single integer between UsrId and Id.
 */
using GallaTor.Domain.Authorization.Entities;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Mapping;

namespace GallaTor.Domain.Authorization.Mappings;

public sealed class UserIdProfile
	: MappingProfile<UserId, UserEntityKey>
{
	public UserIdProfile()
		: base(ProfileMode.TwoWays)
	{
	}


	protected override UserEntityKey? ProcessMap(IMapper mapper, UserId src)
		=> new UserEntityKey { Id = src.UsrId };

	protected override UserId? ProcessMapBack(IMapper mapper, UserEntityKey src)
		=> new UserId(src.Id);
}
