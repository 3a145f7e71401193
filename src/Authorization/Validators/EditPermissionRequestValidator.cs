/*
 * Rejects a permission update in which all seven flags are false, with a single French message for
 * the whole request.
 */
using GallaTor.Authorization.DTOs;

using FluentValidation;

namespace GallaTor.Authorization.Validators;

public sealed class EditPermissionRequestValidator : AbstractValidator<UpdatePermissionRequest>
{
    public EditPermissionRequestValidator()
    {
        // The rule targets the request itself, not one property, so the error is not attached to
        // any single flag.
        RuleFor(x => x)
            .Must(HaveAtLeatOnePermission).WithMessage("Le jeu de permissions doit avoir au moins une permission active.");
    }

    /// <summary>
    /// Returns true at the first flag set; Ajout alone passes, while all seven false falls through
    /// to false.
    /// </summary>
    private bool HaveAtLeatOnePermission(UpdatePermissionRequest request)
    {
        if (request.Acces)
            return true;

        if (request.Visualisation)
            return true;

        if (request.Execution)
            return true;

        if (request.Ajout)
            return true;

        if (request.Modification)
            return true;

        if (request.Suppression)
            return true;

        if (request.Special)
            return true;

        return false;
    }
}
