/*
 * Declares data access for User records keyed by UserId, plus the user-to-role link, which is
 * handled through UserRoleId values rather than a separate repository. Password changes and
 * checks, login lookup and the last-auth-request stamp each have their own call instead of going
 * through the generic update. Uniqueness checks cover login and NomCourt.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Data;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Repositories;
using System.Collections.Generic;

namespace GallaTor.Authorization.Repositories;
public interface IUserRepository
    : IDataCrudOperations<User, UserId>,
    IDataSelect<User, UserId>,
    IDataInsert<User, UserId>,
    IDataUpdate<User>,
    IDataDelete<UserId>,
    IDapperDbTransaction
{
    Task<bool> UpdateLastAuthRequestAsync(UserId id, CancellationToken cancellationToken);
    Task<bool> UpdatePasswordAsync(UserId id, string password, CancellationToken cancellationToken);
    /// <summary>
    /// Takes the user id and a password string and returns only a bool.
    /// </summary>
    Task<bool> VerifyPasswordAsync(UserId id, string password, CancellationToken cancellationToken);
    Task<User> GetByLoginAsync(string login, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<User>> GetAllByRoleAsync(RoleId roleId, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<User>> GetAllDispoForRoleAsync(RoleId roleId, CancellationToken cancellationToken);
    /// <summary>
    /// The link methods take and return a UserRoleId, so a link is identified by that key value
    /// alone. The insert hands back a UserRoleId rather than a bool.
    /// </summary>
    Task<UserRoleId> GetUserRoleByIdAsync(UserRoleId id, CancellationToken cancellationToken);
    Task<UserRoleId> InsertUserRoleAsync(UserRoleId id, CancellationToken cancellationToken);
    Task<bool> DeleteUserRoleAsync(UserRoleId id, CancellationToken cancellationToken);
    /// <summary>
    /// Removes every link of one user, whereas DeleteUserRoleAsync removes a single UserRoleId.
    /// </summary>
    Task<bool> DeleteAllUserRolesAsync(UserId id, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<RoleId>> GetRolesAsync(UserId id, CancellationToken cancellationToken);
    Task<IReadOnlyCollection<RoleId>> GetRolesAsync(UserId id, ApplicationId applicationId, CancellationToken cancellationToken);
    Task<bool> IsUsedAsync(UserId userId, CancellationToken cancellationToken);
    Task<bool> LoginExistsAsync(string login, CancellationToken cancellationToken);
    Task<bool> NomCourtExistsAsync(string nomCourt, CancellationToken cancellationToken);
    Task<bool> NomCourtExistsAsync(string nomCourt, UserId omitUserId, CancellationToken cancellationToken);
}
