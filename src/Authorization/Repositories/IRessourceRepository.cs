/*
 * Declares data access for Ressource records keyed by RessourceId. Codes are looked up and checked
 * inside one ApplicationId rather than across all applications. It also lists ressources by
 * application and by role, and checks whether a ressource is in use.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Data;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Repositories;
using System.Collections.Generic;

namespace GallaTor.Authorization.Repositories;
public interface IRessourceRepository
    : IDataCrudOperations<Ressource, RessourceId>,
    IDataSelect<Ressource, RessourceId>,
    IDataInsert<Ressource, RessourceId>,
    IDataUpdate<Ressource>,
    IDataDelete<RessourceId>,
    IDapperDbTransaction
{
    Task<Ressource> GetByAppCodeAsync(ApplicationId applicationId, string code, CancellationToken cancellationToken);
    Task<bool> CodeExistsAsync(ApplicationId applicationId, string code, CancellationToken cancellationToken);
    Task<bool> CodeExistsAsync(ApplicationId applicationId, string code, RessourceId omitRessourceId, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<Ressource>> GetAllByApplicationAsync(ApplicationId applicationId, CancellationToken cancellationToken);
    /// <summary>
    /// Takes a whole Role rather than a RoleId, so callers must already have the role loaded.
    /// </summary>
    Task<IReadOnlyCollection<Ressource>> GetAllDispoForRoleAsync(Role role, CancellationToken cancellationToken);
    Task<bool> IsUsedAsync(RessourceId ressourceId, CancellationToken cancellationToken);
}
