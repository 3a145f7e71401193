namespace GallaTor.Security;

/// <summary>
/// Type d'un claim (<see cref="System.Security.Claims.Claim.Type"/>).
/// </summary>
public sealed record ClaimId(string CId);
