/*
 * Declares data access for PermissionSet records keyed by PermissionId, on top of the shared CRUD
 * and transaction contracts. Each added lookup either pairs a RoleId with a RessourceId, lists
 * sets by one side of that pair, or gathers every set that applies to one user in one application.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Data;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Repositories;
using System.Collections.Generic;

namespace GallaTor.Authorization.Repositories;
public interface IPermissionRepository
    : IDataCrudOperations<PermissionSet, PermissionId>,
    IDataSelect<PermissionSet, PermissionId>,
    IDataInsert<PermissionSet, PermissionId>,
    IDataUpdate<PermissionSet>,
    IDataDelete<PermissionId>,
    IDapperDbTransaction
{
    Task<PermissionSet> GetByRoleRessourceAsync(RoleId roleId, RessourceId ressourceId, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<PermissionSet>> GetAllByRoleAsync(RoleId roleId, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<PermissionSet>> GetAllByRessourceAsync(RessourceId ressourceId, CancellationToken cancellationToken);
    Task<bool> PermissionExistsAsync(RoleId roleId, RessourceId ressourceId, CancellationToken cancellationToken);
    /// <summary>
    /// This overload takes a PermissionId to leave out of the role and ressource pair check, as its
    /// parameter name says.
    /// </summary>
    Task<bool> PermissionExistsAsync(RoleId roleId, RessourceId ressourceId, PermissionId omitPermissionId, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<PermissionSet>> GetAllForAppAndUserAsync(UserId userId, ApplicationId applicationId, CancellationToken cancellationToken);
}
