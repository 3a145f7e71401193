/*
 * Immutable record pairing a role and a resource with seven boolean flags.
 */
namespace GallaTor.Authorization.DTOs;

public record PermissionResponse(int Id, int RoleId, int RessourceId, string RessourceCode, bool Acces, bool Visualisation, 
    bool Execution, bool Ajout, bool Modification, bool Suppression, bool Special);
