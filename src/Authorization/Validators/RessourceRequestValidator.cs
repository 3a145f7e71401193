/*
 * Checks a resource request: ApplicationId must be at least 1, Code is required, at most 50
 * characters and free of whitespace, and Libelle is required up to 100.
 */
using GallaTor.Authorization.DTOs;
using GallaTor.Extensions;

using FluentValidation;

namespace GallaTor.Authorization.Validators;

public sealed class RessourceRequestValidator : AbstractValidator<RessourceRequest>
{
    public RessourceRequestValidator()
    {
        RuleFor(r => r.ApplicationId).GreaterThan(0);
        RuleFor(r => r.Code).NotEmpty().MaximumLength(50).NoSpaces();
        RuleFor(r => r.Libelle).NotEmpty().MaximumLength(100);
    }
}
