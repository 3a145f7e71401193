/*
 * Carries the application code, login and password of a sign-in request. Only Password is marked
 * HideInLog.
 */
using GallaTor.Logging;

namespace GallaTor.Domain.Authentication.DTOs;

public sealed class LoginRequest
{
    public LoginRequest(string applicationCode, string login, string password)
    {
        ApplicationCode = applicationCode;
        Login = login;
        Password = password;
    }

    public string ApplicationCode { get; init; }
    public string Login { get; init; }

    [HideInLog]
    public string Password { get; init; }
}
