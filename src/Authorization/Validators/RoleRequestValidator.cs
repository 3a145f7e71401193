/*
 * Checks a role request: ApplicationId must be at least 1, Code is required up to 100 characters,
 * and Description is optional up to 255.
 */
using GallaTor.Authorization.DTOs;

using FluentValidation;

namespace GallaTor.Authorization.Validators;

public sealed class RoleRequestValidator : AbstractValidator<RoleRequest>
{
    public RoleRequestValidator()
    {
        RuleFor(role => role.ApplicationId).GreaterThan(0);
        RuleFor(role => role.Code).NotEmpty().MaximumLength(100);
        RuleFor(role => role.Description).MaximumLength(255);
    }
}
