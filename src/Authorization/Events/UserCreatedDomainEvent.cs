using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Events;

namespace GallaTor.Authorization.Events;

/// <summary>
/// # UserCreatedDomainEvent
/// 
/// Event raised when a new user is created
/// </summary>
public sealed record UserCreatedDomainEvent(UserId UserId) : IDomainEvent;
