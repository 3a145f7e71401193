/*
 * Positional record for a user update where every field is nullable and roles are strongly typed
 * identifiers.
 */
using GallaTor.Domain.Authorization.StrongIds;

namespace GallaTor.Authorization.DTOs;

public record UpdateUserRequest(
    string? NomCourt,
    string? Nom,
    string? Prenom,
    string? CdOrganisme,
    string? AllowedOrganismes,
    string? Courriel,
    string? IdentifiantOctagri,
    List<RoleId>? Roles);
