/*
 * Immutable record carrying one file update instruction for IUpdateFileInstruction: the action to
 * apply, the file's id, and the file's relative path, name and extension.
 */
using GallaTor.Update;
using System.Diagnostics.CodeAnalysis;

namespace GallaTor.Domain.Update.DTOs;

[SuppressMessage("Design", "CA1051:Do not declare visible instance fields", Justification = "DTO")]
[SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "DTO")]
[SuppressMessage("Design", "CA1002:Do not expose generic lists", Justification = "DTO")]
public sealed record UpdateFileInstructionDto(UpdateAction Action, int FileId, string CheminRelatif, string NomFichier, string Extension) : IUpdateFileInstruction;
