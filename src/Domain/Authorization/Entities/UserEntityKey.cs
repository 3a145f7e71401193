using GallaTor.Domain.Entities;

namespace GallaTor.Domain.Authorization.Entities;

/// <summary>
/// Entity associée à la clé User. Cette clé doit être positionnée en valeur incrémentiel.
/// Cette clé nous permet de retrouver un utilisateur.
/// </summary>
public class UserEntityKey
	: IEntityKey
{
	/// <summary>
	/// Gets or sets l'identifiante de la clé UserEntityKey.
	/// </summary>
	public int Id { get; set; }
}
