/*
 * Declares data access for Role records keyed by RoleId. Codes are checked within an
 * ApplicationId, and roles can be listed by application, by user, or by user within one
 * application.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Data;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Repositories;
using System.Collections.Generic;

namespace GallaTor.Authorization.Repositories;
public interface IRoleRepository
    : IDataCrudOperations<Role, RoleId>,
    IDataSelect<Role, RoleId>,
    IDataInsert<Role, RoleId>,
    IDataUpdate<Role>,
    IDataDelete<RoleId>,
    IDapperDbTransaction
{
    Task<IReadOnlyCollection<Role>> GetAllByApplicationAsync(ApplicationId applicationId, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<Role>> GetAllByUserAsync(UserId userId, CancellationToken cancellationToken);
    /// <summary>
    /// Narrows the user's roles to one application. IUserRepository.GetRolesAsync answers the same
    /// pairing but returns only RoleId values, not Role records.
    /// </summary>
    Task<IReadOnlyCollection<Role>> GetAllByUserAsync(UserId userId, ApplicationId applicationId, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<Role>> GetAllDispoForUserAsync(UserId userId, CancellationToken cancellationToken);
    Task<bool> CodeExistsAsync(ApplicationId applicationId, string code, CancellationToken cancellationToken);
    /// <summary>
    /// Takes a RoleId to leave out of the code check, as its parameter name says.
    /// </summary>
    Task<bool> CodeExistsAsync(ApplicationId applicationId, string code, RoleId omitRoleId, CancellationToken cancellationToken);
    Task<bool> IsUsedAsync(RoleId roleId, CancellationToken cancellationToken);
}
