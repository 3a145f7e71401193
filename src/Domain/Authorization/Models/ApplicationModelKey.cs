/*
 * Carries a single settable integer Id as an IModelKey implementation.
 */
using GallaTor.Domain.Models;

namespace GallaTor.Domain.Authorization.Models;

public class ApplicationModelKey : IModelKey
{
    public int Id { get; set; }
}
