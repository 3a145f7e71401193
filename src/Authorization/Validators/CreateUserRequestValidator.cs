using GallaTor.Authorization.DTOs;
using GallaTor.Extensions;
using GallaTor.Security;

using FluentValidation;

using Microsoft.Extensions.Options;

namespace GallaTor.Authorization.Validators;

public sealed class CreateUserRequestValidator : AbstractValidator<CreateUserRequest>
{
    public CreateUserRequestValidator(IOptions<PasswordPolicySettings> pwdPolicy)
    {
        // Any account type other than the LP or AD names fails here, and neither conditional block
        // below applies.
        RuleFor(x => x.AccountType).In(Authorization.AccountType.LP.Name, Authorization.AccountType.AD.Name);

        // On applique les contraintes au nouveau password saisi
        When(x => x.AccountType == Authorization.AccountType.AD.Name, () =>
        {
            // AD accounts authenticate against a domain, so no local password may be sent and the
            // domain is mandatory.
            RuleFor(x => x.Password).Empty();
            RuleFor(x => x.Domaine).NotEmpty().MaximumLength(20);
        });
        When(x => x.AccountType == Authorization.AccountType.LP.Name, () =>
        {
            // S'il est saisi des contraintes supplémentaires du mot de passe du compte
            // The null guard is no member expression, so the rule is named after Password.
            RuleFor(x => x.Password ?? string.Empty).NotEmpty().PasswordRules(pwdPolicy.Value).OverridePropertyName(nameof(CreateUserRequest.Password));
            RuleFor(x => x.Domaine).Empty();
        });

        RuleFor(x => x.Login).NotEmpty().MaximumLength(100);

        // The identity rules shared with editing also apply on creation.
        Include(new EditUserRequestValidator());
    }

}
