/*
 * Carries a single settable integer Id as an IModelKey implementation.
 */
using GallaTor.Domain.Models;

namespace GallaTor.Domain.Authorization.Models;

public class RessourceModelKey : IModelKey
{
    public int Id { get; set; }
}
