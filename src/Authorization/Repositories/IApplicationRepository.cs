/*
 * Declares the data-access contract for Application records. It combines the shared CRUD, select,
 * insert, update and delete contracts keyed by ApplicationId with a transaction contract, and adds
 * lookups and checks by code.
 */
using GallaTor.Authorization.DataModels;
using GallaTor.Data;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Repositories;

namespace GallaTor.Authorization.Repositories;
public interface IApplicationRepository
    : IDataCrudOperations<Application, ApplicationId>,
    IDataSelect<Application, ApplicationId>,
    IDataInsert<Application, ApplicationId>,
    IDataUpdate<Application>,
    IDataDelete<ApplicationId>,
    IDapperDbTransaction
{
    Task<bool> ExistsAsync(string code, CancellationToken cancellationToken);
    Task<Application> GetByCodeAsync(string code, CancellationToken cancellationToken);
    Task<bool> IsUsedAsync(ApplicationId applicationId, CancellationToken cancellationToken);
    Task<bool> CodeExistsAsync(string code, CancellationToken cancellationToken);
    /// <summary>
    /// The second overload takes an ApplicationId to leave out of the code check, as its parameter
    /// name says.
    /// </summary>
    Task<bool> CodeExistsAsync(string code, ApplicationId omitApplicationId, CancellationToken cancellationToken);
}
