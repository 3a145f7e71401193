/*
 * Repository operation kinds. With no explicit values they are numbered from Insert as 0 to
 * DeleteChildren as 6.
 */
namespace GallaTor.Domain.Repositories;

public enum RepositoryOperations
{
    Insert,
    Fetch,
    FetchMany,
    Update,
    Delete,
    UpdateChildren,
    DeleteChildren
}
