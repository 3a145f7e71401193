/*
 * Wraps an int key for an application version as its own type, so a version id cannot be passed
 * where another integer id is expected. Equality, hashing and the invariant-culture string all
 * derive from that value.
 */
using System.Globalization;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Update.StrongIds;

public sealed class AppVersionId : IEquatable<AppVersionId>, IDataModelKey
{
	#region Constructeurs et méthodes d'instantiation
	public AppVersionId( int id )
	{
		if ( id < 0 ) throw new ArgumentException( "« id » ne peut pas être inférieur ou égal à 0.", nameof( id ) );

		AvId = id;
	}
	#endregion

	#region Méthodes et propriétés Type safe ( Impossible to convert )
	/// <summary>
	/// Each read builds a new instance with value 0; comparisons with == or Equals still match
	/// because they test the value, not the reference.
	/// </summary>
	public static AppVersionId None => new AppVersionId( 0 );
	#endregion

	#region Propriétés publiques
	public int AvId { get; private set; }
	#endregion

	#region Surcharges des opérateurs == et !=
	public static bool operator ==( AppVersionId obj1, AppVersionId obj2 )
	{
		// Si références identiques, égales 
		if ( ReferenceEquals( obj1, obj2 ) ) return true;
		// Two nulls already returned true above, so a null here means a mismatch.
		if ( obj1 is null ) return false;
		if ( obj2 is null ) return false;

		// Comparaison au niveau des propriétés
		return obj1.Equals( obj2 );
	}
	public static bool operator !=( AppVersionId obj1, AppVersionId obj2 )
	{
		return !( obj1 == obj2 );
	}
	#endregion

	#region Implementations les interfaces IEquatable<AppVersionId>
	public bool Equals( AppVersionId? other )
	{
		if ( other is null ) return false;

		return AvId.Equals( other.AvId );
	}
	#endregion

	#region Surcharges des méthodes de Object
	public override bool Equals( object? obj ) => Equals( obj as AppVersionId );
	public override int GetHashCode() => AvId.GetHashCode();
	public override string ToString() => AvId.ToString( CultureInfo.InvariantCulture );
	#endregion
}
