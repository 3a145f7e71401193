/*
 * Runs messages through the messenger as a caller would wire it. The setup is a service collection
 * with an in-memory configuration and one database settings entry, then RegisterAppMessaging
 * scanning assemblies that match the file pattern. The records and handlers at the top give a
 * command without a value, a command with a value, a file query, and a command with no handler.
 * The tests also reach library queries for configuration, current user and database settings.
 */
using System.Security.Claims;
using System.Text.Json.Nodes;
using GallaTor.Administration.DTOs;
using GallaTor.Administration.Messaging;
using GallaTor.Data;
using GallaTor.Domain.Administration.Errors;
using GallaTor.Domain.Primitives;
using GallaTor.Messaging;
using GallaTor.Messaging.Abstractions;
using GallaTor.Messaging.Startup;
using GallaTor.Security;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;

namespace GallaTor.Tests;

#region Messages et gestionnaires de l'appelant
/// <summary>
/// Fail chooses between success and a failure carrying an app error with code Ping.
/// </summary>
public sealed record PingCommand(bool Fail) : IAppCommand;
public sealed class PingCommandHandler : IAppCommandHandler<PingCommand>
{
    public Task<AppResult> HandleAsync(PingCommand command, CancellationToken cancellationToken = default)
        => Task.FromResult(command.Fail ? AppResult.Failure(Erreur.CreateAppError("Ping", "échec")) : AppResult.Success());
}

public sealed record AddCommand(int A, int B) : IAppCommand<int>;
public sealed class AddCommandHandler : IAppCommandHandler<AddCommand, int>
{
    public Task<AppResult<int>> HandleAsync(AddCommand command, CancellationToken cancellationToken = default)
        => Task.FromResult(AppResult.Success(command.A + command.B));
}

public sealed record ReportQuery(string Name) : IAppQuery;
/// <summary>
/// Passes nulls for the optional arguments; the first test shows the result then reports the
/// generic octet-stream content type.
/// </summary>
public sealed class ReportQueryHandler : IAppFileQueryHandler<ReportQuery>
{
    public Task<AppFileResult> HandleAsync(ReportQuery query, CancellationToken cancellationToken = default)
        => Task.FromResult(AppFileResult.Success("/tmp/" + query.Name, null!, query.Name, null, null, false));
}

/// <summary>
/// No handler exists for this command, so sending it exercises the dispatch error.
/// </summary>
public sealed record UnhandledCommand : IAppCommand;

/// <summary>
/// Minimal settings record, registered as the only IDbSettings in the container.
/// </summary>
public sealed record TestDbSettings(DBId DbUid, string ConnectionString) : IDbSettings;
#endregion

public class MessagingTests
{
    private static readonly DBId s_MainDb = new("SqlServer", "Main");

    private static IAppMessenger BuildMessenger()
    {
        // Keys with a colon become nested sections, which the configuration query returns as
        // nested JSON objects.
        IConfiguration config = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string?> { ["Db:Name"] = "x", ["Mode"] = "test" })
            .Build();
        var services = new ServiceCollection();
        services.AddSingleton(config);
        services.AddSingleton<IDbSettings>(new TestDbSettings(s_MainDb, "Server=local"));
        // Handlers declared here are found only if their assembly matches the file pattern given
        // for scanning.
        services.RegisterAppMessaging(NullLoggerFactory.Instance, "GallaTor*.dll");
        return services.BuildServiceProvider().GetRequiredService<IAppMessenger>();
    }

    /// <summary>
    /// Names the claim types the query reads for user id, name and login.
    /// </summary>
    private static CurrentUserQuery UserQuery(ClaimsIdentity identity)
        => new(new ClaimsPrincipal(identity), new ClaimId("uid"), new ClaimId("name"), new ClaimId("login"));

    [Fact]
    public async Task Each_message_kind_reaches_its_handler()
    {
        IAppMessenger messenger = BuildMessenger();

        // Failure is read from AppError and the sum from Value.
        Assert.True((await messenger.SendAsync(new PingCommand(false))).IsSuccess);
        Assert.Equal("Ping", (await messenger.SendAsync(new PingCommand(true))).AppError.Code);
        Assert.Equal(5, (await messenger.SendAsync(new AddCommand(2, 3))).Value);
        AppFileResult file = await messenger.SendAsync(new ReportQuery("r.pdf"));
        Assert.Equal(("/tmp/r.pdf", "application/octet-stream"), (file.Path, file.ContentType));
    }

    [Fact]
    public async Task A_message_without_handler_names_the_missing_handler_type()
    {
        // A message with no registered handler throws, naming the closed handler interface type
        // that was looked up.
        var ex = await Assert.ThrowsAsync<InvalidOperationException>(() => BuildMessenger().SendAsync(new UnhandledCommand()));

        Assert.Equal($"Message non transmis dans un gestionnaire (Message : {typeof(IAppCommandHandler<UnhandledCommand>)})", ex.Message);
    }

    [Fact]
    public async Task Current_config_holds_the_caller_configuration_as_json()
    {
        AppResult<CurrentConfigResponse> result = await BuildMessenger().SendAsync(new CurrentConfigQuery());

        // Compared as JSON trees, so key order and formatting do not matter.
        Assert.True(JsonNode.DeepEquals(JsonNode.Parse("""{"Db":{"Name":"x"},"Mode":"test"}"""), result.Value.CurrentConfiguration));
    }

    [Fact]
    public async Task Current_user_is_read_from_claims_or_refused()
    {
        IAppMessenger messenger = BuildMessenger();
        Claim[] claims = [new("uid", "42"), new("name", "Jean Dupont"), new("login", "jdupont")];

        // An identity with an authentication type counts as authenticated, and the query returns
        // the id parsed from the uid claim.
        CurrentUserResponse user = (await messenger.SendAsync(UserQuery(new ClaimsIdentity(claims, "test")))).Value;
        Assert.Equal((42, "Jean Dupont", "jdupont"), (user.UserId, user.UserName, user.Login));

        // Without an authentication type the identity is anonymous, and the query fails with the
        // not-authenticated error carrying HTTP 401.
        AppResult<CurrentUserResponse> anonymous = await messenger.SendAsync(UserQuery(new ClaimsIdentity(claims)));
        Assert.Equal(AdministrationErrors.CurrentUser.NotAuthenticated(), anonymous.AppError);
        Assert.Equal(System.Net.HttpStatusCode.Unauthorized, anonymous.AppError.HttpStatusCode);

        // An authenticated identity without the login claim makes the query throw instead of
        // returning a failure.
        await Assert.ThrowsAsync<InvalidOperationException>(() => messenger.SendAsync(UserQuery(new ClaimsIdentity(claims[..2], "test"))));
    }

    [Fact]
    public async Task Db_settings_are_found_by_id_or_refused()
    {
        IAppMessenger messenger = BuildMessenger();

        // Settings are looked up by the full DBId. An unknown name gives a failure with HTTP 404
        // whose message quotes that name.
        IDbSettings settings = (await messenger.SendAsync(new DbSettingsQuery(new DBId("SqlServer", "Main")))).Value;
        Assert.Equal("Server=local", ((TestDbSettings)settings).ConnectionString);

        AppResult<IDbSettings> missing = await messenger.SendAsync(new DbSettingsQuery(new DBId("SqlServer", "Autre")));
        Assert.Equal(System.Net.HttpStatusCode.NotFound, missing.AppError.HttpStatusCode);
        Assert.Contains("'Autre'", missing.AppError.Message);
    }
}
