/*
 * Immutable record pairing an application code and version with an entry point.
 */
namespace GallaTor.Domain.Update.DTOs;


public sealed record AppVersionRegisterRequest(
    string ApplicationCode,
    string Version, 
    string EntryPoint);
