using System.Collections;

namespace GallaTor.Mapping;

/// <summary>
/// Transforme un objet en un autre type au travers du profil qui couvre ce couple de types.
/// </summary>
public interface IMapper
{
    /// <summary>
    /// Transforme <paramref name="source"/> en <typeparamref name="TDestination"/> ; une source null donne null.
    /// </summary>
    TDestination? Map<TDestination>(object? source);

    /// <summary>
    /// Transforme chaque élément, dans l'ordre ; une liste null donne une liste vide.
    /// </summary>
    List<TDestination> MapList<TDestination>(IEnumerable? source);
}
