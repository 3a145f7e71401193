namespace GallaTor.Update;

/// <summary>
/// Description d'un fichier d'une version d'application.
/// </summary>
public interface IApplicationFile
{
    string CheminRelatif { get; }
    string NomFichier { get; }
    string Extension { get; }
    DateTime DateModif { get; }
    long Taille { get; }
    string Hash { get; }
    int FileId { get; }
}
