/*
 * Sealed immutable user record with nullable optional fields, an offset-aware last authentication
 * time and a nullable read-only collection of role identifiers.
 */
using GallaTor.Domain.Authorization.StrongIds;

namespace GallaTor.Authorization.DTOs;

public sealed record UserResponse(
	int Id,
	bool IsAdministrator,
	string? AccountType,
	bool Active,
	string Login,
	string Domaine,
	string? NomCourt,
	string Nom,
	string Prenom,
	string CdOrganisme,
	string? AllowedOrganismes,
	string? Courriel,
	string? IdentifiantOctagri,
	DateTimeOffset? LastAuthRequest,
	IReadOnlyCollection<RoleId>? Roles);
