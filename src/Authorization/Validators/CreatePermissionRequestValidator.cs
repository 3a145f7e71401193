/*
 * Checks a new permission: RoleId and RessourceId must be at least 1, and the included edit rules
 * require one active flag.
 */
using GallaTor.Authorization.DTOs;

using FluentValidation;

namespace GallaTor.Authorization.Validators;

public sealed class CreatePermissionRequestValidator : AbstractValidator<CreatePermissionRequest>
{
    public CreatePermissionRequestValidator()
    {
        RuleFor(x => x.RoleId).GreaterThan(0);
        RuleFor(x => x.RessourceId).GreaterThan(0);

        // Include works here because a CreatePermissionRequest can be handed to the
        // UpdatePermissionRequest validator, so its rules run on the same object.
        Include(new EditPermissionRequestValidator());
    }
}
