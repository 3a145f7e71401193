/*
 * Finds, among the IDbSettings instances given to the handler's constructor, the one whose
 * identifier matches the query. It returns that entry as a success result, or a failure carrying a
 * not-found error for that identifier.
 */
using System.Text.Json.Nodes;
using GallaTor.Config;
using GallaTor.Data;
using GallaTor.Domain.Administration.Errors;
using GallaTor.Domain.Primitives;
using GallaTor.Messaging.Abstractions;

namespace GallaTor.Administration.Messaging;

public sealed record DbSettingsQuery( DBId DbUid ) : IAppQuery<IDbSettings>;

/// <summary>
/// Retourne le paramétrage de base de données que l'appelant a enregistré pour l'identifiant demandé.
/// </summary>
public sealed class DbSettingsQueryHandler( IEnumerable<IDbSettings> dbSettings ) : IAppQueryHandler<DbSettingsQuery, IDbSettings>
{
    public Task<AppResult<IDbSettings>> HandleAsync( DbSettingsQuery query, CancellationToken cancellationToken = default )
    {
        // When several entries share the same identifier, the first one in enumeration order wins.
        IDbSettings? settings = dbSettings.FirstOrDefault( s => s.DbUid == query.DbUid );

        return Task.FromResult( settings is null
            ? AppResult.Failure<IDbSettings>( AdministrationErrors.Database.DbSettingNotFound( query.DbUid ) )
            : AppResult.Success( settings ) );
    }
}
