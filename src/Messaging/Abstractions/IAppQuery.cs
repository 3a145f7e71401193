namespace GallaTor.Messaging.Abstractions;

/// <summary>
/// Requête non typée, dont le résultat est un fichier.
/// </summary>
public interface IAppQuery
{
}

/// <summary>
/// Requête dont le résultat porte une valeur de type <typeparamref name="TResponse"/>.
/// </summary>
public interface IAppQuery<TResponse>
{
}
