/*
 * Registers FluentValidation validators from the assemblies that GetSameDirectoryAssemblies
 * returns for the calling assembly and the name filters. Each assembly is passed to
 * AddValidatorsFromAssembly. The descriptors appended after the previous service count are then
 * read back to count distinct implementation type names. These counts feed the per-assembly debug
 * lines and a final information total, or a warning when nothing was registered.
 */
using GallaTor.Extensions;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System.Reflection;
using AssemblyExtensions = GallaTor.Extensions.AssemblyExtensions;

namespace GallaTor.Domain.Startup;

/// <summary>
/// IServiceCollection :: Enregistrement des validateurs Fluent
/// </summary>
public static class SetupFluentValidators
{
    /// <summary>
    /// IServiceCollection :: Enregistrement des validateurs Fluent
    /// </summary>
    public static IServiceCollection RegisterFluentValidators(this IServiceCollection services, ILoggerFactory loggerFactory, params string[] assemblyNameFilters)
    {
        if (assemblyNameFilters.Length == 0)
        {
            // With no filter given, the single pattern "*.*" is used, so the search never runs
            // with an empty filter list.
            assemblyNameFilters = [.. assemblyNameFilters, "*.*"];
        }
        var logger = loggerFactory.CreateLogger("RegisterFluentValidators");
        if (logger.IsEnabled(LogLevel.Information))
            logger.LogInformation("Fluent Validators => Recherche des modules dans les assembly nommés '{AssemblyNameFilter}'", string.Join(",", assemblyNameFilters));
        // GetCallingAssembly is read inside this method, so it returns the assembly whose code
        // called RegisterFluentValidators.
        var assemblies = Assembly.GetCallingAssembly().GetSameDirectoryAssemblies(assemblyNameFilters);
        if (logger.IsEnabled(LogLevel.Debug))
            logger.LogDebug("Fluent Validators => {Count} assembly trouvés", assemblies.Count());
        if (!assemblies.Any())
        {
            return services;
        }
        int TotalValidatorCount = 0;
        foreach (var assemblyItem in assemblies)
        {
            var assName = AssemblyExtensions.GetCompactName(assemblyItem, true);
            if (logger.IsEnabled(LogLevel.Debug))
                logger.LogDebug("Fluent Validators => Recherche des validateurs au niveau de l'assembly '{AssName}'", assName);
            // The service count before the scan marks where this assembly's descriptors start.
            // Every index from here to the new count was appended by this call.
            int beforeCount = services.Count;
            services.AddValidatorsFromAssembly(assemblyItem);
            var namesOfTypesAdded = new HashSet<string>();
            if (services.Count - beforeCount == 0)
            {
                if (logger.IsEnabled(LogLevel.Debug))
                    logger.LogDebug("Fluent Validators => Aucun validateur n'a été trouvé dans l'assembly '{AssName}'", assName);
                continue;
            }
            // Names are collected at every log level so that the counts are true; only the
            // per-validator line is a Trace line.
            for (int index = beforeCount; index < services.Count; index++)
            {
                // One validator can be registered under several service types, so several
                // descriptors may share an implementation type, and the set counts its name once
                // per assembly. Descriptors with a null ImplementationType are not counted.
                Type? item = services[index].ImplementationType;
                if (item is not null && !namesOfTypesAdded.Contains(item.Name))
                {
                    if (logger.IsEnabled(LogLevel.Trace))
                        logger.LogTrace("Fluent Validators => Found '{Validator}' in assembly '{AssName}' (Namespace : {Namespace})", item.Name, assName, item.Namespace);
                    namesOfTypesAdded.Add(item.Name);
                }
            }
            TotalValidatorCount += namesOfTypesAdded.Count;
            if (logger.IsEnabled(LogLevel.Debug))
                logger.LogDebug("Fluent Validators => {Count} validateurs ont été chargés depuis l'assembly '{AssName}'", namesOfTypesAdded.Count, assName);
        }
        // When no assembly matched, the method already returned at the early exit without a
        // warning. So this warning covers the case where assemblies were found but none of them
        // held a validator.
        if (TotalValidatorCount == 0)
            logger.LogWarning("Fluent Validators => Aucun validateur n'a été enregistré dans l'injection de dépendance.");
        else if (logger.IsEnabled(LogLevel.Information))
            logger.LogInformation("Fluent Validators => {Count} validateurs ont été enregistrés dans l'injection de dépendance.", TotalValidatorCount);
        return services;
    }
}
