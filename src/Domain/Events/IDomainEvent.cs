namespace GallaTor.Domain.Events;

/// <summary>
/// Évènement du domaine.
/// </summary>
public interface IDomainEvent
{
}
