namespace GallaTor.Update;

/// <summary>
/// Instruction de mise à jour d'un fichier installé.
/// </summary>
public interface IUpdateFileInstruction
{
    UpdateAction Action { get; }
    int FileId { get; }
    string CheminRelatif { get; }
    string NomFichier { get; }
    string Extension { get; }
}
