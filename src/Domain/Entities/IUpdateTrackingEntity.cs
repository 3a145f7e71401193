using System;

namespace GallaTor.Domain.Entities;

/// <summary>
/// Interface permettant de gérer l'aspect TRACKING de la donnée.
/// </summary>
public interface IUpdateTrackingEntity
{
	/// <summary>
	/// Gets or sets l'identifiant de l'utilisateur ayant crée la donnée  .
	/// </summary>
	int UCre { get; set; }

	/// <summary>
	/// Gets or sets la date de création de la donnée.
	/// </summary>
	DateTime DCre { get; set; }

	/// <summary>
	/// Gets or sets l'identifiant de l'utilisateur ayant modifié la donnée  .
	/// </summary>
	int UMaj { get; set; }

	/// <summary>
	/// Gets or sets la date de modification de la donnée.
	/// </summary>
	DateTime DMaj { get; set; }
}
