using GallaTor.Domain.Entities;

namespace GallaTor.Domain.Authorization.Entities;

/// <summary>
/// Entity associée à la clé Ressource. Cette clé doit être positionnée en valeur incrémentiel.
/// Cette clé nous permet de retrouver une ressource.
/// </summary>
public class RessourceEntityKey
	: IEntityKey
{
	/// <summary>
	/// Gets or sets l'identifiante de la clé RessourceEntityKey.
	/// </summary>
	public int Id { get; set; }
}
