/*
 * A value key for an application that wraps a non-negative int. The constructor rejects negatives,
 * and ==, !=, both Equals overloads and GetHashCode all depend on AppId alone. So two instances
 * built from the same number are equal and hash alike: new ApplicationId(5) == new
 * ApplicationId(5) is true.
 */
using System.Globalization;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Authorization.StrongIds;

/// <summary>
/// Clé d'une application ; égalité et hachage ne dépendent que de AppId.
/// </summary>
public sealed class ApplicationId : IEquatable<ApplicationId>, IDataModelKey
{
	#region Constructeurs et méthodes d'instantiation
	public ApplicationId( int id )
	{
		if ( id < 0 ) throw new ArgumentException( "« id » ne peut pas être inférieur à 0.", nameof( id ) );

		AppId = id;
	}
	#endregion

	#region Propriétés publiques
	public int AppId { get; private set; }
	#endregion

	#region Surcharges des opérateurs == et !=
	public static bool operator ==( ApplicationId? obj1, ApplicationId? obj2 )
	{
		// The same reference, including two nulls, is equal; exactly one null is not.
		if ( ReferenceEquals( obj1, obj2 ) ) return true;
		if ( obj1 is null || obj2 is null ) return false;

		return obj1.Equals( obj2 );
	}
	public static bool operator !=( ApplicationId? obj1, ApplicationId? obj2 ) => !( obj1 == obj2 );
	#endregion

	#region Implementations les interfaces IEquatable<ApplicationId>
	public bool Equals( ApplicationId? other ) => other is not null && AppId == other.AppId;
	#endregion

	#region Surcharges des méthodes de Object
	public override bool Equals( object? obj ) => Equals( obj as ApplicationId );
	public override int GetHashCode() => AppId.GetHashCode();
	/// <summary>
	/// The invariant culture keeps the text a plain digit string whatever the current culture.
	/// </summary>
	public override string ToString() => AppId.ToString( CultureInfo.InvariantCulture );
	#endregion
}
