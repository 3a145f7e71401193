namespace GallaTor.Security;

/// <summary>
/// Règles de mot de passe, liées depuis la configuration.
/// </summary>
public sealed class PasswordPolicySettings
{
    public int MinimumLength { get; set; }
    public bool NeedsDigit { get; set; }
    public bool NeedsLowerLetter { get; set; }
    public bool NeedsUpperLetter { get; set; }
    public bool NeedsSpecialCharacter { get; set; }
}
