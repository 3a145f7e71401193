using GallaTor.Domain.Entities;

namespace GallaTor.Domain.Authorization.Entities;

/// <summary>
/// Entity associée à la clé Permission. Cette clé doit être positionnée en valeur incrémentiel.
/// Cette clé nous permet de retrouver une permission.
/// </summary>
public class PermissionEntityKey
	: IEntityKey
{
	/// <summary>
	/// Gets or sets l'identifiante de la clé PermissionEntityKey.
	/// </summary>
	public int Id { get; set; }
}
