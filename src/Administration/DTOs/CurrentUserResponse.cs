using System.Globalization;
using GallaTor.Extensions;
using GallaTor.Security;
using System.Security.Claims;
using static GallaTor.Domain.Administration.DTOs.CB_Domain_Administration_DTOs;

namespace GallaTor.Administration.DTOs;

public sealed class CurrentUserResponse
{
    /// <summary>
    /// Constructeur de <see cref="CurrentUserResponse"/> permettant d'initialiser les propriétés de la réponse à partir de <paramref name="user"/>.
    /// </summary>
    /// <param name="user">Utilisateur courant ( ClaimsPrincipal )</param>
    /// <param name="userIdClaim">Identifiant de l'utilisateur ( stocké dans le champ <c>Claim.Value</c> :<br/> <c>new Claim( UserIdClaim, Value )</c>)</param>
    /// <param name="userNameClaim">Nom de l'utilisateur</param>
    /// <param name="loginClaim">Login de l'utilsiateur</param>
    /// <exception cref="ArgumentNullException">Exception levée si <paramref name="user"/> est null.</exception>
    /// <exception cref="InvalidOperationException">Exception levée si l'un des claims est absent.</exception>
    public CurrentUserResponse( ClaimsPrincipal? user, ClaimId userIdClaim, ClaimId userNameClaim, ClaimId loginClaim )
    {
        // Each claim is required; the first missing one throws, and later claims are not checked.
        ArgumentNullException.ThrowIfNull( user );

        // FindFirst takes the first matching claim, so duplicate claim types beyond the first are
        // ignored.
        Claim userIdValue   = user.FindFirst( userIdClaim.CId )   ?? throw new InvalidOperationException( CurrentIUserResponse_ClaimNotFound.ToFormatInvariant( userIdClaim ) );
        Claim userNameValue = user.FindFirst( userNameClaim.CId ) ?? throw new InvalidOperationException( CurrentIUserResponse_ClaimNotFound.ToFormatInvariant( userNameClaim ) );
        Claim loginValue    = user.FindFirst( loginClaim.CId )    ?? throw new InvalidOperationException( CurrentIUserResponse_ClaimNotFound.ToFormatInvariant( loginClaim ) );

        // Parsing uses the invariant culture; a non-numeric or out-of-range value throws
        // FormatException or OverflowException.
        UserId   = int.Parse( userIdValue.Value, CultureInfo.InvariantCulture );
        UserName = userNameValue.Value;
        Login    = loginValue.Value;
    }

    public int    UserId   { get; init; }
    public string UserName { get; init; }
    public string Login    { get; init; }
}
