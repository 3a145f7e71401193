using GallaTor.Domain.Entities;

namespace GallaTor.Domain.Authorization.Entities;

/// <summary>
/// Entity associée à la clé Role. Cette clé doit être positionnée en valeur incrémentiel.
/// Cette clé nous permet de retrouver un rôle.
/// </summary>
public class RoleEntityKey
	: IEntityKey
{
	/// <summary>
	/// Gets or sets l'identifiante de la clé RoleEntityKey.
	/// </summary>
	public int Id { get; set; }
}
