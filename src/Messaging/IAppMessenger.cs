/*
 * Single entry point for sending messages, with one SendAsync per message kind. Each result type
 * mirrors the matching handler interface: untyped queries yield AppFileResult, untyped commands
 * yield AppResult, and typed commands and queries yield AppResult<TResponse>. Every overload
 * defaults its cancellation token.
 */
using GallaTor.Domain.Primitives;
using GallaTor.Messaging.Abstractions;

namespace GallaTor.Messaging;

public interface IAppMessenger
{
    Task<AppResult> SendAsync(IAppCommand command, CancellationToken cancellationToken = default);
    Task<AppFileResult> SendAsync(IAppQuery query, CancellationToken cancellationToken = default);
    Task<AppResult<TResponse>> SendAsync<TResponse>(IAppCommand<TResponse> command, CancellationToken cancellationToken = default);
    Task<AppResult<TResponse>> SendAsync<TResponse>(IAppQuery<TResponse> query, CancellationToken cancellationToken = default);
}
