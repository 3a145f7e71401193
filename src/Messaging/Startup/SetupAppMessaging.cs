/*
 * Registers application messaging in dependency injection by scanning assemblies that share the
 * calling assembly's directory and match the name filters. When any are found, it adds a scoped
 * IAppMessenger, then a transient registration for each handler class. RegisterAppMessaging drives
 * the scan and the per-assembly logging, while RegisterForType handles one open generic handler
 * interface and returns how many classes it registered. That count decides, for each assembly,
 * between an information log and a warning.
 */
using System.Reflection;

using GallaTor.Extensions;
using GallaTor.Messaging.Abstractions;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace GallaTor.Messaging.Startup;

public static class SetupAppMessaging
{
    #region Inscription des composants de messaging
    /// <summary>
    /// activation et configuration du de la mise en route des composants de messaging
    /// </summary>
    /// <param name="services">collectiondes services de l'API</param>
    /// <param name="loggerFactory">Système de journalisation</param>
    /// <param name="assemblyNameFilters">Liste des filtres de nom d'assembly</param>
    public static IServiceCollection RegisterAppMessaging(this IServiceCollection services, ILoggerFactory loggerFactory, params string[] assemblyNameFilters)
    {
        ArgumentNullException.ThrowIfNull(services);
        ArgumentNullException.ThrowIfNull(loggerFactory);

        // Force l'utilisation dufiltre si la liste est vide
        if (assemblyNameFilters.Length == 0)
            assemblyNameFilters = [.. assemblyNameFilters, "*.*"];

        ILogger logger = loggerFactory.CreateLogger("RegisterAppMessaging");
        // The IsEnabled guards skip building log arguments, such as the joined filters or the
        // assembly count, when that level is off.
        if (logger.IsEnabled(LogLevel.Information))
            logger.LogInformation("AppMessaging => Recherche des modules dans les assembly nommés '{AssemblyNameFilter}'", string.Join(",", assemblyNameFilters));

        // The assembly whose code called RegisterAppMessaging is the reference point for the
        // same-directory search.
        IEnumerable<Assembly> assemblies = Assembly.GetCallingAssembly().GetSameDirectoryAssemblies(assemblyNameFilters);

        if (logger.IsEnabled(LogLevel.Debug))
            logger.LogDebug("AppMessaging => {Count} assembly trouvés", assemblies.Count());

        // When no assembly matches, the method returns before IAppMessenger is registered, so no
        // messaging service is added at all.
        if (!assemblies.Any())
            return services;

        int nbAssServices = 0;

        // Activation des messageurs applicatif
        services.AddScoped<IAppMessenger, AppMessenger>();

        // Each assembly is searched for four handler shapes, and their counts are summed to decide
        // between the warning and the information log.
        foreach (Assembly ass in assemblies)
        {
            string assName = ass.GetCompactName(full: true);
            int nbAssServicesForThisAssembly = 0;
            if (logger.IsEnabled(LogLevel.Debug))
                logger.LogDebug("AppMessaging => Recherche de classes liées au processus de messaging d'application au niveau de l'assembly '{AssName}'", assName);

            #region Enregistrement des handlers de commande et d'évènement
            // IAppCommandHandler<> and IAppCommandHandler<,> are distinct definitions, so a class
            // implementing both is registered under each and counted twice.
            nbAssServicesForThisAssembly += RegisterForType(typeof(IAppCommandHandler<>), services, ass, logger);
            nbAssServicesForThisAssembly += RegisterForType(typeof(IAppCommandHandler<,>), services, ass, logger);
            nbAssServicesForThisAssembly += RegisterForType(typeof(IAppQueryHandler<,>), services, ass, logger);
            nbAssServicesForThisAssembly += RegisterForType(typeof(IAppFileQueryHandler<>), services, ass, logger);

            #endregion

            // Alerte dans le cas d'une assembly ou nous n'avons inscrit aucun service
            if (nbAssServicesForThisAssembly == 0)
                logger.LogWarning("AppMessaging => Aucune classe de messaging d'application n'a été enregistrée dans l'injection de dépendance.");
            else
            {
                if (logger.IsEnabled(LogLevel.Information))
                    logger.LogInformation("AppMessaging => {NbAssServices} classes de messaging d'application ont été enregistrées dans l'injection de dépendance.", nbAssServicesForThisAssembly);
                nbAssServices += nbAssServicesForThisAssembly;
            }
        }
        return services;
    }

    private static int RegisterForType(Type type, IServiceCollection services, Assembly ass, ILogger logger)
    {
        int nbAssServicesForThisAssembly = 0;
        string assName = ass.GetCompactName(full: true);

        // Only top-level public sealed classes qualify: nested types report IsPublic as false, and
        // unsealed classes are skipped even if they implement the interface.
        var classes = ass.GetTypes()
            .Where(t => t.IsClass && t.IsSealed && t.IsPublic && t.GetInterfaces()
                .Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == type))
            .ToList();
        foreach (Type handlerType in classes)
        {
            // On récupère l'interface
            Type? handlerInterfaceType = handlerType.GetInterfaces()
                .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == type);

            // Only the first matching closed interface is registered, so a class implementing
            // IAppQueryHandler<A, RA> and IAppQueryHandler<B, RB> becomes resolvable through just
            // one of them. Transient means each resolution creates a new handler.
            services.AddTransient(handlerInterfaceType, handlerType);

            if (logger.IsEnabled(LogLevel.Trace))
                logger.LogTrace("AppMessaging => Found '{Classe}' in assembly '{AssName}' (Namespace : {Namespace})", handlerType.Name, assName, handlerType.Namespace);

            nbAssServicesForThisAssembly++;
        }

        // The count covers classes, not interfaces, and it is zero when the assembly has no class
        // of this shape.
        return nbAssServicesForThisAssembly;
    }
    #endregion
}
