namespace GallaTor.Messaging.Abstractions;

/// <summary>
/// Commande dont le résultat indique seulement le succès ou l'échec.
/// </summary>
public interface IAppCommand
{
}

/// <summary>
/// Commande dont le résultat porte une valeur de type <typeparamref name="TResponse"/>.
/// </summary>
public interface IAppCommand<TResponse>
{
}
