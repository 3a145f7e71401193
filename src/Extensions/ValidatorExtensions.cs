/*
 * Adds reusable FluentValidation rules: a configurable password policy, a no-whitespace check and
 * a check that a value belongs to a fixed list. Each rule attaches one Must predicate plus a
 * French message whose {PropertyName} placeholder FluentValidation fills in. The password rule
 * builds its message from the same policy flags its predicate tests, so the text lists exactly the
 * requirements enforced.
 */
using System.Text.RegularExpressions;

using GallaTor.Security;

using FluentValidation;

namespace GallaTor.Extensions;

public static partial class ValidatorExtensions
{
    public static IRuleBuilderOptions<T, string> PasswordRules<T>(this IRuleBuilder<T, string> ruleBuilder, PasswordPolicySettings pwdPolicy)
    {
        ArgumentNullException.ThrowIfNull(pwdPolicy);

        // [a-z] and [A-Z] match ASCII letters only, so an accented letter such as é does not
        // satisfy NeedsLowerLetter.
        Regex lowerLetterRegex = Regex_a_to_z();
        Regex upperLetterRegex = Regex_A_to_Z();

        // The message is built once, when the rule is configured, not on each validation.
        string messageConstraintRequirements = $"doit être une chaine sans espace d'au moins {pwdPolicy.MinimumLength} caractères";

        List<string> constraints = [];
        if (pwdPolicy.NeedsDigit)
            constraints.Add("un chiffre");

        if (pwdPolicy.NeedsLowerLetter)
            constraints.Add("une lettre minuscule");

        if (pwdPolicy.NeedsUpperLetter)
            constraints.Add("une lettre majuscule");

        if (pwdPolicy.NeedsSpecialCharacter)
            constraints.Add("un caractère spécial");

        if (constraints.Count > 0)
        {
            string[] arr = constraints.ToArray();

            // With MinimumLength 8, NeedsDigit and NeedsUpperLetter, the text ends "au moins 8
            // caractères composée d'au moins un chiffre et une lettre majuscule"; with three or
            // more requirements, all but the last are joined by commas and "et" precedes the last.
            if (constraints.Count > 1)
                messageConstraintRequirements = $"{messageConstraintRequirements} composée d'au moins {string.Join(", ", arr[0..(arr.Length - 1)])} et {arr.Last()}";
            else
                messageConstraintRequirements = $"{messageConstraintRequirements} composée d'au moins {arr[0]}";
        }

        // The predicate returns false at the first failed check, in the same order as the message
        // lists them.
        return ruleBuilder.Must(x =>
        {
            if (x.Length < pwdPolicy.MinimumLength)
                return false;

            if (x.Any(c => char.IsWhiteSpace(c)))
                return false;

            if (pwdPolicy.NeedsDigit & !x.Any(c => char.IsDigit(c)))
                return false;

            if (pwdPolicy.NeedsLowerLetter & !lowerLetterRegex.IsMatch(x))
                return false;

            if (pwdPolicy.NeedsUpperLetter & !upperLetterRegex.IsMatch(x))
                return false;

            // Any character that is neither a letter nor a digit counts as special; whitespace
            // never reaches this check because it was rejected above.
            if (pwdPolicy.NeedsSpecialCharacter & !x.Any(c => !char.IsLetterOrDigit(c)))
                return false;

            return true;

        }).WithMessage($"{{PropertyName}} {messageConstraintRequirements}");
    }

    public static IRuleBuilderOptions<T, string> NoSpaces<T>(this IRuleBuilder<T, string> ruleBuilder)
    {
        return ruleBuilder.Must(x =>
        {
            // char.IsWhiteSpace also catches tabs and line breaks; an empty string passes, so
            // callers pair this with NotEmpty.
            if (x.Any(c => char.IsWhiteSpace(c)))
                return false;

            return true;

        }).WithMessage("{PropertyName} doit être une chaine de caractères sans espaces.");
    }

    /// <summary>
    /// La valeur doit être l'une des <paramref name="validOptions"/>.
    /// </summary>
    public static IRuleBuilderOptions<T, TProperty> In<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, params TProperty[] validOptions)
    {
        // Membership uses the default equality of TProperty, so strings compare case-sensitively;
        // In("X", "Y") yields the message "... : X, Y.".
        return ruleBuilder.Must(validOptions.Contains)
            .WithMessage($"{{PropertyName}} doit être l'une des valeurs suivantes : {string.Join(", ", validOptions)}.");
    }

    [GeneratedRegex("[a-z]")]
    private static partial Regex Regex_a_to_z();

    [GeneratedRegex("[A-Z]")]
    private static partial Regex Regex_A_to_Z();
}
