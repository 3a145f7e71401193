using System.Data.Common;
using System.Text.Json.Nodes;
using GallaTor.Config;
using GallaTor.Data;
using GallaTor.Domain.Primitives;
using GallaTor.Messaging.Abstractions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using static GallaTor.Domain.Administration.DTOs.CB_Domain_Administration_DTOs;

namespace GallaTor.Administration.Messaging;

/// <summary>
/// Requête destinée à obtenir la configuration courante de l'application.
/// </summary>
public sealed record CurrentConfigQuery : IAppQuery<DTOs.CurrentConfigResponse>;

/// <summary>
/// Retourne la configuration courante de l'application, convertie en JSON.
/// </summary>
public sealed class CurrentConfigQueryHandler( IConfiguration config ) : IAppQueryHandler<CurrentConfigQuery, DTOs.CurrentConfigResponse>
{
    public Task<AppResult<DTOs.CurrentConfigResponse>> HandleAsync( CurrentConfigQuery query, CancellationToken cancellationToken = default )
        => Task.FromResult( AppResult.Success( new DTOs.CurrentConfigResponse( config ) ) );
}
