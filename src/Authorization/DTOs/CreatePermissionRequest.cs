namespace GallaTor.Authorization.DTOs;

/// <summary>
/// Modèle pour la création d'une permission
/// </summary>
/// <param name="RoleId">Le Id du role ciblé par la permission</param>
/// <param name="RessourceId">Le Id de la ressource ciblée par la permission</param>
/// <param name="Acces">La valeur de l'autorisation d'acces</param>
/// <param name="Visualisation">La valeur de l'autorisation de visualisation</param>
/// <param name="Execution">La valeur de l'autorisation d'exécution</param>
/// <param name="Ajout">La valeur de l'autorisation d'ajout</param>
/// <param name="Modification">La valeur de l'autorisation de modification</param>
/// <param name="Suppression">La valeur de l'autorisation de suppression</param>
/// <param name="Special">La valeur de l'autorisation spéciale</param>
public record CreatePermissionRequest(int RoleId,
    int RessourceId,
    bool Acces,
    bool Visualisation,
    bool Execution,
    bool Ajout,
    bool Modification,
    bool Suppression,
    bool Special) : UpdatePermissionRequest(Acces, Visualisation, Execution, Ajout, Modification, Suppression, Special);
