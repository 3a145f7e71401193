using System.Text.Json.Nodes;
using GallaTor.Config;
using GallaTor.Data;
using GallaTor.Messaging.Abstractions;

namespace GallaTor.Administration.Messaging;

/// <summary>
/// Asks for the database settings identified by DbUid.
/// </summary>
public sealed record DbSettingsQuery( DBId DbUid ) : IAppQuery<IDbSettings>;
