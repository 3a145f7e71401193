/*
 * Rejects an ApplicationRequest whose Nom is empty or over 20 characters, or whose Code is empty
 * or over 10.
 */
using GallaTor.Authorization.DTOs;

using FluentValidation;

namespace GallaTor.Authorization.Validators;

public sealed class ApplicationRequestValidator : AbstractValidator<ApplicationRequest>
{
    public ApplicationRequestValidator()
    {
        // Identité
        RuleFor(app => app.Nom).NotEmpty().MaximumLength(20);
        RuleFor(app => app.Code).NotEmpty().MaximumLength(10);
    }
}
