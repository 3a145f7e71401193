// Exemple : un appelant de la bibliothèque GallaTor.
using System.IO.Abstractions;
using System.Security.Claims;
using FluentValidation;
using GallaTor.Administration.Messaging;
using GallaTor.Authorization.DataModels;
using GallaTor.Authorization.DTOs;
using GallaTor.Domain.Startup;
using GallaTor.Domain.Update.DataModels;
using GallaTor.Mapping;
using GallaTor.Messaging;
using GallaTor.Messaging.Startup;
using GallaTor.Security;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

// The PasswordPolicy keys are the ones the Configure call below binds to PasswordPolicySettings.
// The binder converts these string values to the setting types.
IConfiguration config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
{
    ["Application:Nom"] = "Gestion",
    ["PasswordPolicy:MinimumLength"] = "8",
    ["PasswordPolicy:NeedsDigit"] = "true",
    ["PasswordPolicy:NeedsUpperLetter"] = "true",
}).Build();

// The service provider declared inside this block is disposed at the block's end, before the
// logger factory it was built with.
using (ILoggerFactory loggerFactory = LoggerFactory.Create(b => b.AddSimpleConsole()))
{
    var services = new ServiceCollection();
    services.AddSingleton(config);
    services.Configure<PasswordPolicySettings>(config.GetSection("PasswordPolicy"));
    services.RegisterAppMessaging(loggerFactory, "GallaTor*.dll");
    services.RegisterFluentValidators(loggerFactory, "GallaTor*.dll");
    using ServiceProvider provider = services.BuildServiceProvider();
    var messenger = provider.GetRequiredService<IAppMessenger>();

    Console.WriteLine((await messenger.SendAsync(new CurrentConfigQuery())).Value.CurrentConfiguration.ToJsonString());

    // Giving the identity an authentication type marks it as authenticated. The three claim types
    // are the ones the query below is told to read.
    var principal = new ClaimsPrincipal(new ClaimsIdentity([new("uid", "42"), new("name", "Jean Dupont"), new("login", "jdupont")], "exemple"));
    var user = (await messenger.SendAsync(new CurrentUserQuery(principal, new ClaimId("uid"), new ClaimId("name"), new ClaimId("login")))).Value;
    Console.WriteLine($"Utilisateur {user.UserId} : {user.UserName} ({user.Login})");

    var request = new CreateUserRequest("LP", "jdupont", "faible", "", "JDU", "Dupont", "Jean", "00001", "", "jean@exemple.fr", "", []);
    // Prints one line per reported failure, property name then message. A request that passes
    // prints nothing.
    foreach (var failure in provider.GetRequiredService<IValidator<CreateUserRequest>>().Validate(request).Errors)
        Console.WriteLine($"{failure.PropertyName} : {failure.ErrorMessage}");
}

IMapper mapper = new Mapper(typeof(Mapper).Assembly);
// Map returns a nullable result, and the source here is not null, hence the null-forgiving
// operator. The reverse call on the next line uses the same lookup: it tries the profile keyed
// (source, destination) first, then the reversed pair through MapBack.
Application application = mapper.Map<Application>(new ApplicationResponse(1, "Gestion", "GEST"))!;
Console.WriteLine(mapper.Map<ApplicationResponse>(application));

var fileSystem = new FileSystem();
// Creates a fresh, uniquely named folder under the temp directory with the gallator- prefix. It
// then gets app.exe at its root and outils.dll under lib.
IDirectoryInfo folder = fileSystem.Directory.CreateTempSubdirectory("gallator-");
folder.CreateSubdirectory("lib");
fileSystem.File.WriteAllText(Path.Combine(folder.FullName, "app.exe"), "programme");
fileSystem.File.WriteAllText(Path.Combine(folder.FullName, "lib", "outils.dll"), "bibliothèque");
// AllDirectories lists the file nested in lib as well as the one at the root.
AppVersion version = AppVersion.Create(application, "1.0.0", true, "app.exe", folder, folder.GetFiles("*", SearchOption.AllDirectories).ToList());
foreach (AppFile file in version.Files)
    Console.WriteLine($"{Path.Combine(file.CheminRelatif, file.FileFullName)} ({file.Taille} octets) {file.Hash}");
// The recursive delete removes the lib subfolder and both files with the folder.
folder.Delete(true);
