/*
 * Request and reply types for an update check: the client sends its application code, install
 * path, release filter, request id and file list, and gets back endpoints, executables and a start
 * token.
 */
namespace GallaTor.Domain.Update.DTOs;

using System;
using System.Collections.Generic;

public sealed record UpdateCheckRequest(
string ApplicationCode,
string AppBaseInstallPath,
bool ReleaseOnly,
Guid RequestId,
IEnumerable<ApplicationFileDto> Files);

public sealed class UpdateCheckResponse
{
    public UpdateCheckResponse()
    {
        this.NeedsUpdate = false;
    }

    public bool NeedsUpdate { get; set; }
    public required string ApplicationName { get; set; }
    public required string Version { get; set; }
    public required string UpdaterEndpoint { get; set; }
    public required string UpdaterExe { get; set; }
    public required string FilesEndpoint { get; set; }
    public required string ApplicationExe { get; set; }
    public required string StartToken { get; set; }
    /// <summary>
    /// Not marked required, so it stays null unless a caller sets it.
    /// </summary>
    public IEnumerable<UpdateFileInstructionDto>? Updates { get; set; }
}
