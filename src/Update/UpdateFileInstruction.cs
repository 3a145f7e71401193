namespace GallaTor.Update;

/// <summary>
/// Instruction de mise à jour d'un fichier installé.
/// </summary>
public sealed record UpdateFileInstruction(UpdateAction Action, int FileId, string CheminRelatif, string NomFichier, string Extension) : IUpdateFileInstruction;
