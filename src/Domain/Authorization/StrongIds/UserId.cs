/*
 * A value key for a user, wrapping a non-negative int in UsrId and compared by that number only.
 * None builds a new UserId(0) on each call, so UserId.None == UserId.None is true through value
 * equality, while ReferenceEquals on two reads is false.
 */
using System.Globalization;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Authorization.StrongIds;

/// <summary>
/// Clé d'un utilisateur ; égalité et hachage ne dépendent que de UsrId.
/// </summary>
public sealed class UserId : IEquatable<UserId>, IDataModelKey
{
	#region Constructeurs et méthodes d'instantiation
	/// <summary>
	/// Negative ids throw ArgumentException; zero is allowed and equals None.
	/// </summary>
	public UserId( int id )
	{
		if ( id < 0 ) throw new ArgumentException( "« id » ne peut pas être inférieur à 0.", nameof( id ) );

		UsrId = id;
	}
	#endregion

	#region Méthodes et propriétés Type safe ( Impossible to convert )
	/// <summary>
	/// Aucun utilisateur ; une nouvelle instance à chaque appel.
	/// </summary>
	public static UserId None => new UserId( 0 );
	#endregion

	#region Propriétés publiques
	public int UsrId { get; private set; }
	#endregion

	#region Surcharges des opérateurs == et !=
	public static bool operator ==( UserId? obj1, UserId? obj2 )
	{
		if ( ReferenceEquals( obj1, obj2 ) ) return true;
		if ( obj1 is null || obj2 is null ) return false;

		return obj1.Equals( obj2 );
	}
	public static bool operator !=( UserId? obj1, UserId? obj2 ) => !( obj1 == obj2 );
	#endregion

	#region Implementations les interfaces IEquatable<UserId>
	/// <summary>
	/// Equals compares the numbers, so any key built from 0 matches None.
	/// </summary>
	public bool Equals( UserId? other ) => other is not null && UsrId == other.UsrId;
	#endregion

	#region Surcharges des méthodes de Object
	public override bool Equals( object? obj ) => Equals( obj as UserId );
	public override int GetHashCode() => UsrId.GetHashCode();
	public override string ToString() => UsrId.ToString( CultureInfo.InvariantCulture );
	#endregion
}
