/*
 * Builds the current-user response from a principal's claims. Each of the three given claim ids is
 * looked up on the user, and a missing one throws InvalidOperationException naming that claim.
 * Their values fill the user id, name and login.
 */
using System;
using System.Security.Claims;
using GallaTor.Extensions;
using GallaTor.Security;

namespace GallaTor.Domain.Administration.DTOs;

public sealed class CurrentUserResponse
{
	public CurrentUserResponse(ClaimsPrincipal user,
			 ClaimId userIdClaim, ClaimId userNameClaim, ClaimId loginClaim)
	{
		ArgumentNullException.ThrowIfNull(user);

		var nameIdentifier = user.FindFirst(userIdClaim.CId) ?? throw new InvalidOperationException(
									CB_Domain_Administration_DTOs.CurrentIUserResponse_ClaimNotFound
									.ToFormatInvariant(userIdClaim));

		var claimName = user.FindFirst(userNameClaim.CId) ?? throw new InvalidOperationException(
								 CB_Domain_Administration_DTOs.CurrentIUserResponse_ClaimNotFound
								 .ToFormatInvariant(userNameClaim));

		var claimLogin = user.FindFirst(loginClaim.CId) ?? throw new InvalidOperationException(
								 CB_Domain_Administration_DTOs.CurrentIUserResponse_ClaimNotFound
								 .ToFormatInvariant(loginClaim));

		// Invariant int.Parse throws if the id claim is not a whole number. For example, "42"
		// gives 42.
		UserId = int.Parse(nameIdentifier.Value, System.Globalization.CultureInfo.InvariantCulture);
		UserName = claimName.Value;
		Login = claimLogin.Value;
	}

	public int UserId { get; init; }
	public string UserName { get; init; }
	public string Login { get; init; }

}
