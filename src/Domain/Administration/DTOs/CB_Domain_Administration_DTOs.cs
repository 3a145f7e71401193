/*
 * Serves localized messages for the administration DTOs from a resource set named after this class
 * in its assembly. Each property fetches, on every read, the entry keyed by its own name in the
 * current UI culture.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using GallaTor.Resources;

namespace GallaTor.Domain.Administration.DTOs;

[ CompilerGenerated ]
internal class CB_Domain_Administration_DTOs
{
    internal static readonly ResourceManager ResourceManager = new ResourceManager
    (
        "CB_Domain_Administration_DTOs", typeof( CB_Domain_Administration_DTOs ).Assembly
    );

    internal static string CurrentConfigReponse_LoadConfigFailed => ResourceManager.GetString( nameof( CurrentConfigReponse_LoadConfigFailed ) )!;

    internal static string CurrentIUserResponse_ClaimNotFound => ResourceManager.GetString( nameof( CurrentIUserResponse_ClaimNotFound ) )!;
}
