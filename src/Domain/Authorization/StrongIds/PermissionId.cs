/*
 * A value key for a permission set, wrapping a non-negative int in PermId. Equality, the operators
 * and the hash compare that number only, so separate instances such as new PermissionId(12) and
 * another new PermissionId(12) are interchangeable as dictionary keys.
 */
using System.Globalization;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Authorization.StrongIds;

/// <summary>
/// Clé d'un jeu de permissions ; égalité et hachage ne dépendent que de PermId.
/// </summary>
public sealed class PermissionId : IEquatable<PermissionId>, IDataModelKey
{
	#region Constructeurs et méthodes d'instantiation
	public PermissionId( int id )
	{
		// Zero is accepted and only negative values throw, so 0 is the smallest valid key.
		if ( id < 0 ) throw new ArgumentException( "« id » ne peut pas être inférieur à 0.", nameof( id ) );

		PermId = id;
	}
	#endregion

	#region Propriétés publiques
	public int PermId { get; private set; }
	#endregion

	#region Surcharges des opérateurs == et !=
	public static bool operator ==( PermissionId? obj1, PermissionId? obj2 )
	{
		if ( ReferenceEquals( obj1, obj2 ) ) return true;
		if ( obj1 is null || obj2 is null ) return false;

		return obj1.Equals( obj2 );
	}
	public static bool operator !=( PermissionId? obj1, PermissionId? obj2 ) => !( obj1 == obj2 );
	#endregion

	#region Implementations les interfaces IEquatable<PermissionId>
	/// <summary>
	/// Equals with null returns false; operator == deals with null on either side before it calls
	/// this.
	/// </summary>
	public bool Equals( PermissionId? other ) => other is not null && PermId == other.PermId;
	#endregion

	#region Surcharges des méthodes de Object
	public override bool Equals( object? obj ) => Equals( obj as PermissionId );
	public override int GetHashCode() => PermId.GetHashCode();
	public override string ToString() => PermId.ToString( CultureInfo.InvariantCulture );
	#endregion
}
