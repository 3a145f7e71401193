/*
 * Checks the identity fields of a user update: NomCourt, Nom and CdOrganisme are required, and all
 * six fields have a maximum length.
 */
using GallaTor.Authorization.DTOs;

using FluentValidation;

namespace GallaTor.Authorization.Validators;

public sealed class EditUserRequestValidator : AbstractValidator<UpdateUserRequest>
{
    public EditUserRequestValidator()
    {
        // Identité
        RuleFor(x => x.NomCourt).NotEmpty().MaximumLength(10);
        RuleFor(x => x.Nom).NotEmpty().MaximumLength(30);
        RuleFor(x => x.Prenom).MaximumLength(30);
        RuleFor(x => x.CdOrganisme).NotEmpty().MaximumLength(5);
        // A null Courriel passes; otherwise this mode needs exactly one @, neither first nor last.
        RuleFor(x => x.Courriel).EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible).MaximumLength(100);
        RuleFor(x => x.IdentifiantOctagri).MaximumLength(20);
    }
}
