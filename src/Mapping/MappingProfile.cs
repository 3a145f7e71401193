using System.Reflection;
using GallaTor.Domain.DataModels;
using GallaTor.Extensions;

namespace GallaTor.Mapping;

/// <summary>
/// Accès non typé d'un <see cref="Mapper"/> à ses profils.
/// </summary>
internal interface IMappingProfile
{
    Type SourceType { get; }
    Type DestinationType { get; }
    object? Map(IMapper mapper, object source);
    object? MapBack(IMapper mapper, object destination);
}

/// <summary>
/// Profil de mapping de <typeparamref name="TSource"/> vers <typeparamref name="TDestination"/>, et retour selon son mode.
/// </summary>
public abstract class MappingProfile<TSource, TDestination> : IMappingProfile
    where TSource : class
    where TDestination : class
{
    private readonly ProfileMode _mode;

    protected MappingProfile(ProfileMode mode)
    {
        _mode = mode;
    }

    protected abstract TDestination? ProcessMap(IMapper mapper, TSource src);

    /// <summary>
    /// Mapping retour ; refusé tant qu'un profil à double sens ne le définit pas.
    /// </summary>
    protected virtual TSource? ProcessMapBack(IMapper mapper, TDestination src)
        => throw new NotSupportedException($"Le profil '{GetType().Name}' ne définit pas de mapping de '{typeof(TDestination).Name}' vers '{typeof(TSource).Name}'.");

    /// <summary>
    /// Construit le modèle de données au travers de son constructeur non public à un argument, comme les dépôts le font depuis une ligne.
    /// </summary>
    protected TDataModel BuildDataModel<TId, TDataModel>(object src)
        where TId : class, IDataModelKey
        where TDataModel : class, ITypedDataModel<TId, TDataModel>
        => (TDataModel)typeof(TDataModel).CreateInstance(BindingFlags.Instance | BindingFlags.NonPublic, src);

    Type IMappingProfile.SourceType => typeof(TSource);

    Type IMappingProfile.DestinationType => typeof(TDestination);

    object? IMappingProfile.Map(IMapper mapper, object source) => ProcessMap(mapper, (TSource)source);

    object? IMappingProfile.MapBack(IMapper mapper, object destination)
        => _mode is ProfileMode.OneWay or ProfileMode.OneWayFromSource
            ? throw new NotSupportedException($"Le profil '{GetType().Name}' est à sens unique : '{typeof(TDestination).Name}' ne peut pas être transformé en '{typeof(TSource).Name}'.")
            : ProcessMapBack(mapper, (TDestination)destination);
}
