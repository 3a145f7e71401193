namespace GallaTor.Data;

/// <summary>
/// Dépôt qui prend part à une transaction Dapper partagée.
/// </summary>
public interface IDapperDbTransaction
{
}
