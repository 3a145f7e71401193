using GallaTor.Domain.Entities;

namespace GallaTor.Domain.Authorization.Entities;

/// <summary>
/// Entity associée à la clé ApplicationEntityKey. Cette clé référence l'application associée 
/// au traitement des requêtes entrantes.
/// </summary>
public class ApplicationEntityKey
	: IEntityKey
{
	/// <summary>
	/// Gets or sets l'identifiante de la clé ApplicationEntityKey.
	/// </summary>
	public int Id { get; set; }
}
