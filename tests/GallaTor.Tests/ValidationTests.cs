/*
 * Checks the FluentValidation validators that RegisterFluentValidators finds in GallaTor*.dll
 * assemblies, with password rules driven by PasswordPolicySettings. Each BuildProvider call builds
 * a fresh service provider with a password policy, which is the full policy by default, and
 * captures registration logs in a ListLoggerProvider. Failures resolves the validator for the
 * request type and returns the names of the failing properties in order. Error messages start with
 * the property name in spaced form, such as New Password.
 */
using FluentValidation;
using GallaTor.Authorization.DTOs;
using GallaTor.Domain.Authentication.DTOs;
using GallaTor.Domain.Authorization.StrongIds;
using GallaTor.Domain.Startup;
using GallaTor.Security;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace GallaTor.Tests;

public class ValidationTests
{
    /// <summary>
    /// The full policy message for length 8 with all four character classes; the tests put the
    /// spaced property name in front of it.
    /// </summary>
    private const string FullPolicyMessage = "doit être une chaine sans espace d'au moins 8 caractères composée d'au moins un chiffre, une lettre minuscule, une lettre majuscule et un caractère spécial";

    private static ServiceProvider BuildProvider(ListLoggerProvider logs, Action<PasswordPolicySettings>? policy = null)
    {
        var services = new ServiceCollection();
        // Without an explicit policy, a password needs at least 8 characters plus a digit, a
        // lowercase letter, an uppercase letter and a special character.
        services.Configure(policy ?? (p => { p.MinimumLength = 8; p.NeedsDigit = p.NeedsLowerLetter = p.NeedsUpperLetter = p.NeedsSpecialCharacter = true; }));
        // Trace is the factory's minimum so that every registration message reaches the captured
        // provider.
        services.RegisterFluentValidators(LoggerFactory.Create(b => b.AddProvider(logs).SetMinimumLevel(LogLevel.Trace)), "GallaTor*.dll");
        return services.BuildServiceProvider();
    }

    private static ServiceProvider BuildProvider() => BuildProvider(new ListLoggerProvider(LogLevel.Warning));

    /// <summary>
    /// Returns property names only, in the order the validator reports them, so the tests compare
    /// ordered arrays.
    /// </summary>
    private static string[] Failures<T>(T request, ServiceProvider? provider = null)
        => (provider ?? BuildProvider()).GetRequiredService<IValidator<T>>().Validate(request).Errors.Select(e => e.PropertyName).ToArray();

    /// <summary>
    /// A local-account request with a password that meets the full policy and an empty domain; the
    /// tests vary the password, the domain or AccountType through with.
    /// </summary>
    private static CreateUserRequest LpUser(string? password = "Secr3t!pw", string domaine = "")
        => new("LP", "jdupont", password!, domaine, "JDU", "Dupont", "Jean", "00001", "", "jean@exemple.fr", "", [new RoleId(1)]);

    [Fact]
    public void Registration_makes_every_validator_resolvable_and_logs_true_counts()
    {
        var logs = new ListLoggerProvider(LogLevel.Information);
        using ServiceProvider provider = BuildProvider(logs);

        Type[] requests = [typeof(LoginRequest), typeof(ChangePasswordRequest), typeof(ApplicationRequest), typeof(RoleRequest), typeof(RessourceRequest),
            typeof(CreatePermissionRequest), typeof(UpdatePermissionRequest), typeof(CreateUserRequest), typeof(UpdateUserRequest)];
        Assert.All(requests, r => Assert.NotNull(provider.GetService(typeof(IValidator<>).MakeGenericType(r))));
        // The logged count has to match the nine request types listed above.
        Assert.Contains((LogLevel.Information, "Fluent Validators => 9 validateurs ont été enregistrés dans l'injection de dépendance."), logs.Lines);
        Assert.DoesNotContain(logs.Lines, l => l.Level == LogLevel.Warning);
    }

    [Fact]
    public void Password_rules_apply_only_the_enabled_requirements_with_their_message()
    {
        Assert.Empty(Failures(new ChangePasswordRequest("old", "Secr3t!pw", "Secr3t!pw")));
        // Each password breaks one rule: too short, contains a space, no digit, no lowercase, no
        // uppercase, no special character. Each one gives a single error carrying the whole policy
        // message, not a message for the rule it broke.
        foreach (string weak in new[] { "Sh0rt!", "Secr3t! pw", "Secret!pw", "SECR3T!PW", "secr3t!pw", "Secr3tXpw" })
        {
            var errors = BuildProvider().GetRequiredService<IValidator<ChangePasswordRequest>>().Validate(new ChangePasswordRequest("old", weak, weak)).Errors;
            Assert.Equal("New Password " + FullPolicyMessage, Assert.Single(errors).ErrorMessage);
        }

        using ServiceProvider lengthOnly = BuildProvider(new ListLoggerProvider(LogLevel.Warning), p => p.MinimumLength = 4);
        // With only a minimum length of 4, a lowercase-only password passes, so rules that are not
        // enabled are never applied.
        Assert.Empty(Failures(new ChangePasswordRequest("old", "abcd", "abcd"), lengthOnly));

        using ServiceProvider threeRules = BuildProvider(new ListLoggerProvider(LogLevel.Warning), p => { p.MinimumLength = 6; p.NeedsDigit = p.NeedsLowerLetter = p.NeedsUpperLetter = true; });
        // With three rules, the message lists only those rules and joins the last one with et.
        Assert.Equal("New Password doit être une chaine sans espace d'au moins 6 caractères composée d'au moins un chiffre, une lettre minuscule et une lettre majuscule",
            threeRules.GetRequiredService<IValidator<ChangePasswordRequest>>().Validate(new ChangePasswordRequest("old", "abcdef", "abcdef")).Errors.Single().ErrorMessage);

        using ServiceProvider oneRule = BuildProvider(new ListLoggerProvider(LogLevel.Warning), p => { p.MinimumLength = 6; p.NeedsDigit = true; });
        // With a single rule, the message names only that requirement, with no joining word.
        Assert.EndsWith("composée d'au moins un chiffre", oneRule.GetRequiredService<IValidator<ChangePasswordRequest>>().Validate(new ChangePasswordRequest("old", "abcdef", "abcdef")).Errors.Single().ErrorMessage);
    }

    [Fact]
    public void Change_password_and_login_requests_check_their_rules()
    {
        Assert.Equal(["OldPassword"], Failures(new ChangePasswordRequest("", "Secr3t!pw", "Secr3t!pw")));
        // A new password equal to the old one gives exactly one error.
        var sameAsOld = BuildProvider().GetRequiredService<IValidator<ChangePasswordRequest>>().Validate(new ChangePasswordRequest("Secr3t!pw", "Secr3t!pw", "Secr3t!pw"));
        Assert.Equal("Le nouveau mot de passe doit être différent de l'ancien mot de passe.", sameAsOld.Errors.Single().ErrorMessage);
        var mismatch = BuildProvider().GetRequiredService<IValidator<ChangePasswordRequest>>().Validate(new ChangePasswordRequest("old", "Secr3t!pw", "Other!pw1"));
        Assert.Equal("Le nouveau mot de passe et sa confirmation ne sont pas identiques.", mismatch.Errors.Single().ErrorMessage);

        Assert.Empty(Failures(new LoginRequest("APP", "jdupont", "pwd")));
        // Empty, whitespace-only and null values all fail, reported in field order.
        Assert.Equal(["ApplicationCode", "Login", "Password"], Failures(new LoginRequest("", " ", null!)));
    }

    [Fact]
    public void Create_user_checks_account_type_domain_password_and_identity()
    {
        Assert.Empty(Failures(LpUser()));
        // An AD account passes with an empty password when a domain is given.
        Assert.Empty(Failures(LpUser(password: "", domaine: "CORP") with { AccountType = "AD" }));

        var unknown = BuildProvider().GetRequiredService<IValidator<CreateUserRequest>>().Validate(LpUser() with { AccountType = "XX" });
        Assert.Equal("Account Type doit être l'une des valeurs suivantes : LP, AD.", unknown.Errors.Single().ErrorMessage);

        // An AD account with a password and no domain fails on both Password and Domaine.
        Assert.Equal(["Password", "Domaine"], Failures(LpUser(password: "x", domaine: "") with { AccountType = "AD" }));
        // A local account fails when a domain is supplied.
        Assert.Equal(["Domaine"], Failures(LpUser(domaine: "CORP")));

        // A null password on a local account can give several errors, all on Password, and one of
        // them is the full policy message.
        var weak = BuildProvider().GetRequiredService<IValidator<CreateUserRequest>>().Validate(LpUser(password: null)).Errors;
        Assert.All(weak, e => Assert.Equal("Password", e.PropertyName));
        Assert.Contains(weak, e => e.ErrorMessage == "Password " + FullPolicyMessage);

        Assert.Equal(["Login", "Nom", "Courriel"], Failures(LpUser() with { Login = "", Nom = "", Courriel = "pas un courriel" }));
    }

    [Fact]
    public void Update_user_checks_identity_lengths()
    {
        Assert.Empty(Failures(new UpdateUserRequest("JDU", "Dupont", null, "00001", null, null, null, null)));
        // Nom is required even on update, so null fails there, while the other null fields pass;
        // the other four values are longer than accepted.
        Assert.Equal(["NomCourt", "Nom", "Prenom", "CdOrganisme", "IdentifiantOctagri"],
            Failures(new UpdateUserRequest(new string('n', 11), null, new string('p', 31), "123456", null, null, new string('o', 21), null)));
    }

    [Fact]
    public void Permission_requests_need_positive_ids_and_one_flag()
    {
        Assert.Empty(Failures(new CreatePermissionRequest(1, 2, false, false, false, false, false, false, true)));
        // One flag is set, so only the zero and negative ids fail.
        Assert.Equal(["RoleId", "RessourceId"], Failures(new CreatePermissionRequest(0, -1, true, false, false, false, false, false, false)));
        // With every flag off, the request fails once even though both ids are valid.
        Assert.Single(Failures(new CreatePermissionRequest(1, 2, false, false, false, false, false, false, false)));

        Assert.Empty(Failures(new UpdatePermissionRequest(false, true, false, false, false, false, false)));
        var none = BuildProvider().GetRequiredService<IValidator<UpdatePermissionRequest>>().Validate(new UpdatePermissionRequest(false, false, false, false, false, false, false));
        Assert.Equal("Le jeu de permissions doit avoir au moins une permission active.", none.Errors.Single().ErrorMessage);
    }

    [Fact]
    public void Application_role_and_ressource_requests_check_emptiness_length_and_spaces()
    {
        Assert.Empty(Failures(new ApplicationRequest("Gestion", "GEST")));
        // An empty name and an 11-character code both fail.
        Assert.Equal(["Nom", "Code"], Failures(new ApplicationRequest("", new string('c', 11))));

        Assert.Empty(Failures(new RoleRequest(1, "ADMIN", "")));
        // An empty code and a 256-character description fail along with the zero application id.
        Assert.Equal(["ApplicationId", "Code", "Description"], Failures(new RoleRequest(0, "", new string('d', 256))));

        Assert.Empty(Failures(new RessourceRequest(1, "ECRAN_1", "Écran")));
        Assert.Equal(["Code"], Failures(new RessourceRequest(1, "ECRAN 1", "Écran")));
        // A tab is rejected in a code just as a space is.
        Assert.Equal(["Code"], Failures(new RessourceRequest(1, "ECRAN\t1", "Écran")));
        Assert.Equal(["ApplicationId", "Code", "Libelle"], Failures(new RessourceRequest(0, new string('c', 51), "")));
    }
}
