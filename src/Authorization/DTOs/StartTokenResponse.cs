/*
 * Sealed record bundling an ApplicationResponse with an AdGenericPassword string.
 */
namespace GallaTor.Authorization.DTOs;

public sealed record StartTokenResponse(ApplicationResponse Application, string AdGenericPassword);
