/*
 * Validates a ChangePasswordRequest with FluentValidation. The old password must not be empty, and
 * the new one must pass PasswordRules built from the configured policy. The confirmation must
 * equal the new password, and the new password must differ from the old.
 */
using GallaTor.Domain.Authentication.DTOs;
using GallaTor.Extensions;
using GallaTor.Security;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace GallaTor.Domain.Authentication.Validators;

public sealed class ChangePasswordRequestValidator : AbstractValidator<ChangePasswordRequest>
{
    public ChangePasswordRequestValidator(IOptions<PasswordPolicySettings> pwdPolicy)
    {
        ArgumentNullException.ThrowIfNull(pwdPolicy, nameof(pwdPolicy));

        RuleFor(x => x.OldPassword).NotEmpty();
        RuleFor(x => x.NewPassword).PasswordRules(pwdPolicy.Value);
        // These rules target the whole request because each one compares two of its properties.
        RuleFor(x => x)
            .Must(HaveNewPasswordMatch)
            .WithMessage("Le nouveau mot de passe et sa confirmation ne sont pas identiques.");
        RuleFor(x => x)
            .Must(HaveNotSamePassword)
            .WithMessage("Le nouveau mot de passe doit être différent de l'ancien mot de passe.");
    }

    /// <summary>
    /// String == is ordinal and case-sensitive, so "Abc" and "abc" count as different.
    /// </summary>
    private bool HaveNewPasswordMatch(ChangePasswordRequest request) => request.NewPassword == request.ConfirmPassword;
    private bool HaveNotSamePassword(ChangePasswordRequest request) => request.OldPassword != request.NewPassword;

}
