/*
 * Query handler contracts: IAppFileQueryHandler returns AppFileResult for untyped queries, and
 * IAppQueryHandler returns AppResult<TResponse>. Both are contravariant in the query type.
 */
using GallaTor.Domain.Primitives;

namespace GallaTor.Messaging.Abstractions;

public interface IAppFileQueryHandler<in TQuery>
        where TQuery : IAppQuery
{
    Task<AppFileResult> HandleAsync(TQuery query, CancellationToken cancellationToken = default);
}

public interface IAppQueryHandler<in TQuery, TResponse>
    where TQuery : IAppQuery<TResponse>
{
    Task<AppResult<TResponse>> HandleAsync(TQuery query, CancellationToken cancellationToken = default);
}
