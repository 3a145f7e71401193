using System.IO.Abstractions;
using System.Security.Cryptography;

namespace GallaTor.Update;

/// <summary>
/// Décrit un fichier sur disque par rapport au dossier de base de sa version.
/// </summary>
public sealed class ApplicationFile : IApplicationFile
{
    public ApplicationFile(IFileInfo fileInfo, IDirectoryInfo baseFolder)
    {
        ArgumentNullException.ThrowIfNull(fileInfo);
        ArgumentNullException.ThrowIfNull(baseFolder);

        // Le dossier de base lui-même donne « . », ramené à une chaîne vide.
        string cheminRelatif = fileInfo.FileSystem.Path.GetRelativePath(baseFolder.FullName, fileInfo.DirectoryName!);
        CheminRelatif = cheminRelatif == "." ? string.Empty : cheminRelatif;
        NomFichier = fileInfo.FileSystem.Path.GetFileNameWithoutExtension(fileInfo.Name);
        Extension = fileInfo.Extension;
        DateModif = fileInfo.LastWriteTimeUtc;
        Taille = fileInfo.Length;

        using Stream stream = fileInfo.OpenRead();
        Hash = Convert.ToHexString(SHA256.HashData(stream));
    }

    public string CheminRelatif { get; }
    public string NomFichier { get; }
    public string Extension { get; }
    public DateTime DateModif { get; }
    public long Taille { get; }
    public string Hash { get; }

    /// <summary>
    /// -1 : un fichier lu sur disque n'a pas encore d'identifiant, comme <c>AppFile.FileId</c> avant son enregistrement.
    /// </summary>
    public int FileId => -1;
}
