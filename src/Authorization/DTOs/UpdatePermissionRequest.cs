/*
 * Immutable positional record carrying seven boolean permission flags for an update.
 */
namespace GallaTor.Authorization.DTOs;

public record UpdatePermissionRequest(bool Acces, bool Visualisation, bool Execution, bool Ajout, 
    bool Modification, bool Suppression, bool Special);
