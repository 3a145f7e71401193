/*
 * Wraps an int key for an application file so it cannot be mixed up with other integer
 * identifiers. Two instances are equal when their values match, and equality, hashing and text
 * output all rest on that value.
 */
using System.Globalization;
using GallaTor.Domain.DataModels;

namespace GallaTor.Domain.Update.StrongIds;

public sealed class AppFileId : IEquatable<AppFileId>, IDataModelKey
{
	#region Constructeurs et méthodes d'instantiation
	public AppFileId( int id )
	{
		// Negative values are rejected; zero is accepted and is what None uses.
		if ( id < 0 ) throw new ArgumentException( "« id » ne peut pas être inférieur ou égal à 0.", nameof( id ) );

		AfId = id;
	}
	#endregion

	#region Méthodes et propriétés Type safe ( Impossible to convert )
	public static AppFileId None => new AppFileId( 0 );
	#endregion

	#region Propriétés publiques
	public int AfId { get; private set; }
	#endregion

	#region Surcharges des opérateurs == et !=
	public static bool operator ==( AppFileId obj1, AppFileId obj2 )
	{
		// Si références identiques, égales 
		if ( ReferenceEquals( obj1, obj2 ) ) return true;

		// ReferenceEquals is already true for two nulls, so reaching here with a null means only
		// one side is null, and the two differ.
		if ( obj1 is null ) return false;
		if ( obj2 is null ) return false;

		// Comparaison au niveau des propriétés
		return obj1.Equals( obj2 );
	}
	public static bool operator !=( AppFileId obj1, AppFileId obj2 )
	{
		return !( obj1 == obj2 );
	}
	#endregion

	#region Implementations les interfaces IEquatable<AppFileId>
	public bool Equals( AppFileId? other )
	{
		if ( other is null ) return false;

		return AfId.Equals( other.AfId );
	}
	#endregion

	#region Surcharges des méthodes de Object
	public override bool Equals( object? obj ) => Equals( obj as AppFileId );
	public override int GetHashCode() => AfId.GetHashCode();
	public override string ToString() => AfId
		.ToString( CultureInfo.InvariantCulture );
	#endregion
}
