using GallaTor.Domain.Entities;

namespace GallaTor.Domain.Authorization.Entities;

/// <summary>
/// Entity associée à la clé UserRole.
/// Cette clé nous permet de retrouver un UserRole.
/// </summary>
public class UserRoleEntityKey
	: IEntityKey
{
	/// <summary>
	/// Gets or sets l'identifiante de la clé UserId.
	/// </summary>
	public int UserId { get; set; }

	/// <summary>
	/// Gets or sets l'identifiante de la clé RoleId.
	/// </summary>
	public int RoleId { get; set; }
}
