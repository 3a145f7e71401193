/*
 * Rejects a LoginRequest whose application code, login or password is null, empty or whitespace,
 * using FluentValidation's NotEmpty.
 */
using GallaTor.Domain.Authentication.DTOs;
using FluentValidation;

namespace GallaTor.Domain.Authentication.Validators;

public sealed class LoginRequestValidator : AbstractValidator<LoginRequest>
{
    public LoginRequestValidator()
    {
        RuleFor(x => x.ApplicationCode).NotEmpty();
        RuleFor(x => x.Login).NotEmpty();
        RuleFor(x => x.Password).NotEmpty();
    }
}
