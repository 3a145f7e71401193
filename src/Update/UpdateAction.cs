namespace GallaTor.Update;

/// <summary>
/// Action à mener sur un fichier installé pour le mettre à jour.
/// </summary>
public enum UpdateAction
{
    Add,
    Update,
    Delete
}
