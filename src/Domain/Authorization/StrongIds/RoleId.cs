/*
 * A value key for a role, wrapping a non-negative int in RolId. The constructor throws
 * ArgumentException below zero, and all equality and hashing rest on RolId alone.
 */
using System.Globalization;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Authorization.StrongIds;

/// <summary>
/// Clé d'un rôle ; égalité et hachage ne dépendent que de RolId.
/// </summary>
public sealed class RoleId : IEquatable<RoleId>, IDataModelKey
{
	#region Constructeurs et méthodes d'instantiation
	public RoleId( int id )
	{
		if ( id < 0 ) throw new ArgumentException( "« id » ne peut pas être inférieur à 0.", nameof( id ) );

		RolId = id;
	}
	#endregion

	#region Propriétés publiques
	public int RolId { get; private set; }
	#endregion

	#region Surcharges des opérateurs == et !=
	public static bool operator ==( RoleId? obj1, RoleId? obj2 )
	{
		if ( ReferenceEquals( obj1, obj2 ) ) return true;
		if ( obj1 is null || obj2 is null ) return false;

		return obj1.Equals( obj2 );
	}
	public static bool operator !=( RoleId? obj1, RoleId? obj2 ) => !( obj1 == obj2 );
	#endregion

	#region Implementations les interfaces IEquatable<RoleId>
	public bool Equals( RoleId? other ) => other is not null && RolId == other.RolId;
	#endregion

	#region Surcharges des méthodes de Object
	public override bool Equals( object? obj ) => Equals( obj as RoleId );
	/// <summary>
	/// The hash is the int's own hash, which stays consistent with Equals comparing RolId only.
	/// </summary>
	public override int GetHashCode() => RolId.GetHashCode();
	public override string ToString() => RolId.ToString( CultureInfo.InvariantCulture );
	#endregion
}
