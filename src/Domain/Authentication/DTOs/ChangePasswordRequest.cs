/*
 * Carries the three password strings of a password change, each marked HideInLog. The constructor
 * only assigns them and leaves all checks to ChangePasswordRequestValidator.
 */
using GallaTor.Logging;

namespace GallaTor.Domain.Authentication.DTOs;

public sealed class ChangePasswordRequest
{
    public ChangePasswordRequest(string oldPassword, string newPassword, string confirmPassword)
    {
        ConfirmPassword = confirmPassword;
        NewPassword = newPassword;
        OldPassword = oldPassword;
    }

    [HideInLog]
    public string ConfirmPassword { get; init; }

    [HideInLog]
    public string NewPassword { get; init; }

    [HideInLog]
    public string OldPassword { get; init; }

}
