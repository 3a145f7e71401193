using System.Net;
using GallaTor.Domain.Entities;
using GallaTor.Domain.Primitives;
using GallaTor.Domain.Repositories;

namespace GallaTor.Domain.Errors;

/// <summary>
/// Classe statique permettant de simplifier la création d'erreurs renvoyées par les repositories/datasources
/// en cas d'erreur lors d'opérations de création, de mise à jour ou de suppression d'objets.
/// </summary>
public static class EntityErrors
{
	/// <summary>
	/// Permet de créer une erreur relative à une erreur de mise à jour de l'objet en base de données lorsque la 
	/// PrimaryKey n'est pas utilisée comme identifiant de l'objet (cas des objets avec des proprietés
	/// 'StrongId'). Dans ce cas l'identifiant doit être extrait à partir de l'objet lui-même.
	/// </summary>
	/// <typeparam name="TEntity"></typeparam>
	/// <param name="op"></param>
	/// <param name="entity"></param>
	/// <returns></returns>
	public static Erreur SaveError<TEntity>(RepositoryOperations op, TEntity entity)
		   where TEntity : IEntity
		=> BuildMessage(op, entity, null);


	/// <summary>
	/// Permet de créer une erreur relative à une erreur de mise à jour de l'objet en base de données lorsque la 
	/// PrimaryKey est utilisée comme identifiant de l'objet (l'identifiant est passé en paramètre).
	/// </summary>
	/// <typeparam name="TEntity"></typeparam>
	/// <typeparam name="TKey"></typeparam>
	/// <param name="op"></param>
	/// <param name="entity"></param>
	/// <param name="id"></param>
	/// <returns></returns>
	public static Erreur SaveError<TEntity, TKey>(RepositoryOperations op, TEntity entity, TKey id)
		   where TEntity : IEntity
		   where TKey : IEntityKey
		=> BuildMessage(op, entity, id);


	/// <summary>
	/// The id is typed as object so that both SaveError overloads can share this method. The null
	/// case selects the message that has no identifier.
	/// </summary>
	private static Erreur BuildMessage<TEntity>(RepositoryOperations op, TEntity entity, object id)
		   where TEntity : IEntity
	{
		// The runtime type is used, not TEntity, so a derived entity passed through a base-typed
		// reference is reported under its own name.
		var type = entity.GetType().Name;
		var key = entity.GetType().FullName;
#pragma warning disable RS0030  // HttpStatusCode.BadRequest
		// Without an id, the message names only the entity type. With an id, the id's ToString
		// output is inserted after the type name.
		var message = id is null ?
			  $"La mise à jour ({op}) d'une entité issue de la base de données de type '{type}' a échouée." :
			  $"La mise à jour ({op}) de l'entité issue de la base données de type '{type}' identifiée '{id}' a échouée.";

		// The error code is the entity's full type name plus ":SaveError". All save failures of
		// one entity type therefore share one code, whatever the operation or id.
		return Erreur.CreateAppError(key + ":SaveError", message, HttpStatusCode.BadRequest);
#pragma warning restore RS0030  // HttpStatusCode.BadRequest
	}
}
