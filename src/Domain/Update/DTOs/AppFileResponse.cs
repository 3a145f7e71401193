namespace GallaTor.Domain.Update.DTOs;

/// <summary>
/// DTO décrivant un fichier associé à une version d'application.
/// </summary>
/// <param name="Id">Identifiant du fichier.</param>
/// <param name="AppVersionId">Identifiant de la version à laquelle le fichier est associé.</param>
/// <param name="CheminRelatif">Chemin relatif du fichier par rapport à la racine de la version.</param>
/// <param name="NomFichier">Nom du fichier ( sans extension).</param>
/// <param name="Extension">Extension du fichier.</param>
/// <param name="DateModif">Date de dernière modification (UTC) du fichier.</param>
/// <param name="Taille">Taille du fichier en octets.</param>
/// <param name="Hash">Empreinte du fichier.</param>
/// <param name="UCre">Identifiant de l'utilisateur ayant créé l'enregistrement.</param>
/// <param name="DCre">Date de création de l'enregistrement (UTC).</param>
/// <param name="UMaj">Identifiant du dernier utilisateur ayant modifié l'enregistrement.</param>
/// <param name="DMaj">Date de dernière modification de l'enregistrement (UTC).</param>
public sealed record AppFileResponse( int Id, int AppVersionId, string CheminRelatif, string NomFichier, string Extension, DateTime DateModif, long Taille, string Hash, int UCre, DateTime DCre, int UMaj, DateTime DMaj );
