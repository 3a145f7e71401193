/*
 * A value key for a resource, wrapping a non-negative int in RessId. The operators, both Equals
 * overloads and the hash compare that int only, and ToString prints it with the invariant culture.
 */
using System.Globalization;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Authorization.StrongIds;

/// <summary>
/// Clé d'une ressource ; égalité et hachage ne dépendent que de RessId.
/// </summary>
public sealed class RessourceId : IEquatable<RessourceId>, IDataModelKey
{
	#region Constructeurs et méthodes d'instantiation
	public RessourceId( int id )
	{
		if ( id < 0 ) throw new ArgumentException( "« id » ne peut pas être inférieur à 0.", nameof( id ) );

		RessId = id;
	}
	#endregion

	#region Propriétés publiques
	public int RessId { get; private set; }
	#endregion

	#region Surcharges des opérateurs == et !=
	public static bool operator ==( RessourceId? obj1, RessourceId? obj2 )
	{
		if ( ReferenceEquals( obj1, obj2 ) ) return true;
		if ( obj1 is null || obj2 is null ) return false;

		return obj1.Equals( obj2 );
	}
	public static bool operator !=( RessourceId? obj1, RessourceId? obj2 ) => !( obj1 == obj2 );
	#endregion

	#region Implementations les interfaces IEquatable<RessourceId>
	public bool Equals( RessourceId? other ) => other is not null && RessId == other.RessId;
	#endregion

	#region Surcharges des méthodes de Object
	/// <summary>
	/// The as cast yields null for any other type, so a RoleId or int holding the same number is
	/// never equal to a RessourceId.
	/// </summary>
	public override bool Equals( object? obj ) => Equals( obj as RessourceId );
	public override int GetHashCode() => RessId.GetHashCode();
	public override string ToString() => RessId.ToString( CultureInfo.InvariantCulture );
	#endregion
}
