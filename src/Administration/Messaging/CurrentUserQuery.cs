using System.Security.Claims;
using GallaTor.Domain.Administration.Errors;
using GallaTor.Domain.Primitives;
using GallaTor.Messaging.Abstractions;
using GallaTor.Security;

namespace GallaTor.Administration.Messaging;
/// <summary>
/// Requête destinée à obtenir les informations de l'utilisateur courant.
/// </summary>
/// <param name="User">Utilisateur courant ( ClaimsPrincipal )</param>
/// <param name="UserIdClaim">Identifiant de l'utilisateur ( stocké dans le champ <c>Claim.Value</c> :<br/> <c>new Claim( UserIdClaim, Value )</c>)</param>
/// <param name="UserNameClaim">Nom de l'utilisateur</param>
/// <param name="LoginClaim">Login de l'utilsiateur</param>
/// <returns>Une réponse comprenant au plus l'identifiant de l'utilisateur courant.</returns>
public sealed record CurrentUserQuery( ClaimsPrincipal User, ClaimId UserIdClaim, ClaimId UserNameClaim, ClaimId LoginClaim ) : IAppQuery<DTOs.CurrentUserResponse>;

/// <summary>
/// Retourne l'utilisateur courant lu dans ses claims ; un utilisateur non authentifié est refusé.
/// </summary>
public sealed class CurrentUserQueryHandler : IAppQueryHandler<CurrentUserQuery, DTOs.CurrentUserResponse>
{
    public Task<AppResult<DTOs.CurrentUserResponse>> HandleAsync( CurrentUserQuery query, CancellationToken cancellationToken = default )
    {
        if ( query.User.Identity?.IsAuthenticated != true )
            return Task.FromResult( AppResult.Failure<DTOs.CurrentUserResponse>( AdministrationErrors.CurrentUser.NotAuthenticated() ) );

        // Un claim absent lève l'InvalidOperationException de la réponse.
        return Task.FromResult( AppResult.Success( new DTOs.CurrentUserResponse( query.User, query.UserIdClaim, query.UserNameClaim, query.LoginClaim ) ) );
    }
}
