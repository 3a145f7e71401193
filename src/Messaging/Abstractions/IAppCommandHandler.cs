/*
 * Command handler contracts that return AppResult, or AppResult<TResponse> for commands typed with
 * a response. The in modifier lets a handler of a base command type stand in for a derived one.
 */
using GallaTor.Domain.Primitives;

namespace GallaTor.Messaging.Abstractions;

public interface IAppCommandHandler<in TCommand>
    where TCommand : IAppCommand
{
    Task<AppResult> HandleAsync(TCommand command, CancellationToken cancellationToken = default);
}

public interface IAppCommandHandler<in TCommand, TResponse>
    where TCommand : IAppCommand<TResponse>
{
    Task<AppResult<TResponse>> HandleAsync(TCommand command, CancellationToken cancellationToken = default);
}
