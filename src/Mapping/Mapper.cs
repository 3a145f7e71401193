/*
 * Maps objects between types through profiles found by reflection. The constructor instantiates
 * each concrete IMappingProfile type that has a public parameterless constructor and keys it by
 * its (source, destination) pair; a later profile for the same pair replaces an earlier one. Map
 * looks up the runtime source type with the requested destination, then falls back to the reversed
 * pair through MapBack. MapList runs Map on each item.
 */
using System.Collections;
using System.Reflection;

namespace GallaTor.Mapping;

/// <summary>
/// <see cref="IMapper"/> qui connaît chaque profil concret des assemblies données.
/// </summary>
public sealed class Mapper : IMapper
{
    private readonly Dictionary<(Type, Type), IMappingProfile> _profiles = [];

    /// <summary>
    /// Instancie chaque profil concret à constructeur public sans paramètre des <paramref name="assemblies"/>.
    /// </summary>
    public Mapper(params Assembly[] assemblies)
    {
        foreach (Type type in assemblies.SelectMany(a => a.GetTypes()))
        {
            // GetConstructor with EmptyTypes finds only a public parameterless constructor; types
            // without one are passed over silently.
            if (type.IsAbstract || !typeof(IMappingProfile).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) is null)
                continue;

            var profile = (IMappingProfile)Activator.CreateInstance(type)!;
            _profiles[(profile.SourceType, profile.DestinationType)] = profile;
        }
    }

    public TDestination? Map<TDestination>(object? source)
    {
        if (source is null)
            return default;

        // The lookup uses the exact runtime type, so an instance of a subclass of a profile's
        // source type finds no profile.
        Type sourceType = source.GetType();
        if (_profiles.TryGetValue((sourceType, typeof(TDestination)), out IMappingProfile? profile))
            return (TDestination?)profile.Map(this, source);

        if (_profiles.TryGetValue((typeof(TDestination), sourceType), out profile))
            return (TDestination?)profile.MapBack(this, source);

        // This is thrown when neither direction has a profile for the pair.
        throw new InvalidOperationException($"Aucun profil de mapping de '{sourceType.FullName}' vers '{typeof(TDestination).FullName}'.");
    }

    /// <summary>
    /// A null item maps to default, and the null-forgiving operator lets that null into the list.
    /// </summary>
    public List<TDestination> MapList<TDestination>(IEnumerable? source)
        => source is null ? [] : source.Cast<object?>().Select(item => Map<TDestination>(item)!).ToList();
}
