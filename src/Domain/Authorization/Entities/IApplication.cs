namespace GallaTor.Domain.Authorization.Entities;

/// <summary>
/// Application identifiée, dont on publie les versions.
/// </summary>
public interface IApplication
{
    ApplicationId Id { get; }
}
