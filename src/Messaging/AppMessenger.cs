/*
 * Routes each command or query to the handler registered for its concrete runtime type and returns
 * that handler's result. Each SendAsync overload builds a closed handler interface type from the
 * message's runtime type (plus TResponse where there is one). It resolves that type from the
 * injected service provider, calls HandleAsync through dynamic binding and casts the awaited value
 * to the overload's result type. The service provider is the only state the calls share.
 */
using GallaTor.Domain.Primitives;
using GallaTor.Extensions;
using GallaTor.Messaging.Abstractions;

namespace GallaTor.Messaging;

public sealed class AppMessenger : IAppMessenger
{
    private readonly IServiceProvider _serviceProvider;

    public AppMessenger(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }

    public async Task<AppResult> SendAsync(IAppCommand command, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(command);

        // The runtime type is used rather than the static type, so a command of concrete type X
        // resolves IAppCommandHandler<X>.
        Type commandType = command.GetType();
        Type handlerType = typeof(IAppCommandHandler<>).MakeGenericType(commandType);

        // A missing registration becomes an InvalidOperationException naming the closed handler
        // type.
        object? handler = _serviceProvider.GetService(handlerType) ??
                          throw new InvalidOperationException(CB_Messaging.AppMessenger_NoHandlerFound.ToFormatInvariant(handlerType));

        // The handler's type is known only at run time, so dynamic binding picks the HandleAsync
        // that takes the concrete message type.
        dynamic? task = ((dynamic)handler).HandleAsync((dynamic)command, cancellationToken);

        return (AppResult)await task;
    }

    public async Task<AppFileResult> SendAsync(IAppQuery query, CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(query);

        Type queryType = query.GetType();
        // Queries without a response type go to file query handlers, whose awaited result must be
        // an AppFileResult.
        Type handlerType = typeof(IAppFileQueryHandler<>).MakeGenericType(queryType);

        object? handler = _serviceProvider.GetService(handlerType) ??
                          throw new InvalidOperationException(CB_Messaging.AppMessenger_NoHandlerFound.ToFormatInvariant(handlerType));

        dynamic? task = ((dynamic)handler).HandleAsync((dynamic)query, cancellationToken);

        return (AppFileResult)await task;
    }

    public async Task<AppResult<TResponse>> SendAsync<TResponse>(IAppCommand<TResponse> command,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(command);

        Type commandType = command.GetType();
        // TResponse comes from the overload, so a command implementing IAppCommand<int> resolves
        // IAppCommandHandler<X, int>.
        Type handlerType = typeof(IAppCommandHandler<,>).MakeGenericType(commandType, typeof(TResponse));

        object? handler = _serviceProvider.GetService(handlerType) ??
                          throw new InvalidOperationException(CB_Messaging.AppMessenger_NoHandlerFound.ToFormatInvariant(handlerType));

        dynamic? task = ((dynamic)handler).HandleAsync((dynamic)command, cancellationToken);

        return (AppResult<TResponse>)await task;
    }

    public async Task<AppResult<TResponse>> SendAsync<TResponse>(IAppQuery<TResponse> query,
        CancellationToken cancellationToken = default)
    {
        ArgumentNullException.ThrowIfNull(query);

        Type queryType = query.GetType();
        Type handlerType = typeof(IAppQueryHandler<,>).MakeGenericType(queryType, typeof(TResponse));

        object? handler = _serviceProvider.GetService(handlerType) ??
                          throw new InvalidOperationException(CB_Messaging.AppMessenger_NoHandlerFound.ToFormatInvariant(handlerType));

        dynamic? task = ((dynamic)handler).HandleAsync((dynamic)query, cancellationToken);

        return (AppResult<TResponse>)await task;
    }
}
